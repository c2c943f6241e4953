/*
 * Every half second after enabling, checks whether the particle system and its children have
 * finished, then deactivates or destroys the object and stops checking. Because the check starts
 * in OnEnable, it restarts when a deactivated object is reused.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class WFX_AutoDestructShuriken : MonoBehaviour {
	public bool OnlyDeactivate;
	
	void OnEnable() {
			StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive ()  {
		while(true) {
			yield return new WaitForSeconds(0.5f);
			if(!particleSystem.IsAlive(true)) {
				if(OnlyDeactivate) {
					gameObject.SetActive(false);
				} else {
					GameObject.Destroy(gameObject);
				}
				break;
			}
		}
	}
}
