/*
 * Tests of the card board, run through the Game helper. Each test starts the game in the player on
 * a fresh data folder, sometimes with card files written into it first. It then taps buttons by
 * their label text or spots by their screen position. Last, it checks the text dump of the screen
 * or the card's spot state. The screen dump clears the recorded sounds and requests each time it
 * is read, so each dump shows only what happened since the one before.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests
{
	[Fact]
	public void StartShowsTheOverview()
	{
		// Card A was saved at bet 0 with no spots: its quick pick is refused with a message.
		string folder = Game.NewFolder();
		Game.WriteCard(folder, 0, 0);
		Game game = new Game(folder);
		// The refusal's popup is already up once the game has started, so CLOSE goes first;
		// otherwise the dump would also list the popup.
		Assert.True(game.MenuUp);
		game.Press("CLOSE");
		string screen = game.Screen();
		foreach (char letter in "ABCDEFGHIJKLMNOPQRST")
		{
			Assert.Contains("button \"" + letter + "\"", screen);
		}
		Assert.Contains("label \"MARKED\"", screen);
		Assert.Contains("label \"SELECT A CARD OR TOUCH START\"", screen);
		Assert.Contains("label \"CREDITS ", screen);
		// The logo bar, and the backdrop under the card buttons.
		Assert.Contains("sprite kenologo ", screen);
		Assert.Contains("sprite 4x ", screen);
		Assert.Contains("sprite A_myFlatBlack", screen);
		// Cards A to T have indices 0 to 19, so 20 means no card is current. The range below
		// starts at 1 because card A was loaded empty.
		Assert.Equal(20, game.Board.getCurrentCard());
		// A new card gets ten different spots.
		Assert.All(Enumerable.Range(1, 19), i => Assert.Equal(10, game.Card(i).getCardSpotCount()));
	}

	[Fact]
	public void TouchingASpotTogglesItOnTheCard()
	{
		Game game = new Game();
		game.OpenCard('A');
		KenoGameBoard card = game.Card(0);
		// A fresh card has ten spots, so this finds the lowest marked one. Child 2 of a spot is
		// its number label.
		int spot = Enumerable.Range(0, 80).First(i => card.isSpotInBoard(i));
		FLabel number = (FLabel)game.Spot(spot).GetChildAt(2);

		game.TapSpot(spot);
		Assert.False(card.isSpotInBoard(spot));
		// An unmarked spot shows its number counted from 1: spot 4 shows "5". A marked spot shows
		// the card's letter.
		Assert.Equal((spot + 1).ToString(), number.text);

		game.TapSpot(spot);
		Assert.True(card.isSpotInBoard(spot));
		Assert.Equal("A", number.text);
	}

	[Fact]
	public void AnEleventhSpotAndASpotOnACardWithNoBetAreRefused()
	{
		Game game = new Game();
		game.OpenCard('A');
		KenoGameBoard card = game.Card(0);
		// ToList takes the free spots before any tap changes the card. Take tops the card up to
		// exactly ten, whatever count it started with.
		foreach (int free in Enumerable.Range(0, 80).Where(i => !card.isSpotInBoard(i)).Take(10 - card.getCardSpotCount()).ToList())
		{
			game.TapSpot(free);
		}
		Assert.Equal(10, card.getCardSpotCount());
		int extra = Enumerable.Range(0, 80).First(i => !card.isSpotInBoard(i));

		game.TapSpot(extra);
		// The 40 frames let the refusal popup finish appearing before the screen is read.
		game.player.Frames(40);
		Assert.False(card.isSpotInBoard(extra));
		Assert.Contains("MAX SPOTS SELECTED", game.Screen());

		game.Press("CLOSE");
		game.Press("CLEAR BETS");
		game.TapSpot(extra);
		game.player.Frames(40);
		Assert.False(card.isSpotInBoard(extra));
		Assert.Contains("MAKE A BET FIRST", game.Screen());
	}

	[Fact]
	public void ADragMarksEachCellItCrosses()
	{
		string folder = Game.NewFolder();
		// Card A starts with bet 10 and spots 0 and 1, so the drag's effect can be read against a
		// known start.
		Game.WriteCard(folder, 0, 10, 0, 1);
		Game game = new Game(folder);
		game.OpenCard('A');
		Vector2 from = KenoPlayer.ScreenPosition(game.Spot(70));
		Vector2 to = KenoPlayer.ScreenPosition(game.Spot(74));

		game.player.Touch(TouchPhase.Began, from.x, from.y);
		// A single Moved from spot 70 to spot 74 also marks 71, 72 and 73, so the cells in between
		// are filled even though no touch landed on them.
		game.player.Touch(TouchPhase.Moved, to.x, to.y);
		game.player.Touch(TouchPhase.Ended, to.x, to.y);

		KenoGameBoard card = game.Card(0);
		Assert.Equal(new[] { 0, 1, 70, 71, 72, 73, 74 }, Enumerable.Range(0, 80).Where(card.isSpotInBoard));
	}

	[Fact]
	public void CardButtonsSwitchTheCurrentCard()
	{
		Game game = new Game();
		game.OpenCard('B');
		Assert.Equal(1, game.Board.getCurrentCard());
		// Opening a card shows the return control and hides the card info.
		Assert.True(game.scene.m_return.isVisible);
		Assert.False(game.scene.m_cardInfo.isVisible);
		game.OpenCard('T');
		Assert.Equal(19, game.Board.getCurrentCard());
	}

	[Fact]
	public void AMessageClosesWithCloseAndTheDimmingGoes()
	{
		Game game = new Game();
		// With no card current, a spot tap is refused with a message popup.
		game.TapSpot(0);
		game.player.Frames(40);
		Assert.True(game.MenuUp);
		Assert.Contains("SELECT A CARD\\nBEFORE SELECTING SPOTS", game.Screen());

		game.Press("CLOSE");
		// After CLOSE, 60 frames let the popup leave, and m_menus is then empty.
		game.player.Frames(60);
		Assert.False(game.MenuUp);
		Assert.Empty(game.scene.m_menus.childNodes);
		Assert.DoesNotContain("BEFORE SELECTING SPOTS", game.Screen());
	}

	[Fact]
	public void TheBinderBindsATypeWrittenByAnotherBuild()
	{
		// The assembly version in the name differs from the running build, yet the binder still
		// finds GameStats by its type name.
		Type bound = new VersionDeserializationBinder().BindToType("Keno, Version=0.1.0.0, Culture=neutral, PublicKeyToken=null", "GameStats");
		Assert.Equal(typeof(GameStats), bound);
	}
}
