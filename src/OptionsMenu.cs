/// <summary>
/// Options menu: MAIN VOLUME on or off (kept in its own file and applied to Sounds), FREE GIFT,
/// STORE and CLOSE.
/// </summary>
public class OptionsMenu : MessagePopup
{
	/// <summary>
	/// Main volume: 1 on, 0 off.
	/// </summary>
	public int mainVolume;

	/// <summary>
	/// Saved separately from the scene's other data, so the choice survives restarts.
	/// </summary>
	private SimpleFile settings;
	private FButton volumeButton;

	public OptionsMenu(GlobalVariables scene) : base(scene)
	{
		settings = new SimpleFile();
		// The default of 1 is set before init, so the volume starts on unless a saved value
		// replaces it.
		settings.setLong("MAIN_VOLUME", 1L);
		settings.init("OPTIONS", "options.txt", null);
		// Stored as a long but kept as an int that is only ever 0 or 1.
		mainVolume = (int)settings.getLong("MAIN_VOLUME");
		ApplyVolume();
	}

	private void ApplyVolume()
	{
		// The 0 or 1 goes straight into the master volume, and the other three are reset to full
		// each time, so the master alone decides mute or sound.
		Sounds.MasterVolume = mainVolume;
		Sounds.MusicVolume = 1f;
		Sounds.SoundVolume = 1f;
		Sounds.ExtraVolume = 1f;
		// Skipped while no music source exists yet.
		if(Sounds.GetMusicSource() != null)
		{
			Sounds.SetMusicSourceVolume(Sounds.GetMusicVolume());
		}
	}

	private string VolumeText()
	{
		return mainVolume == 0 ? "MAIN VOLUME OFF" : "MAIN VOLUME ON";
	}

	public override void createView(float width, float height)
	{
		CreateBackgroundView(width, height);
		CreateCloseButton(width, height);
		// Kept so the press handler can relabel it after each toggle.
		volumeButton = AddMenuButton(VolumeText(), 1, OnVolumePressed);
		AddMenuButton("FREE GIFT", 0, OnFreeGiftPressed);
		AddMenuButton("STORE", -1, OnStorePressed);
	}

	private void OnVolumePressed(FButton button)
	{
		// Flips between 1 and 0, then writes the file right away, so the new value is kept even if
		// the menu is never closed.
		mainVolume = mainVolume == 0 ? 1 : 0;
		settings.setLong("MAIN_VOLUME", mainVolume);
		settings.write();
		ApplyVolume();
		volumeButton.label.text = VolumeText();
		Sounds.PlayButton();
	}

	private void OnFreeGiftPressed(FButton button)
	{
		Sounds.PlayButton();
		m_globalVar.m_freeGift.Open();
	}

	private void OnStorePressed(FButton button)
	{
		Sounds.PlayButton();
		m_globalVar.m_store.Show();
	}
}
