// Stand-in for the site's score service (the .php addresses that inicioDB and PuntajeDB call),
// written for this project: a small HTTP server on 127.0.0.1 that keeps its users and what the game
// posts in memory, and answers each address the way its callers parse the answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;

public sealed class ScoreServer : IDisposable
{
	/// <summary>A round that the game posted.</summary>
	public record Round(int Uid, int State, int Hits, int Score, int Trophies, int Op);

	readonly HttpListener listener = new HttpListener();
	readonly string secret;
	readonly int loggedIn;
	readonly Dictionary<int, string> users;
	readonly Dictionary<(int uid, int game), int> best = new Dictionary<(int, int), int>();
	public readonly List<Round> Rounds = new List<Round>();

	/// <summary>The address the service answers on, such as http://127.0.0.1:5000.</summary>
	public string Url { get; }

	public ScoreServer(string secret, int loggedIn, params (int id, string name)[] users)
	{
		this.secret = secret;
		this.loggedIn = loggedIn;
		this.users = users.ToDictionary(u => u.id, u => u.name);
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		listener.Prefixes.Add(Url + "/");
		listener.Start();
		Task.Run(Serve);
	}

	/// <summary>The best score kept for the user in the game, or null.</summary>
	public int? Best(int uid, int game)
	{
		lock (Rounds)
			return best.TryGetValue((uid, game), out var s) ? s : null;
	}

	async Task Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = await listener.GetContextAsync(); }
			catch (Exception) { return; }
			var status = 200;
			string answer;
			lock (Rounds)
				answer = Answer(context.Request, ref status);
			var bytes = Encoding.UTF8.GetBytes(answer);
			context.Response.StatusCode = status;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	string Answer(HttpListenerRequest request, ref int status)
	{
		var query = request.QueryString;
		var form = request.HasEntityBody ? HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd()) : new System.Collections.Specialized.NameValueCollection();
		int Form(string field) => int.Parse(form["myform_" + field]);
		var uid = int.TryParse(query["sUsuario"], out var u) ? u : 0;
		var last = Rounds.LastOrDefault(r => r.Uid == uid);
		switch (request.Url.AbsolutePath)
		{
			case "/sites/default/files/prueba.php":
				return "" + loggedIn;
			case "/unity/getName.php":
				if (!users.TryGetValue(uid, out var name)) return "";
				if (query["op"] == "1") return name + "\n";
				if (last == null) return "";
				var game = best.Keys.Where(k => k.uid == uid).Select(k => k.game).DefaultIfEmpty(1).First();
				return $"{name},{game},{Rounds.Count(r => r.Uid == uid)},{last.Score},{last.State}\n";
			case "/unity/getPuntuacionMaxima.php":
				return Best(uid, int.Parse(query["idJuego"])) is int score ? score + "\n" : "";
			case "/unityjs/setScoreJuego01.php" when form["myform_shash"] == secret:
				Rounds.Add(new Round(Form("iUid"), Form("iEstado"), Form("iAcierto"), Form("iScore"), Form("iTrofeo"), Form("iOp")));
				return "ok";
			case "/unityjs/setScoreMaximo01.php" when form["myform_shash"] == secret:
				var key = (Form("iUid"), Form("iGame"));
				best[key] = Math.Max(Form("iScore"), best.TryGetValue(key, out var old) ? old : int.MinValue);
				return "ok";
			case "/unityjs/setScoreJuego01.php": case "/unityjs/setScoreMaximo01.php":
				status = 403;
				return "wrong hash";
			case "/unity/getIdJuego01.php":
				var posted = Rounds.LastOrDefault(r => r.Uid == Form("iUid"));
				return posted == null ? "" : $"{posted.State},{posted.Score}\n";
		}
		status = 404;
		return "";
	}

	public void Dispose() => listener.Close();
}
