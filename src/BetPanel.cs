using UnityEngine;

/// <summary>
/// Bet panel in the bottom band: BET, MAX BET, CLEAR BETS, QUICK PICK, CARDS, START and OPTIONS.
/// Its buttons do nothing while a draw runs.
/// </summary>
public class BetPanel : FContainer
{
	public GlobalVariables scene;

	/// <summary>
	/// True on the all-cards overview and on a card whose bet is 0.
	/// </summary>
	public bool m_isBetMode = true;

	private FLabel multiplierLabel;

	public BetPanel(GlobalVariables scene)
	{
		this.scene = scene;
	}

	public void createView(float width, float height)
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

	public void process()
	{
		ViewUpdate();
	}

	public void setMultiplier(int multiplier)
	{
		multiplierLabel.text = "X" + multiplier;
	}

	public void ViewUpdate()
	{
		KenoGameLogicSupport board = scene.m_kenoLogic;
		m_isBetMode = board.getCurrentCard() == 20 || board.getCurrentBet() == 0;
	}

	private void OnButtonPressed(FButton button)
	{
		if(scene.m_startTimer.isDone() == false)
		{
			return;
		}
		Sounds.PlayButton();

		KenoGameLogicSupport board = scene.m_kenoLogic;
		int id = (int)button.data;
		// BET, MAX BET and QUICK PICK work on one card, which the overview is not.
		if(id != 2 && id < 4 && board.getCurrentCard() == 20)
		{
			scene.m_info.Show("SELECT A CARD", "SELECT A CARD\nBEFORE BETTING");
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
			scene.m_startTimer.startDraw();
			break;
		case 6:
			scene.m_options.Show("OPTIONS", string.Empty);
			break;
		}
		ViewUpdate();
	}
}
