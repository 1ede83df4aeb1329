/// <summary>
/// Credit meter above the bet panel: CREDITS, BET and WIN. The shown credits move toward the
/// bank's balance a little each frame.
/// </summary>
public class O2960 : O486
{
	public O2117 O2961;

	private long shownCredits;
	private O559 creditsLabel;
	private O559 betLabel;
	private O559 winLabel;

	public O2960()
	{
	}

	public void O2992(float width, float height)
	{
		creditsLabel = CreateLabel("CREDITS 0", width * 0.2f, height);
		betLabel = CreateLabel("BET 0", width * 0.5f, height);
		winLabel = CreateLabel("WIN 0", width * 0.8f, height);
	}

	private O559 CreateLabel(string text, float x, float height)
	{
		O559 label = new O559("Helvetica", text);
		label.scale = height * 0.6f / label.O581.height;
		label.x = x;
		label.y = height / 2;
		AddChild(label);
		return label;
	}

	public void setCredits(long credits)
	{
		shownCredits = credits;
	}

	public void setBetAmount(int bet)
	{
		betLabel.O577 = "BET " + bet;
	}

	public void setWinAmount(long win)
	{
		winLabel.O577 = "WIN " + win;
	}

	public void ViewUpdateCredits()
	{
		creditsLabel.O577 = "CREDITS " + shownCredits;
	}

	public void O2985()
	{
		long balance = O2961.O2129.GetPennies();
		if(shownCredits == balance)
		{
			return;
		}
		// An eighth of the gap a frame, and at least one credit.
		long step = (balance - shownCredits) / 8;
		if(step == 0)
		{
			step = balance > shownCredits ? 1 : -1;
		}
		shownCredits += step;
		ViewUpdateCredits();
	}
}
