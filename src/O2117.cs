using UnityEngine;

/// <summary>
/// Scene root for the keno screen: builds the layout bands, owns every panel and menu, and drives
/// them all from one per-frame update.
/// </summary>
public class O2117
{
	public float O2118;
	public float O2119;
	public FContainer O2120;
	public KenoGameLogicSupport O2121;
	public O2936 O2122;
	public O1634 O2123;
	public O1666 O2124;
	public O1615 O2125;
	public PayTableView O2126;
	public CardSummaryView O2127;
	public O2960 O2128;
	public GameStats O2129;
	public CardSwitchOverlay O2130;
	public O2251 O2131;
	public int O2132;
	public double O2133;
	public MessagePopup O2134;
	public O2297 O2135;
	public O3097 O2136;
	public O2801 O2137;
	public O1949 O2138;
	public O2557 O2139;
	public O2459 O2140;
	public O2503 O2141;
	public AdvertPopup O2142;
	public StoreView O2143;
	public InstallScreen O2144;
	
	//counters for refreshes	
	public int O2145;
	
	public float O2146;
	
	public bool O2147;
	public bool O2148;
	
	/// <summary>
	/// Starts above the 3600-frame threshold so the first update already runs the periodic refresh
	/// instead of waiting an hour of frames.
	/// </summary>
	public int O2149 = 10000;
	
	public O2117()
	{
		O2132 = 0;
		
		O2133 = Utils.GetUnixTime();
	}

	public void O2150(float heightPercent)
    {
		float logoHeight = O2119*heightPercent;
        
        FSprite sLogo = new FSprite("kenologo");
        // Logo is sized from the bar height, then enlarged 1.5x; the "4x" mark is shrunk to 0.8x
        // so both sit side by side in the same bar.
        float fit = logoHeight/sLogo.height;
        fit *= 1.5f;
        sLogo.scale = fit;


        FSprite m4x4x = new FSprite("4x");
        fit = logoHeight/m4x4x.height;
        fit *= .8f;
        m4x4x.scale = fit;

        // Both images are left-anchored and centered as one group: total width is their sum, and
        // the second starts where the first ends.
        float wid4x4x = m4x4x.width+sLogo.width;
        sLogo.SetAnchor(new Vector2(0,.5f));
        sLogo.x = O2118/2 - wid4x4x/2;
        sLogo.y = O2119 - logoHeight/2;

        m4x4x.SetAnchor(new Vector2(0,.5f));
        m4x4x.x = O2118/2 - wid4x4x/2 + sLogo.width;
        m4x4x.y = O2119 - logoHeight/2;
        O2120.AddChild(sLogo);
        O2120.AddChild(m4x4x);

	}
	
    public void O2152()
    {
        FShader mat = FShader.CreateShader("Tobin", Shader.Find("Futile/Tobin"));
        FSprite green = new FSprite("green");
        green.shader = mat;
        green.alpha = 1;
        green.width = 500;
        green.height = 500;
        green.x = 0;
        green.y = 0;
        green.sortZ = 100;
        O2120.shouldSortByZ = true;
        O2120.AddChild(green);
    }
	
