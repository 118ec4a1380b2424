// Stand-in for the Unity engine's WWW: a real HTTP GET. When WWW_SERVER is set (for example
// http://127.0.0.1:8765), every request goes there, keeping the URL's path and query.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(3) };
		readonly Task<string> request;
		bool done;
		string reply;
		string failure;

		public WWW(string url)
		{
			request = Fetch(Redirect(url));
		}

		static string Redirect(string url)
		{
			string server = Environment.GetEnvironmentVariable("WWW_SERVER");
			return string.IsNullOrEmpty(server) ? url : server.TrimEnd('/') + new Uri(url).PathAndQuery;
		}

		static async Task<string> Fetch(string url)
		{
			using (HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false))
			{
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			}
		}

		/// <summary>Waits for the reply; a coroutine that yields this request resumes after it.</summary>
		internal void Wait()
		{
			if (done) return;
			try
			{
				reply = request.GetAwaiter().GetResult();
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
			done = true;
		}

		public string text
		{
			get
			{
				Wait();
				return reply ?? "";
			}
		}

		public string error
		{
			get
			{
				Wait();
				return failure;
			}
		}
	}
}
