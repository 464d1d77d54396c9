// Stand-in for Unity's UnityEngine.WWW: a real HTTP request (or file:// read) with HttpClient. A request
// counts as done from the first frame that starts after its answer came (the frame loop waits for it),
// so runs are repeatable.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		// Idle connections are dropped before a server's keep-alive timeout (15 s for HttpListener) closes them,
		// so no request is sent on a connection the server is closing.
		static readonly HttpClient s_http = new HttpClient(new SocketsHttpHandler { PooledConnectionIdleTimeout = TimeSpan.FromSeconds(10) }) { Timeout = TimeSpan.FromSeconds(30) };
		static readonly List<WWW> s_pending = new List<WWW>();

		readonly Task m_task;
		byte[] m_bytes;
		string m_error;
		bool m_done;
		Texture2D m_texture;
		AssetBundle m_bundle;

		public WWW(string url) : this(url, (WWWForm)null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			// A bare local path (the Android code's streamingAssetsPath is a URL; here it is a folder) is read as a file.
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || (!url.Contains("://") && Path.IsPathRooted(url)))
			{
				ReadFile(url.Contains("://") ? url.Substring("file://".Length) : url);
				m_done = true;
				return;
			}
			m_task = Fetch(url, form);
			lock (s_pending) s_pending.Add(this);
		}

		public string url { get; }
		public bool isDone => m_done;
		public float progress => m_done ? 1f : 0f;
		public override bool keepWaiting => !m_done;
		public byte[] bytes => m_bytes ?? new byte[0];
		public string text => m_bytes == null ? "" : Encoding.UTF8.GetString(m_bytes);
		public string error => m_error;

		public Texture2D texture
		{
			get
			{
				if (m_texture == null)
				{
					m_texture = new Texture2D(2, 2);
					m_texture.LoadImage(m_bytes);
				}
				return m_texture;
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (m_bundle == null && m_error == null) m_bundle = AssetBundle.Make(url);
				return m_bundle;
			}
		}

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);

		public void Dispose() { }

		void ReadFile(string path)
		{
			if (Path.DirectorySeparatorChar == '/') path = "/" + path.TrimStart('/');
			else path = path.TrimStart('/');
			try
			{
				m_bytes = File.ReadAllBytes(Uri.UnescapeDataString(path));
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				// The art bundles are not here: a missing bundle file reads as a blank bundle.
				if (!path.EndsWith(".unity3d", StringComparison.OrdinalIgnoreCase)) m_error = "Couldn't open file " + path;
			}
		}

		async Task Fetch(string address, WWWForm form)
		{
			try
			{
				HttpResponseMessage response = form == null
					? await s_http.GetAsync(address).ConfigureAwait(false)
					: await s_http.PostAsync(address, form.ToContent()).ConfigureAwait(false);
				m_bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				if (!response.IsSuccessStatusCode)
					m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				m_error = e is TaskCanceledException ? "Request timeout" : e.Message;
			}
		}

		// Called by the frame loop before each frame: answers that came in (waited for) become done.
		internal static void WaitPending()
		{
			WWW[] pending;
			lock (s_pending)
			{
				pending = s_pending.ToArray();
				s_pending.Clear();
			}
			foreach (WWW w in pending)
			{
				w.m_task.Wait();
				w.m_done = true;
			}
		}
	}
}
