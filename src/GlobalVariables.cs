/*
 * Holds the game's shared views and model objects and wires them together. createView builds the
 * screen bottom-up from fixed height shares, loads saved player data and remote config, creates
 * every popup, and shows startup messages. process is then called once per frame to poll each
 * component, and it runs one resume pass when m_refreshRequests is nonzero. m_content must be
 * assigned before createView, because every view is added to it. process calls several components
 * with no null check, so it must not run before createView.
 */
using UnityEngine;

public class GlobalVariables
{
	public float m_width;
	public float m_height;
	public FContainer m_content;
	public KenoGameLogicSupport m_kenoLogic;
	public DrawTimer m_startTimer;
	public O1634 O2123;
	public BetPanel m_betPanel;
	public ChipRunner m_chipRunner;
	public PayTableView m_return;
	public CardSummaryView m_cardInfo;
	public CreditMeter m_creditMeter;
	public GameStats m_bank;
	public CardSwitchOverlay m_cardSwitcher;
	public MenuSystem m_menus;
	public int m_frameCount;
	public double m_startTime;
	public MessagePopup m_info;
	public RemoteConfig m_remoteConfig;
	public AdvertRunner m_advertRunner;
	public O2801 O2137;
	public O1949 O2138;
	public O2557 O2139;
	public OptionsMenu m_options;
	public FreeGift m_freeGift;
	public AdvertPopup m_advert;
	public StoreView m_store;
	public InstallScreen m_installScreen;
	
	//counters for refreshes	
	public int m_refreshRequests;
	
	public float O2146;
	
	public bool O2147;
	public bool O2148;
	
	/// <summary>
	/// Starts above the 3600 threshold in process, so the first frame with a store calls
	/// RetryLoadIfFailed at once and then resets the counter to 0.
	/// </summary>
	public int m_storeRetryFrames = 10000;
	
	public GlobalVariables()
	{
		m_frameCount = 0;
		
		// Reference point for the average frame rate that countFrame computes.
		m_startTime = Utils.GetUnixTime();
	}

	/// <summary>
	/// Scales "kenologo" to 1.5 times the bar height and "4x" to 0.8 times, then centres the pair
	/// horizontally with their vertical centres half a bar below the top edge; e.g. m_height 800
	/// and 0.12 give logoHeight 96 and y 752.
	/// </summary>
	public void createLogo(float heightPercent)
    {
		float logoHeight = m_height*heightPercent;
        
        FSprite sLogo = new FSprite("kenologo");
        float fit = logoHeight/sLogo.height;
        fit *= 1.5f;
        sLogo.scale = fit;


        FSprite m4x4x = new FSprite("4x");
        fit = logoHeight/m4x4x.height;
        fit *= .8f;
        m4x4x.scale = fit;

        // The pair is centred as one block, so "4x" starts where the logo's width ends.
        float wid4x4x = m4x4x.width+sLogo.width;
        sLogo.SetAnchor(new Vector2(0,.5f));
        sLogo.x = m_width/2 - wid4x4x/2;
        sLogo.y = m_height - logoHeight/2;

        m4x4x.SetAnchor(new Vector2(0,.5f));
        m4x4x.x = m_width/2 - wid4x4x/2 + sLogo.width;
        m4x4x.y = m_height - logoHeight/2;
        m_content.AddChild(sLogo);
        m_content.AddChild(m4x4x);

	}
	
