using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stack of popup menus over a dimming layer; only the top menu is processed each frame.
/// </summary>
public class MenuSystem : FContainer
{
	private List<ScrollMenu> menuStack = new List<ScrollMenu>();
	
	private FSprite grayBlocker;
	
	private float targetAlpha;
	private float currentAlpha;
	
	public MenuSystem()
	{
	}
	
	
	public bool isEmpty()
	{
		// True only once the fade has fully finished at zero, meaning no menu is showing.
		if(targetAlpha == currentAlpha && targetAlpha == 0)
		return true;
		else
		return false;
	}
	
	public void createView(float width, float height)
	{
		
		//Create the shade
		//to align it with that view width and height
		//this is created once
		if(grayBlocker == null)
		{
			//create a simple dark texture and set it as a sprite
			KenoGameTexture textureMaker = new KenoGameTexture();
			Texture2D tempBackground = textureMaker.createTile(0,0,0,180);
			Futile.atlasManager.LoadAtlasFromTexture("SHADE_BLOCKER_TEXTURE_SMALL",tempBackground);
			
			grayBlocker = new FSprite("SHADE_BLOCKER_TEXTURE_SMALL");
			grayBlocker.SetAnchor(new UnityEngine.Vector2(0,0));
			grayBlocker.width = width;
			grayBlocker.height = height;
		}
		
	}
	
	public void push(ScrollMenu menu)
	{
		targetAlpha = 1f;
		
		//if its the first one slowly bring in the blocker
		if(childNodes.Count == 0)
		{
			
			AddChild(grayBlocker);
		}
		
		menuStack.Add(menu);
		

		
		AddChild(menu);
		
		//tell the menusytem its being pushed
		menu.onPushed();
	}
	

	public  void pop()
	{
		
		ScrollMenu menu = ListUtils.Pop(menuStack);

		
		menu.onPopped();

		RemoveChild(menu);
		
		//hide all if its the last one
		//this means we are transitioning back to zero
		if(childNodes.Count == 1)
		{

			targetAlpha = 0f;
			currentAlpha = 1f;
		}
		
	}
	
	
	void UpdateBlockerFade()
	{
		
		if(grayBlocker == null)
		{
			return;
		}
		
		//we use a low pass filter here to smooth it out
		float delta = targetAlpha - currentAlpha;
		
		float a = System.Math.Abs(delta);
		
		if(a < 0.01f)
		{
			currentAlpha = targetAlpha;
			// The blocker is removed only when the fade-out ends and nothing else has been pushed
			// meanwhile.
			if(targetAlpha == 0 && childNodes.Count == 1)
			{
				RemoveChild(grayBlocker);
			}
			delta = 0;
		}
		
		// Closes 10% of the gap each frame: from 1 to 0 it goes 0.9, 0.81 and so on until under
		// 0.01.
		currentAlpha += delta*0.1f;
		grayBlocker.alpha = currentAlpha;
		
	}
	
	public void process()
	{
		
		UpdateBlockerFade();
		
		int vecLength = menuStack.Count;
		
		//process the top most menu item only
		if(vecLength > 0)
		{
			ScrollMenu topMenu = menuStack[vecLength-1];
			topMenu.process();
		}
		
	}

}
