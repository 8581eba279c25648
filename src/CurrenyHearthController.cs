/*
 * After KillObject or CollectCoin, pulls the coin toward the object tagged "Coin Collect Point" a
 * little faster each frame. Any trigger contact adds one match coin and destroys the parent.
 */
using UnityEngine;

public class CurrenyHearthController : MonoBehaviour {

	bool collecting;
	public GameObject coinParent;
	float CollectSpeed = .01f;

	public void KillObject()
	{
		collecting = true;
	}

	public void CollectCoin()
	{
		collecting = true;
	}


	public void Update()
	{
		if(collecting)
		{
			GameObject target = GameObject.FindGameObjectWithTag("Coin Collect Point");

			coinParent.transform.position = Vector3.Lerp(coinParent.transform.position,target.transform.position,CollectSpeed);

			CollectSpeed +=1f*Time.deltaTime;
		}
	}

	void OnTriggerEnter(Collider other)
	{

		CoinController.instance.AddCoin(1);

		Destroy(transform.parent.gameObject);

	}
}
