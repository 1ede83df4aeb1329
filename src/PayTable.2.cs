using System.Collections.Generic;
using UnityEngine;

public partial class PayTable : O486
{
	/// <summary>
	/// Fills the four rows from the game state. BuildView must run first, because hands[i] throws
	/// when the list is empty.
	/// </summary>
	public void UpdateResults()
	{
		int num_played = 0;
		for( int i = 0; i < 4; ++i )
		{
			KenoGameBoard cards = App.O2121.getCardBoardAtIndex( i );

			int hitMultiplier = cards.getCardSpotCount();
			int hits = cards.m_bet;
			int handMultiplier = App.O2121.calculateGuessVolatility( i );
			long handPays = App.O2121.getCardWin( 1, i );
			HandRow ref_hand = hands[ i ];
			ref_hand.HitsLabel.O577 = "" + hits + " / " + hitMultiplier;
			ref_hand.MultiplierLabel.O577 = "" + handMultiplier;
			// The payout row shows only when the hand pays more than zero, but its text is still
			// updated so it is current when it shows again.
			if( handPays > 0 )
			{
				ref_hand.PaysLabel.O628 = true;
				ref_hand.PaysTitleLabel.O628 = true;
			}
			else
			{
				ref_hand.PaysLabel.O628 = false;
				ref_hand.PaysTitleLabel.O628 = false;
			}

			ref_hand.PaysLabel.O577 = "" + handPays;

			// A card with no hits is hidden completely and does not count toward the cards-played
			// total.
			if( hits == 0 )
			{
				ref_hand.O628 = false;
			}
			else
			{
				ref_hand.O628 = true;
				num_played++;
			}
		}

		cardsPlayedLabel.O577 = "" + num_played;
	}

