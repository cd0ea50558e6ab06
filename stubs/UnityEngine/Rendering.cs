// Plain stand-in of the Unity engine: camera, meshes and renderers, with Unity's meaning for the
// members that the scripts call. Nothing is drawn. Not Unity itself.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];

		/// <summary>Puts each mesh's vertices through its matrix.</summary>
		public void CombineMeshes(CombineInstance[] combine) =>
			vertices = combine.Where(c => c.mesh != null).SelectMany(c => c.mesh.vertices.Select(c.transform.MultiplyPoint3x4)).ToArray();
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}
}
