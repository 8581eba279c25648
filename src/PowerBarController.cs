/*
 * Shows a charge meter by freezing the power bar clip at speed zero and setting its time to the
 * power fraction, while the top animation switches between idle, charging and release clips. Each
 * charge call moves the parent to where the pointer's ray meets the UI collider.
 */
using UnityEngine;

public class PowerBarController : MonoBehaviour {
	public Animation powerBarAnim;
	public Animation topAnimation;
	public Transform parentPos;
	public LayerMask UI_Layer;
	public Collider UI_Collider;	
	private float currentPower;
	
	void Start () 
	{
		powerBarAnim.Play();
		
		powerBarAnim["animation_01"].speed = 0.0f;
		powerBarAnim["animation_01"].time = 0.0f;
		topAnimation.Play("Idle");
	}
	
	void Update () 
	{
	
	}
	
	public void StartCharging()
	{
		topAnimation.Play("animation_01");
		
		//have to locate position of charge
		SetPosToTouch();
	}
	
	public void StopCharging()
	{
		// Power at or below 0.1 counts as no charge and returns to idle.
		if (currentPower > 0.1f)
		{
			topAnimation.Play("animation_02");
		}
		else
		{
			topAnimation.Play("Idle");
		}	
	}
	
	public void HidePowerBar()
	{
		
	}
	
	public void CharingJump(float power)
	{		
		currentPower = power;
		// With a 2 s clip, power 0.5 shows the frame at 1 s.
		powerBarAnim["animation_01"].time = powerBarAnim["animation_01"].clip.length  * power;
		
		SetPosToTouch();
	}
	
	void SetPosToTouch()
	{
		Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (UI_Collider.Raycast(r, out hit, 10000.0f))
		{
			parentPos.position = hit.point;
		}
	}
}