	public void O2153(float width, float height)
	{
		O2118 = width;
		O2119 = height;
		
		O2144 = new InstallScreen(this);
		O2144.createView(O2118,O2119);
		
		/*
		layout
		
		logoBar      = 12%
		bannerBar    = 8%
		footerBar    = 6%
		gameBoard    = 74
		
		*/
		
		float logoBarPercent = 0.1f;
		// Bands must add to 1: 0.12 + 0.08 + 0.06 leaves 0.74 of the height for the board, e.g.
		// 0.74 * 800 = 592 on an 800-high screen.
		logoBarPercent = 0.12f;
		
		float bannerBarPercent = 0.08f;
		float footerBarPercent = 0.06f;
		
		float footerPer = logoBarPercent+bannerBarPercent+footerBarPercent;
		float gameBoardHeight = O2119*(1-footerPer);
		
		
		// While this stays 0 the chip runner is created but never laid out or added to the stage;
		// its per-frame update still runs.
		float adjustChipRunnerWidth = 0;
		
		O2150(logoBarPercent);
		
		O2129 = new GameStats();
		O2129.init("PLAYER_DATA","playerData.txt",null);
		
        O2131 = new O2251();
        O2131.O2257(O2118,O2119);
		
		O2134 = new MessagePopup(this);
		O2134.createView(O2118,O2119);
		
		O2121 = new KenoGameLogicSupport(this);
		O2121.init(gameBoardHeight,this);

		// Board is right-aligned: ten columns of O2011 width each, measured back from the screen's
		// right edge.
		float boardX = O2118 - 10 * O2121.m_buttonSize;
		O2121.x = boardX - adjustChipRunnerWidth;
		// The board sits above the banner and footer bands, which are stacked from the bottom of
		// the screen.
		O2121.y = O2119*(bannerBarPercent+footerBarPercent);
		O2120.AddChild(O2121);
		
		O2125 = new O1615(this);
		
		if(adjustChipRunnerWidth != 0)
		{
		O2125.O1631(adjustChipRunnerWidth,gameBoardHeight);
		O2125.x = O2118 - adjustChipRunnerWidth;
		O2125.y = O2121.y;
		O2120.AddChild(O2125);
		}

		float gap = 4;

		float availableSpaceWidth = O2118 - (O2121.m_contrainer.width+adjustChipRunnerWidth) - 2 * gap;
		
		O2126 = new PayTableView();
		// The fader panel is taller than the board by half the logo bar, so it reaches up into the
		// logo band.
		float faderHeight = O2119*logoBarPercent*.5f;
		O2126.Build(availableSpaceWidth,gameBoardHeight+faderHeight);
		O2126.x = gap;
		O2126.y = O2121.y;
		O2120.AddChild(O2126);
		
		float cardTableWidth = O2118 - (O2121.m_contrainer.width + adjustChipRunnerWidth);
		O2127 = new CardSummaryView();
		O2127.game = this;
		O2127.Build(cardTableWidth,gameBoardHeight);
		O2127.x = 0;
		O2127.y = O2121.y;
		O2120.AddChild(O2127);
		
		O2128 = new O2960();
		O2128.O2961 = this;
		O2128.O2992(O2118,footerBarPercent*O2119);
		O2128.y += O2119 * bannerBarPercent;
		O2120.AddChild(O2128);
		
		O2124 = new O1666(this);
		float bannerHeight = O2119*bannerBarPercent;
		O2124.O1711(O2118,bannerHeight);
		O2124.x = O2118/2;
		O2124.y = bannerHeight/2;
		O2124.O1667 = this;
		O2120.AddChild(O2124);
		
		
		if(O2121.m_currentCardCount > 1)
		{
		O2130 = new CardSwitchOverlay();
		O2130.controller = this;
		
		float logoBarHeight = O2119*logoBarPercent/1.0f;
		
		O2130.x = O2121.x;
		O2130.y = O2121.y + gameBoardHeight;
		O2130.Setup(10 * O2121.m_buttonSize,logoBarHeight);
		O2120.AddChild(O2130);
		}
        
        
		// Adding the menu layer after the board keeps popup menus drawn above every game panel.
		O2121.MoveToFront();
        
        O2121.setCurrentCard(20);
        
        O2120.AddChild(O2131);
		
		O2122 = new O2936();
		O2122.O2939 = this;

		O2123 = new O1634();
		O2123.O1657();

		// Any balance under 100 is reset to 1000 and saved, so a player cannot be left unable to
		// bet.
		long chips = O2129.GetPennies();
		if(chips < 100)
		{
			chips = 1000;
			O2129.SetPennies(chips);
		}

		O2129.O2229();
		
		O2128.ViewUpdateCredits();
		

		O2135 = new O2297();
		
		int deviceHashGuess = O2207.O2212();
		
		string configDir = O1916.O1943();
		
		// The per-device config file name comes from the cached device hash, so each device pulls
		// its own remote overrides.
		string customConfig = configDir + "/config_" + deviceHashGuess +".txt";
		O2135.init("NETWORK_CONFIG","networkconfig.txt", customConfig);
		
		O2136 = new O3097(this,O2118,O2119);
		
		O2137 = new O2801(this);
		O2137.createView(O2118,O2119);
		
		O2138 = new O1949(this);
		O2138.createView(O2118,O2119);
		
		O2139 = new O2557(this);
		O2139.createView(O2118,O2119);
		
		
		O2140 = new O2459(this);
		O2140.createView(O2118,O2119);
		

		// Daily Gifts
		O2141 = new O2503(this);
		O2141.createView(O2118,O2119);
		
		// Checked only after the message view exists, since the notice is shown through it.
		if(O2141.O2522() == true)
		{
			// Tell the player they got daily free chips
			O2134.Show("FREE GIFT!","YOUR FREE GIFT\nIS READY!\n\nLOOK IN OPTIONS!");
		}


		O2142 = new AdvertPopup(this);
		O2142.createView(O2118,O2119);

		O2143 = new StoreView(this);
		O2143.createView(O2118,O2119);


		O2144.verifyNewUser();

		Analytics.SendDeviceInfo();


		Sounds.PlayMusic("snd_casino3");


		//keep working in the background
		Application.runInBackground=true;
		
		// Muted main volume is both reported to the player and applied to the sound system at
		// startup.
		if(O2140.O2464 == 0)
		{
			O2134.Show("MAIN VOLUME IS OFF","WARNING\nALL AUDIO DISABLED.\nGO IN OPTIONS AND\nENABLE MAIN VOLUME");
			
			// all audio disabled
			Sounds.PlayWrong();
		}
				
        EtceteraAndroid.setSystemUiVisibilityToLowProfile(true);
	}