	public void BuildView( float width, float height )
	{
		// The side margin is 5% of the width, so a width of 400 gives a margin of 20.
		float pad = width * 0.05f; // 5%

		O1802 theCreator = new O1802();
		float sc = Futile.resourceScale;
		// The corner radius is multiplied by resourceScale because the texture is built in
		// resource pixels and the sprite is then sized back to point width and height.
		float corner = width * 0.02f * sc;
		Texture2D atlas_texture = theCreator.O1860( (int)( width * sc ), (int)( height * sc ), (int)corner, 0, 0, 200 );
		// The atlas is registered under a fixed name, so calling BuildView again registers
		// "PayTableBG" a second time.
		Futile.atlasManager.O60( "PayTableBG", atlas_texture );
		O730 coffeeCup = new O730( "PayTableBG" );
		coffeeCup.O763( new Vector2( 0.0f, 0.0f ) );
		coffeeCup.O746 = width;
		coffeeCup.O747 = height;
		AddChild( coffeeCup );

		Texture2D white_bar_texture = theCreator.O1811( 255, 255, 255, 255 );
		Futile.atlasManager.O60( "payTableBar_SMALL", white_bar_texture );

		float start_y;

		O559 hit_title = new O559( "Helvetica", "HITS" );
		hit_title.O600( new Vector2( 0.0f, 0.0f ) );
		// This uses the same 1/17 height unit as HandRow.RowHeight, so the headers and the rows
		// line up.
		float header_height = height / 17.0f;
		float header_scale = header_height / hit_title.O581.height;
		hit_title.scale = header_scale;
		hit_title.x = pad;
		        
		hit_title.y = height - header_height - header_height;
		        
		O559 win_title = new O559( "Helvetica", "WIN" );
		win_title.O600( new Vector2( 1.0f, 0.0f ) );
		win_title.scale = header_scale;
		win_title.y = hit_title.y;
		win_title.x = width - pad;

		// The start point is four header heights below the top edge.
		start_y = height - header_height;
		start_y = start_y - header_height * 3;

		highlightBar = new O730( "payTableBar_SMALL" );
		// An anchor y of -0.1 moves the bar a little above its own bottom edge.
		highlightBar.O760( 0.5f, -0.1f );
		highlightBar.O630 = ( width - pad ) / highlightBar.O746;
		highlightBar.O631 = header_height / highlightBar.O747;
		highlightBar.x = width / 2;
		highlightBar.y = start_y;

		highlightBar.alpha = 0.2f;

		for( int i = 0; i < 4; ++i )
		{
			HandRow hand = new HandRow();
			hand.BuildLabels( width, height );

			if( i == 0 )
				hand.NameLabel.O577 = "  CARD A";
			if( i == 1 )
				hand.NameLabel.O577 = "  CARD B";
			if( i == 2 )
				hand.NameLabel.O577 = "  CARD C";
			if( i == 3 )
				hand.NameLabel.O577 = "  CARD D";

			// Each card is given four row heights, three label rows and one gap. With RowHeight
			// 20, cards A to D start at height, height-80, height-160 and height-240.
			hand.y += height - hand.RowHeight * 4.0f * i;
			AddChild( hand );

			hands.Add( hand );
		}

		cardsPlayedTitle = new O559( "Helvetica", "CARDS PLAYED" );
		cardsPlayedTitle.O580 = new UnityEngine.Color( 1.0f, 1.0f, 1.0f );
		cardsPlayedTitle.O600( new Vector2( 0.0f, 0.0f ) );
		// The cards-played row copies the scale from hands[0], so it can only be built once the
		// loop has added at least one hand.
		cardsPlayedTitle.scale = hands[ 0 ].LabelScale;
		cardsPlayedTitle.x = hands[ 0 ].RowHeight;
		cardsPlayedTitle.y = 0;
		AddChild( cardsPlayedTitle );

		cardsPlayedLabel = new O559( "Helvetica", "3" );
		cardsPlayedLabel.O580 = new UnityEngine.Color( 1.0f, 1.0f, 1.0f );
		cardsPlayedLabel.O600( new Vector2( 1.0f, 0.0f ) );
		cardsPlayedLabel.scale = hands[ 0 ].LabelScale;
		cardsPlayedLabel.x = width - hands[ 0 ].RowHeight;
		cardsPlayedLabel.y = 0;
		AddChild( cardsPlayedLabel );

		bonusLabel = new O559( "Helvetica", "BONUS XX" );
		bonusLabel.O580 = new UnityEngine.Color( 1.0f, 1.0f, 0.0f );
		bonusLabel.O600( new Vector2( 0.5f, 0.5f ) );
		bonusLabel.scale = header_scale;
		bonusLabel.x = width / 2.0f;
		// Bonus, marked and hit are stacked upward from the bottom margin at 3, 2 and 1 line
		// heights.
		bonusLabel.y = pad + bonusLabel.O581.height * header_scale * 3;

		markedLabel = new O559( "Helvetica", "MARKED X" );
		markedLabel.O600( new Vector2( 0.5f, 0.5f ) );
		markedLabel.scale = header_scale;
		markedLabel.x = width / 2.0f;
		markedLabel.y = pad + markedLabel.O581.height * header_scale * 2;

		hitLabel = new O559( "Helvetica", "HIT Y" );
		hitLabel.O600( new Vector2( 0.5f, 0.5f ) );
		hitLabel.scale = header_scale;
		hitLabel.x = width / 2.0f;
		hitLabel.y = pad + markedLabel.O581.height * header_scale * 1;
	}

	private O559 cardsPlayedTitle = null;
	private O559 cardsPlayedLabel = null;
	public O2117 App = null;
	System.Collections.Generic.List<HandRow> hands = new System.Collections.Generic.List<HandRow>();
	private List<O559> hitLabels = new List<O559>();
	private List<O559> winLabels = new List<O559>();

	private O730 highlightBar = null;
	private O559 bonusLabel = null;
	private O559 markedLabel = null;
	private O559 hitLabel = null;

	float cardScale = 1.0f;

}
