/*
 * Turns a pointer press into button events: the object hit on the layer mask at press becomes the
 * tracked button, drags report leaving or returning to it, and release ends it with whether the
 * pointer is still on it. Press and release sounds play unless muted. Touch reads only the first
 * finger, while the rays come from Input.mousePosition.
 */
using UnityEngine;

public class RaycastController : MonoBehaviour {

	public LayerMask layerToHit;
	public AudioSource button_Audio;
	public AudioClip audio_Press;
	public AudioClip audio_Release;

	private bool startRaycast = false;
	private GameObject raycastHitObject;
	private bool mousePress;
	private bool hittingObject;
	private Ray ray;
	
	
	void Start () 
	{
		raycastHitObject = null;
	}
	
	private void TouchController()
	{
		if (Input.touchCount > 0 )
		{
			// Stationary frames send nothing, so the tracked state holds.
			switch(Input.GetTouch(0).phase)
			{
            case TouchPhase.Began :
				StartRaycast();
				break;
            case TouchPhase.Moved :
				ContinueRaycast();
				break;
            case TouchPhase.Ended :
            case TouchPhase.Canceled :
				EndRaycast();
				break;
			}
		}
	}
	
	void MouseController()
	{
		// Runs before the button checks, so a release frame updates tracking before EndRaycast.
		if (mousePress == true)
			ContinueRaycast();
		if (Input.GetMouseButtonDown(0)) 
		{
			StartRaycast();
			mousePress = true;
		}
		else if (Input.GetMouseButtonUp(0)) 
		{				
			EndRaycast();							
			mousePress = false;
		}
	}
	// Update is called once per frame
	void Update () 
	{
		// Touches drive the buttons when there are any, since they also drive the simulated mouse;
		// the mouse only otherwise, so a press is handled once.
		if (Input.touchCount > 0)
			TouchController();
		else
			MouseController();
	}
	
	private void RaycastFunction()
	{
		if (startRaycast == true)
		{
			Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(r, out hit, 1000.0f, layerToHit))
			{
				Debug.DrawLine(r.origin, hit.point);
			}	
		}
	}
	
	private void StartRaycast()
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit, 1000.0f, layerToHit))
		{
			if (GameMaster.instance.MuteSound == false)
			{
				button_Audio.PlayOneShot(audio_Press);	
			}
			
			raycastHitObject = hit.transform.gameObject;
			// Set at press so the first drag over the same button sends no retracking event.
			hittingObject = true;
			raycastHitObject.GetComponent<ButtonController>().RaycastHitBegin();			
		}
	}
	
	private void ContinueRaycast()
	{
		// No button was pressed, so drags are ignored.
		if (raycastHitObject == null)
			return;
		
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		// On the button only when the first hit is that same object; the flag makes retrack and
		// loss fire once per change, not every frame.
		if (Physics.Raycast(ray, out hit, 1000.0f, layerToHit) && (raycastHitObject == hit.transform.gameObject))
		{
			if (hittingObject == false)
			{
				hittingObject = true;
				raycastHitObject.GetComponent<ButtonController>().RaycastRetracking();		
			}			
		}
		else
		{
			if (hittingObject == true)
			{
				hittingObject = false;
				raycastHitObject.GetComponent<ButtonController>().RaycastLossTracking();				
			}
		}
	}
	
	private void EndRaycast()
	{
		// A release without a pressed button does nothing.
		if (raycastHitObject == null)
			return;
		
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// Releasing on the same object counts as a click (true), anywhere else as false; either
		// way tracking clears so later drags are ignored.
		if (Physics.Raycast(ray, out hit, 1000.0f, layerToHit) && (raycastHitObject == hit.transform.gameObject))
		{
			if (GameMaster.instance.MuteSound == false)
			{
				button_Audio.PlayOneShot(audio_Release);	
			}
			
			raycastHitObject.GetComponent<ButtonController>().RaycastEnd(true);	
			raycastHitObject=null;
		}
		else
		{
			raycastHitObject.GetComponent<ButtonController>().RaycastEnd(false);	
			raycastHitObject=null;
		}
	}
}
