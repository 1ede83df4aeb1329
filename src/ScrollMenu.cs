/*
 * Base for full-screen menus that MenuSystem stacks. A vertical drag in HandleMultiTouch moves the
 * menu directly and records the recent movement, which sets the fling speed. process, called each
 * frame for the top menu only, carries the fling on, lets it decay and eases the menu back inside
 * its bounds. When scrollEnabled is false, both the touch handling and process do nothing.
 * createMenuBackground must run before process, which reads menuBackground.height.
 */
using UnityEngine;

public class ScrollMenu : FContainer,FSingleTouchableInterface,FMultiTouchableInterface
{
	public GlobalVariables m_globalVar;
	
	public bool scrollEnabled = false;
	
	//touch position when the drag began
	private Vector2 touchStart;
	
	//position of the menu when the drag began
	private Vector2 startPosition;
	
	public float O2268 = 0;
	
	public float flingSpeed = 0;
	public float O2270 = 0;
	
	//used for scrolling
	private Vector2 scrollTarget;
			
	public FSprite menuBackground;

	private bool isTouching = false;
	
	
	private int historyIndex = 0;
	/// <summary>
	/// Ring buffer of the last 16 per-event y displacements; their mean becomes flingSpeed.
	/// </summary>
	private float[] moveHistory = new float[16];
	
	private bool isDragging = false;
	
	private bool isPushed = false;
	
	public ScrollMenu(GlobalVariables scene)
	{
		m_globalVar = scene;
		
		EnableMultiTouch();
		EnableSingleTouch();
		
		for(int i=0;i<16;i++)
		{
			moveHistory[i] = 0;
		}
		historyIndex = 0;

		flingSpeed = 0;
	}
	
	
	public void pushMenu()
	{
		m_globalVar.m_menus.push(this);
	}
	
	public void popMenu()
	{
		m_globalVar.m_menus.pop();
	}
	
	public void onPushed()
	{
		isDragging = false;
		isPushed = true;
	}
	
	public void onPopped()
	{
		isPushed = false;
	}
	
    /// <summary>
    /// Single touches are claimed but ignored; all scrolling happens in HandleMultiTouch.
    /// </summary>
    public bool HandleSingleTouchBegan(FTouch touch)
    {
        return true;
    }
    
    public void HandleSingleTouchMoved(FTouch touch)
    {
		
        
    }
    
    public void HandleSingleTouchEnded(FTouch touch)
    {
    }
    
    public void HandleSingleTouchCanceled(FTouch touch)
    {
		
		
    }
	
	public bool HandleMultiTouch(FTouch[] touches)
    {
		if(scrollEnabled == false)
		{
			return true;
		}
			
			isTouching = true;

			FTouch touch;
			
			FTouch[] touchArray = touches;
			int i = 0;
			int touchCount = touchArray.Length;
			
			while(i < touchCount)
			{
				touch = touchArray[i];
				

				if(touch.phase == TouchPhase.Began)
				{
					touchStart.y = touch.position.y;
					
					startPosition = GetPosition();
					
					// Cleared on each new touch, so the fling from an earlier drag does not carry
					// into this one.
					for(int j=0;j<16;j++)
					{
						moveHistory[j] = 0;
					}
					historyIndex = 0;

					isDragging = true;
					
				}
				
				if(touch.phase == TouchPhase.Moved)
				{
					
					if(isDragging == false)
					{
						// A Moved touch with no drag in progress stops handling of this whole
						// batch, including any later touches in it.
						break;
					}
					
					Vector2 change = new Vector2();
					change.y = touch.position.y-touchStart.y;
					
					float bef = y;
					// Position is the drag-start position plus the finger's total y travel, so the
					// menu tracks the finger exactly.
					y = startPosition.y + change.y;
					
					float aft = y;
					
					//get the gap between frames
					float dif = aft-bef;
					
					moveHistory[historyIndex] = dif;
					historyIndex++;
					
					if(historyIndex >= 16)
					{
						historyIndex = 0;
					}
					
					float totDiff = 0;
					for(int k=0;k<16;k++)
					{
						totDiff += moveHistory[k];
					}
					
					// Always divides by 16, even after fewer moves; e.g. three moves of 12 give 36
					// / 16 = 2.25 per frame.
					totDiff /= 16;
					
					
					
					flingSpeed = totDiff;
					
				}
				
				if(touch.phase == TouchPhase.Ended)
				{
					isDragging = false;
					isTouching = false;
				}
				
				i++;
			}
		
		return true;
    }
    
