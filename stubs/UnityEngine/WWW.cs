// Stand-in for the Unity engine's WWW and WWWForm, written for this project: real HTTP requests
// made with HttpClient (GET, or a form POST). It is not the Unity engine.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task request;

		public string text { get; private set; } = "";
		/// <summary>Null when the request went well, else what failed.</summary>
		public string error { get; private set; }
		public bool isDone => request.IsCompleted;

		public WWW(string url) { request = Fetch(client.GetAsync(url)); }
		public WWW(string url, WWWForm form) { request = Fetch(client.PostAsync(url, new FormUrlEncodedContent(form.fields))); }

		async Task Fetch(Task<HttpResponseMessage> send)
		{
			try
			{
				using var response = await send;
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		internal void Wait() => request.Wait();
		public void Dispose() { }
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}
}
