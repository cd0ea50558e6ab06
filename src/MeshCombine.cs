/*
 * Merges every MeshFilter under this object, its own included, into one new mesh on its own filter
 * using each source's world matrix, and hides the sources. It then shows itself again at scale 0.1
 * and local origin, and increments the static count that moveToScript waits on.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class MeshCombine : MonoBehaviour
{
	public static int count = 0;
	void Start()
	{
		MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
		CombineInstance[] combine = new CombineInstance[meshFilters.Length];
		
		for(int i = 0; i < meshFilters.Length; i++)
		{
			combine[i].mesh = meshFilters[i].sharedMesh;
			combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
			meshFilters[i].gameObject.active = false;
		}  
		transform.GetComponent<MeshFilter>().mesh = new Mesh();
		transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
		transform.gameObject.active = true;
		transform.localScale = new Vector3(0.1f,.1f,.1f);
		transform.localPosition = Vector3.zero;
		count++;
	}
}
