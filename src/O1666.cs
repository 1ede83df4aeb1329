using UnityEngine;

/// <summary>
/// Bet panel in the bottom band: BET, MAX BET, CLEAR BETS, QUICK PICK, CARDS, START and OPTIONS.
/// Its buttons do nothing while a draw runs.
/// </summary>
public class O1666 : FContainer
{
	public GlobalVariables O1667;

	/// <summary>
	/// True on the all-cards overview and on a card whose bet is 0.
	/// </summary>
	public bool m_isBetMode = true;

	private FLabel multiplierLabel;

	public O1666(GlobalVariables scene)
	{
		O1667 = scene;
	}

	public void O1711(float width, float height)
	{
		string[] names = new string[] { "BET", "MAX BET", "CLEAR BETS", "QUICK PICK", "CARDS", "START", "OPTIONS" };
		// One slot more than buttons: the last one shows the multiplier.
		float slot = width / (names.Length + 1);
		for(int i = 0; i < names.Length; i++)
		{
			FButton button = ButtonFactory.CreateLabelButton(names[i], height * 0.8f, 0.5f);
			button.x = -width / 2 + slot * (i + 0.5f);
			button.data = i;
			button.SignalPress += OnButtonPressed;
			AddChild(button);
		}

		multiplierLabel = new FLabel("Helvetica", "X1");
		multiplierLabel.scale = height * 0.5f / multiplierLabel.textRect.height;
		multiplierLabel.x = width / 2 - slot / 2;
		AddChild(multiplierLabel);
	}

	public void O1691()
	{
		ViewUpdate();
	}

	public void setMultiplier(int multiplier)
	{
		multiplierLabel.text = "X" + multiplier;
	}

	public void ViewUpdate()
	{
		KenoGameLogicSupport board = O1667.m_kenoLogic;
		m_isBetMode = board.getCurrentCard() == 20 || board.getCurrentBet() == 0;
	}

	private void OnButtonPressed(FButton button)
	{
		if(O1667.m_startTimer.isDone() == false)
		{
			return;
		}
		Sounds.PlayButton();

		KenoGameLogicSupport board = O1667.m_kenoLogic;
		int id = (int)button.data;
		// BET, MAX BET and QUICK PICK work on one card, which the overview is not.
		if(id != 2 && id < 4 && board.getCurrentCard() == 20)
		{
			O1667.m_info.Show("SELECT A CARD", "SELECT A CARD\nBEFORE BETTING");
			return;
		}
		switch(id)
		{
		case 0:
			board.resetBoardSeedPseudo();
			break;
		case 1:
			board.resetUntilMinSpotsCondition();
			break;
		case 2:
			board.clearAllBets();
			board.setCurrentCard(board.getCurrentCard());
			break;
		case 3:
			board.quickPick();
			break;
		case 4:
			board.setCurrentCard(20);
			break;
		case 5:
			O1667.m_startTimer.startDraw();
			break;
		case 6:
			O1667.m_options.Show("OPTIONS", string.Empty);
			break;
		}
		ViewUpdate();
	}
}
