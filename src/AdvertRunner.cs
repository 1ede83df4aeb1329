/// <summary>
/// Advert runner: each frame, when no menu is up, it lets the advert popup show if its wait has
/// passed.
/// </summary>
public class AdvertRunner
{
	private GlobalVariables scene;

	public AdvertRunner(GlobalVariables scene, float width, float height)
	{
		this.scene = scene;
	}

	public void process()
	{
		if(scene.m_menus.isEmpty())
		{
			scene.m_advert.TryShow();
		}
	}

	public void onResume()
	{
	}
}
