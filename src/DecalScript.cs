using UnityEngine;

public class DecalScript : MonoBehaviour {
	
	private const float decalShowTime = 5;
	
	private Color currentColor;
	
	private bool isShowing;
	
	private float startShowTime;
	
	private Mesh mesh;
	
	private static Mesh MaintainStartMesh;

	// Use this for initialization
	void Start () {
	
		MeshFilter meshFilter = GetComponent (typeof(MeshFilter)) as MeshFilter;
		// The first decal to run Start supplies the vertex shape that every clamped Show starts
		// from: the shared mesh, which no Show writes to.
		if (MaintainStartMesh == null) MaintainStartMesh = meshFilter.sharedMesh;
		// Reading MeshFilter.mesh gives this renderer its own mesh instance.
		mesh = meshFilter.mesh;	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Stays fully opaque for five seconds after Show, then loses 0.01 alpha per frame, so it
		// hides after about 90 frames.
		if (isShowing && Time.time > decalShowTime + startShowTime)  {
		
			currentColor.a -= 0.01f;
			renderer.material.color = currentColor;
			
			if(currentColor.a < 0.1) 
				{
				isShowing = false;
				renderer.enabled = false;	
				}
		}
	}
	
	public void Show(Vector3 position, Quaternion rotation) {
	
		currentColor = Color.white;
		transform.position = position;		
		transform.rotation = rotation;
		
		startShowTime = Time.time;
		isShowing = true;
		
		renderer.enabled = true;
		renderer.material.color = currentColor;
	}
	
	/// <summary>
	/// Points the decal's up axis along normal n, then pulls each vertex inside the collider's
	/// world-space bounding box so the mark does not overhang it.
	/// </summary>
	public void Show(Vector3 p, Vector3 n, Collider c) {
	
		currentColor = Color.white;
		
		startShowTime = Time.time;
		isShowing = true;
		
		renderer.enabled = true;
		renderer.material.color = currentColor;
			
		Vector3[] mverts = MaintainStartMesh.vertices;
		
		transform.position = p;
		transform.rotation = Quaternion.FromToRotation (Vector3.up, n);
		// A random turn around world up varies the look of each mark; it comes before the clamp,
		// which works in the final rotation.
		transform.Rotate(Vector3.up, Random.Range(0,360), Space.World);
		
		for (int k = 0; k < mverts.Length; k++)
        {
        mverts[k] = transform.TransformPoint (mverts[k]);
        
        if (mverts[k].x > c.bounds.max.x) { mverts[k].x = c.bounds.max.x; }
        if (mverts[k].x < c.bounds.min.x) { mverts[k].x = c.bounds.min.x; }
         
        if (mverts[k].y > c.bounds.max.y) { mverts[k].y = c.bounds.max.y; }
        if (mverts[k].y < c.bounds.min.y) { mverts[k].y = c.bounds.min.y; }
        
        if (mverts[k].z > c.bounds.max.z) { mverts[k].z = c.bounds.max.z; }
        if (mverts[k].z < c.bounds.min.z) { mverts[k].z = c.bounds.min.z; }
         
         // Converts back to local space, because mesh vertices are stored relative to the
         // transform.
         mverts[k] = transform.InverseTransformPoint (mverts[k]);
    
         mesh.vertices = mverts;
    	}
    }
}
