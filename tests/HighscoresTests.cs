using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class HighscoresTests {

	// the leaderboard stand-in on a free loopback port, and the game pointed at it
	static string Serve () {
		// Port 0 lets the system choose a free port. The listener is stopped at once so that
		// Dreamlo can bind the same number.
		TcpListener free = new TcpListener (IPAddress.Loopback, 0);
		free.Start ();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop ();
		HttpListener server = Dreamlo.Listen (port);
		// Run loops forever, so it gets a background thread that does not keep the test process
		// alive.
		new Thread (() => Dreamlo.Run (server)) { IsBackground = true }.Start ();
		string url = "http://localhost:" + port;
		Environment.SetEnvironmentVariable ("DREAMLO_URL", url);
		return url;
	}

	static void OpenRecords (float score) {
		Game.Start ();
		ScoreManager.currentScore = score;
		Host.Do ("click Records");
		Host.Do ("wait 2");
	}

	[Fact]
	public void TheRecordsButtonListsTheBoardUnderTheMachinesName () {
		// Seeds the board with ann at 5 before the game asks for it.
		new WWW (Serve () + "/lb/private/add-pipe/ann/5");
		OpenRecords (12);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Contains ("texts: BACK | ann | 5 | " + SystemInfo.deviceName + " | Submit Score   12\nads off", Host.Show ());
	}

	[Fact]
	public void SubmitSendsNameAndScoreAndListsTheBoardBestFirst () {
		new WWW (Serve () + "/lb/private/add-pipe/ann/5");
		OpenRecords (42);
		// Sends one backspace per character of the prefilled device name, then types the new name.
		Host.Do ("type " + new String ('x', SystemInfo.deviceName.Length).Replace ("x", "\\b") + "zoe");
		Host.Do ("click Submit");
		Host.Do ("type \\b\\b\\bamy");
		Host.Do ("click Submit");
		Host.Do ("wait 1");
		Assert.Contains ("texts: BACK | zoe | 42 | amy | 42 | ann | 5 | amy |", Host.Show ());
	}

	[Fact]
	public void AScoreOfZeroIsNotSent () {
		string url = Serve ();
		OpenRecords (0);
		Host.Do ("click Submit");
		// An empty body means the board holds no names, so nothing was added.
		Assert.Equal ("", new WWW (url + "/lb/public/pipe").text);
	}

	[Fact]
	public void BackAndEscapeClearTheScoreAndShowTheMenuWithAds () {
		Serve ();
		foreach (string back in new[] { "click BACK", "press Escape" }) {
			OpenRecords (42);
			Host.Do (back);
			Host.Do ("wait 1");
			Assert.Equal (0, ScoreManager.currentScore);
			Assert.Contains ("level FallDown\ntexts: Play | Records | Quit | Score : 0 | Floor 0\nads on", Host.Show ());
		}
	}
}
