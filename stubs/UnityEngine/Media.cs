// Plain stand-in for Unity's renderers, audio, fonts and textures (UnityEngine): no renderer/physics, no sound; data only.
namespace UnityEngine {
	public enum FontStyle { Normal }

	public class Material : Object { }

	public class Font : Object {
		public Material material = new Material();
	}

	public class Renderer : Component { }

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour {
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		public void PlayScheduled(double time) { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	// The audio clock, in seconds: the simulated time.
	public static class AudioSettings {
		public static double dspTime { get { return Engine.time; } }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Texture2D : Object {
		Color[] pixels;
		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) {
			var block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = pixels[(y + j) * width + x + i];
			return block;
		}

		public void SetPixels(Color[] colors) { colors.CopyTo(pixels, 0); }

		/// <summary>
		/// Empty: Unity's Apply uploads the changed pixels to the graphics card, and with nothing
		/// drawn this stub does nothing.
		/// </summary>
		public void Apply() { }
	}

	public class Sprite : Object {
		/// <summary>
		/// The texture, rect and pivot are ignored, so the sprite holds no image data, whereas
		/// Unity's sprite shows that part of the texture.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
	}
}
