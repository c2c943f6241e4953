/*
 * Toggles the light whenever a per-frame countdown from time runs out. At 60 frames per second the
 * default 0.05 lasts about three frames per toggle.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(Light))]
public class WFX_LightFlicker : MonoBehaviour {
	// The timer for the next flicker
	float timer;
	// The time between each flickers
	public float time=0.05f;
	
	void Start () {
		// Init the timer
		timer=time;
		StartCoroutine("Flicker");
	}
	
	IEnumerator Flicker()
	{
		while(true)
		{
			light.enabled=!light.enabled;
			do
			{
				timer-=Time.deltaTime;
				yield return null;
			}
			while(timer>0);
			timer=time;
		}
	}
}
