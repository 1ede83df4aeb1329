/// <summary>
/// One GET request, polled each frame until it is done.
/// </summary>
public class WebRequest
{
	private UnityEngine.WWW www;

	public void start(string url)
	{
		www = new UnityEngine.WWW(url);
	}

	public bool isDone()
	{
		return www.isDone;
	}

	public bool isError()
	{
		return !string.IsNullOrEmpty(www.error);
	}

	public string getString()
	{
		return www.text;
	}
}