	/// <summary>
	/// Counts frames since construction against the start time; the rate is computed but not kept.
	/// </summary>
	public void O2156()
	{
		O2132++;
		
		double now = Utils.GetUnixTime();
		
		double diff = now - O2133;
		
		double fps = O2132 / diff;
	}

    /// <summary>
    /// Called when the app is paused: clears earlier reminders and reschedules them from the
    /// current gift timer.
    /// </summary>
    public void O2157()
    {

        EtceteraAndroid.cancelAllNotifications();
        string notifyTitle = "CLICK for FREE CHIPS";
        string notifyText = "Hurry! they EXPIRE!";
        string notifyTickText = "Your FREE GIFT of CHIPS are READY!";
        // A positive value means the gift is not ready yet, so the reminder fires when it is;
        // otherwise it fires after 10 seconds.
        int secondsleft = O2141.O2523();
        if (secondsleft > 0)
        {
            EtceteraAndroid.scheduleNotification(secondsleft, notifyTitle, notifyText, notifyTickText, "GIFT_RETURN");
        }
        else
        {
            EtceteraAndroid.scheduleNotification(10, notifyTitle, notifyText, "You Left without getting your FREE GIFT of CHIPS!", "GIFT_RETURN_FORGOT");
        }
        
    
        
        //all times are in seconds
        int minute = 60;
        int hour = minute * 60;
        int day = hour * 24;
        int threeday = day * 3;
        int sevenday = day * 7;
        int fourteenday = sevenday * 2;
        // "Thirty day" is four weeks: 28 * 86400 = 2419200 seconds.
        int thirtyday = sevenday * 4;
        EtceteraAndroid.scheduleNotification(day,notifyTitle,notifyText,notifyTickText,"GIFT_RETURN_ONE_DAY");
        EtceteraAndroid.scheduleNotification(threeday,notifyTitle,notifyText,notifyTickText,"GIFT_RETURN_THREE_DAYS");
        EtceteraAndroid.scheduleNotification(sevenday,notifyTitle,notifyText,notifyTickText,"GIFT_RETURN_ONE_WEEK");
        EtceteraAndroid.scheduleNotification(fourteenday,notifyTitle,notifyText,notifyTickText,"GIFT_RETURN_TWO_WEEKS");
        EtceteraAndroid.scheduleNotification(thirtyday,notifyTitle,notifyText,notifyTickText,"GIFT_RETURN_ONE_MONTH");
        EtceteraAndroid.showToast("Thanks for playing Keno Keno!", false );
		EtceteraAndroid.showToast("Be sure to get your FREE CHIPS every 4 hours!", false );
    }
    
    public void O2158()
    {
        Analytics.Send("WELCOME_BACK");
        
        EtceteraAndroid.setSystemUiVisibilityToLowProfile(true);
        
        EtceteraAndroid.askForReviewSetButtonTitles( "Later", null, "Rate the App!" );
        EtceteraAndroid.askForReview( 10, 36, 24, "Please Rate the App!", "If you enjoy playing, please rate the app 5 stars!", false );

    }
    


	/// <summary>
	/// Per-frame update. Network results are polled before the game panels so fresh config reaches
	/// them in the same frame.
	/// </summary>
	public void O2159()
	{
		if(O2144 != null)
		{
			O2144.process();
		}
		
		// Get received data
		if(O2135 != null)
		{
			O2135.O2238();
		}
		
		if(O2136 != null)
		{
			O2136.O3111();
		}
		
		if(O2143 != null)
		{
			O2149++;
			// About once every 3600 frames; at 60 fps that is one minute.
			if(O2149 > 3600)
			{
			O2143.RetryLoadIfFailed();
			O2149 = 0;
			}
		}
	
		O2121.updateInfoText();
		
		O2122.O2949();
		
		O2125.O1629();

		O2128.O2985();
		
		// Banner
		O2124.O1691();
		
		if(O2131 != null)
		{
			O2131.O2264();
		}
		
		// Set by the focus and resume handlers; a burst of increments still triggers one refresh,
		// because it is zeroed first.
		if(O2145 > 0)
		{
			O2145 = 0;
			
			O2158();
			
			// Refresh Configuration
			if(O2135 != null)
			{
				O2135.O2234();
			}
			
			if(O2136 != null)
			{
				O2136.O3107();
			}
		}
	}
}
