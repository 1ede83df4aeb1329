using System;

/// <summary>
/// Server and store constants. The server address comes from the KENO_SERVER_URL setting.
/// </summary>
public static class O1916
{
	public static string O1917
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

	public const string O1919 = "keno";

	public const string O1922 = "";

	public static readonly string[] O1923 = new string[]
	{
		"com.aldero.keno20free.chip1",
		"com.aldero.keno20free.chip2",
		"com.aldero.keno20free.chip3",
		"com.aldero.keno20free.chip4",
		"com.aldero.keno20free.chip5",
		"com.aldero.keno20free.chip6",
		"com.aldero.keno20free.chip7"
	};

	public static readonly string[] O1924 = O1923;

	/// <summary>
	/// The folder on the server that holds config_N.txt and popup.txt.
	/// </summary>
	public static string O1943()
	{
		return O1917 + "/" + O1919;
	}
}