    public virtual FSliceSprite createBackground(float width, float height)
    {
		string spriteName = "MS9";
		// The 64-by-64 panel texture, scaled by resourceScale, is built and registered once under
		// "MS9", and reused by later menus.
		if(!Futile.atlasManager.HasImage(spriteName))
		{
			KenoGameTexture textureMaker = new KenoGameTexture();
			Texture2D texture = textureMaker.createPanel((int)(64*Futile.resourceScale),(int)(64*Futile.resourceScale));
			Futile.atlasManager.LoadAtlasFromTexture(spriteName,texture);
		}
		
		// Nine-slice with 16-unit borders, so the corners keep their size at any width and height.
		FSliceSprite background = new FSliceSprite(spriteName,width,height,16,16,16,16);
		background.SetAnchor(new Vector2(.5f,.5f));
        
		background.x = 0;
        background.y = 0;
		
		AddChild(background);
		
		return background;
    }
	
	public void createMenuBackground(float width, float height)
    {
		KenoGameTexture textureMaker = new KenoGameTexture();
		Texture2D texture = textureMaker.createTile(0,0,0,0);

		Futile.atlasManager.LoadAtlasFromTexture("MenuSystemBG_SMALL",texture);


		//Used for the background of the menus
		menuBackground = new FSprite("MenuSystemBG_SMALL");
		menuBackground.SetAnchor(new Vector2(0,0));
		
		menuBackground.width = width;
		menuBackground.height = height;

		
		AddChild(menuBackground);
		
		// Needs menuBackground to exist, because process reads its height for the bottom bound.
		scrollTarget = GetPosition();
    }
    
	
    public virtual void process()
    {
		
		//no need to process this if we are not enabled
		if(scrollEnabled == false)
		{
			return;
		}
		
		//if we are touch scrolling, the touch moves the menu
		//if we are just doing a fling,
		//we want the fling value to move the screen
		//then reduce until bounds are hit
		if(isTouching == false)
		{
			// The fling moves the menu only when the finger is up, and it loses 1% each frame.
			y += flingSpeed;
			flingSpeed *= 0.99f;
		}
		
		float pos = 0.800f;
		
		scrollTarget.y = y;
		
		//top check bounds
		if(y>0){
			// Past the top, the target is clamped to 0 and the fling is cut to 80%.
			scrollTarget.y = 0;
			flingSpeed *= pos;
		}
		
		
		//get bottom
		float bottomMenuBounds = (System.Math.Abs(menuBackground.height)-Futile.screen.height )*-1;
		
		
		// The lowest allowed y is minus the amount by which the background is taller than the
		// screen; e.g. 2000 and 800 give -1200.
		if(y < bottomMenuBounds)
		{
			scrollTarget.y = bottomMenuBounds;
			flingSpeed *= pos;
		}

		float dif = scrollTarget.y-y;
		float abd = System.Math.Abs(dif)/Futile.screen.height;
		abd /= 2;
		abd = 1-abd;

		// Eases toward the target faster when far from it: dif 400 on an 800-high screen gives abd
		// 0.75, skew 6 and a step of about 66.7, while a small dif moves only about one eighth.
		float skew = 8*abd;
		float odd = dif/skew;
		
		y += odd;
		
    }
    

    public virtual void createView(float width, float height)
    {
	    createMenuBackground(width,height);
		
		float sceneHeight = m_globalVar.m_height;
		// Places the menu so its top lines up with the scene's top; e.g. height 2000 and scene 800
		// give y -1200. process overwrites scrollTarget.y every frame.
		y = (height - sceneHeight) * -1;
		scrollTarget.y = y * -1;
    }

}
