using System.IO;
using System.Collections.Generic;

/// <summary>
/// One keno card: 80 spot flags plus a bet of at most 10, stored as JSON in a per-card file.
/// </summary>
public class O2160
{
	public int O2161 = 10;
	private bool isFlagged = false;
	
	public bool[] O2164 = new bool[80];
	
	private string filePath;
	
	public O2160()
	{
		O2161 = 10;
		isFlagged = false;
		
		O2164 = new bool[80];
		
		O2179();
		
		// The default path is replaced whenever a card index is set.
		filePath = UnityEngine.Application.persistentDataPath+"/kenoCard.txt";
		
		O2179();
	}	
	
	public void O2165(O3037 random)
	{
		
		O2179();
		
		UnityEngine.Debug.Log("-----------");
		for(int i=0;i<10;i++)
		{
		ulong s = NextSpot(random);
		O2164[s] = true;
		
		UnityEngine.Debug.Log("   INDEX "+i+" = "+s);
		}
		
	}
	
	/// <summary>
	/// Reduces the low 7 bits (0-127) into 0-79; values 80-127 wrap to 0-47, so those spots come up
	/// twice as often. Repeats are possible, so ten picks can mark fewer than ten spots.
	/// </summary>
	private ulong NextSpot(O3037 random)
	{
		
		//we need to generate a number from 0 to 79
		ulong result = 0;
		
		//first grab the lower 7 bits 0 - 127
		result = random.O3058() & 127;
		
		while(result >= 80)
		{
			result -= 80;
		}
		
		return result;
	}
	
	
	public bool O2169(int spot)
	{
		return O2164[spot];
	}
	
	public void O2171(int spot)
	{
		if(O2164[spot])
		{
			O2164[spot] = false;
		}
		else
		{
			O2164[spot] = true;
		}
	}
	
	public void O2173(int spot)
	{
		O2164[spot] = false;
	}
	
	public int O2175()
	{
		int count = 0;
		
		for(int i=0;i<80;i++)
		{
			if(O2164[i])
			{
				count++;
			}
		}
		return count;
	}
	
	public void O2176(int cardIndex)
	{
		filePath = UnityEngine.Application.persistentDataPath+"/kenoCardv1"+cardIndex+".txt";
	}
	
	public bool O2178()
	{
		return isFlagged;
	}
	
	public void O2179()
	{
		for(int i=0;i<80;i++)
		{
			O2164[i] = false;
		}
	}
	
	public void O2180(int amount)
	{
		O2161 = amount;
	}
	
	public int O2182()
	{
		// Raises the bet by one and clamps it at 10, so at the top it stays 10.
		O2161++;
		if(O2161 > 10)
		{
			O2161 = 10;
		}
		UnityEngine.Debug.Log("CARD BET AMOUNT = "+O2161);
		return O2161;
	}
	
	
	public void O2183()
    {
		isFlagged = true;
    }

    public void O2184()
    {
		
        if (UnityEngine.Application.isWebPlayer)
        {
            return;
        }
		
        // A card with no file is written once with its current state, so later loads find it.
        if (!File.Exists(filePath))
        {
			O2185();
			return;
        }
        Dictionary<string, object> dic = new Dictionary<string, object>(); 

        using (StreamReader sr = new StreamReader(filePath))
        {
            string json = sr.ReadToEnd();
            UnityEngine.Debug.Log("LOADING JSON " + json);
            dic = O1581.O1582(json) as Dictionary<string, object>;
            sr.Close();
        }
		
		for(int i=0;i<80;i++)
		{
			// Every SPOT0..SPOT79 key and BET must be present; a missing key throws.
			bool v = (bool) dic["SPOT"+i];
			O2164[i] = v;
		}
		
		O2161 =  System.Convert.ToInt32(dic["BET"]);
    }

    public void O2185()
    {

        if (UnityEngine.Application.isWebPlayer)
        {
            return;
        }
        Dictionary<string, object> dic = new Dictionary<string, object>();
        for (int i = 0; i < 80; i++)
        {
            dic.Add("SPOT"+i, O2164[i]) ;
        }
		
		dic.Add("BET",O2161) ;

		string json = O1581.O1584(dic);
		
        using (StreamWriter sw = new StreamWriter(filePath))
        {
            sw.WriteLine(json);
            sw.Close();
        }
    }
}
