using System;

/// <summary>
/// Free gift: one gift of credits every four hours, the last time kept in its own file.
/// </summary>
public class FreeGift : MessagePopup
{
	public const int GIFT_SECONDS = 4 * 60 * 60;
	public const long GIFT_CREDITS = 1000;

	private SimpleFile giftTime;

	public FreeGift(GlobalVariables scene) : base(scene)
	{
		giftTime = new SimpleFile();
		giftTime.setDouble("LAST_GIFT_TIME", 0.0);
		giftTime.init("FREE_GIFT", "freegift.txt", null);
	}

	public bool isReady()
	{
		return secondsUntilReady() <= 0;
	}

	/// <summary>
	/// Seconds until the next gift: positive while waiting.
	/// </summary>
	public int secondsUntilReady()
	{
		double next = giftTime.getDouble("LAST_GIFT_TIME") + GIFT_SECONDS;
		return (int)Math.Ceiling(next - Utils.GetUnixTime());
	}

	public override void createView(float width, float height)
	{
		CreateBackgroundView(width, height);
		CreateCloseButton(width, height);
		AddMenuButton("COLLECT", -2, OnCollectPressed);
	}

	public void Open()
	{
		if(isReady())
		{
			Show("FREE GIFT", "YOUR FREE GIFT OF\n" + GIFT_CREDITS + " CREDITS IS READY!");
			return;
		}
		TimeSpan wait = TimeSpan.FromSeconds(secondsUntilReady());
		Show("FREE GIFT", "NEXT FREE GIFT IN\n" + wait.ToString(@"hh\:mm\:ss"));
	}

	private void OnCollectPressed(FButton button)
	{
		if(isReady() == false)
		{
			Sounds.PlayWrong();
			return;
		}
		giftTime.setDouble("LAST_GIFT_TIME", Utils.GetUnixTime());
		giftTime.write();
		popMenu();
		Sounds.PlayButton();
		m_globalVar.m_kenoLogic.processNewCount(m_globalVar.m_bank.GetPennies() + GIFT_CREDITS);
	}
}
