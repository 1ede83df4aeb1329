/*
 * Returns the device's unique identifier raw, hashed by Utils.HashString, or mapped by
 * Utils.GetCaseGroup, caching the hashed string and the group in static fields on first use.
 */
using UnityEngine;

public class DeviceId
{
	private static int cachedHash = -1;
	private static string cachedHashString = null;
	
    public DeviceId()
    {
    }
	
	public static string getDeviceId()
	{
    	return SystemInfo.deviceUniqueIdentifier;
	}
	
	public static string getUuid()
	{
		if(cachedHashString == null)
		{
			string guess = SystemInfo.deviceUniqueIdentifier;

			guess = Utils.HashString(guess);

			cachedHashString = guess;
		}
	    return cachedHashString;
	}
	
	public static int getCaseGroup()
	{
		// -1 means not yet computed, so a group of -1 is recomputed on every call.
		if(cachedHash == -1){
			string guess  = SystemInfo.deviceUniqueIdentifier;
			
			cachedHash = Utils.GetCaseGroup(guess);
			
		}
	    return cachedHash;
	}
	


}
