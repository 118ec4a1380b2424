// Stand-in for the game's score server: the four .php endpoints that the scripts call, on
// 127.0.0.1 at the port given as the first argument, with players and scores kept in memory.
// No signature is checked. Replies are in the forms the scripts parse: a page of rows
// "rank,hexname,score,me,id" joined by '*', then "*LAST*" (LAST 1 when the page holds the last
// ranked row), or "1*" when there are no rows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace ScoreServer
{
	public sealed class Server
	{
		const int PageSize = 10;
		readonly Dictionary<int, string> names = new Dictionary<int, string>();
		readonly Dictionary<int, Dictionary<int, int>> scores = new Dictionary<int, Dictionary<int, int>>();
		readonly HttpListener listener = new HttpListener();

		public static void Main(string[] args)
		{
			var server = new Server(int.Parse(args[0]));
			Console.WriteLine("Score server on http://127.0.0.1:" + args[0]);
			server.Serve();
		}

		public Server(int port)
		{
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
		}

		/// <summary>Answers requests until Stop.</summary>
		public void Serve()
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = listener.GetContext();
					string reply;
					try
					{
						reply = Answer(context.Request.Url.AbsolutePath, context.Request.QueryString);
					}
					catch (Exception e) when (e is FormatException || e is ArgumentNullException || e is OverflowException)
					{
						reply = null;
					}
					if (reply == null) context.Response.StatusCode = 400;
					byte[] body = Encoding.UTF8.GetBytes(reply ?? "bad request");
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
			}
			catch (HttpListenerException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		public void Stop()
		{
			listener.Close();
		}

		/// <summary>The reply to one request, or null when it is not one of the four.</summary>
		public string Answer(string path, System.Collections.Specialized.NameValueCollection q)
		{
			lock (names)
			{
				switch (path.Substring(path.LastIndexOf('/') + 1))
				{
					case "player_insert_update.php":
						int id = int.Parse(q["par2"]);
						if (!names.ContainsKey(id)) id = names.Count == 0 ? 1 : names.Keys.Max() + 1;
						names[id] = q["par0"];
						return id.ToString();
					case "post_score.php":
						Ranking(int.Parse(q["par0"]))[int.Parse(q["par1"])] = int.Parse(q["par2"]);
						return "1";
					case "highscores.php":
						return Page(int.Parse(q["par0"]), int.Parse(q["par1"]), null, false);
					case "highscores2.php":
						return Page(int.Parse(q["par0"]), int.Parse(q["par1"]), int.Parse(q["par2"]), q["par4"] == "1");
					default:
						return null;
				}
			}
		}

		Dictionary<int, int> Ranking(int episode)
		{
			if (!scores.TryGetValue(episode, out Dictionary<int, int> r)) scores[episode] = r = new Dictionary<int, int>();
			return r;
		}

		/// <summary>Without a row: the page of ten that holds the player, else the first page.
		/// With a row: the ten rows just above it (up) or just below it.</summary>
		string Page(int me, int episode, int? row, bool up)
		{
			List<int> ranked = Ranking(episode).OrderByDescending(e => e.Value).ThenBy(e => e.Key).Select(e => e.Key).ToList();
			int start;
			if (row == null)
			{
				int mine = ranked.IndexOf(me);
				start = mine < 0 ? 0 : mine / PageSize * PageSize;
			}
			else
			{
				int at = ranked.IndexOf(row.Value);
				start = up ? Math.Max(0, at - PageSize) : at + 1;
			}
			int end = row != null && up ? Math.Max(0, ranked.IndexOf(row.Value)) : Math.Min(ranked.Count, start + PageSize);
			if (start >= end) return "1*";
			var rows = new List<string>();
			for (int i = start; i < end; i++)
			{
				int id = ranked[i];
				rows.Add((i + 1) + "," + (names.TryGetValue(id, out string name) ? name : "") + "," + scores[episode][id] + "," + (id == me ? 1 : 0) + "," + id);
			}
			return string.Join("*", rows) + "*" + (end == ranked.Count ? 1 : 0) + "*";
		}
	}
}
