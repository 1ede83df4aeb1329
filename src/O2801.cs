/// <summary>
/// A menu that the scene builds; nothing in the game opens it.
/// </summary>
public class O2801 : ScrollMenu
{
	public O2801(GlobalVariables scene) : base(scene)
	{
	}
}
