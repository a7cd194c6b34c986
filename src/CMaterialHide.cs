/*
 * At startup, removes every material from the MeshRenderer and SkinnedMeshRenderer on each object
 * that GetChildren(false) returns for this GameObject.
 */
using UnityEngine;

public class CMaterialHide : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		foreach( GameObject child in gameObject.GetChildren( false ) )
		{
			MeshRenderer mesh = child.GetComponent<MeshRenderer>();
			if( mesh != null )	
			{
				mesh.material = null;
				mesh.materials = new Material[0];
			}

			SkinnedMeshRenderer skinned_mesh = child.GetComponent<SkinnedMeshRenderer>();
			if( skinned_mesh != null )	
			{
				skinned_mesh.material = null;
				skinned_mesh.materials = new Material[0];
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
