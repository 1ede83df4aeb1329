/// <summary>
/// Advert runner: each frame, when no menu is up, it lets the advert popup show if its wait has
/// passed.
/// </summary>
public class O3097
{
	private GlobalVariables scene;

	public O3097(GlobalVariables scene, float width, float height)
	{
		this.scene = scene;
	}

	public void O3111()
	{
		if(scene.m_menus.isEmpty())
		{
			scene.m_advert.TryShow();
		}
	}

	public void O3107()
	{
	}
}
