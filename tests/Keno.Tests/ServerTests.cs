/*
 * Runs each test against its own GameServer on a fresh folder. xUnit makes a new instance per
 * test, so the constructor starts a server and Dispose stops it. Games point at the server's
 * address and are checked through their screen, their scene and the analytics log.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using UnityEngine;
using Xunit;

public class ServerTests : IDisposable
{
	readonly string url = Game.NoServer();
	readonly GameServer server;

	public ServerTests()
	{
		server = new GameServer(Game.NewFolder(), url + "/");
		server.Start();
	}

	public void Dispose()
	{
		server.Stop();
	}

	[Fact]
	public void ANewDeviceGetsTheWelcomeOnceAndAKnownOneDoesNot()
	{
		Game first = new Game(server: url);
		Assert.Contains("label \"WELCOME\"", first.Screen());
		Assert.Equal(15000, first.scene.m_bank.GetPennies());

		// The same server is still running, so this device is already known and gets 100 credits
		// instead of 15000.
		Game second = new Game(server: url);
		Assert.DoesNotContain("WELCOME", second.Screen());
		Assert.Equal(100, second.scene.m_bank.GetPennies());
	}

	[Fact]
	public void AnAdvertShowsAndOkayOpensItsAddress()
	{
		Directory.CreateDirectory(Path.Combine(server.folder, "keno"));
		// The first line has two fields and is never shown; the second has four.
		File.WriteAllText(Path.Combine(server.folder, "keno", "popup.txt"), "NOT AN ADVERT|http://127.0.0.1/bad\nKENO & MORE|http://127.0.0.1/more|0|0\n");
		Game game = new Game(server: url);
		game.Press("CLOSE");
		game.player.Frames(100);
		Assert.Contains("label \"KENO & MORE\"", game.Screen());
		// Each showing halves the wait.
		Assert.Equal(21600.0, Game.Field<SimpleFile>(game.scene.m_advert, "settings").getDouble("TIME_TILL_SHOW"));

		// The list is static, so it is emptied first and only this press is counted.
		Application.openedUrls.Clear();
		game.Press("OKAY!");
		Assert.Equal(new[] { "http://127.0.0.1/more" }, Application.openedUrls);
		// Pressing OKAY! raises the wait from 21600 to 43200.
		Assert.Equal(43200.0, Game.Field<SimpleFile>(game.scene.m_advert, "settings").getDouble("TIME_TILL_SHOW"));
		game.player.Frames(60);
		Assert.False(game.MenuUp);
		// The message reaches the analytics as one field.
		string logged = File.ReadAllLines(server.AnalyticsLog).Single(line => line.Contains("mz=ADPOP"));
		// Parsing turns the encoded "&" back into text. The message is read as one value, not
		// split into two fields.
		Assert.Equal("KENO & MORE", HttpUtility.ParseQueryString(logged)["txt"]);

		// Once the download is processed, the list still gives its adverts.
		AdvertList adverts = Game.Field<AdvertList>(game.scene.m_advert, "adverts");
		adverts.ProcessDownload();
		Assert.Equal("KENO & MORE|http://127.0.0.1/more", adverts.GetNextAdvert());
	}

	[Fact]
	public void TheServerReceivesAnalyticsWithTheDeviceHash()
	{
		Game game = new Game(server: url);
		game.player.Run("quit", TextWriter.Null);
		string[] lines = File.ReadAllLines(server.AnalyticsLog);
		// The device is identified by a hash of its id, not the raw id.
		string device = "cid=" + Utils.HashString(SystemInfo.deviceUniqueIdentifier);
		Assert.Contains(lines, line => line.Contains(device) && line.Contains("mz=INFO&model="));
		Assert.Contains(lines, line => line.Contains(device) && line.EndsWith("mz=APP_QUIT"));
	}

	[Fact]
	public void PauseSchedulesTheFiveRemindersAndTheGiftOne()
	{
		Game game = new Game(server: url);
		EtceteraAndroid.requests.Clear();
		game.player.Run("pause", TextWriter.Null);
		string[] notifications = EtceteraAndroid.requests.Where(r => r.StartsWith("notification")).ToArray();
		Assert.Equal("cancel notifications", EtceteraAndroid.requests[0]);
		Assert.Equal(6, notifications.Length);
		// The gift was just taken: its reminder comes when the next one is ready.
		int giftSeconds = int.Parse(notifications[0].Split(' ')[1]);
		Assert.InRange(giftSeconds, 4 * 60 * 60 - 60, 4 * 60 * 60);
		Assert.Contains(" GIFT_RETURN ", notifications[0]);
		Assert.Contains(notifications, n => n.StartsWith("notification 2419200 GIFT_RETURN_ONE_MONTH"));
	}
}
