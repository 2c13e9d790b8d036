// Plain stand-in for the Unity engine's values and services: sprites, colours, vectors, the
// inspector attributes, logging, Resources and PlayerPrefs. Only what the project uses.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static readonly Vector3 zero = new Vector3 (0, 0, 0);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class ContextMenuAttribute : Attribute
	{
		public ContextMenuAttribute (string itemName)
		{
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Out.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public static class Resources
	{
		// Sprites are PNG files under Assets/Resources beside the program.
		public static T Load<T> (string path) where T : Object
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Assets", "Resources", path + ".png");
			if (typeof (T) != typeof (Sprite) || !File.Exists (file))
				return null;

			return new Sprite { name = Path.GetFileName (path) } as T;
		}

		/// <summary>
		/// This is empty here, unlike Unity, whose call frees assets that nothing references.
		/// </summary>
		public static void UnloadUnusedAssets ()
		{
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only for this process, unlike Unity's PlayerPrefs, which keeps
		/// them between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}
	}
}
