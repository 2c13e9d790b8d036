using UnityEngine;

namespace Pet
{
	public static class ResourcesLoader
	{
		public static Sprite LoadSprite (string path)
		{
			Sprite sprite = Resources.Load<Sprite> (path);
			if (sprite == null)
			{
				// Logged so CheckAllSprites shows broken paths in the editor.
				Debug.LogError ("Sprite not found : " + path);
			}
			return sprite;
		}
	}
}
