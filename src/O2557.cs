/// <summary>
/// A menu that the scene builds; nothing in the game opens it.
/// </summary>
public class O2557 : ScrollMenu
{
	public O2557(GlobalVariables scene) : base(scene)
	{
	}
}
