// Stand-in for Unity's rendering-side types: textures, materials, RenderSettings.skybox, the legacy GUITexture
// and GUIText, and UI Text and Image. Nothing is drawn: they hold what the scripts set.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>The position is a fraction of the screen; the inset adds pixels to it and gives the size.</summary>
		public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	}

	public class GUIText : Component
	{
		public string text;
		public int fontSize;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
	}
}
