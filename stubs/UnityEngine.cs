// Stand-in for the Unity engine (not rebuilt): only the types and members that the game calls.
// The player program (KenoPlayer) sets the screen size and the data folder that Unity would give.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum FilterMode { Bilinear }

	public enum TouchPhase { Began, Moved, Ended }

	/// <summary>RGBA pixels, row by row from the bottom, four bytes a pixel.</summary>
	public class Texture2D
	{
		public int width;
		public int height;
		public FilterMode filterMode;
		public byte[] pixels;
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}
	}

	public class Shader
	{
		public static Shader Find(string name) { return new Shader(); }
	}

	public class AudioSource
	{
		public float volume;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
		/// <summary>Pixel size of the device screen, set by the host.</summary>
		public static int width = 960;
		public static int height = 640;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application
	{
		public static string persistentDataPath = ".";
		public static bool isWebPlayer = false;
		public static bool runInBackground;
		/// <summary>Addresses the game asked the device to open, oldest first.</summary>
		public static List<string> openedUrls = new List<string>();
		public static void OpenURL(string url) { openedUrls.Add(url); }
	}

	public enum DeviceType { Desktop }

	/// <summary>Facts of the machine the game runs on.</summary>
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : string.Empty;
				return id.Length > 0 ? id : Environment.MachineName;
			}
		}
		public static string deviceModel { get { return RuntimeInformation.OSArchitecture + " " + RuntimeInformation.OSDescription; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int graphicsPixelFillrate { get { return -1; } }
	}

	/// <summary>A GET of an http:// or file:// address, run in the background.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		static readonly List<Task> pending = new List<Task>();
		readonly Task task;
		string result;
		string failure;

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, byte[] postData, Hashtable headers)
		{
			task = Task.Run(async () =>
			{
				try
				{
					if (url.StartsWith("file://"))
					{
						result = File.ReadAllText(new Uri(url).LocalPath);
						return;
					}
					HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url);
					if (headers != null)
					{
						foreach (DictionaryEntry header in headers)
						{
							request.Headers.TryAddWithoutValidation(header.Key.ToString(), header.Value.ToString());
						}
					}
					HttpResponseMessage response = await client.SendAsync(request);
					string body = await response.Content.ReadAsStringAsync();
					if (response.IsSuccessStatusCode)
					{
						result = body;
					}
					else
					{
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (Exception e)
				{
					failure = e.Message;
				}
			});
			lock (pending)
			{
				pending.Add(task);
			}
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { return isDone ? failure : null; } }
		public string text { get { return isDone && result != null ? result : string.Empty; } }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }

		/// <summary>The host waits for the requests in flight before a frame, so a frame sees them finished.</summary>
		public static void WaitForPending(TimeSpan limit)
		{
			Task[] tasks;
			lock (pending)
			{
				tasks = pending.ToArray();
				pending.Clear();
			}
			Task.WaitAll(tasks, limit);
		}
	}
}
