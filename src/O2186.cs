using UnityEngine;


/// <summary>
/// One board spot: its number, tile, ball and label, and the selected or hit look.
/// </summary>
public class KenoGameCardSpot : O486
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
	/// Rows count up from the bottom: row 0, column 0 gives index 70 (spot 71), and row 7, column 0
	/// gives index 0 (spot 1). The return value is zero-based, while the label shows that value
	/// plus one.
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
		
		O730 tile = new O730("whiteblue");
		
		tile.O763(new Vector2(.5f,.5f));
		tile.O746 = m_buttonSize;
		tile.O747 = m_buttonSize;
		tile.x = 0;
		tile.y = 0;
		
		x = column*tile.O746+tile.O746/2;
		y = row*tile.O747+tile.O747/2;
		// Rows above 3 are pushed up by m_verticalGap, leaving a gap between the two halves of the board.
		if(row > 3)
		{
			y += m_verticalGap;
		}
		
		AddChild(tile);
		
		O730 ball = new O730("whiteball");
		ball.O763(new Vector2(.5f,.5f));
		ball.O746 = m_buttonSize*1.85f;
		ball.O747 = m_buttonSize*1.85f;
		ball.x = m_buttonSize*.02f;
		ball.y = -m_buttonSize*.02f;
		
		ball.O628 = false;
		AddChild(ball);
		
		O559 numberImg = new O559("HelveticaStroke",""+initialPos);
		numberImg.O600(new Vector2(.46f,.6f));
		numberImg.x = tile.x;
		numberImg.y = tile.y;
		
		float resize = tile.O747/numberImg.O581.height;
		resize *=.65f;
		numberImg.O630 = resize;
		numberImg.O631 = resize;
		
		numberImg.O580 = new Color(1f,1f,1f);
		
		AddChild(numberImg);
		
		return returnValue;
	}
	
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
		O730 tile = (O730)O502(0);
		O730 ball = (O730)O502(1);
		O559 numberImg = (O559)O502(2);
		
		isSelected = true;
	
		// A star marker hides the number and shows the star ball instead.
		if(m_spriteLetter == "*")
		{
			ball.O531("blueballstar");
			numberImg.O628 = false;
		}
		else
		{
			ball.O531("blueball");
			numberImg.O628 = true;
		}

		ball.O628 = true;

		tile.O531(m_spriteNameMark);

		numberImg.O577 = m_spriteLetter;
		// The green color is overwritten right away; the label ends up white.
		numberImg.O580 = new Color(0,1,0,1);
		numberImg.O580 = new Color(1,1,1,1);
		
	}

	public void setUnmarkedMode()
	{
		O730 tile = (O730)O502(0);
		O730 ball = (O730)O502(1);
		O559 numberImg = (O559)O502(2);
		
		isSelected = false;
		ball.O628 = false;
		
		numberImg.O628 = true;
		numberImg.O577 = ""+spotNumber;
		

		tile.O531(m_spriteNameMark);
		
		numberImg.O580 = new Color(.35f,.35f,.35f);
		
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
		
		O2206();
	}
	
	public bool setCheckedMode()
	{
		
		O730 tile = (O730)O502(0);
		O730 ball = (O730)O502(1);
		O559 numberImg = (O559)O502(2);
		
		bool isHit = false;
		if(isSelected)
		{
			tile.O531(m_spriteNameMarkOver);
	
			if(m_spriteLetter == "*")
			{
				ball.O531("redballstar");
			}
			else
			{
				ball.O531("redball");
			}

			
			isHit = true;
		}
		else
		{
			tile.O531(m_spriteNameUnMark);
		}
		
		return isHit;
	}
	
	/// <summary>
	/// Recolors the spot for a drawn number; only selected spots count as a hit and get the sound
	/// and bounce.
	/// </summary>
	public bool markDrawn()
	{
		
		bool isHit = false;
		
		setCheckedMode();
		
		
		if(isSelected)
		{
			Sounds.PlaySound("snd_got");

			O2206();
			isHit = true;
		}
		
		return isHit;
	}
	
	public void O2206()
	{
		
		// Moves the spot to the top of its parent so the 1.5x bounce draws over the spots next to
		// it.
		O696();
		scale = 1.5f;
		Go.to (this,.2f,new TweenConfig().floatProp("scale", 1f,false).setEaseType(EaseType.BounceOut));
	}
	

}
