// A stand-in for the Unity engine: renderers, meshes, particles, text, sound and the assets they use.
// Nothing is drawn; sounds and music are printed as they play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		/// <summary>
		/// Stores the value in a table of its own, so setting the main color property leaves color
		/// unchanged, unlike Unity, where color reads and writes that same property.
		/// </summary>
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }

		internal Material Copy()
		{
			Material copy = (Material)MemberwiseClone();
			copy.colors = new Dictionary<string, Color>(colors);
			return copy;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Clone()
		{
			Renderer clone = (Renderer)base.Clone();
			clone.material = material.Copy();
			return clone;
		}
	}

	public class Mesh : Object
	{
		Vector3[] points = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])points.Clone(); } set { points = (Vector3[])value.Clone(); } }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		bool ownMesh;

		// The first read gives this object its own copy of the shared mesh.
		public Mesh mesh
		{
			get
			{
				if (!ownMesh)
				{
					Mesh copy = new Mesh { name = sharedMesh == null ? "Mesh" : sharedMesh.name };
					if (sharedMesh != null) copy.vertices = sharedMesh.vertices;
					sharedMesh = copy;
					ownMesh = true;
				}
				return sharedMesh;
			}
		}

		internal override Component Clone()
		{
			MeshFilter clone = (MeshFilter)base.Clone();
			clone.ownMesh = false;
			return clone;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minSize;
		public int emitted;

		public void Emit() { emitted++; }
	}

	public class ParticleSystem : Component
	{
		public int plays;

		public void Play() { plays++; }
	}

	public class TextMesh : Component
	{
		public string text;
		public Font font;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			Console.WriteLine("[music] " + clip.name + " plays");
		}

		public void Pause()
		{
			if (!isPlaying) return;
			isPlaying = false;
			Console.WriteLine("[music] paused");
		}

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null) Console.WriteLine("[sound] " + clip.name);
		}
	}
}
