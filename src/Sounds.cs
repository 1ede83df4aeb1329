/// <summary>
/// Static wrapper over FSoundManager that multiplies every volume by MasterVolume. With
/// MasterVolume 0.5 and SoundVolume 0.8, sounds play at 0.4. The four volumes are public statics
/// that start at 0 until assigned, so nothing is audible before then. PlayButton and PlayWrong play
/// fixed sounds at the sound channel volume.
/// </summary>
public class Sounds 
{
	public static float MasterVolume;
	public static float MusicVolume;
	public static float SoundVolume;
	public static float ExtraVolume;

	public Sounds()
	{
	}

	public static float GetMasterVolume()
	{
		return MasterVolume;
	}

	public static float GetMusicVolume()
	{
		return MusicVolume * MasterVolume;
	}

	public static float GetSoundVolume()
	{
		return SoundVolume * MasterVolume;
	}

	public static float GetExtraVolume()
	{
		return ExtraVolume * MasterVolume;
	}

	public static void PlayMusic( string _filename )
	{
		float local_vol = GetMusicVolume();
		FSoundManager.PlayMusic( _filename, local_vol );
	}

	public static void SetMusicSourceVolume( float vol )
	{
		UnityEngine.AudioSource s = Sounds.GetMusicSource();
		// Throws if FSoundManager has no music source yet.
		s.volume = vol;
	}

	public static UnityEngine.AudioSource GetMusicSource()
	{
		return FSoundManager.GetMusicSource();
	}

	public static void PlaySound( string _filename )
	{
		float local_vol = GetSoundVolume();
		FSoundManager.PlaySound( _filename, local_vol );
	}

	public static void PlaySoundAtVolume( string _filename, float _vol )
	{
		// The given volume takes the place of SoundVolume but is still scaled by MasterVolume: 0.6
		// with master 0.5 plays at 0.3.
		_vol *= MasterVolume;
		FSoundManager.PlaySound( _filename, _vol );
	}

	public static UnityEngine.AudioSource GetSound( string file )
	{
		return FSoundManager.GetSound( file );
	}

	public static void PlayButton()
	{
		Sounds.PlaySound( "snd_button" );
	}

	public static void PlayWrong()
	{
		Sounds.PlaySound( "snd_wrong" );
	}
}