    /// <summary>
    /// Adds a 500 by 500 "green" sprite drawn with the Futile/Tobin shader at sortZ 100, and turns
    /// on z-sorting for m_content so that sortZ takes effect.
    /// </summary>
    public void addShadedSprite()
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
        m_content.shouldSortByZ = true;
        m_content.AddChild(green);
    }
	
	/// <summary>
	/// Builds the whole screen; y grows upward, so the stack from the bottom is banner, footer,
	/// game board and logo bar.
	/// </summary>
	public void createView(float width, float height)
	{
		m_width = width;
		m_height = height;
		
		m_installScreen = new InstallScreen(this);
		m_installScreen.createView(m_width,m_height);
		
		/*
		layout
		
		logoBar      = 12%
		bannerBar    = 8%
		footerBar    = 6%
		gameBoard    = 74
		
		*/
		
		float logoBarPercent = 0.1f;
		// The shares sum to 0.26, so the board gets the other 74%; e.g. m_height 800 gives
		// gameBoardHeight 592.
		logoBarPercent = 0.12f;
		
		float bannerBarPercent = 0.08f;
		float footerBarPercent = 0.06f;
		
		float footerPer = logoBarPercent+bannerBarPercent+footerBarPercent;
		float gameBoardHeight = m_height*(1-footerPer);
		
		
		// While this is zero, m_chipRunner is created but never given a view or added to
		// m_content, and nothing is taken from the board position or the side widths.
		float adjustChipRunnerWidth = 0;
		
		createLogo(logoBarPercent);
		
		m_bank = new GameStats();
		m_bank.init("PLAYER_DATA","playerData.txt",null);
		
        m_menus = new MenuSystem();
        m_menus.createView(m_width,m_height);
		
		m_info = new MessagePopup(this);
		m_info.createView(m_width,m_height);
		
		m_kenoLogic = new KenoGameLogicSupport(this);
		m_kenoLogic.init(gameBoardHeight,this);

		// Board is right-aligned: ten columns of m_buttonSize width each, measured back from the screen's
		// right edge.
		float boardX = m_width - 10 * m_kenoLogic.m_buttonSize;
		m_kenoLogic.x = boardX - adjustChipRunnerWidth;
		// The board's bottom sits on top of the banner and footer bars, at 14% of the height; e.g.
		// 112 for an 800-high screen.
		m_kenoLogic.y = m_height*(bannerBarPercent+footerBarPercent);
		m_content.AddChild(m_kenoLogic);
		
		m_chipRunner = new ChipRunner(this);
		
		if(adjustChipRunnerWidth != 0)
		{
		m_chipRunner.createView(adjustChipRunnerWidth,gameBoardHeight);
		m_chipRunner.x = m_width - adjustChipRunnerWidth;
		m_chipRunner.y = m_kenoLogic.y;
		m_content.AddChild(m_chipRunner);
		}

		float gap = 4;

		// Width left of the board, minus a 4-unit gap at each side.
		float availableSpaceWidth = m_width - (m_kenoLogic.m_contrainer.width+adjustChipRunnerWidth) - 2 * gap;
		
		m_return = new PayTableView();
		float faderHeight = m_height*logoBarPercent*.5f;
		// The pay table is taller than the board by half the logo bar; e.g. 800 * 0.12 * 0.5 = 48.
		m_return.Build(availableSpaceWidth,gameBoardHeight+faderHeight);
		m_return.x = gap;
		m_return.y = m_kenoLogic.y;
		m_content.AddChild(m_return);
		
		// The card summary covers the same area to the left of the board as the pay table, but
		// with no gaps and starting at x 0.
		float cardTableWidth = m_width - (m_kenoLogic.m_contrainer.width + adjustChipRunnerWidth);
		m_cardInfo = new CardSummaryView();
		m_cardInfo.game = this;
		m_cardInfo.Build(cardTableWidth,gameBoardHeight);
		m_cardInfo.x = 0;
		m_cardInfo.y = m_kenoLogic.y;
		m_content.AddChild(m_cardInfo);
		
		m_creditMeter = new CreditMeter();
		m_creditMeter.scene = this;
		m_creditMeter.createView(m_width,footerBarPercent*m_height);
		// The meter is footer-high and is lifted by the banner height, so it sits directly above
		// the bet panel.
		m_creditMeter.y += m_height * bannerBarPercent;
		m_content.AddChild(m_creditMeter);
		
		m_betPanel = new BetPanel(this);
		float bannerHeight = m_height*bannerBarPercent;
		m_betPanel.createView(m_width,bannerHeight);
		m_betPanel.x = m_width/2;
		// The bet panel is placed by its centre: horizontally in the middle and half a banner up.
		m_betPanel.y = bannerHeight/2;
		m_betPanel.scene = this;
		m_content.AddChild(m_betPanel);
		
		
		// The card switcher exists only with more than one card; it spans the board's ten columns
		// and fills the logo bar directly above the board.
		if(m_kenoLogic.m_currentCardCount > 1)
		{
		m_cardSwitcher = new CardSwitchOverlay();
		m_cardSwitcher.controller = this;
		
		float logoBarHeight = m_height*logoBarPercent/1.0f;
		
		m_cardSwitcher.x = m_kenoLogic.x;
		m_cardSwitcher.y = m_kenoLogic.y + gameBoardHeight;
		m_cardSwitcher.Setup(10 * m_kenoLogic.m_buttonSize,logoBarHeight);
		m_content.AddChild(m_cardSwitcher);
		}
        
        
		// Raises the board above the pay table and card summary added after it; m_menus is added
		// afterwards, so menus still draw over the board.
		m_kenoLogic.MoveToFront();
        
        m_kenoLogic.setCurrentCard(20);
        
        m_content.AddChild(m_menus);
		
		m_startTimer = new DrawTimer();
		m_startTimer.scene = this;

		O2123 = new O1634();
		O2123.O1657();

		// A balance under 100 is reset to 1000 before saving; e.g. 50 becomes 1000, while 100 is
		// kept.
		long chips = m_bank.GetPennies();
		if(chips < 100)
		{
			chips = 1000;
			m_bank.SetPennies(chips);
		}

		m_bank.write();
		
		m_creditMeter.ViewUpdateCredits();
		

		m_remoteConfig = new RemoteConfig();
		
		int deviceHashGuess = DeviceId.getCaseGroup();
		
		string configDir = DebugRunner.getConfigFolder();
		
		// The device's case group picks the file name; e.g. group 3 gives configDir +
		// "/config_3.txt", passed as the third argument to init.
		string customConfig = configDir + "/config_" + deviceHashGuess +".txt";
		m_remoteConfig.init("NETWORK_CONFIG","networkconfig.txt", customConfig);
		
		m_advertRunner = new AdvertRunner(this,m_width,m_height);
		
		O2137 = new O2801(this);
		O2137.createView(m_width,m_height);
		
		O2138 = new O1949(this);
		O2138.createView(m_width,m_height);
		
		O2139 = new O2557(this);
		O2139.createView(m_width,m_height);
		
		
		m_options = new OptionsMenu(this);
		m_options.createView(m_width,m_height);
		

		// Daily Gifts
		m_freeGift = new FreeGift(this);
		m_freeGift.createView(m_width,m_height);
		
		// Runs after m_info exists, so the gift message can be shown during startup.
		if(m_freeGift.isReady() == true)
		{
			// Tell the player they got daily free chips
			m_info.Show("FREE GIFT!","YOUR FREE GIFT\nIS READY!\n\nLOOK IN OPTIONS!");
		}


		m_advert = new AdvertPopup(this);
		m_advert.createView(m_width,m_height);

		m_store = new StoreView(this);
		m_store.createView(m_width,m_height);


		// Called only after every view has been created.
		m_installScreen.verifyNewUser();

		Analytics.SendDeviceInfo();


		Sounds.PlayMusic("snd_casino3");


		//keep working in the background
		Application.runInBackground=true;
		
		// A main volume of 0 shows a warning popup and plays the "wrong" sound.
		if(m_options.mainVolume == 0)
		{
			m_info.Show("MAIN VOLUME IS OFF","WARNING\nALL AUDIO DISABLED.\nGO IN OPTIONS AND\nENABLE MAIN VOLUME");
			
			// all audio disabled
			Sounds.PlayWrong();
		}
				
        EtceteraAndroid.setSystemUiVisibilityToLowProfile(true);
	}

	/// <summary>
	/// Average frames per second since construction: frame count divided by elapsed time; e.g. 600
	/// frames over 20 gives 30. With no elapsed time, double division yields infinity rather than
	/// throwing.
	/// </summary>
	public void countFrame()
	{
		m_frameCount++;
		
		double now = Utils.GetUnixTime();
		
		double diff = now - m_startTime;
		
		double fps = m_frameCount / diff;
	}

    /// <summary>
    /// Cancels every pending notification first, so repeated pauses do not stack reminders. If the
    /// gift is still counting down, one gift notification is set for when it becomes ready; if not,
    /// a "forgot" notice is set for 10 seconds. Reminders follow at 1, 3, 7, 14 and 28 days.
    /// </summary>
    public void scheduleNotifications()
    {

        EtceteraAndroid.cancelAllNotifications();
        string notifyTitle = "CLICK for FREE CHIPS";
        string notifyText = "Hurry! they EXPIRE!";
        string notifyTickText = "Your FREE GIFT of CHIPS are READY!";
        int secondsleft = m_freeGift.secondsUntilReady();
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
        // Four weeks: 28 days, or 2,419,200 seconds.
        int thirtyday = sevenday * 4;
        EtceteraAndroid.scheduleNotification(day,notifyTitle,notifyText,notifyTickText,"GIFT_RETURN_ONE_DAY");
        EtceteraAndroid.scheduleNotification(threeday,notifyTitle,notifyText,notifyTickText,"GIFT_RETURN_THREE_DAYS");
        EtceteraAndroid.scheduleNotification(sevenday,notifyTitle,notifyText,notifyTickText,"GIFT_RETURN_ONE_WEEK");
        EtceteraAndroid.scheduleNotification(fourteenday,notifyTitle,notifyText,notifyTickText,"GIFT_RETURN_TWO_WEEKS");
        EtceteraAndroid.scheduleNotification(thirtyday,notifyTitle,notifyText,notifyTickText,"GIFT_RETURN_ONE_MONTH");
        EtceteraAndroid.showToast("Thanks for playing Keno Keno!", false );
		EtceteraAndroid.showToast("Be sure to get your FREE CHIPS every 4 hours!", false );
    }
    
    /// <summary>
    /// Runs once per resume pass from process: it logs the return, restores low-profile system UI
    /// and asks for a review.
    /// </summary>
    public void welcomeBack()
    {
        Analytics.Send("WELCOME_BACK");
        
        EtceteraAndroid.setSystemUiVisibilityToLowProfile(true);
        
        EtceteraAndroid.askForReviewSetButtonTitles( "Later", null, "Rate the App!" );
        EtceteraAndroid.askForReview( 10, 36, 24, "Please Rate the App!", "If you enjoy playing, please rate the app 5 stars!", false );

    }
    


	/// <summary>
	/// Polls each component once per frame; the components with null checks may be missing, while
	/// the board, timer, chip runner, credit meter and bet panel must already exist.
	/// </summary>
	public void process()
	{
		if(m_installScreen != null)
		{
			m_installScreen.process();
		}
		
		// Get received data
		if(m_remoteConfig != null)
		{
			m_remoteConfig.process();
		}
		
		if(m_advertRunner != null)
		{
			m_advertRunner.process();
		}
		
		if(m_store != null)
		{
			m_storeRetryFrames++;
			// After the first retry, the store retries every 3601 frames.
			if(m_storeRetryFrames > 3600)
			{
			m_store.RetryLoadIfFailed();
			m_storeRetryFrames = 0;
			}
		}
	
		m_kenoLogic.updateInfoText();
		
		m_startTimer.process();
		
		m_chipRunner.process();

		m_creditMeter.process();
		
		// Banner
		m_betPanel.process();
		
		if(m_menus != null)
		{
			m_menus.process();
		}
		
		if(m_refreshRequests > 0)
		{
			// The counter is cleared rather than decremented, so a focus event and a pause event
			// arriving together trigger only one resume pass.
			m_refreshRequests = 0;
			
			welcomeBack();
			
			// Refresh Configuration
			if(m_remoteConfig != null)
			{
				m_remoteConfig.refresh();
			}
			
			if(m_advertRunner != null)
			{
				m_advertRunner.onResume();
			}
		}
	}
}
