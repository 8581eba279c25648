/*
 * Collects debug lines in a static string, logs each one to the console, and can show them on
 * screen.
 */
using UnityEngine;

public class GuiTextDebug : MonoBehaviour {
	
	private GUIStyle debugBoxStyle;
	private static string windowText = string.Empty;
	
	public bool debugIsOn;
	
	
	public static void debug(string newString)
	{
		// Each new line is added at the front, so the newest appears at the top of the label.
		windowText = newString + "\n" + windowText;	
		Debug.Log(newString);
	}
	
	// Use this for initialization
	void Start () {
		
		
		
		debugBoxStyle = new GUIStyle();
		debugBoxStyle.alignment = TextAnchor.UpperLeft;	
		
		debug("this is a testing debug log");
	}
	
	void OnGUI() {
		
    	// Drawn only while debugIsOn is set; lines keep accumulating either way.
    	if (debugIsOn) GUI.Label(new Rect(10,10, 800,1000), windowText, debugBoxStyle);
	}
	
}
