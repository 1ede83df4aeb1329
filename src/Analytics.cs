/*
 * Sends analytics events as plain GET requests to serverUrl/u.txt. BuildUrl sets the query fields:
 * app name, MD5 of the device id, case group and cohort, with the event text placed last after
 * "&mz=". Send starts the WWW request and does not wait for a result. The static enabled flag lets
 * the caller switch sending off; Reset turns it back on and clears the cohort to "???".
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

public class Analytics 
{
	public Analytics()
	{
	}

	private static bool enabled = true;
	public static string Cohort = "???";

	public static void Reset()
	{
		enabled = true;
		Cohort = "???";
	}

	public static void SendDeviceInfo()
	{
		string url_info = string.Empty;
		url_info += "INFO";
		url_info += "&model=" + WWW.EscapeURL( SystemInfo.deviceModel );
		url_info += "&dname=" + WWW.EscapeURL( SystemInfo.deviceName );
		url_info += "&dtype=" + WWW.EscapeURL( SystemInfo.deviceType.ToString() );
		url_info += "&os=" + WWW.EscapeURL( SystemInfo.operatingSystem );

		url_info += "&mem=" + WWW.EscapeURL( SystemInfo.systemMemorySize.ToString() );

		url_info += "&pCount=" + WWW.EscapeURL( SystemInfo.processorCount.ToString() );
		url_info += "&pType=" + WWW.EscapeURL( SystemInfo.processorType );

		url_info += "&gfxMemSize=" + WWW.EscapeURL( SystemInfo.graphicsMemorySize.ToString() );
		url_info += "&gfxFillRate=" + WWW.EscapeURL( SystemInfo.graphicsPixelFillrate.ToString() );

		// Screen sizes and scale are numbers, so they are appended without escaping.
		url_info += "&pixelSize=" + Futile.screen.pixelWidth + "," + Futile.screen.pixelHeight;
		url_info += "&pointSize=" + Futile.screen.width + "," + Futile.screen.height;
		url_info += "&resScale=" + Futile.resourceScale;

		// Because the text follows "&mz=", the "&model=..." pairs here arrive at the server as
		// their own query fields after mz=INFO.
		Analytics.Send( url_info );
	}

	public static string BuildUrl()
	{
		string info_hash = Utils.HashString( SystemInfo.deviceUniqueIdentifier );
		// The case group is a value from 0 to 3 taken from the device id's hash.
		int case_group = DeviceId.getCaseGroup();
		string cohort = Cohort;

		string url = DebugRunner.serverUrl + "/u.txt?m=" + DebugRunner.m_appName + "&cid=" + info_hash + "&grp=" + case_group + "&coh=" + cohort + "&mz=";

		return url;
	}

	public static string GetDeviceInfo()
	{
		string info = string.Empty;

		string info_hash = Utils.HashString( SystemInfo.deviceUniqueIdentifier );
		int case_group = DeviceId.getCaseGroup();
		
		// Unlike BuildUrl, this listing holds the raw device id next to its hash, and it only goes
		// to the log and the caller.
		info += "UNIQUE DEVICE ID = " + SystemInfo.deviceUniqueIdentifier + "\n";
		info += "MD5              = " + info_hash + "\n";
		info += "CASE GROUP       = " + case_group + "\n";
		info += "DEVICE MODEL     = " + SystemInfo.deviceModel + "\n";
		info += "DEVICE NAME      = " + SystemInfo.deviceName + "\n";
		info += "DEVICE TYPE      = " + SystemInfo.deviceType + "\n";
		info += "OS               = " + SystemInfo.operatingSystem + "\n";
		info += "MEMORY SIZE      = " + SystemInfo.systemMemorySize + "\n";
		info += "PROCESSOR COUNT  = " + SystemInfo.processorCount + "\n";
		info += "PROCESSOR TYPE   = " + SystemInfo.processorType + "\n";
		info += "GFX MEM SIZE     = " + SystemInfo.graphicsMemorySize + "\n";
		info += "GFX FILL RATE    = " + SystemInfo.graphicsPixelFillrate + "\n";
		info += "PIXEL SIZE       = " + Futile.screen.pixelWidth + "," + Futile.screen.pixelHeight + "\n";
		info += "WIDTH HEIGHT     = " + Futile.screen.width + "," + Futile.screen.height + "\n";
		info += "RES SCALE        = " + Futile.resourceScale + "\n";

		UnityEngine.Debug.Log( info );
		return info;
	}

	public static void Send( string message )
	{
		if( !enabled ) 
		{
			return;
		}

		// Newlines become a literal backslash-n, keeping the url on one line; AdvertList turns
		// "\n" back into newlines the same way.
		string message_converted = message.Replace( "\n", "\\n" );
		string url = BuildUrl() + message_converted;

		System.Collections.Hashtable headers = new System.Collections.Hashtable();
		
		UnityEngine.Debug.Log( "LOG: " + url );
		// Outside the web player a custom User-Agent header is sent; the web player request is
		// made without headers.
		if( !Application.isWebPlayer )
		{
			headers.Add( "User-Agent", "rs" );
			WWW www = new WWW( url, null, headers );
		}
		else
		{
			WWW www = new WWW( url );
			UnityEngine.Debug.Log( "ERROR : " + www.error );
		}
	}
}
