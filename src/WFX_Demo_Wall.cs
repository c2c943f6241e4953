/*
 * On click, raycasts from the mouse against this collider. It places a particle from
 * demo.spawnParticle at the hit point, facing along the surface normal.
 */
using UnityEngine;

public class WFX_Demo_Wall : MonoBehaviour
{
	public WFX_Demo demo;
	
	// Adjust Particle Systems to hit the wall, when it is clicked
	void OnMouseDown()
	{
		RaycastHit hit = new RaycastHit();
		if(collider.Raycast(Camera.main.ScreenPointToRay( Input.mousePosition ), out hit, 9999.0f))
		{
			GameObject projectile = demo.spawnParticle();
			projectile.transform.position = hit.point;
			projectile.transform.rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
		}
	}
}
