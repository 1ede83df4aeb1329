// Stand-in for the Unity host that would run the game (not rebuilt): it sets the screen size and
// the data folder, creates KenoMain and calls Start() as Unity's start would, then plays host events
// read one a line from standard input until the input ends or "quit":
//   frames N | down X Y | move X Y | up X Y | tap X Y | pause | resume | focus | blur | quit | screen
// Touch points are screen points with the origin at the bottom left.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class KenoPlayer
{
	public KenoMain game;

	public KenoPlayer(string dataFolder, int pixelWidth, int pixelHeight)
	{
		Directory.CreateDirectory(dataFolder);
		Application.persistentDataPath = dataFolder;
		UnityEngine.Screen.width = pixelWidth;
		UnityEngine.Screen.height = pixelHeight;
		game = new KenoMain();
		game.Start();
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Frame(null);
		}
	}

	static void Frame(FTouch touch)
	{
		WWW.WaitForPending(TimeSpan.FromSeconds(10));
		Futile.Frame(touch);
	}

	/// <summary>One frame carrying a touch at a screen point.</summary>
	public void Touch(TouchPhase phase, float screenX, float screenY)
	{
		Vector2 stagePoint = new Vector2(screenX - Futile.screen.width / 2f, screenY - Futile.screen.height / 2f);
		Frame(new FTouch { position = stagePoint, phase = phase });
	}

	public void Tap(float screenX, float screenY)
	{
		Touch(TouchPhase.Began, screenX, screenY);
		Touch(TouchPhase.Ended, screenX, screenY);
	}

	/// <summary>A node's origin in screen points.</summary>
	public static Vector2 ScreenPosition(FNode node)
	{
		Vector2 stagePoint = node.StagePosition();
		return new Vector2(stagePoint.x + Futile.screen.width / 2f, stagePoint.y + Futile.screen.height / 2f);
	}

	/// <summary>What a player would see: visible sprites, texts and buttons, top-most last, then what the
	/// sound and device stand-ins received since the last call.</summary>
	public string Screen()
	{
		StringBuilder text = new StringBuilder();
		foreach (FNode node in Futile.DrawOrder())
		{
			FLabel label = node as FLabel;
			FSprite sprite = node as FSprite;
			if (node.ConcatenatedAlpha() <= 0f || node.container is FButton && sprite != null)
			{
				continue;
			}
			Vector2 at = ScreenPosition(node);
			if (sprite != null)
			{
				text.AppendLine(string.Format(CultureInfo.InvariantCulture, "sprite {0} {1:0},{2:0}", sprite.image.name, at.x, at.y));
			}
			else if (label != null && label.text.Length > 0)
			{
				string kind = node.container is FButton ? "button" : "label";
				text.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} \"{1}\" {2:0},{3:0}", kind, label.text.Replace("\n", "\\n"), at.x, at.y));
			}
		}
		foreach (string played in FSoundManager.played)
		{
			text.AppendLine(played);
		}
		FSoundManager.played.Clear();
		foreach (string request in EtceteraAndroid.requests)
		{
			text.AppendLine(request);
		}
		EtceteraAndroid.requests.Clear();
		foreach (string url in Application.openedUrls)
		{
			text.AppendLine("open " + url);
		}
		Application.openedUrls.Clear();
		return text.ToString();
	}

	/// <summary>Plays one host event; false on "quit".</summary>
	public bool Run(string line, TextWriter output)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return true;
		}
		switch (words[0])
		{
			case "frames": Frames(int.Parse(words[1])); break;
			case "down": Touch(TouchPhase.Began, Number(words[1]), Number(words[2])); break;
			case "move": Touch(TouchPhase.Moved, Number(words[1]), Number(words[2])); break;
			case "up": Touch(TouchPhase.Ended, Number(words[1]), Number(words[2])); break;
			case "tap": Tap(Number(words[1]), Number(words[2])); break;
			case "pause": game.OnApplicationPause(true); break;
			case "resume": game.OnApplicationPause(false); break;
			case "focus": game.OnApplicationFocus(true); break;
			case "blur": game.OnApplicationFocus(false); break;
			case "screen": output.Write(Screen()); output.WriteLine("--"); break;
			case "quit": game.OnApplicationQuit(); WWW.WaitForPending(TimeSpan.FromSeconds(10)); return false;
			default: output.WriteLine("unknown event: " + words[0]); break;
		}
		return true;
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>keno [DATA_FOLDER [WIDTH HEIGHT]]: screen size in pixels, 960x640 if not given.</summary>
	public static void Main(string[] args)
	{
		string dataFolder = args.Length > 0 ? args[0] : Path.Combine(Environment.CurrentDirectory, "keno-data");
		int width = args.Length > 2 ? int.Parse(args[1]) : 960;
		int height = args.Length > 2 ? int.Parse(args[2]) : 640;
		KenoPlayer player = new KenoPlayer(dataFolder, width, height);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!player.Run(line, Console.Out))
			{
				break;
			}
		}
	}
}
