/*
 * Makes mesh particles face the camera by rewriting the renderer's mesh before each render. Awake
 * gives the renderer its own copy of the mesh and stores the original vertices. OnWillRenderObject
 * rotates those stored vertices to the camera's orientation, removes this object's rotation, and
 * writes the result back.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystemRenderer))]
public class WFX_ParticleMeshBillboard : MonoBehaviour {
	private Mesh mesh;
	private Vector3[] vertices;
	private Vector3[] rvertices;

	void Awake () {
		//Clone current shuriken mesh ()
		mesh =  Instantiate(GetComponent<ParticleSystemRenderer>().mesh ) as Mesh;
		//Apply the modified mesh to the shuriken
		GetComponent<ParticleSystemRenderer>().mesh = mesh;
		vertices = new Vector3[mesh.vertices.Length];
		//Fill the buffer
		for(int i=0;i<vertices.Length;i++){
			vertices[i] = mesh.vertices[i];
		}
		rvertices = new Vector3[vertices.Length];
	}

	void OnWillRenderObject(){
		if (mesh == null || Camera.current == null) {
			return;
		}
		Quaternion camQ = Quaternion.LookRotation (Camera.current.transform.forward, Camera.current.transform.up);
		Quaternion goQ = Quaternion.Inverse (transform.rotation);

		// Always starting from the stored vertices keeps rotations from piling up across frames.
		for (int i=0;i<rvertices.Length; i++) {
			//The vertices of the mesh are rotated to look toward the camera
			rvertices[i] = camQ*vertices[i];
			//The resulting mesh is then rotated relatively to its parent
			rvertices[i] = goQ*rvertices[i];
		}
		
		mesh.vertices = rvertices;
	}
}
