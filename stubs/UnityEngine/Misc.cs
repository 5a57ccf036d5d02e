// Stand-in for UnityEngine (engine): Application, Screen, Input, Social, WWW (real HTTP POST), attributes and small silent components.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public enum SystemLanguage { English, Korean, Japanese, ChineseSimplified, ChineseTraditional, French, Spanish }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string persistentDataPath { get { Directory.CreateDirectory(Engine.DataPath); return Engine.DataPath; } }
		public static string temporaryCachePath { get { Directory.CreateDirectory(Engine.CachePath); return Engine.CachePath; } }
		public static bool isShowingSplashScreen { get { return false; } }
		// Settable for tests; Engine.Reset puts the defaults back.
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>
		/// This only logs the URL and adds it to Engine.OpenedUrls. Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); Engine.OpenedUrls.Add(url); }
		/// <summary>
		/// This only logs and sets Engine.QuitRequested. In a Unity player the application closes.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitRequested = true; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 720;
		public static int height { get; private set; } = 1280;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		/// <summary>
		/// The new size applies at once. Unity applies a resolution change when the current frame
		/// ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	// No touch device here: the host sends its taps as messages.
	public static class Input
	{
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetMouseButton(int button) { return false; }
	}

	public static class Social
	{
		public static ILocalUser localUser { get; } = new LocalUser();
		class LocalUser : ILocalUser
		{
			public bool authenticated { get { return false; } }
			public string userName { get { return ""; } }
			public Texture2D image { get { return null; } }
		}
	}

	// A real HTTP POST on a background task; Engine.Frame paces frames at real time while one is pending.
	public class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient();
		static readonly List<WWW> s_Pending = new List<WWW>();
		readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
		readonly Task m_Task;
		volatile bool m_Done;
		byte[] m_Bytes = new byte[0];
		string m_Error;

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			var req = new HttpRequestMessage(HttpMethod.Post, url);
			var content = new ByteArrayContent(postData ?? new byte[0]);
			req.Content = content;
			if (headers != null)
				foreach (var kv in headers)
					if (!kv.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase) && !req.Headers.TryAddWithoutValidation(kv.Key, kv.Value))
						content.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
			m_Task = Task.Run(async () =>
			{
				try
				{
					using (HttpResponseMessage resp = await s_Client.SendAsync(req, m_Cancel.Token))
					{
						m_Bytes = await resp.Content.ReadAsByteArrayAsync();
						if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
					}
				}
				catch (Exception ex) { m_Error = ex.Message; }
				m_Done = true;
			});
			lock (s_Pending) s_Pending.Add(this);
		}

		public bool isDone { get { return m_Done; } }
		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
		public string error { get { return m_Error; } }
		public void Dispose() { m_Cancel.Cancel(); lock (s_Pending) s_Pending.Remove(this); }

		// Waits up to one frame step of real time for the pending requests.
		internal static void Pace()
		{
			Task[] tasks;
			lock (s_Pending) { s_Pending.RemoveAll(w => w.m_Done); tasks = s_Pending.ConvertAll(w => w.m_Task).ToArray(); }
			if (tasks.Length > 0) Task.WaitAll(tasks, TimeSpan.FromSeconds(Engine.Step));
		}
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class AutoWireAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_Type;
		public RequireComponent(Type requiredComponent) { m_Type = requiredComponent; }
	}

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Animator : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop;
		/// <summary>
		/// This plays nothing, while Unity starts playing the clip.
		/// </summary>
		public void Play() { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		Texture2D image { get; }
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter { }
