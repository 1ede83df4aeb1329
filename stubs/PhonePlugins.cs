// Stand-in for the phone plug-ins (device services and in-app billing, not rebuilt).
// EtceteraAndroid records what the game asks of the device; IAP answers every purchase unpaid,
// unless a test's own call sets answerPaid.
using System;
using System.Collections.Generic;

public static class EtceteraAndroid
{
	/// <summary>What the game asked for, oldest first: notifications, cancels, toasts, review prompts.</summary>
	public static List<string> requests = new List<string>();
	public static bool lowProfile;

	public static void setSystemUiVisibilityToLowProfile(bool useLowProfile)
	{
		lowProfile = useLowProfile;
	}

	public static void cancelAllNotifications()
	{
		requests.Add("cancel notifications");
	}

	public static void scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData)
	{
		requests.Add("notification " + secondsFromNow + " " + extraData + " " + title + ": " + subtitle);
	}

	public static void showToast(string text, bool useShortDuration)
	{
		requests.Add("toast " + text);
	}

	public static void askForReviewSetButtonTitles(string remindMeLaterTitle, string dontAskAgainTitle, string rateItTitle)
	{
	}

	public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isAmazonAppStore)
	{
		requests.Add("review prompt " + title);
	}
}

public class IAPProduct
{
	public string productId;
	public string title;
	public string price;
	public string currencyCode;
	public string description;
}

public static class IAP
{
	public static string lastError = string.Empty;
	/// <summary>Only a test sets this: the billing service then answers paid.</summary>
	public static bool answerPaid;

	public static void init(string key)
	{
	}

	public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
	{
		List<IAPProduct> products = new List<IAPProduct>();
		foreach (string sku in androidSkus)
		{
			products.Add(new IAPProduct { productId = sku, title = sku.Substring(sku.LastIndexOf('.') + 1), price = string.Empty, currencyCode = string.Empty, description = string.Empty });
		}
		completionHandler(products);
	}

	public static void purchaseConsumableProduct(string productId, Action<bool> completionHandler)
	{
		if (answerPaid)
		{
			lastError = string.Empty;
			completionHandler(true);
			return;
		}
		lastError = "billing unavailable: " + productId + " was not paid";
		completionHandler(false);
	}

	public static void restoreCompletedTransactions(Action<string> completionHandler)
	{
		completionHandler(string.Empty);
	}
}
