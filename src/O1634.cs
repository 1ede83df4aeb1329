/// <summary>
/// Created by the scene and started once; its purpose is not shown by the game.
/// </summary>
public class O1634
{
	public O1634()
	{
	}

	public void O1657()
	{
	}
}
