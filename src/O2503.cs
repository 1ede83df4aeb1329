using System;

/// <summary>
/// Free gift: one gift of credits every four hours, the last time kept in its own file.
/// </summary>
public class O2503 : MessagePopup
{
	public const int GIFT_SECONDS = 4 * 60 * 60;
	public const long GIFT_CREDITS = 1000;

	private O2213 giftTime;

	public O2503(GlobalVariables scene) : base(scene)
	{
		giftTime = new O2213();
		giftTime.O2219("LAST_GIFT_TIME", 0.0);
		giftTime.init("FREE_GIFT", "freegift.txt", null);
	}

	public bool O2522()
	{
		return O2523() <= 0;
	}

	/// <summary>
	/// Seconds until the next gift: positive while waiting.
	/// </summary>
	public int O2523()
	{
		double next = giftTime.O2222("LAST_GIFT_TIME") + GIFT_SECONDS;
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
		if(O2522())
		{
			Show("FREE GIFT", "YOUR FREE GIFT OF\n" + GIFT_CREDITS + " CREDITS IS READY!");
			return;
		}
		TimeSpan wait = TimeSpan.FromSeconds(O2523());
		Show("FREE GIFT", "NEXT FREE GIFT IN\n" + wait.ToString(@"hh\:mm\:ss"));
	}

	private void OnCollectPressed(FButton button)
	{
		if(O2522() == false)
		{
			Sounds.PlayWrong();
			return;
		}
		giftTime.O2219("LAST_GIFT_TIME", Utils.GetUnixTime());
		giftTime.O2229();
		O2282();
		Sounds.PlayButton();
		O2266.m_kenoLogic.processNewCount(O2266.m_bank.GetPennies() + GIFT_CREDITS);
	}
}
