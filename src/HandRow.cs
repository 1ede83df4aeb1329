/*
 * Lays out one card's block of labels in the pay table as three rows: name and hits, then "HIT"
 * and its count, then "PAYS" and the amount in yellow. Titles are left-aligned one row height in
 * from the edge, and values are right-anchored one row height in from the right. CreateLabel sets
 * RowHeight and LabelScale as a side effect, and PayTable reads both after BuildLabels.
 */
using UnityEngine;

public class HandRow : FContainer
{
	public HandRow()
	{
	}

	public FLabel CreateLabel( string text, float height, int row )
	{
		FLabel label = new FLabel( "Helvetica", text );
		label.color = new UnityEngine.Color( 1.0f, 1.0f, 1.0f );
		label.SetAnchor( new UnityEngine.Vector2( 0.0f, 0.0f ) );

		// Rows are one seventeenth of the panel height, and each label is scaled so its text is
		// one row tall.
		RowHeight = height / 17.0f;
		LabelScale = RowHeight / label.textRect.height;
		label.scale = LabelScale;
		// Rows run downward from the origin: with a height of 340, RowHeight is 20, and rows 0, 1
		// and 2 sit at y = -20, -40 and -60.
		label.y = row * -RowHeight - RowHeight;
		label.x = 0.0f;

		return label;
	}

	public void BuildLabels( float width, float height )
	{
		NameLabel = CreateLabel( "   CARD X", height, 0 );
		NameLabel.x = RowHeight;
		AddChild( NameLabel );

		HitsLabel = CreateLabel( "4 / 10", height, 0 );
		HitsLabel.x = width - RowHeight;
		HitsLabel.SetAnchor( 1.0f, 0.0f );
		AddChild( HitsLabel );

		HitTitleLabel = CreateLabel( "HIT", height, 1 );
		HitTitleLabel.x = RowHeight;
		AddChild( HitTitleLabel );
		
		MultiplierLabel = CreateLabel( "4", height, 1 );
		MultiplierLabel.x = width - RowHeight;
		MultiplierLabel.SetAnchor( 1.0f, 0.0f );
		AddChild( MultiplierLabel );

		PaysTitleLabel = CreateLabel( "PAYS", height, 2 );
		PaysTitleLabel.x = RowHeight;
		PaysTitleLabel.color = new UnityEngine.Color( 1.0f, 1.0f, 0.0f );
		AddChild( PaysTitleLabel );

		PaysLabel = CreateLabel( "123123", height, 2 );
		PaysLabel.color = new UnityEngine.Color( 1.0f, 1.0f, 0.0f );
		PaysLabel.x = width - RowHeight;
		PaysLabel.SetAnchor( 1.0f, 0.0f );
		AddChild( PaysLabel );
	}

	public FLabel NameLabel = null;
	public FLabel HitsLabel = null;
	public FLabel HitTitleLabel = null;
	public FLabel MultiplierLabel = null;
	public FLabel PaysTitleLabel = null;
	public FLabel PaysLabel = null;
	public float RowHeight;
	public float LabelScale;
}
