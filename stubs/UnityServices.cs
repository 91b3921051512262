// Stand-in for the rest of UnityEngine that src/ calls, not Unity itself: scene loading, network
// reachability, PlayerPrefs kept in a plain file, Resources read from the Resources folder beside
// the binaries, WWW downloads, Random, Debug, colours, vectors, audio and the asset types. Assets
// hold no pixels or samples: a texture keeps the bytes it was made from.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName = string.Empty;

		/// <summary>
		/// Destroys every object that DontDestroyOnLoad did not keep, then runs the host's builder
		/// for that scene; a scene with none loads empty.
		/// </summary>
		public static void LoadLevel(string name)
		{
			foreach(GameObject go in Engine.mObjects.ToArray())
				if(!go.kept)
					Object.Destroy(go);
			loadedLevelName = name;
			Debug.Log("LoadLevel: " + name);
			Action builder;
			if(Engine.scenes.TryGetValue(name, out builder))
				builder();
		}

		public static NetworkReachability internetReachability {
			get {
				bool up = NetworkInterface.GetAllNetworkInterfaces().Any(ni => ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback);
				return up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
		}
	}

	/// <summary>
	/// Kept in the file that BINGO_PLAYERPREFS names, by default ~/.bingo/playerprefs: a line a key,
	/// "key type value" separated by tabs, key and text escaped as in a URL.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> mValues;

		static string path {
			get {
				string file = Environment.GetEnvironmentVariable("BINGO_PLAYERPREFS");
				return string.IsNullOrEmpty(file) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".bingo", "playerprefs") : file;
			}
		}

		static Dictionary<string, object> values {
			get {
				if(mValues == null) {
					mValues = new Dictionary<string, object>();
					if(File.Exists(path))
						foreach(string line in File.ReadAllLines(path)) {
							string[] parts = line.Split('\t');
							string text = Uri.UnescapeDataString(parts[2]);
							mValues[Uri.UnescapeDataString(parts[0])] = parts[1] == "int" ? int.Parse(text) : parts[1] == "float" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
						}
				}
				return mValues;
			}
		}

		static T get<T>(string key, T defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, values.Select(pair => Uri.EscapeDataString(pair.Key) + "\t" + (pair.Value is int ? "int" : pair.Value is float ? "float" : "string") + "\t" + Uri.EscapeDataString(Convert.ToString(pair.Value, CultureInfo.InvariantCulture))));
		}
	}

	/// <summary>
	/// Loads from the Resources folder beside the binaries: a .png gives a Texture2D (a Sprite for
	/// Load&lt;Sprite&gt;), a .wav an AudioClip, each named after its file.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if(File.Exists(file + ".png"))
				return new Texture2D { name = Path.GetFileName(path), mBytes = File.ReadAllBytes(file + ".png") };
			if(File.Exists(file + ".wav"))
				return new AudioClip { name = Path.GetFileName(path) };
			return null;
		}

		public static T Load<T>(string path) where T : Object
		{
			Object asset = Load(path);
			if(typeof(T) == typeof(Sprite) && asset is Texture2D)
				asset = new Sprite { name = asset.name, texture = (Texture2D)asset };
			return asset as T;
		}
	}

	/// <summary>
	/// Downloads an http:// or file:// URL in the background. A failed download gives an empty
	/// texture, as Unity gives its error texture.
	/// </summary>
	public class WWW
	{
		static HttpClient mClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private Task<byte[]> mDownload;

		public WWW(string url)
		{
			mDownload = Task.Run(() => {
				try {
					Uri uri = new Uri(url);
					return uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : mClient.GetByteArrayAsync(uri).Result;
				} catch(Exception e) {
					Debug.Log("WWW: " + url + ": " + e.Message);
					return new byte[0];
				}
			});
		}

		public bool isDone { get { return mDownload.IsCompleted; } }

		public Texture2D texture { get { return new Texture2D { mBytes = mDownload.Result }; } }

		internal bool wait()
		{
			return mDownload.Wait(TimeSpan.FromSeconds(10));
		}
	}

	public static class Random
	{
		static System.Random mRandom = new System.Random();

		/// <summary>
		/// max is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return mRandom.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color blue { get { return new Color(0, 0, 1); } }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>
	/// Kept as Euler angles; eulerAngles reads them back in [0, 360).
	/// </summary>
	public struct Quaternion
	{
		private Vector3 mEuler;

		public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }

		public static Quaternion Euler(Vector3 euler) { return new Quaternion { mEuler = euler }; }

		public Vector3 eulerAngles { get { return new Vector3(wrap(mEuler.x), wrap(mEuler.y), wrap(mEuler.z)); } }

		static float wrap(float angle) { return ((angle % 360) + 360) % 360; }
	}

	public class AudioClip : Object {}

	public class Texture : Object {}

	public class Texture2D : Texture
	{
		internal byte[] mBytes = new byte[0];

		/// <summary>
		/// The bytes the texture was made from.
		/// </summary>
		public byte[] EncodeToPNG() { return mBytes; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop = false;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}
}
