using System;

/// <summary>
/// Server and store constants. The server address comes from the KENO_SERVER_URL setting.
/// </summary>
public static class DebugRunner
{
	public static string serverUrl
	{
		get
		{
			string url = Environment.GetEnvironmentVariable("KENO_SERVER_URL");
			if(string.IsNullOrEmpty(url))
			{
				url = "http://127.0.0.1:8642";
			}
			return url;
		}
	}

	public const string m_appName = "keno";

	public const string storeKey = "";

	public static readonly string[] androidProductIds = new string[]
	{
		"com.aldero.keno20free.chip1",
		"com.aldero.keno20free.chip2",
		"com.aldero.keno20free.chip3",
		"com.aldero.keno20free.chip4",
		"com.aldero.keno20free.chip5",
		"com.aldero.keno20free.chip6",
		"com.aldero.keno20free.chip7"
	};

	public static readonly string[] iosProductIds = androidProductIds;

	/// <summary>
	/// The folder on the server that holds config_N.txt and popup.txt.
	/// </summary>
	public static string getConfigFolder()
	{
		return serverUrl + "/" + m_appName;
	}
}
