// Stand-in for the dreamlo leaderboard web service: one board kept in memory, served on loopback.
// /lb/CODE/add-pipe/NAME/SCORE keeps the name's best score; it and /lb/CODE/pipe answer the board,
// one line a name, name|score, best first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

public static class Dreamlo {

	public static void Main (string[] args) {
		Run (Listen (int.Parse (args [0])));
	}

	public static HttpListener Listen (int port) {
		HttpListener listener = new HttpListener ();
		listener.Prefixes.Add ("http://localhost:" + port + "/");
		listener.Prefixes.Add ("http://127.0.0.1:" + port + "/");
		listener.Start ();
		return listener;
	}

	public static void Run (HttpListener listener) {
		Dictionary<string, int> board = new Dictionary<string, int> ();
		while (true) {
			HttpListenerContext context = listener.GetContext ();
			string[] parts = context.Request.Url.AbsolutePath.Split ('/');
			int score = 0;
			bool add = parts.Length == 6 && parts [1] == "lb" && parts [3] == "add-pipe" && int.TryParse (parts [5], out score);
			if (add) {
				string name = Uri.UnescapeDataString (parts [4]);
				board [name] = Math.Max (score, board.GetValueOrDefault (name, score));
			}
			if (add || (parts.Length == 4 && parts [1] == "lb" && parts [3] == "pipe")) {
				string text = string.Concat (board.OrderByDescending (e => e.Value).Select (e => e.Key + "|" + e.Value + "\n"));
				byte[] body = Encoding.UTF8.GetBytes (text);
				context.Response.OutputStream.Write (body, 0, body.Length);
			} else {
				context.Response.StatusCode = 404;
			}
			context.Response.Close ();
		}
	}
}
