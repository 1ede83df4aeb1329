using System.Linq;
using Xunit;

public class RoundTests
{
	[Fact]
	public void BetMaxBetAndClearBetsChangeTheCardsBet()
	{
		Game game = new Game();
		game.OpenCard('A');
		game.Press("CLEAR BETS");
		Assert.Equal(0, game.Card(0).m_bet);
		Assert.Contains("label \"BET 0\"", game.Screen());

		game.Press("BET");
		Assert.Equal(1, game.Card(0).m_bet);
		Assert.Contains("label \"BET 1\"", game.Screen());

		game.Press("MAX BET");
		Assert.Equal(10, game.Card(0).m_bet);
		Assert.Contains("label \"BET 10\"", game.Screen());

		game.Press("BET");
		Assert.Equal(10, game.Card(0).m_bet);
	}

	[Fact]
	public void QuickPickGivesANewSetOfTheSameSize()
	{
		Game game = new Game();
		game.OpenCard('A');
		KenoGameBoard card = game.Card(0);
		int[] before = Enumerable.Range(0, 80).Where(card.isSpotInBoard).ToArray();

		game.Press("QUICK PICK");

		int[] after = Enumerable.Range(0, 80).Where(card.isSpotInBoard).ToArray();
		Assert.Equal(before.Length, after.Length);
		Assert.NotEqual(before, after);
	}

	[Fact]
	public void CardsShowsTheOverviewAndItsSummary()
	{
		Game game = new Game();
		game.OpenCard('C');
		game.Press("CARDS");
		Assert.Equal(20, game.Board.getCurrentCard());
		Assert.True(game.scene.m_cardInfo.isVisible);
		Assert.False(game.scene.m_return.isVisible);
		Assert.Contains("label \"MARKED\"", game.Screen());
	}

	/// <summary>Presses START and waits out the draw; returns the drawn spots, which no longer show their usual tile.</summary>
	static int[] Draw(Game game)
	{
		game.Press("START");
		Assert.False(game.scene.m_startTimer.isDone());
		game.player.Frames(DrawTimer.SPOTS_DRAWN * DrawTimer.FRAMES_PER_SPOT + 10);
		Assert.True(game.scene.m_startTimer.isDone());
		return Enumerable.Range(0, 80).Where(i => game.Spot(i).image() != game.Spot(i).m_spriteNameMark).ToArray();
	}

	/// <summary>The pay table's labels: those after its background and before the credit meter.</summary>
	static string[] TableRows(string screen)
	{
		return screen.Split('\n').SkipWhile(line => !line.StartsWith("sprite PayTableBG")).TakeWhile(line => !line.StartsWith("label \"CREDITS")).Where(line => line.StartsWith("label")).ToArray();
	}

	[Fact]
	public void ARoundTakesTheBetAndPaysWhatThePayTableGives()
	{
		// Card B bets 2 on spots 1 and 2; no other card has a bet.
		string folder = Game.NewFolder();
		for (int i = 0; i < 20; i++)
		{
			Game.WriteCard(folder, i, i == 1 ? 2 : 0, i == 1 ? new[] { 0, 1 } : new[] { 79 });
		}
		Game game = new Game(folder, credits: 1000);
		game.OpenCard('B');
		string[] rows = TableRows(game.Screen());
		// Two spots: one hit pays 1 and two hits pay 9, times the bet of 2.
		Assert.Equal(new[] { "HITS", "WIN", "1", "2", "2", "18" }, rows.Select(line => line.Split('"')[1]));
		int[] drawn = Draw(game);

		Assert.Equal(20, drawn.Length);
		int hits = drawn.Count(spot => spot < 2);
		long win = new long[] { 0, 2, 18 }[hits];
		Assert.Equal(1000 - 2 + win, game.scene.m_bank.GetPennies());
		Assert.Equal(1, game.scene.m_bank.GetTotalPlayCount());
		game.player.Frames(200);
		string screen = game.Screen();
		Assert.Contains("label \"WIN " + win + "\"", screen);
		Assert.Contains("label \"CREDITS " + (1000 - 2 + win) + "\"", screen);
		Assert.All(game.scene.m_cardSwitcher.childNodes.OfType<FButton>(), b => Assert.True(b.isEnabled));
		// The table shows card B again, with the bar on the row that paid.
		Assert.Equal(rows, TableRows(screen));
		if (hits > 0)
		{
			Assert.Contains(screen.Split('\n'), line => line.StartsWith("sprite payTableBar_SMALL ") && line.EndsWith("," + rows[2 * hits].Split(',')[1]));
		}
	}

	[Fact]
	public void StartIsRefusedWithNoCardInPlayOrTooFewCredits()
	{
		Game game = new Game();
		// Twenty cards at a bet of 10 against the 100 credits a new player has.
		game.Press("START");
		Assert.Contains("NOT ENOUGH CREDITS", game.Screen());
		Assert.True(game.scene.m_startTimer.isDone());
		Assert.Equal(100, game.scene.m_bank.GetPennies());
		game.Press("CLOSE");

		// The only card with a bet has one spot, and the pay table pays from two.
		game.Press("CLEAR BETS");
		game.OpenCard('A');
		game.Press("BET");
		KenoGameBoard card = game.Card(0);
		foreach (int spot in Enumerable.Range(0, 80).Where(card.isSpotInBoard).Skip(1).ToList())
		{
			game.TapSpot(spot);
		}
		Assert.Equal(1, card.getCardSpotCount());
		game.Press("START");
		Assert.Contains("NO CARDS IN PLAY", game.Screen());
		Assert.True(game.scene.m_startTimer.isDone());
		Assert.Equal(100, game.scene.m_bank.GetPennies());
	}

	[Fact]
	public void CreditsAndCardsOutlastARestart()
	{
		Game game = new Game(credits: 1000);
		game.Press("CLEAR BETS");
		game.OpenCard('A');
		game.Press("MAX BET");
		Draw(game);
		int[] spots = Enumerable.Range(0, 80).Where(game.Card(0).isSpotInBoard).ToArray();
		long credits = game.scene.m_bank.GetPennies();

		Game again = new Game(game.folder);
		Assert.Equal(credits, again.scene.m_bank.GetPennies());
		Assert.Equal(spots, Enumerable.Range(0, 80).Where(again.Card(0).isSpotInBoard));
		Assert.Equal(10, again.Card(0).m_bet);
		Assert.Equal(0, again.Card(1).m_bet);
	}
}
