/*
 * Destroys its own GameObject on the first frame after delay seconds have run down.
 */
using UnityEngine;

public class WFX_Demo_DeleteAfterDelay : MonoBehaviour
{
	public float delay = 1.0f;
	
	void Update ()
	{
		// Timer to delete the GameObject
		delay -= Time.deltaTime;
		if(delay < 0.0f)
		{
			Destroy(gameObject);
		}
	}
}
