// Stand-in for Unity's renderers, materials and textures. Nothing is drawn: a renderer is a unit
// quad scaled by its transform, and a texture is a grid of pixels.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(System.Math.Abs(scale.x), System.Math.Abs(scale.y), 0f));
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material
	{
		private Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Texture mainTexture;

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}
	}

	public class Texture : Object
	{
		public virtual int width { get { return 0; } }

		public virtual int height { get { return 0; } }
	}

	public class Texture2D : Texture
	{
		private int pixelWidth;
		private int pixelHeight;
		private Color[] pixels;

		public Texture2D(int width, int height)
		{
			pixelWidth = width;
			pixelHeight = height;
			pixels = new Color[width * height];
		}

		public override int width { get { return pixelWidth; } }

		public override int height { get { return pixelHeight; } }

		/// <summary>
		/// Coordinates outside the texture are clamped to its edges.
		/// </summary>
		public Color GetPixel(int x, int y)
		{
			return pixels[Index(x, y)];
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels[Index(x, y)] = color;
		}

		public void Apply()
		{
		}

		private int Index(int x, int y)
		{
			x = x < 0 ? 0 : (x >= pixelWidth ? pixelWidth - 1 : x);
			y = y < 0 ? 0 : (y >= pixelHeight ? pixelHeight - 1 : y);
			return y * pixelWidth + x;
		}
	}
}
