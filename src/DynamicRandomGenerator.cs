/*
 * Places pooled objects one after another up the Y axis and recycles them once they fall behind.
 * Start draws four from the pool. Each frame CheckRecycle tests the oldest placed object, and when
 * its collector is below collectPoint it is hidden, returned to the pool and a new one is placed
 * above the last. Fixed_Distance mode adds a random gap from randomRange_Y, while Spawn_Point mode
 * takes the next height from the placed object's child named Spawn Point.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class DynamicRandomGenerator : MonoBehaviour {

	public RandomMode randomMode;
	public enum RandomMode
	{
		Fixed_Distance,
		Spawn_Point,
	}
	public Vector2 randomRange_Y;
	public float startingPoint;
	
	public Transform collectPoint;

	public List<RandomObject> randomObjectsArray;
	private List<RandomObject> UsedObjects = new List<RandomObject>();

	private float currentGeneratePos = -30;
	[System.Serializable]
	
	public class RandomObject{
		public GameObject randomObject;
		public Transform collector;
	}
	// Use this for initialization
	void Start () {
		if(randomMode == RandomMode.Fixed_Distance)
		{	
			// Backs off by the minimum gap so the first object lands at or above startingPoint:
			// with startingPoint 0 and range (5, 8), it starts at -5 and a gap of 6 places it at
			// 1.
			currentGeneratePos = startingPoint - randomRange_Y.x;
		}
		else {
			currentGeneratePos = startingPoint;
		}
		AddRandomObject();
		AddRandomObject();
		AddRandomObject();
		AddRandomObject();
	}
	
	// Update is called once per frame
	void Update () {
		CheckRecycle();
	}
	
	void AddRandomObject()
	{
		if(randomMode == RandomMode.Fixed_Distance)
		{	
			FixedDistance();
		}else if(randomMode == RandomMode.Spawn_Point)
		{
			SpawnPoint();
		}
	}
	
	void FixedDistance()
	{
		int rand = Random.Range(0,randomObjectsArray.Count);
		float dist = Random.Range(randomRange_Y.x,randomRange_Y.y);
		RandomObject selectedObject = randomObjectsArray[rand];
		// Removing the pick keeps an object from being placed twice while active; Start takes
		// four, so the list needs at least four entries.
		randomObjectsArray.RemoveAt(rand);
		currentGeneratePos += dist;
		selectedObject.randomObject.transform.position = new Vector3(0,currentGeneratePos,0);
		selectedObject.randomObject.SetActive(true);
		UsedObjects.Add(selectedObject);
	}
	
	void SpawnPoint()
	{
		int rand = Random.Range(0,randomObjectsArray.Count);
		RandomObject selectedObject = randomObjectsArray[rand];
		randomObjectsArray.RemoveAt(rand);
		
		selectedObject.randomObject.transform.position = new Vector3(0,currentGeneratePos,0);
		selectedObject.randomObject.SetActive(true);
		
		currentGeneratePos = selectedObject.randomObject.transform.FindChild("Spawn Point").position.y;
		UsedObjects.Add(selectedObject);
	}
	
	void RecyclePlatform()
	{
		RandomObject obj = UsedObjects[0];
		obj.randomObject.SetActive(false);
		UsedObjects.RemoveAt(0);
		 
		randomObjectsArray.Add(obj);
		AddRandomObject();
	}
	
	void CheckRecycle()
	{
		if(UsedObjects[0].collector.position.y < collectPoint.position.y)
		{
			RecyclePlatform();
		}
	}
	
	void RecyclePlatform(GameObject recycleObj)
	{
	}
	
	void OnTriggerEnter( Collider col )
    {
    }
}
