/// <summary>
/// A menu that the scene builds; nothing in the game opens it.
/// </summary>
public class O1949 : ScrollMenu
{
	public O1949(GlobalVariables scene) : base(scene)
	{
	}
}
