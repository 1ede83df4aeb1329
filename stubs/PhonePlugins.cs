// Stand-in for the phone plug-ins (device services and in-app billing, not rebuilt).
// EtceteraAndroid records what the game asks of the device; IAP answers every purchase unpaid,
// unless a test's own call sets answerPaid.
using System;
using System.Collections.Generic;

public static class EtceteraAndroid
{
	/// <summary>What the game asked for, oldest first: notifications, cancels, toasts, review prompts.</summary>
	public static List<string> requests = new List<string>();

	public static void setSystemUiVisibilityToLowProfile(bool dim)
	{
	}

	public static void cancelAllNotifications()
	{
		requests.Add("cancel notifications");
	}

	public static void scheduleNotification(long seconds, string title, string text, string ticker, string tag)
	{
		requests.Add("notification " + seconds + " " + tag + " " + title + ": " + text);
	}

	public static void showToast(string text, bool brief)
	{
		requests.Add("toast " + text);
	}

	public static void askForReviewSetButtonTitles(string laterButton, string neverButton, string rateButton)
	{
	}

	public static void askForReview(int starts, int firstHours, int repeatHours, string title, string message, bool otherStore)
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

	public static void init(string storeKey)
	{
	}

	public static void requestProductData(string[] iosProductIds, string[] androidProductIds, Action<List<IAPProduct>> callback)
	{
		List<IAPProduct> products = new List<IAPProduct>();
		foreach (string productId in androidProductIds)
		{
			products.Add(new IAPProduct { productId = productId, title = productId.Substring(productId.LastIndexOf('.') + 1), price = string.Empty, currencyCode = string.Empty, description = string.Empty });
		}
		callback(products);
	}

	public static void purchaseConsumableProduct(string productId, Action<bool> callback)
	{
		if (answerPaid)
		{
			lastError = string.Empty;
			callback(true);
			return;
		}
		lastError = "billing unavailable: " + productId + " was not paid";
		callback(false);
	}

	public static void restoreCompletedTransactions(Action<string> callback)
	{
		callback(string.Empty);
	}
}
