// Stand-in for the SVG Importer plug-in: SVGRenderer keeps its colour, no rendering.
using UnityEngine;

namespace SVGImporter
{
	public class SVGRenderer : MonoBehaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}
