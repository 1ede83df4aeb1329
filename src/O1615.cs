/// <summary>
/// Chip runner: created and updated by the scene, but laid out only when given a width, which
/// the scene never does.
/// </summary>
public class O1615 : FContainer
{
	public O1615(GlobalVariables scene)
	{
	}

	public void O1629()
	{
	}

	public void O1631(float width, float height)
	{
	}
}
