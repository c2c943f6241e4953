/*
 * Draws a blue sphere of radius 1 at this object's position as an editor gizmo.
 */
using UnityEngine;

public class AutoGeneration : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
	
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawSphere(transform.position, 1);

	}

}
