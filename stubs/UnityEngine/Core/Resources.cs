// Stand-in for Unity's Resources: a prefab the host registered, or a PNG under Resources/ beside the build.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		/// <summary>
		/// Unity loads any asset type from Resources folders; this finds only prefabs the host
		/// registered or PNG files, and gives null otherwise.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			GameObject prefab = Player.Prefab(path);
			if (prefab != null)
			{
				return prefab;
			}
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
			{
				return null;
			}
			byte[] png = File.ReadAllBytes(file);
			Texture2D texture = new Texture2D((png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19], (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23]);
			texture.name = Path.GetFileName(path);
			if (type == typeof(Sprite))
			{
				Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
				sprite.name = texture.name;
				return sprite;
			}
			return texture;
		}
	}
}
