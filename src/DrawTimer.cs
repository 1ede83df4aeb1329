using System.Collections.Generic;

/// <summary>
/// The draw: START takes the bet, then one of the 80 spots is drawn every few frames, 20 in all,
/// and the pay table's win for every card is paid at the end, after which the table shows the current card again.
/// </summary>
public class DrawTimer
{
	public const int SPOTS_DRAWN = 20;
	public const int FRAMES_PER_SPOT = 8;

	public GlobalVariables scene;

	private int drawnCount = SPOTS_DRAWN;
	private int frameCounter;
	private List<int> undrawn = new List<int>();
	private RandomGenerator random = new RandomGenerator();

	public DrawTimer()
	{
	}

	public bool isDone()
	{
		return drawnCount >= SPOTS_DRAWN;
	}

	public void startDraw()
	{
		KenoGameLogicSupport board = scene.m_kenoLogic;
		GameStats bank = scene.m_bank;
		if(board.checkCardsBetsAll() == false)
		{
			scene.m_info.Show("NO CARDS IN PLAY", "BET ON A CARD AND MARK\n" + scene.m_return.FindFirstPayingSpot() + " OR MORE SPOTS\nBEFORE TOUCHING START");
			return;
		}
		long totalBet = board.getTotalBet();
		if(bank.GetPennies() < totalBet)
		{
			scene.m_info.Show("NOT ENOUGH CREDITS", "TOTAL BET IS " + totalBet + "\nLOWER YOUR BETS OR GET\nFREE CHIPS IN OPTIONS");
			return;
		}

		bank.ChangePenniesBy(-totalBet);
		bank.ChangeTotalPennyInBy(totalBet);
		bank.ChangeTotalPlayCountBy(1);
		bank.ChangeTotalCycleCountBy(1);
		bank.write();

		board.betEachCard();
		board.resetAllMarks();
		scene.m_cardSwitcher.DisableButtons();
		scene.m_creditMeter.setWinAmount(0);

		undrawn.Clear();
		for(int spot = 0; spot < 80; spot++)
		{
			undrawn.Add(spot);
		}
		drawnCount = 0;
		frameCounter = 0;
	}

	public void process()
	{
		if(isDone())
		{
			return;
		}
		frameCounter++;
		if(frameCounter < FRAMES_PER_SPOT)
		{
			return;
		}
		frameCounter = 0;

		int pick = (int)(random.getGlobalRandomValue() % (ulong)undrawn.Count);
		int spotIndex = undrawn[pick];
		undrawn.RemoveAt(pick);
		KenoGameLogicSupport board = scene.m_kenoLogic;
		board.drawSpot(spotIndex);
		drawnCount++;

		if(isDone())
		{
			long win = board.getTotalWin(1);
			board.updateBetDisplay();
			GameStats bank = scene.m_bank;
			bank.ChangePenniesBy(win);
			bank.ChangeTotalPennyOutBy(win);
			bank.write();
			scene.m_creditMeter.setWinAmount(win);
			scene.m_cardSwitcher.EnableButtons();
		}
	}
}
