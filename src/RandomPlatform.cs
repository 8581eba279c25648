using UnityEngine;
using System.Collections.Generic;

public class RandomPlatform : MonoBehaviour 
{
	/// <summary>
	/// Not read by any script.
	/// </summary>
	public Vector2 maxOffSet;
	public List<GameObject> platform = new List<GameObject>();
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
