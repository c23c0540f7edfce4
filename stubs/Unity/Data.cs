// Stand-in for the Unity engine (UnityEngine): saved preferences, resources, web loads and JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// A JSON file: the path in PLAYERPREFS_PATH, else in the user's local application-data folder.
	/// Read on first use, written by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		private class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();

			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		private static Store store;

		private static string FilePath
		{
			get
			{
				return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "PlayerPrefs.json");
			}
		}

		private static Store Data
		{
			get
			{
				if (store == null)
				{
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath), JsonUtility.options) : new Store();
				}
				return store;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Data.ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Data.ints[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Data.strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Data.strings[key] = value;
		}

		public static bool HasKey(string key)
		{
			return Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			store = new Store();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data, JsonUtility.options));
		}
	}

	/// <summary>
	/// Returns what the host registered under the path, or null.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			Object asset;
			Engine.assets.TryGetValue(path, out asset);
			return asset;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}
	}

	/// <summary>
	/// A file:// URL reads the file; http(s) goes through HttpClient. A coroutine that yields it waits until it is done.
	/// </summary>
	public class WWW
	{
		private static readonly HttpClient client = new HttpClient();

		private Task<string> load;

		public WWW(string url)
		{
			try
			{
				Uri uri = new Uri(url);
				this.load = uri.IsFile ? Task.FromResult(File.ReadAllText(uri.LocalPath)) : client.GetStringAsync(uri);
			}
			catch (Exception e)
			{
				this.load = Task.FromException<string>(e);
			}
		}

		public bool isDone
		{
			get { return this.load.IsCompleted; }
		}

		public string text
		{
			get { return this.load.IsCompletedSuccessfully ? this.load.Result : string.Empty; }
		}

		public string error
		{
			get { return this.load.IsFaulted ? this.load.Exception.InnerException.Message : null; }
		}
	}

	public static class JsonUtility
	{
		internal static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// Fills the public fields of a new T.
		/// </summary>
		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, options);
		}
	}
}
