/// <summary>
/// Advert runner: each frame, when no menu is up, it lets the advert popup show if its wait has
/// passed.
/// </summary>
public class O3097
{
	private O2117 scene;

	public O3097(O2117 scene, float width, float height)
	{
		this.scene = scene;
	}

	public void O3111()
	{
		if(scene.O2131.O2256())
		{
			scene.O2142.TryShow();
		}
	}

	public void O3107()
	{
	}
}
