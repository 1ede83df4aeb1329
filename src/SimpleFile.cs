/*
 * Key-value store kept in a JSON file under the persistent path, with an optional remote JSON
 * merged on top. init sets the defaults, reads the local file and starts the remote fetch; process
 * then merges a successful response and saves it. The getters go through Convert because a stored
 * value's numeric type can differ from the one requested.
 */
using System;
using System.Collections.Generic;

public class SimpleFile
{
	public string m_localPath;
	public string m_remotePath;
	public System.Collections.Generic.Dictionary<string,object> m_values;
	
	public string m_name = "NOT_ASSIGNED";
	
	public double getDouble(string key)
	{
		// A missing key throws KeyNotFoundException.
		return System.Convert.ToDouble(m_values[key]);
	}
	public void setLong(string key,  long value)
	{
		m_values[key] = value;
	}
	
	public long getLong(string key)
	{
		return System.Convert.ToInt64(m_values[key]);
	}
	
	private WebRequest request;

	public virtual void setAllDefaultValues()
	{
	}
	
	public virtual void printAllValues()
	{
	}

	// Constructor
    public SimpleFile()
    {
		m_values = new Dictionary<string, object>();
    }
	
	public void setDouble(string key,double value)
	{
	
		
		m_values[key] = value;
	}
	
	public void write()
	{
	
       if (UnityEngine.Application.isWebPlayer)
	   {
    		return;
	   }
	   Utils.SaveJsonToFile(m_values,m_localPath);

	}
	
	public void read(string path)
	{
		if (UnityEngine.Application.isWebPlayer)
		{
			return;
		}
		
		if(Utils.FileExists(path) == false)
		{
			//if file does not exist create it right here
			write();
			return;
		}
		
		m_values = Utils.MergeJsonFile(m_values,path);
	}
	
	public void requestRemote(string remotePath)
	{
		m_remotePath = remotePath;
		request = new WebRequest();
		request.start(remotePath);
	}
	
	public void refresh()
	{
		if(m_remotePath != null)
		{
			// Starts a new fetch only when a remote path is set, replacing any request still in
			// flight.
			requestRemote(m_remotePath);
		}
	}
	
	
	
	
	
	public void init(string name, string fileName, string remotePath)
	{
		m_name = name;
		m_localPath = Utils.GetPersistentPath(fileName);
		m_remotePath = remotePath;
		setAllDefaultValues();
		read(m_localPath);
		if(remotePath != null)
		{
			requestRemote(remotePath);
		}
		
	}
	
	/// <summary>
	/// Polled each frame. Once the request finishes it is dropped, whether or not it failed, so a
	/// failed fetch is not retried until refresh.
	/// </summary>
	public void process()
	{
		if(request != null)
		{
			if(request.isDone() == true)
			{
				if(request.isError() == false)
				{
					string text = request.getString();
					Dictionary<string,object> changes = Utils.ParseJson(text);
					
					
					m_values = Utils.MergeJson(m_values,changes);
					// Remote changes are saved, so the next launch reads them locally even if the
					// fetch then fails.
					write();
				}
				
				
				
				request = null;
				
				printAllValues();
			}
		}
		
	}
	

}
