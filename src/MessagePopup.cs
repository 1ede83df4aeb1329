/*
 * Builds a general pop-up with a title, a wrapped message and a CLOSE button; callers can add more
 * buttons with AddMenuButton. createView builds the background and labels before the close button,
 * because CreateCloseButton reads BackgroundHeight. Show needs the labels made by createView, sets
 * both texts, wraps the message to the background and pops the menu in at BaseScale.
 */
using UnityEngine;

public class MessagePopup : ScrollMenu
{
	// background 
	// title
	// msg
	public FLabel TitleLabel;
	public FLabel MessageLabel;

	public MessagePopup( GlobalVariables app )
		: base( app )
	{
	}
	
	public void Show( string title, string msg )
	{
		TitleLabel.text = title;
		MessageLabel.text = msg;

		FitMessage();

		// BaseScale is the scale at build time, so the pop-in ends at the size the layout was made
		// for.
		Utils.PopIn( this, BaseScale );
		this.pushMenu();
	}

	public float BaseScale;
	public float BackgroundWidth;
	public float BackgroundHeight;

	public void FitMessage()
	{
		// cut off the message at a set width
		string new_url = Utils.WrapText( MessageLabel, this.BackgroundWidth - 16.0f );
		MessageLabel.text = new_url;
	}

	public void CreateBackgroundView( float width, float height )
	{
		base.createView( width, height );

		// The background takes 70% of the width and half the height.
		float bg_width = width * 0.7f;
		float bg_height = height / 2.0f;
		BackgroundWidth = bg_width;
		BackgroundHeight = bg_height;

		this.x = width / 2.0f;
		this.y = height / 2.0f;

		FSliceSprite theBG = createBackground( bg_width, bg_height );
		theBG.color = new UnityEngine.Color( 0.0f, 0.6f, 0.0f );

		// The top 15% of the background is the title band: with bg_height 200 the band is 30 and
		// the title sits at y = 100 - 15 = 85.
		float title_scale_height = bg_height * 0.15f;

		TitleLabel = new FLabel( "Helvetica", "DUMMY" );
		float top_scale = title_scale_height / TitleLabel.textRect.height;
		TitleLabel.scale = top_scale * 0.6f;
		TitleLabel.color = new UnityEngine.Color( 0.0f, 0.0f, 0.0f );
		TitleLabel.y = bg_height / 2.0f - title_scale_height / 2.0f;
		TitleLabel.x = 0.0f;
		TitleLabel.SetAnchor( 0.5f, 0.7f );
		this.AddChild( TitleLabel );

		MessageLabel = new FLabel( "Helvetica", "DUMMY" );
		float msg_scale = title_scale_height / MessageLabel.textRect.height;
		// The message uses the same band height as the title, at 0.7 of it instead of 0.6.
		MessageLabel.scale = msg_scale  * 0.7f;
		MessageLabel.y = 0;
		MessageLabel.x = 0.0f;
		MessageLabel.SetAnchor( 0.5f, 0.5f );
		this.AddChild( MessageLabel );

		BaseScale = this.scale;

		this.scrollEnabled = false;
	}

	public void CreateCloseButton( float width, float height )
	{
		float but_height = 16.0f;

		FButton close_button = ButtonFactory.CreateLabelButton( "CLOSE", but_height, 0.6f );
		close_button.x = 0.0f;
		// CLOSE sits one button height above the bottom edge: with BackgroundHeight 200 it is at y
		// = -84.
		close_button.y = -this.BackgroundHeight / 2.0f + but_height;
		close_button.SignalRelease += OnClosePressed;
		this.AddChild( close_button );
	}

	/// <summary>
	/// A button of the menu, rows counted up from the middle of the background.
	/// </summary>
	public FButton AddMenuButton( string text, float row, FButton.ButtonSignalDelegate handler )
	{
		float but_height = 16.0f;

		FButton button = ButtonFactory.CreateLabelButton( text, but_height, 0.6f );
		button.x = 0.0f;
		// Rows are 1.5 button heights apart, so row 1 is at y = 24 and row -2 at -48.
		button.y = row * but_height * 1.5f;
		button.SignalRelease += handler;
		this.AddChild( button );
		return button;
	}

	public override void createView( float width, float height )
	{
		this.CreateBackgroundView( width, height );
		this.CreateCloseButton( width, height );
	}

	public void OnClosePressed( FButton button ) // close
	{
		this.popMenu();
        Sounds.PlayButton();
	}

	public override void process()
	{
		base.process();
	}
}
