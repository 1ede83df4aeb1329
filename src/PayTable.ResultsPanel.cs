/*
 * Builds and refreshes the pay-table panel for the four keno cards A to D. BuildView draws a
 * rounded background, creates one HandRow per card stacked four rows apart, and adds the
 * cards-played labels along the bottom. UpdateResults then reads each card from App.m_kenoLogic
 * and fills its row. BuildView must run, and App must be set, before UpdateResults, because it
 * fills hands in the same 0 to 3 order as the card indexes.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PayTable : FContainer
{
	public void UpdateResults()
	{
		int num_played = 0;
		for( int i = 0; i < 4; ++i )
		{
			KenoGameBoard card = App.m_kenoLogic.getCardBoardAtIndex( i );

			int spotCount = card.getCardSpotCount();
			int bet = card.m_bet;
			int hits = App.m_kenoLogic.calculateGuessVolatility( i );
			long handPays = App.m_kenoLogic.getCardWin( 1, i );
			HandRow ref_hand = hands[ i ];
			// HitsLabel shows the card's bet over its spot count, and MultiplierLabel shows the
			// value from calculateGuessVolatility.
			ref_hand.HitsLabel.text = "" + bet + " / " + spotCount;
			ref_hand.MultiplierLabel.text = "" + hits;
			// The PAYS row shows only when the card won something; its text is still updated while
			// hidden.
			if( handPays > 0 )
			{
				ref_hand.PaysLabel.isVisible = true;
				ref_hand.PaysTitleLabel.isVisible = true;
			}
			else
			{
				ref_hand.PaysLabel.isVisible = false;
				ref_hand.PaysTitleLabel.isVisible = false;
			}

			ref_hand.PaysLabel.text = "" + handPays;

			// A card with no bet is hidden completely and does not count toward the cards-played
			// total.
			if( bet == 0 )
			{
				ref_hand.isVisible = false;
			}
			else
			{
				ref_hand.isVisible = true;
				num_played++;
			}
		}

		// With bets on cards A and C only, B and D are hidden and the label reads 2.
		cardsPlayedLabel.text = "" + num_played;
	}

	public void BuildView( float width, float height )
	{
		// The padding is 5% of the panel width.
		float pad = width * 0.05f; // 5%

		KenoGameTexture textureMaker = new KenoGameTexture();
		float resourceScale = Futile.resourceScale;
		// The texture is drawn in pixels, so width, height and corner are multiplied by
		// resourceScale, and the sprite is then sized back to points.
		float corner = width * 0.02f * resourceScale;
		Texture2D atlas_texture = textureMaker.createRoundedRectangle( (int)( width * resourceScale ), (int)( height * resourceScale ), (int)corner, 0, 0, 200 );
		Futile.atlasManager.LoadAtlasFromTexture( "PayTableBG", atlas_texture );
		FSprite background = new FSprite( "PayTableBG" );
		background.SetAnchor( new Vector2( 0.0f, 0.0f ) );
		background.width = width;
		background.height = height;
		AddChild( background );

		// A one-tile white texture registered under its own atlas name, used to build
		// highlightBar.
		Texture2D white_bar_texture = textureMaker.createTile( 255, 255, 255, 255 );
		Futile.atlasManager.LoadAtlasFromTexture( "payTableBar_SMALL", white_bar_texture );

		float start_y;

		FLabel hit_title = new FLabel( "Helvetica", "HITS" );
		hit_title.SetAnchor( new Vector2( 0.0f, 0.0f ) );
		// header_height equals HandRow's row height, height / 17, so headers and card rows share
		// one grid.
		float header_height = height / 17.0f;
		float header_scale = header_height / hit_title.textRect.height;
		hit_title.scale = header_scale;
		hit_title.x = pad;
		        
		hit_title.y = height - header_height - header_height;
		        
		FLabel win_title = new FLabel( "Helvetica", "WIN" );
		win_title.SetAnchor( new Vector2( 1.0f, 0.0f ) );
		win_title.scale = header_scale;
		win_title.y = hit_title.y;
		win_title.x = width - pad;

		start_y = height - header_height;
		start_y = start_y - header_height * 3;

		highlightBar = new FSprite( "payTableBar_SMALL" );
		highlightBar.SetAnchor( 0.5f, -0.1f );
		highlightBar.scaleX = ( width - pad ) / highlightBar.width;
		highlightBar.scaleY = header_height / highlightBar.height;
		highlightBar.x = width / 2;
		highlightBar.y = start_y;

		highlightBar.alpha = 0.2f;

		for( int i = 0; i < 4; ++i )
		{
			HandRow hand = new HandRow();
			hand.BuildLabels( width, height );

			if( i == 0 )
				hand.NameLabel.text = "  CARD A";
			if( i == 1 )
				hand.NameLabel.text = "  CARD B";
			if( i == 2 )
				hand.NameLabel.text = "  CARD C";
			if( i == 3 )
				hand.NameLabel.text = "  CARD D";

			// Each card block starts 4 rows below the previous one, 3 label rows and a gap: with a
			// height of 340 (rows of 20), the blocks sit at y = 340, 260, 180 and 100.
			hand.y += height - hand.RowHeight * 4.0f * i;
			AddChild( hand );

			hands.Add( hand );
		}

		cardsPlayedTitle = new FLabel( "Helvetica", "CARDS PLAYED" );
		cardsPlayedTitle.color = new UnityEngine.Color( 1.0f, 1.0f, 1.0f );
		cardsPlayedTitle.SetAnchor( new Vector2( 0.0f, 0.0f ) );
		// The cards-played line borrows the first row's scale and indent and sits on the panel's
		// bottom edge.
		cardsPlayedTitle.scale = hands[ 0 ].LabelScale;
		cardsPlayedTitle.x = hands[ 0 ].RowHeight;
		cardsPlayedTitle.y = 0;
		AddChild( cardsPlayedTitle );

		cardsPlayedLabel = new FLabel( "Helvetica", "3" );
		cardsPlayedLabel.color = new UnityEngine.Color( 1.0f, 1.0f, 1.0f );
		cardsPlayedLabel.SetAnchor( new Vector2( 1.0f, 0.0f ) );
		cardsPlayedLabel.scale = hands[ 0 ].LabelScale;
		cardsPlayedLabel.x = width - hands[ 0 ].RowHeight;
		cardsPlayedLabel.y = 0;
		AddChild( cardsPlayedLabel );

		bonusLabel = new FLabel( "Helvetica", "BONUS XX" );
		bonusLabel.color = new UnityEngine.Color( 1.0f, 1.0f, 0.0f );
		bonusLabel.SetAnchor( new Vector2( 0.5f, 0.5f ) );
		bonusLabel.scale = header_scale;
		bonusLabel.x = width / 2.0f;
		// These three labels stack upward from the padding in steps of one scaled text height: hit
		// at 1, marked at 2 and bonus at 3.
		bonusLabel.y = pad + bonusLabel.textRect.height * header_scale * 3;

		markedLabel = new FLabel( "Helvetica", "MARKED X" );
		markedLabel.SetAnchor( new Vector2( 0.5f, 0.5f ) );
		markedLabel.scale = header_scale;
		markedLabel.x = width / 2.0f;
		markedLabel.y = pad + markedLabel.textRect.height * header_scale * 2;

		hitLabel = new FLabel( "Helvetica", "HIT Y" );
		hitLabel.SetAnchor( new Vector2( 0.5f, 0.5f ) );
		hitLabel.scale = header_scale;
		hitLabel.x = width / 2.0f;
		hitLabel.y = pad + markedLabel.textRect.height * header_scale * 1;
	}

	private FLabel cardsPlayedTitle = null;
	private FLabel cardsPlayedLabel = null;
	public GlobalVariables App = null;
	System.Collections.Generic.List<HandRow> hands = new System.Collections.Generic.List<HandRow>();
	private List<FLabel> hitLabels = new List<FLabel>();
	private List<FLabel> winLabels = new List<FLabel>();

	private FSprite highlightBar = null;
	private FLabel bonusLabel = null;
	private FLabel markedLabel = null;
	private FLabel hitLabel = null;

	float cardScale = 1.0f;

}
