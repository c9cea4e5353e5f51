// Stand-in for Unity's WWW: a real HTTP GET, through HTTP_PROXY as it is at the request.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		volatile bool done;

		public string url { get; }
		public string text { get; private set; } = "";
		public string error { get; private set; }
		public override bool keepWaiting => !done;

		public WWW(string url)
		{
			this.url = url;
			Task.Run(Get);
		}

		async Task Get()
		{
			try
			{
				string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY");
				HttpClientHandler handler = new HttpClientHandler();
				if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
				using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(30) })
				using (HttpResponseMessage response = await client.GetAsync(url))
				{
					text = await response.Content.ReadAsStringAsync();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			done = true;
		}
	}
}
