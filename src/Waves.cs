/*
 * Sets the mesh's vertex heights to a sine wave that shifts with vertex index and time, once in
 * Start and then every frame unless Config.LOW_FPS is set; for mission types 1, 5 and 6, Start
 * also sets the horizon colour's alpha to 200/255.
 */
using UnityEngine;

public class Waves : MonoBehaviour
{
	
	Vector3[] vertices;
	Mesh mesh;
	
	float scale = 0.1f;
	float speed = 1.6f;
	float hz = 1.0f;
	
	void Start()
	{
		// Generate mesh
		
		mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
		vertices = new Vector3[mesh.vertexCount];
		for (int i=0; i<mesh.vertexCount; i++)
		{
			Vector3 vertex = mesh.vertices[i];
			// Height is sin((time + i) × 1.6) × 0.1, so neighbouring vertices differ in phase by
			// 1.6 radians.
			vertex.y = Mathf.Sin((Time.time +i/hz)*speed) * scale;
			vertices[i] = vertex;
		}
		
		mesh.vertices = vertices;
		
		if(Config.currentMISSION.Type == 1 || Config.currentMISSION.Type == 6 || Config.currentMISSION.Type == 5) {
			
			Color horizonColor = renderer.material.GetColor("_horizonColor");
			horizonColor.a = 200.0f/255.0f;
			renderer.material.SetColor("_horizonColor", horizonColor);
		}
		
	}
	
	void Update()
	{
		if(Config.LOW_FPS)
			return;
		
		for (int i=0; i<mesh.vertexCount; i++)
		{
			Vector3 vertex = mesh.vertices[i];
			vertex.y = Mathf.Sin((Time.time +i/hz)*speed) * scale;
			vertices[i] = vertex;
		}
		
		mesh.vertices = vertices;
		
	}
	
}
