public class KenoMain
{
	private GlobalVariables scene;
	private FSprite bg;
	private FStage stage;
	public KenoMain()
	{
		
		
	}
	
	
	public void initFutile()
	{
		
		
		Utils.Init();
		
		FutileParams futileParams = new FutileParams(true, true, false, false);
		
		futileParams.AddScreenLevel(480.0f,	1.0f,	1.0f,	"_Scale1");
		// Scale buckets by screen size: 960 to 1280 use the 2x assets and 2048 the 4x ones.
		futileParams.AddScreenLevel(960.0f,	2.0f,	2.0f,	"_Scale2"); /* small Android, Nook*#		960x640 , 1024x600   */
		futileParams.AddScreenLevel(1024.0f,	2.0f,	2.0f,	"_Scale2"); /* small Android, Nook*#		960x640 , 1024x600   */
		futileParams.AddScreenLevel(1280.0f,	2.0f,	2.0f,	"_Scale2");
		futileParams.AddScreenLevel(2048.0f,	4.0f,	4.0f,	"_Scale4");
        
        futileParams.origin = new UnityEngine.Vector2(0.5f,0.5f); //where the screen is pinned relative to the stage pivot
        
		futileParams.backgroundColor = new UnityEngine.Color(0.216f,0.648f,0.8235f);
		
        Futile.instance.Init( futileParams );

		Futile.atlasManager.LoadAtlas("Sprite_Atlas");
		Futile.atlasManager.LoadAtlas("Sprite1_Atlas");
		
		Futile.atlasManager.LoadAtlas("Font_Atlas");
		
		Futile.atlasManager.LoadAtlas("Helvetica_Atlas");
		// Each font atlas must be loaded before the font that uses it is registered.
		Futile.atlasManager.LoadFont("Helvetica", "Helvetica","Helvetica", 0, 0);
		
		Futile.atlasManager.LoadAtlas("HelveticaStroke_Atlas");
		Futile.atlasManager.LoadFont("HelveticaStroke", "HelveticaStroke","HelveticaStroke", 0, 0);
		
		Futile.atlasManager.LoadAtlas("HelveticaItalic_Atlas");
		Futile.atlasManager.LoadFont("HelveticaItalic", "HelveticaItalic","HelveticaItalic", 0, 0);
        
		Futile.atlasManager.LogAllImageNames();
		
		//turns off the sleep for the device. Normally the phone screen will dim when not touched
		UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
		
		stage = Futile.stage;
		
	}
	
	
	public void Start()
    {
		//init futile and all atlas
		initFutile();

		float width = Futile.screen.width;
		float height = Futile.screen.height;

		//background is a node that has position relative to screen
		FContainer background = new FContainer();
        stage.AddChild(background);
		
		//Scale the purple bg to fill the screen regardless of real estate
        bg = new FSprite ( "purple" );
        float scaleX = width/bg.width;
        float scaleY = height/bg.height;
        bg.scaleX = scaleX;
        bg.scaleY = scaleY;
		// Content is moved back by half the background size so its origin is the screen's corner
		// rather than its center.
		float startX = -bg.width/2;
		float startY = bg.height/2;
		
		FContainer content = new FContainer();
		
		background.AddChild(content);
		
		content.scaleX = 1f;
		content.scaleY = 1f;
		content.x = startX;
		content.y = -startY;

		
		scene = new GlobalVariables();
		
		//its x,y = pin point for all content
		scene.m_content = content;
		
		scene.createView(width,height);
		
	
		// Every frame of the game is driven from this one listener on the background node.
		background.ListenForUpdate(  HandleUpdate );
		

		
		Analytics.GetDeviceInfo();
    }

	public void OnApplicationQuit()
	{
		Analytics.Send("APP_QUIT");
	}

	public void OnApplicationFocus(bool state)
	{
		if (state == true)
		{
			
			Analytics.Send("APP_FOCUS&state=ENTER");
			
            //call a UI Reset
			scene.m_refreshRequests++;

						
		}
		else
		{

			Analytics.Send("APP_FOCUS&state=EXIT");
			
		}
	}

	public void OnApplicationPause(bool state)
    {
        if(state == true)
	    {
			Analytics.Send("APP_PAUSE&state=ENTER");
			
			//a new notification needs to be schedule for return text
			//based on the giftchip time least amount of time left;
			scene.scheduleNotifications();
					
        }
        else
	    {
			Analytics.Send("APP_PAUSE&state=EXIT");
			scene.m_refreshRequests++;
        }
    }
	

	
	
	public void HandleUpdate()
    {
        scene.process();
    }

}
