/// <summary>
/// One GET request, polled each frame until it is done.
/// </summary>
public class O2950
{
	private UnityEngine.WWW www;

	public void O2954(string url)
	{
		www = new UnityEngine.WWW(url);
	}

	public bool O2956()
	{
		return www.isDone;
	}

	public bool O2957()
	{
		return !string.IsNullOrEmpty(www.error);
	}

	public string O2959()
	{
		return www.text;
	}
}
