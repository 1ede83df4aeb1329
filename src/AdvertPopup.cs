/*
 * Shows a pop-up advert, waiting at least TIME_TILL_SHOW seconds since LAST_SHOW_TIME between
 * showings. The wait halves on each showing down to 1800 seconds and goes back to RESET_TIME
 * (43200 by default) when the user opens the advert. createView must run before TryShow, because
 * it creates messageLabel and sets backgroundWidth. TryShow takes the next advert from AdvertList,
 * wraps it to the background, saves the new times and pops the menu in. The two buttons log a
 * response code through Analytics and then close the menu or open the advert's url.
 */
using System;
using UnityEngine;

public class AdvertPopup : ScrollMenu
{
	// background 
	// msg
	// visit web
	// no thanks
	FLabel messageLabel;
	AdvertList adverts;
	float backgroundWidth;
	string advertUrl = string.Empty;
	string advertMessage = string.Empty;
	SimpleFile settings;

	public AdvertPopup( GlobalVariables app )
		: base( app )
	{
		adverts = new AdvertList();

		settings = new SimpleFile();
		
		// in seconds
		double RESET_TIME_DEFAULT = 43200;
		settings.setDouble( "RESET_TIME", RESET_TIME_DEFAULT );
		settings.setDouble( "LAST_SHOW_TIME", 0.0 );
		settings.setDouble( "TIME_TILL_SHOW", RESET_TIME_DEFAULT );
		settings.init( "POPUPADVERT", "popupadvert.txt", null );
	}

	public bool TryShow()
	{
		advertUrl = string.Empty;
		advertMessage = string.Empty;

		double last_show_time = settings.getDouble( "LAST_SHOW_TIME" );
		double time_till_show = settings.getDouble( "TIME_TILL_SHOW" );
		double reset_time = settings.getDouble( "RESET_TIME" );

		double cur_time = Utils.GetUnixTime();
		double diff_time = cur_time - last_show_time;

		// LAST_SHOW_TIME starts at 0, so the first check passes at once on a fresh store.
		if( diff_time < time_till_show )
		{
			return false;
		}

		// Each showing halves the wait: 43200 becomes 21600, then 10800, and 3000 would become
		// 1500 and be raised to 1800. The halved value is saved only if an advert is actually
		// shown.
		time_till_show /= 2.0;
		double min_time = 1800;
		if( time_till_show < min_time )
			time_till_show = min_time;

		string ad_msg = adverts.GetNextAdvert();
		if( ad_msg == null )
		{
			return false;
		}

		// AdvertList joins message and url with '|', and ParseData already split on '|', so
		// neither part can contain one.
		string[] split = ad_msg.Split( '|' );
		string msg = split[ 0 ];
		string url = split[ 1 ];

		advertMessage = msg;
		messageLabel.text = msg;

		// cut off the message at a set width
		string new_msg = Utils.WrapText( messageLabel, backgroundWidth - 16.0f );
		messageLabel.text = new_msg;

		advertUrl = url;


		last_show_time = Utils.GetUnixTime();
		settings.setDouble( "LAST_SHOW_TIME", last_show_time );
		settings.setDouble( "TIME_TILL_SHOW", time_till_show );
		settings.setDouble( "RESET_TIME", reset_time );
		settings.write();

		Utils.PopIn( this, 1.0f );
		this.pushMenu();

		return true;
	}

	public override void createView( float width, float height )
	{
		base.createView( width, height );

		// The background is a square sized from the screen height.
		float bg_width = height * 0.83f;

		backgroundWidth = bg_width;

		this.x = width / 2.0f;
		this.y = height / 2.0f;

		FSliceSprite theBG = createBackground( bg_width, bg_width );
		theBG.color = new UnityEngine.Color( 0.8f, 0.0f, 0.6f );


		// One twelfth of the background is used as the height of a line of text and of each
		// button.
		float msg_scale = bg_width / 12.0f;

		messageLabel = new FLabel( "HelveticaStroke", "M" );
		messageLabel.scale = msg_scale / messageLabel.textRect.height;
		messageLabel.SetAnchor( 0.5f, 0.5f );
		messageLabel.x = 0;
		messageLabel.y = 0 + 1 * msg_scale;
		this.AddChild( messageLabel );
		messageLabel.text = "VIDEO POKER\n\nVideo Poker is FREE TODAY!\nGet it NOW!";

		// fit text
		string new_msg = Utils.WrapText( messageLabel, backgroundWidth - 16.0f );
		messageLabel.text = new_msg;




		// Buttons are placed up from the bottom edge. With a 120 background, msg_scale is 10, so
		// OKAY! sits at -60 + 5 + 8 + 10 + 8 = -29 and No, Thanks! at -29 - 10 - 4 = -43.
		float start_y = -bg_width / 2.0f;
		start_y += msg_scale / 2.0f;

		start_y += 8.0f;

		start_y += 1 * msg_scale;

		start_y += 8.0f;

		// START THINGS AT BOTTOM
		FButton theButton = ButtonFactory.CreateLabelButton( "OKAY!", msg_scale, 0.5f );
		theButton.x = 0;
		theButton.y = start_y;
		theButton.SignalPress += OnOkayPressed;
		this.AddChild( theButton );

		start_y -= msg_scale;
		FButton theButton2 = ButtonFactory.CreateLabelButton( "No, Thanks!", msg_scale, 0.5f );
		theButton2.x = 0;
		theButton2.y = start_y;
		theButton2.y -= 4;
		theButton2.SignalPress += OnNoThanksPressed;
		this.AddChild( theButton2 );

		this.scrollEnabled = false;
	}

	public void LogResponse( string msg, int response )
	{
		string url = "ADPOP&txt=" + WWW.EscapeURL( msg ) + "&res=" + response;
		Analytics.Send( url );
	}

	public void OpenAdvert()
	{
		double time_till_show = settings.getDouble( "TIME_TILL_SHOW" );
		double reset_time = settings.getDouble( "RESET_TIME" );

		// Opening the advert puts the wait back at the full RESET_TIME instead of the halved
		// value.
		time_till_show = reset_time;

		settings.setDouble( "TIME_TILL_SHOW", time_till_show );
		settings.write();

		this.popMenu();

		UnityEngine.Application.OpenURL( advertUrl );
	}

	public void OnOkayPressed( FButton button ) // Visit URL
	{
		LogResponse( advertMessage, 1 );

		OpenAdvert();
	}

	public void OnNoThanksPressed( FButton button ) // No, thanks button
	{
		double chance_of_showing_again = Utils.RandomPercent();
		// 2% chance that the advert is opened anyway
		if( chance_of_showing_again < 0.02f )
		{
			LogResponse( advertMessage, 2 );
			OpenAdvert();
			return;
		}
		LogResponse( advertMessage, 0 );

		// The halved wait was already saved by TryShow, so this write leaves it in place.
		settings.write();

		this.popMenu();

		Sounds.PlayButton();
	}

	public override void process()
	{
		base.process();
	}
}
