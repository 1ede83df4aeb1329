/*
 * Draws one keno spot as a container whose children are, in order, a tile, a ball and a number
 * label; the mode methods find them by index. init places the spot in the grid and numbers it,
 * setMarkedMode and setUnmarkedMode switch between the player's picks and plain spots, and
 * setCheckedMode and markDrawn show the drawn state, turning marked balls red. bounce gives the
 * pop animation used on toggles and hits.
 */
using UnityEngine;


public class KenoGameCardSpot : FContainer
{
	
	public float m_verticalGap;
	public float m_buttonSize;
	
	private bool isSelected;
	
	private int spotNumber;

	public string m_spriteNameMark;
	public string m_spriteNameMarkOver;
	public string m_spriteNameUnMark;
	
	public string m_spriteLetter;

	public Color m_spriteButtonColor;


	
	public KenoGameCardSpot()
	{
		isSelected = false;
		m_spriteLetter = "A";
	}

	
	
	/// <summary>
	/// Returns index (7 - row) * 10 + column and labels the spot one higher, so row 7 is the top
	/// row: row 7, column 0 gives index 0 and label "1"; row 0, column 9 gives 79 and "80".
	/// m_buttonSize and m_verticalGap must be set before this call.
	/// </summary>
	public int init(int column,int row)
	{
		//draw the background image first

		int initialPos = (8-row)*10;
		initialPos += column;
		
		initialPos -= 10; //start at 0
		int returnValue = initialPos;
		
		initialPos+=1;//shift the numbers
		spotNumber = initialPos;
		
		FSprite tile = new FSprite("whiteblue");
		
		tile.SetAnchor(new Vector2(.5f,.5f));
		tile.width = m_buttonSize;
		tile.height = m_buttonSize;
		tile.x = 0;
		tile.y = 0;
		
		// The container's position is the tile centre, one button size per column or row from the
		// parent's origin.
		x = column*tile.width+tile.width/2;
		y = row*tile.height+tile.height/2;
		// Rows above 3 are pushed up by m_verticalGap, leaving a gap between the two halves of the board.
		if(row > 3)
		{
			y += m_verticalGap;
		}
		
		AddChild(tile);
		
		FSprite ball = new FSprite("whiteball");
		ball.SetAnchor(new Vector2(.5f,.5f));
		// The ball is 1.85 times the tile and shifted 2% right and down; it stays hidden until the
		// spot is marked.
		ball.width = m_buttonSize*1.85f;
		ball.height = m_buttonSize*1.85f;
		ball.x = m_buttonSize*.02f;
		ball.y = -m_buttonSize*.02f;
		
		ball.isVisible = false;
		AddChild(ball);
		
		FLabel numberImg = new FLabel("HelveticaStroke",""+initialPos);
		numberImg.SetAnchor(new Vector2(.46f,.6f));
		numberImg.x = tile.x;
		numberImg.y = tile.y;
		
		// Scales the label so its text height is 65% of the tile height.
		float resize = tile.height/numberImg.textRect.height;
		resize *=.65f;
		numberImg.scaleX = resize;
		numberImg.scaleY = resize;
		
		numberImg.color = new Color(1f,1f,1f);
		
		AddChild(numberImg);
		
		return returnValue;
	}
	
	/// <summary>
	/// Reapplies the current marked state, which undoes the images set by setCheckedMode.
	/// </summary>
	public void clearAllMarks()
	{
		if(isSelected)
		{
			setMarkedMode();
		}
		else
		{
			setUnmarkedMode();
		}
	}

	public void setMarkedMode()
	{
				
		// Relies on the child order set up in init: tile, then ball, then label.
		FSprite tile = (FSprite)GetChildAt(0);
		FSprite ball = (FSprite)GetChildAt(1);
		FLabel numberImg = (FLabel)GetChildAt(2);
		
		isSelected = true;
	
		// The "*" letter uses the star ball and hides the label; any other letter is shown on the
		// ball.
		if(m_spriteLetter == "*")
		{
			ball.SetImage("blueballstar");
			numberImg.isVisible = false;
		}
		else
		{
			ball.SetImage("blueball");
			numberImg.isVisible = true;
		}

		ball.isVisible = true;

		tile.SetImage(m_spriteNameMark);

		numberImg.text = m_spriteLetter;
		numberImg.color = new Color(0,1,0,1);
		numberImg.color = new Color(1,1,1,1);
		
	}

	public void setUnmarkedMode()
	{
		FSprite tile = (FSprite)GetChildAt(0);
		FSprite ball = (FSprite)GetChildAt(1);
		FLabel numberImg = (FLabel)GetChildAt(2);
		
		isSelected = false;
		ball.isVisible = false;
		
		numberImg.isVisible = true;
		numberImg.text = ""+spotNumber;
		

		// The unmarked state also uses m_spriteNameMark for the tile; m_spriteNameUnMark is used
		// only in setCheckedMode.
		tile.SetImage(m_spriteNameMark);
		
		numberImg.color = new Color(.35f,.35f,.35f);
		
	}


	public void toggleMarkInstant()
	{
		if(!isSelected)
		{
			setMarkedMode();
		}
		else
		{
			setUnmarkedMode();
		}
	}
	
	public void toggleMark()
	{
		toggleMarkInstant();
		
		Sounds.PlaySound("snd_ball");
		
		bounce();
	}
	
	/// <summary>
	/// Returns whether the spot was marked: marked spots get m_spriteNameMarkOver and a red ball,
	/// the rest get m_spriteNameUnMark.
	/// </summary>
	public bool setCheckedMode()
	{
		
		FSprite tile = (FSprite)GetChildAt(0);
		FSprite ball = (FSprite)GetChildAt(1);
		FLabel numberImg = (FLabel)GetChildAt(2);
		
		bool isHit = false;
		if(isSelected)
		{
			tile.SetImage(m_spriteNameMarkOver);
	
			if(m_spriteLetter == "*")
			{
				ball.SetImage("redballstar");
			}
			else
			{
				ball.SetImage("redball");
			}

			
			isHit = true;
		}
		else
		{
			tile.SetImage(m_spriteNameUnMark);
		}
		
		return isHit;
	}
	
	/// <summary>
	/// Same check as setCheckedMode, but a hit also plays a sound and bounces.
	/// </summary>
	public bool markDrawn()
	{
		
		bool isHit = false;
		
		setCheckedMode();
		
		
		if(isSelected)
		{
			Sounds.PlaySound("snd_got");

			bounce();
			isHit = true;
		}
		
		return isHit;
	}
	
	public void bounce()
	{
		
		// Brought to the front so the enlarged spot draws over its neighbours, then tweened from
		// 1.5 back to 1 over 0.2 seconds with a bounce ease.
		MoveToFront();
		scale = 1.5f;
		Go.to (this,.2f,new TweenConfig().floatProp("scale", 1f,false).setEaseType(EaseType.BounceOut));
	}
	

}
