/// <summary>
/// Chip runner: created and updated by the scene, but laid out only when given a width, which
/// the scene never does.
/// </summary>
public class ChipRunner : FContainer
{
	public ChipRunner(GlobalVariables scene)
	{
	}

	public void process()
	{
	}

	public void createView(float width, float height)
	{
	}
}
