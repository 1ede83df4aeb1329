/*
 * Drives the game through its menus with the test harness, checking on-screen labels and scene
 * state after each press. A second Game built on the first one's folder stands for the next start,
 * so anything the first run saved is read back from there. The server test serves a config file
 * from a local GameServer. The store tests share the static IAP.answerPaid flag, which only the
 * paid test sets, and resets in a finally block.
 */
using System.IO;
using System.Linq;
using Xunit;

public class MenuTests
{
	[Fact]
	public void VolumeOffIsSavedAppliedAndWarnedOfAtTheNextStart()
	{
		Game game = new Game();
		game.Press("OPTIONS");
		game.Press("MAIN VOLUME ON");
		// The press turns the volume off: the option reads 0 and the sound volume reads 0f.
		Assert.Equal(0, game.scene.m_options.mainVolume);
		Assert.Equal(0f, Sounds.GetSoundVolume());
		game.Press("CLOSE");

		// Nothing is carried over except what was written to the shared folder, so the muted music
		// and the warning must come from saved options.
		Game again = new Game(game.folder);
		Assert.Equal(0f, Sounds.GetMusicVolume());
		Assert.Contains("MAIN VOLUME IS OFF", again.Screen());
	}

	[Fact]
	public void AReadyGiftIsCollectedOnceUntilFourHoursPass()
	{
		Game game = new Game(giftTaken: false, credits: 500);
		Assert.Contains("FREE GIFT!", game.Screen());
		game.Press("CLOSE");
		game.Press("OPTIONS");
		game.Press("FREE GIFT");
		game.Press("COLLECT");
		game.player.Frames(120);
		Assert.Equal(500 + FreeGift.GIFT_CREDITS, game.scene.m_bank.GetPennies());
		Assert.Contains("label \"CREDITS " + (500 + FreeGift.GIFT_CREDITS) + "\"", game.Screen());
		Assert.False(game.scene.m_freeGift.isReady());

		game.Press("OPTIONS");
		game.Press("FREE GIFT");
		Assert.Contains("NEXT FREE GIFT IN", game.Screen());
		game.Press("COLLECT");
		Assert.Equal(500 + FreeGift.GIFT_CREDITS, game.scene.m_bank.GetPennies());

		// Four hours is 14400 seconds. A gift taken 14340 seconds ago is not ready; one taken
		// 14401 seconds ago is.
		game.WriteJson("freegift.txt", "{\"LAST_GIFT_TIME\":" + (Utils.GetUnixTime() - 4 * 60 * 60 + 60) + "}");
		Assert.False(new Game(game.folder, giftTaken: false).scene.m_freeGift.isReady());
		game.WriteJson("freegift.txt", "{\"LAST_GIFT_TIME\":" + (Utils.GetUnixTime() - 4 * 60 * 60 - 1) + "}");
		Assert.True(new Game(game.folder, giftTaken: false).scene.m_freeGift.isReady());
	}

	[Fact]
	public void AConfigFileOnTheServerChangesAProductsCredits()
	{
		string url = Game.NoServer();
		GameServer server = new GameServer(Game.NewFolder(), url + "/");
		server.Start();
		try
		{
			Directory.CreateDirectory(Path.Combine(server.folder, "keno"));
			// The file name depends on the device's case group. Only CHIP1 is set, so CHIP2 keeps
			// its 1000 credits.
			File.WriteAllText(Path.Combine(server.folder, "keno", "config_" + DeviceId.getCaseGroup() + ".txt"), "{\"CHIP1\": 777}");
			Game game = new Game(server: url);
			game.player.Frames(5);
			Assert.Equal(777, game.scene.m_remoteConfig.getChip1Credits());
			Assert.Equal(1000, game.scene.m_remoteConfig.getChip2Credits());
			game.Press("CLOSE");
			game.Press("OPTIONS");
			game.Press("STORE");
			Assert.Contains("\\n777 CREDITS\"", game.Screen());
		}
		finally
		{
			server.Stop();
		}
	}

	static FButton Product(string name)
	{
		// Takes the last drawn button whose label starts with the name, so a later match wins over
		// an earlier one.
		return Futile.DrawOrder().OfType<FButton>().Last(b => b.label.text.StartsWith(name));
	}

	[Fact]
	public void AnUnpaidPurchaseFailsAndLeavesTheCredits()
	{
		Game game = new Game(credits: 5000);
		game.Press("OPTIONS");
		game.Press("STORE");
		Assert.Equal(7, Futile.DrawOrder().OfType<FButton>().Count(b => b.label.text.StartsWith("chip")));
		game.Tap(Product("chip2"));
		game.player.Frames(40);
		Assert.Contains("label \"FAILED\"", game.Screen());
		Assert.Equal(5000, game.scene.m_bank.GetPennies());
	}

	[Fact]
	public void APaidPurchaseAwardsTheProductsCredits()
	{
		Game game = new Game(credits: 5000);
		game.Press("OPTIONS");
		game.Press("STORE");
		// The flag is static and outlives this test, so it is set only around the tap.
		IAP.answerPaid = true;
		try
		{
			game.Tap(Product("chip2"));
		}
		finally
		{
			IAP.answerPaid = false;
		}
		game.player.Frames(40);
		// chip2 is worth 1000 credits, so 5000 becomes 6000.
		Assert.Contains("AWARD 1000 CREDITS", game.Screen());
		Assert.Equal(6000, game.scene.m_bank.GetPennies());
	}
}
