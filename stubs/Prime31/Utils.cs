// Stand-in for the plug-ins' Utils helper: logObject prints an object, a list element by element.
using System.Collections;
using UnityEngine;
namespace Prime31;

public static class Utils {
	public static void logObject(object obj) {
		if (obj is IEnumerable list && !(obj is string)) {
			int n = 0;
			foreach (var item in list) EngineHost.Print($"[Utils] [{n++}] {item}");
			if (n == 0) EngineHost.Print("[Utils] (empty list)");
		} else EngineHost.Print("[Utils] " + (obj ?? "null"));
	}
}
