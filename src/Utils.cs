/*
 * Static helpers shared by the game: random values from one RandomGenerator, texture atlas
 * registration that skips repeats, Unix time, JSON file reading, merging and saving, MD5 hashing,
 * tweened pop-ins and word wrapping by measuring a label. Init must run first, because random and
 * atlasNames stay null until then, and AddAtlas and every random helper use them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class Utils
{
	private static RandomGenerator random;
	private static int atlasCount;
	static Dictionary<string, int> atlasNames;
	public static void Init()
	{
		random = new RandomGenerator();
		atlasCount = 0;

		atlasNames = new Dictionary<string, int>();
	}

	public static string AddAtlas( string prefix, Texture2D tex )
	{
		int width = tex.width;
		int height = tex.height;

		// The name comes only from the prefix and size: two 64x32 textures with prefix "card" both
		// map to "A_card-64x32", and only the first is loaded.
		string atlasName = "A_" + prefix + "-" + width + "x" + height;
		// check if already added
		if( atlasNames.ContainsKey( atlasName ) )
		{
			return atlasName;
		}
		atlasNames.Add( atlasName, 1 );
		Futile.atlasManager.LoadAtlasFromTexture( atlasName, tex );

		return atlasName;
	}

	public static double GetUnixTime()
	{
		// Returns fractional seconds since 1970-01-01 UTC.
		TimeSpan span = DateTime.UtcNow - new DateTime( 1970, 1, 1, 0, 0, 0 );
		double unixTime = span.TotalSeconds;
		
		return unixTime;
	}

	public static double RandomPercent()
	{
		long rand_count = (long)random.getGlobalRandomValue();
		// Keeps the low 28 bits and divides by their maximum, so the result runs from 0.0 to 1.0
		// inclusive; 0x0FFFFFFF gives exactly 1.0.
		rand_count = rand_count & 0x0FFFFFFF;

		double rand_perc = rand_count / (double)268435455;

		return rand_perc;
	}

	public static string TrimTrailingNewLines( string str )
	{
		// Loops, so several trailing newlines are all removed; newlines inside the string stay.
		while( str.EndsWith( Environment.NewLine ) )
		{
			str = str.Substring( 0, str.Length - Environment.NewLine.Length );
		}
		return str;
	}

	public static void PrintJson( Dictionary<string, object> json )
	{
		string theString = string.Empty;
		foreach ( KeyValuePair<string, object> kvp in json ) 
		{
			theString += "      KEY [" + kvp.Key + "] = (" + kvp.Value + ")\n";
		}

		UnityEngine.Debug.Log( theString );
	}

	public static void SaveJsonToFile( Dictionary<string, object> json, string filepath )
	{
		string content = Json.Serialize( json );

        using (StreamWriter outputFile = new StreamWriter( filepath ))
        {
            outputFile.WriteLine( content );
        }
    }

	public static bool FileExists( string fullPath )
	{
		return File.Exists( fullPath );
	}

	public static string GetPersistentPath( string fileName )
	{
		string fullPath = UnityEngine.Application.persistentDataPath + "/" + fileName;
		return fullPath;
	}

	public static Dictionary<string, object> MergeJson( Dictionary<string, object> json, Dictionary<string, object> replaceUsing )
	{
		foreach ( KeyValuePair<string, object> kvp in replaceUsing ) 
		{
			// Changes json in place and returns the same dictionary; keys from replaceUsing
			// overwrite existing ones.
			json[ kvp.Key ] = kvp.Value;
		}
		return json;
	}

	public static Dictionary<string, object> ParseJson( string contents )
	{
		// The as cast gives null when the text parses to something other than a JSON object.
		Dictionary<string, object> json = Json.Deserialize( contents ) as Dictionary<string, object>;
		return json;
	}

	public static Dictionary<string, object> ReadJsonFile( string fileName )
	{
		if (!File.Exists(fileName))
			return null;

        using (StreamReader outputFile = new StreamReader( fileName ))
		{
			string content = outputFile.ReadToEnd();
			Dictionary<string, object> json = ParseJson( content );
			return json;
        }
	}

	public static Dictionary<string, object> MergeJsonFile( Dictionary<string, object> json, string fileName )
	{
		Dictionary<string, object> file_data = ReadJsonFile( fileName );
		if( file_data != null )
		{
			json = MergeJson( json, file_data );
		}

		return json;	   
	}

	public static int GetCaseGroup( string thestring )
	{
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes( thestring );
		
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash( bytes );
		
		// Takes the second-to-last byte of the MD5 hash and keeps its low 2 bits, so the group is
		// always 0 to 3.
		byte hex_byte = hashBytes[hashBytes.Length-2];
		// read only 2 bits
		int and_int = ( hex_byte & 0x03 );

		return and_int;
	}

	public static string HashString( string thestring )
	{
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes( thestring );

		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash( bytes );

		string hashString = string.Empty;
		for (int i = 0; i < hashBytes.Length; i++)
		{
			// Each byte becomes two lowercase hex digits, so the 16-byte hash already makes 32
			// characters.
			hashString += Convert.ToString( hashBytes[i], 16 ).PadLeft(2, '0');
		}
		
		GetCaseGroup( thestring );

		return hashString.PadLeft( 32, '0' );
	}

	public static void PopIn( FNode theObject, float _scale )
	{
		theObject.isVisible = true;
		// Starts at 1.5 times the target scale and bounces down to it over half a second.
		theObject.scale = _scale * 1.5f;
		TweenConfig tc = new TweenConfig();
		tc = tc.floatProp( "scale", _scale );

		tc.setEaseType( EaseType.BounceIn );

		Go.to( theObject, 0.5f, tc );
	}

	public static void PopInAfter( FContainer theObject, float originalScale, float secs )
	{
		TweenConfig tc = new TweenConfig();
		// The first tween moves toward the scale the object should end at and only serves as a
		// delay of secs; the visible pop starts in onComplete.
		tc.floatProp( "scale", originalScale );
		tc.setEaseType( EaseType.BounceIn );

		tc.onComplete( delegate(AbstractTween thisTween) 
		{
			theObject.scale = 1.5f * originalScale;
			theObject.isVisible = true;
			TweenConfig tcFinish = new TweenConfig();
			tcFinish.floatProp( "scale", originalScale );
			// Alpha is tweened to 1 along with the scale, so an object hidden by alpha fades in as
			// it pops.
			tcFinish.floatProp( "alpha", 1.0f );
			tcFinish.setEaseType( EaseType.BounceIn );
			Go.to( theObject, 0.5f, tcFinish );
		});
		Go.to( theObject, secs, tc );
	}

	public static string WrapText( FLabel label, float width )
	{
		string input_string = label.text;
		string output_string = string.Empty;
		
		string curr_str = string.Empty;
		label.text = string.Empty;

		// Greedy wrap: words split on single spaces are added one at a time. A new line starts
		// when the scaled width would pass the limit, so a single word wider than the limit still
		// gets a line of its own.
		string [] split = input_string.Split( new char[] { ' ' } );
		foreach( String curr_str_seg in split )
		{
			string test_str = curr_str;
			if( test_str.Length > 0 )
				test_str += " ";
			test_str += curr_str_seg;

			// The label is used as a ruler and is left holding the last test string; callers
			// assign the result back to it.
			label.text = test_str;
			float curr_width = label.textRect.width * label.scale;

			if( curr_width > width && curr_str.Length > 0 )
			{
				output_string += curr_str + "\n";
				curr_str = curr_str_seg;
			}
			else
			{
				curr_str = test_str;
			}
		}

		output_string += curr_str;
		
		return output_string;
	}

	/// <summary>
	/// An analytics cohort, a whole number from 100 to 999; anything under 100 reads as unassigned.
	/// </summary>
	public static double getRandomCohort()
	{
		return 100 + Math.Floor( RandomPercent() * 899.0 );
	}

	/// <summary>
	/// The cast keeps only the low 32 bits, so the result can be negative.
	/// </summary>
	public static int RandomInt()
	{
		return (int)random.getGlobalRandomValue();
	}

	public static void RandomizeList<T>( List<T> list )
	{
		// Each item from the end swaps with a random one at or before it, so every order is
		// equally likely.
		for( int i = list.Count - 1; i > 0; i-- )
		{
			int j = (int)( random.getGlobalRandomValue() % (ulong)( i + 1 ) );
			T swap = list[ i ];
			list[ i ] = list[ j ];
			list[ j ] = swap;
		}
	}

	public static void Randomize<T>( this List<T> list )
	{
		RandomizeList( list );
	}
}
