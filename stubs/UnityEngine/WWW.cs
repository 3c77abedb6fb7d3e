// Stand-in for Unity's WWW and WWWForm: real HTTP GET and form POST through .NET's HttpClient, which
// takes the http_proxy setting. A request is done no sooner than a quarter second of the player's clock,
// as over a network; then the coroutine waiting on it waits for the answer.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW
	{
		const float latency = 0.25f;
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		string url;
		float sent;
		Task<HttpResponseMessage> request;
		bool finished;
		string failure;
		byte[] bytes = new byte[0];

		public WWW(string url)
		{
			this.url = url;
			sent = Time.realtimeSinceStartup;
			request = client.GetAsync(url);
		}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			sent = Time.realtimeSinceStartup;
			request = client.PostAsync(url, new FormUrlEncodedContent(form.fields));
		}

		internal bool ready() { return Time.realtimeSinceStartup - sent >= latency; }

		void finish()
		{
			if (finished) return;
			finished = true;
			try
			{
				HttpResponseMessage response = request.Result;
				bytes = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (AggregateException e) { failure = e.InnerException.Message; }
		}

		public string error { get { finish(); return failure; } }
		public string text { get { finish(); return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { finish(); return new Texture2D(url); } }
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}
