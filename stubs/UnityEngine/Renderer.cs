// Stand-in for the Unity engine: Renderer, MeshRenderer, Material, LineRenderer (state kept, nothing drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		Material materialValue;
		int materialOwner;

		// Like the engine, the first read gives this renderer its own copy of the material it shares (a copied renderer makes its own).
		public Material material
		{
			get
			{
				if (materialOwner != serial)
				{
					materialValue = materialValue == null ? new Material() : Instantiate(materialValue);
					materialOwner = serial;
				}
				return materialValue;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		internal readonly List<Vector3> positions = new List<Vector3>();

		public void SetPosition(int index, Vector3 position)
		{
			while (positions.Count <= index)
			{
				positions.Add(Vector3.zero);
			}
			positions[index] = position;
		}
	}
}
