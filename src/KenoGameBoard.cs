/*
 * Holds one card's 80 spot marks and its bet, can mark ten random spots, and saves or loads both
 * as JSON in the persistent data folder. processBet writes the file; clearCard reads it back, or
 * writes the current state if the file is missing. setCardIndex switches which file both use, and
 * on the web player both return without touching a file.
 */
using System.IO;
using System.Collections.Generic;

public class KenoGameBoard
{
	public int m_bet = 10;
	private bool isFlagged = false;
	
	public bool[] m_markSquare = new bool[80];
	
	private string filePath;
	
	public KenoGameBoard()
	{
		m_bet = 10;
		isFlagged = false;
		
		m_markSquare = new bool[80];
		
		clearAllSpots();
		
		filePath = UnityEngine.Application.persistentDataPath+"/kenoCard.txt";
		
		clearAllSpots();
	}	
	
	public void init(RandomGenerator random)
	{
		
		clearAllSpots();
		
		UnityEngine.Debug.Log("-----------");
		// i counts draws, not spots: a repeated spot is set again without raising the count, so
		// the loop stops only when ten different spots are marked.
		for(int i=0;getCardSpotCount()<10;i++)
		{
		ulong s = NextSpot(random);
		m_markSquare[s] = true;
		
		UnityEngine.Debug.Log("   INDEX "+i+" = "+s);
		}
		
	}
	
	/// <summary>
	/// Takes the low 7 bits (0-127) and draws again while they are 80 or more, so each spot from 0
	/// to 79 is equally likely. init draws until ten different spots are marked.
	/// </summary>
	private ulong NextSpot(RandomGenerator random)
	{
		
		//we need to generate a number from 0 to 79
		ulong result = 0;
		
		//first grab the lower 7 bits 0 - 127
		result = random.getGlobalRandomValue() & 127;
		
		// Values from 80 to 127 are thrown away instead of being folded with a modulo, which would
		// make spots 0 to 47 twice as likely.
		while(result >= 80)
		{
			result = random.getGlobalRandomValue() & 127;
		}
		
		return result;
	}
	
	
	public bool isSpotInBoard(int spot)
	{
		return m_markSquare[spot];
	}
	
	public void toggleSpot(int spot)
	{
		if(m_markSquare[spot])
		{
			m_markSquare[spot] = false;
		}
		else
		{
			m_markSquare[spot] = true;
		}
	}
	
	public void clearSpot(int spot)
	{
		m_markSquare[spot] = false;
	}
	
	public int getCardSpotCount()
	{
		int count = 0;
		
		for(int i=0;i<80;i++)
		{
			if(m_markSquare[i])
			{
				count++;
			}
		}
		return count;
	}
	
	public void setCardIndex(int cardIndex)
	{
		// The index is appended straight after "v1"; e.g. index 2 gives kenoCardv12.txt.
		filePath = UnityEngine.Application.persistentDataPath+"/kenoCardv1"+cardIndex+".txt";
	}
	
	public bool isActive()
	{
		return isFlagged;
	}
	
	public void clearAllSpots()
	{
		for(int i=0;i<80;i++)
		{
			m_markSquare[i] = false;
		}
	}
	
	public void updateSeedWithValue(int amount)
	{
		m_bet = amount;
	}
	
	/// <summary>
	/// Raises the bet by one, capped at 10; e.g. 9 gives 10, and 10 stays 10.
	/// </summary>
	public int resetSeed()
	{
		m_bet++;
		if(m_bet > 10)
		{
			m_bet = 10;
		}
		UnityEngine.Debug.Log("CARD BET AMOUNT = "+m_bet);
		return m_bet;
	}
	
	
	public void initCardForFiveSpot()
    {
		isFlagged = true;
    }

    public void clearCard()
    {
		
        if (UnityEngine.Application.isWebPlayer)
        {
            return;
        }
		
        // With no saved file, the current spots and bet are written out and left unchanged.
        if (!File.Exists(filePath))
        {
			processBet();
			return;
        }
        Dictionary<string, object> dic = new Dictionary<string, object>(); 

        using (StreamReader sr = new StreamReader(filePath))
        {
            string json = sr.ReadToEnd();
            UnityEngine.Debug.Log("LOADING JSON " + json);
            dic = Json.Deserialize(json) as Dictionary<string, object>;
            sr.Close();
        }
		
		for(int i=0;i<80;i++)
		{
			// Every key from SPOT0 to SPOT79 must be present and hold a bool; a missing key throws
			// KeyNotFoundException.
			bool v = (bool) dic["SPOT"+i];
			m_markSquare[i] = v;
		}
		
		// Convert accepts whatever numeric type the JSON parser returned for BET.
		m_bet =  System.Convert.ToInt32(dic["BET"]);
    }

    public void processBet()
    {

        if (UnityEngine.Application.isWebPlayer)
        {
            return;
        }
        Dictionary<string, object> dic = new Dictionary<string, object>();
        for (int i = 0; i < 80; i++)
        {
            dic.Add("SPOT"+i, m_markSquare[i]) ;
        }
		
		dic.Add("BET",m_bet) ;

		string json = Json.Serialize(dic);
		
        using (StreamWriter sw = new StreamWriter(filePath))
        {
            sw.WriteLine(json);
            sw.Close();
        }
    }
}
