// Stand-in for the Unity engine: WWW and WWWForm, real HTTP through one HttpClient that goes through the proxy named by http_proxy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		static HttpClient s_Client;
		static readonly List<WWW> s_Pending = new List<WWW>();

		readonly Task m_Task;
		readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
		string m_Text = "", m_Error;

		// GET without postData, else a POST of it; headers are sent with the request.
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null)
			{
				request.Content = new ByteArrayContent(postData);
				request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			}
			foreach (var h in headers) request.Headers.TryAddWithoutValidation(h.Key, h.Value);
			m_Task = Send(request);
			s_Pending.Add(this);
		}

		async Task Send(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await Client.SendAsync(request, m_Cancel.Token).ConfigureAwait(false))
				{
					m_Text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { m_Error = e.GetBaseException().Message; }
		}

		public bool isDone { get { return m_Task.IsCompleted; } }

		// null unless the request failed (no answer, or a status other than 2xx).
		public string error { get { return isDone ? m_Error : null; } }

		public string text { get { return isDone ? m_Text : ""; } }

		public void Dispose()
		{
			if (!isDone) m_Cancel.Cancel();
		}

		// http_proxy read when the client is made: at first use and again after Host.Reset.
		static HttpClient Client
		{
			get
			{
				if (s_Client != null) return s_Client;
				string proxy = Environment.GetEnvironmentVariable("http_proxy");
				var handler = new HttpClientHandler();
				if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
				return s_Client = new HttpClient(handler);
			}
		}

		internal static void ResetClient()
		{
			s_Client = null;
			s_Pending.Clear();
		}

		// Host.Frame waits up to one frame of real time for requests in flight, so a quick answer comes within the frame.
		internal static void WaitForPending(float seconds)
		{
			s_Pending.RemoveAll(w => w.isDone);
			Task.WaitAll(s_Pending.Select(w => w.m_Task).ToArray(), TimeSpan.FromSeconds(seconds));
		}
	}

	// Fields sent url-encoded, as Unity's WWWForm does.
	public sealed class WWWForm
	{
		readonly StringBuilder m_Body = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (m_Body.Length > 0) m_Body.Append('&');
			m_Body.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value));
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes(m_Body.ToString()); } }
	}
}
