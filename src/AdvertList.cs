/*
 * Fetches a list of adverts from popup.txt in the config folder and hands them out one at a time
 * in rotation. The rotation position is kept in a small store, so it carries across runs. The
 * constructor starts the download. GetNextAdvert returns null until IsReady; then ProcessDownload
 * parses the text once into the paired messages and urls lists and drops the downloader.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdvertList
{
	public WebRequest Downloader;
	private List<String> messages = new List<String>();
	private List<String> urls = new List<String>(); 
	SimpleFile indexStore;

	public AdvertList()
	{
		indexStore = new SimpleFile();
        indexStore.setLong( "INDEX", 0L );
        indexStore.init( "ADVERTDATA", "popupadvertindex.txt", null );

		Downloader = new WebRequest();
		string apk_path = DebugRunner.getConfigFolder();
		Downloader.start( apk_path + "/popup.txt" );
	}

	public void ParseData( string data )
	{
		string[] lines = data.Split( '\n' );
		foreach( string line in lines )
		{
			string line_replaced_string = Utils.TrimTrailingNewLines( line );
			string[] entries = line_replaced_string.Split( '|' );
			// Only lines with exactly four '|' fields are used and the last two fields are
			// ignored, so a line such as "a|b|c" is skipped.
			if( entries.Length == 4 )
			{
				string msg = entries[ 0 ];
				string url = entries[ 1 ];

				// replace \\n with System.Environment.NewLine
				string line_replaced = msg.Replace( "\\n", System.Environment.NewLine );
				msg = line_replaced;

				// messages and urls always grow together, so one index picks a matching message
				// and url.
				messages.Add( msg );
				urls.Add( url );
			}
		}
	}

	public string GetNextAdvert()
	{
		if( !IsReady() )
		{
			return null;
		}

		// The first call parses the download once and releases the downloader.
		ProcessDownload();

		int count = messages.Count;
		if( count == 0 )
		{
			return null;
		}

		long index = indexStore.getLong( "INDEX" );

		// A saved index past the end, such as one left over from a longer list, restarts at 0.
		if( index >= count )
		{
			index = 0;
		}

		string msg = messages[ (int)index ];
		string url = urls[ (int)index ];
		string theString = msg + "|" + url;

		// With 3 adverts and index 2, the third advert is returned and 0 is saved for the next
		// call.
		index = index + 1;
		if( index >= count )
		{
			index = 0;
		}

		indexStore.setLong( "INDEX", index );
		indexStore.write();

		return theString;
	}

	public bool IsReady()
	{
		if( Downloader == null || ( Downloader.isDone() && Downloader.isError() == false ) )
		{
			return true;
		}
		return false;
	}

	public void ProcessDownload()
	{
		if( Downloader != null )
		{
			if( Downloader.isDone() )
			{
				if( Downloader.isError() == false )
				{
					string data = Downloader.getString();
					ParseData( data );
				}

				// The downloader is released after it finishes; the lists keep what it held.
				Downloader = null;
			}
		}
	}
}
