// Shared start for the tests: a clean engine, the example's level builder, and its command runner.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : System.IDisposable {

	protected GameTest() {
		EngineHost.Reset(typeof(GameMaster).Assembly);
		ExampleHost.Begin();
	}

	public void Dispose() {
		Assert.DoesNotContain(EngineHost.Log, line => line.Contains("Exception"));
	}

	protected static void Run(string script) {
		ExampleHost.Run(script);
	}

	protected static GameObject Find(string name) {
		return ExampleHost.Find(name);
	}

	protected static GameMaster Master {
		get { return GameMaster.instance; }
	}
}
