/*
 * Gives the object a random Euler rotation per axis between min and max in Awake. The defaults
 * only spin Y, between 0 and 360 degrees.
 */
using UnityEngine;

public class WFX_Demo_RandomDir : MonoBehaviour
{
	// Initial set up of random GameObject rotations
	public Vector3 min = new Vector3(0.0f, 0.0f, 0.0f);
	public Vector3 max = new Vector3(0.0f, 360.0f, 0.0f);
	
	void Awake ()
	{
		// Set up rotation of GameObject using ranges
		transform.eulerAngles = new Vector3(
			Random.Range(min.x, max.x), 
			Random.Range(min.y, max.y),
			Random.Range(min.z, max.z));
	}
}
