// A plain stand-in of the Vectrosity line renderer: nothing is drawn; each Draw records the points
// it would draw, with the line's colour and width, on the line's object.
using UnityEngine;

namespace Vectrosity
{
	public class VectorLine
	{
		public readonly Vector3[] points;
		public readonly Color color;
		public readonly Material material;
		public readonly float width;
		public readonly GameObject vectorObject;
		public int maxDrawIndex, depth;
		public bool continuousTexture;
		public Vector3[] drawn = new Vector3[0];

		public VectorLine(string name, Vector3[] points, Color color, Material material, float width)
		{
			this.points = points;
			this.color = color;
			this.material = material;
			this.width = width;
			vectorObject = new GameObject(name);
			vectorObject.AddComponent<Line>().line = this;
		}

		public void ZeroPoints()
		{
			System.Array.Clear(points);
		}

		public void Draw()
		{
			drawn = points[..(maxDrawIndex + 1)];
		}

		public static void SetCamera3D()
		{
		}

		public static void Destroy(ref VectorLine line)
		{
			if (line != null)
				Object.Destroy(line.vectorObject);
			line = null;
		}

		public override string ToString()
		{
			return vectorObject.name;
		}
	}

	// Ties a line to its object, so that the host can show what was drawn.
	public class Line : Component
	{
		public VectorLine line;
	}
}
