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
		Assert.True(game.scene.O2127.O628);
		Assert.False(game.scene.O2126.O628);
		Assert.Contains("label \"CARDS PLAYED\"", game.Screen());
	}

	/// <summary>Clears every bet, then plays card A alone at the highest bet.</summary>
	static int[] PlayCardA(Game game)
	{
		game.Press("CLEAR BETS");
		game.OpenCard('A');
		game.Press("MAX BET");
		game.Press("START");
		Assert.False(game.scene.O2122.isDone());
		game.player.Frames(O2936.SPOTS_DRAWN * O2936.FRAMES_PER_SPOT + 10);
		Assert.True(game.scene.O2122.isDone());
		// A drawn spot no longer shows its card's tile.
		return Enumerable.Range(0, 80).Where(i => game.Spot(i).element() != game.Spot(i).m_spriteNameMark).ToArray();
	}

	[Fact]
	public void ARoundTakesTheBetAndPaysWhatThePayTableGives()
	{
		Game game = new Game(credits: 1000);
		int[] drawn = PlayCardA(game);

		KenoGameBoard card = game.Card(0);
		Assert.Equal(20, drawn.Length);
		int hits = drawn.Count(card.isSpotInBoard);
		long win = new PayTable().GetPayout(card.getCardSpotCount(), hits) * 10;
		Assert.Equal(1000 - 10 + win, game.scene.O2129.GetPennies());
		Assert.Equal(1, game.scene.O2129.GetTotalPlayCount());
		game.player.Frames(200);
		string screen = game.Screen();
		Assert.Contains("label \"WIN " + win + "\"", screen);
		Assert.Contains("label \"CREDITS " + (1000 - 10 + win) + "\"", screen);
		Assert.All(game.scene.O2130.O487.OfType<O814>(), b => Assert.True(b.O837));
	}

	[Fact]
	public void StartIsRefusedWithNoCardInPlayOrTooFewCredits()
	{
		Game game = new Game();
		// Twenty cards at a bet of 10 against the 100 credits a new player has.
		game.Press("START");
		Assert.Contains("NOT ENOUGH CREDITS", game.Screen());
		Assert.True(game.scene.O2122.isDone());
		Assert.Equal(100, game.scene.O2129.GetPennies());
		game.Press("CLOSE");

		game.Press("CLEAR BETS");
		game.Press("START");
		Assert.Contains("NO CARDS IN PLAY", game.Screen());
		Assert.True(game.scene.O2122.isDone());
		Assert.Equal(100, game.scene.O2129.GetPennies());
	}

	[Fact]
	public void CreditsAndCardsOutlastARestart()
	{
		Game game = new Game(credits: 1000);
		PlayCardA(game);
		int[] spots = Enumerable.Range(0, 80).Where(game.Card(0).isSpotInBoard).ToArray();
		long credits = game.scene.O2129.GetPennies();

		Game again = new Game(game.folder);
		Assert.Equal(credits, again.scene.O2129.GetPennies());
		Assert.Equal(spots, Enumerable.Range(0, 80).Where(again.Card(0).isSpotInBoard));
		Assert.Equal(10, again.Card(0).m_bet);
		Assert.Equal(0, again.Card(1).m_bet);
	}
}
