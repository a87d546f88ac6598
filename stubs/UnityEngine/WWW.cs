// Stand-in for Unity 4's WWW and WWWForm: real HTTP requests, a GET or a form-urlencoded POST.
// The request is made when the WWW is created and is done before the first yield returns to it.
// UNITY_WWW_REDIRECT (such as http://127.0.0.1:8080) sends every request to that address in place
// of the URL's scheme, host and port; unset, the URL is used as written.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		/// <summary>The response body, when the request succeeded.</summary>
		public string text { get; private set; }

		/// <summary>Null on success; else what went wrong, as in Unity.</summary>
		public string error { get; private set; }

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			string redirect = Environment.GetEnvironmentVariable("UNITY_WWW_REDIRECT");
			if (!string.IsNullOrEmpty(redirect))
				url = redirect.TrimEnd('/') + new Uri(url).PathAndQuery;
			HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (form != null)
				request.Content = new FormUrlEncodedContent(form.fields);
			try
			{
				using (HttpResponseMessage response = client.Send(request))
				{
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					else
						text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
