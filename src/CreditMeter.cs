/// <summary>
/// Credit meter above the bet panel: CREDITS, BET and WIN. The shown credits move toward the
/// bank's balance a little each frame.
/// </summary>
public class CreditMeter : FContainer
{
	public GlobalVariables scene;

	private long shownCredits;
	private FLabel creditsLabel;
	private FLabel betLabel;
	private FLabel winLabel;

	public CreditMeter()
	{
	}

	public void createView(float width, float height)
	{
		creditsLabel = CreateLabel("CREDITS 0", width * 0.2f, height);
		betLabel = CreateLabel("BET 0", width * 0.5f, height);
		winLabel = CreateLabel("WIN 0", width * 0.8f, height);
	}

	private FLabel CreateLabel(string text, float x, float height)
	{
		FLabel label = new FLabel("Helvetica", text);
		label.scale = height * 0.6f / label.textRect.height;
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
		betLabel.text = "BET " + bet;
	}

	public void setWinAmount(long win)
	{
		winLabel.text = "WIN " + win;
	}

	public void ViewUpdateCredits()
	{
		creditsLabel.text = "CREDITS " + shownCredits;
	}

	public void process()
	{
		long balance = scene.m_bank.GetPennies();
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
