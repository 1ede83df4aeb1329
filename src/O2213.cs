using System;
using System.Collections.Generic;

/// <summary>
/// Key-value store kept in a local file and optionally merged with a remote file whose changes are
/// saved back.
/// </summary>
public class O2213
{
	public string O2214;
	public string O2215;
	public System.Collections.Generic.Dictionary<string,object> O2218;
	
	public string O2217 = "NOT_ASSIGNED";
	
	public double O2222(string key)
	{
		object value = O2218[key];
		double outputNumber = System.Convert.ToDouble(value);
		return outputNumber;
	}
	public void O2224(string key,  long value)
	{
		O2218[key] = value;
	}
	
	public long O2227(string key)
	{
		object value = O2218[key];
		long outputNumber = System.Convert.ToInt64(value);
		return outputNumber;
	}
	
	private O2950 request;

	public virtual void setAllDefaultValues()
	{
	}
	
	public virtual void printAllValues()
	{
	}

	// Constructor
    public O2213()
    {
		O2218 = new Dictionary<string, object>();
    }
	
	public void O2219(string key,double value)
	{
	
		
		O2218[key] = value;
	}
	
	public void O2229()
	{
	
       if (UnityEngine.Application.isWebPlayer)
	   {
    		return;
	   }
	   Utils.SaveJsonToFile(O2218,O2214);

	}
	
	public void O2230(string path)
	{
		if (UnityEngine.Application.isWebPlayer)
		{
			return;
		}
		
		if(Utils.FileExists(path) == false)
		{
			//if file does not exist create it right here
			O2229();
			return;
		}
		
		// The file values are merged over the defaults set just before, so keys absent from the
		// file keep their defaults.
		O2218 = Utils.MergeJsonFile(O2218,path);
	}
	
	public void O2232(string remotePath)
	{
		O2215 = remotePath;
		request = new O2950();
		request.O2954(remotePath);
	}
	
	public void O2234()
	{
		if(O2215 != null)
		{
			O2232(O2215);
		}
	}
	
	
	
	
	
	public void init(string name, string fileName, string remotePath)
	{
		O2217 = name;
		O2214 = Utils.GetPersistentPath(fileName);
		O2215 = remotePath;
		setAllDefaultValues();
		O2230(O2214);
		if(remotePath != null)
		{
			O2232(remotePath);
		}
		
	}
	
	/// <summary>
	/// Polled each frame. Once the request finishes it is dropped, whether or not it failed, so a
	/// failed fetch is not retried until O2234.
	/// </summary>
	public void O2238()
	{
		if(request != null)
		{
			if(request.O2956() == true)
			{
				if(request.O2957() == false)
				{
					string text = request.O2959();
					Dictionary<string,object> changes = Utils.ParseJson(text);
					
					
					// Remote changes are merged into the current values and saved right away.
					O2218 = Utils.MergeJson(O2218,changes);
					O2229();
				}
				
				
				
				request = null;
				
				printAllValues();
			}
		}
		
	}
	

}
