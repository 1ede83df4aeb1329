using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One start of the game in the player, on its own data folder, and the touches a player makes.
/// </summary>
public class Game
{
	public readonly string folder;
	public readonly KenoPlayer player;
	public readonly GlobalVariables scene;

	public static string NewFolder()
	{
		return Path.Combine(Path.GetTempPath(), "keno-test-" + Guid.NewGuid().ToString("N"));
	}

	/// <summary>An address on this machine where nothing listens.</summary>
	public static string NoServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return "http://127.0.0.1:" + port;
	}

	/// <summary>Starts the game; unless asked otherwise the free gift was taken just now, so no popup waits.</summary>
	public Game(string folder = null, string server = null, bool giftTaken = true, long credits = 0)
	{
		this.folder = folder ?? NewFolder();
		Directory.CreateDirectory(this.folder);
		Environment.SetEnvironmentVariable("KENO_SERVER_URL", server ?? NoServer());
		if (giftTaken)
		{
			WriteJson("freegift.txt", "{\"LAST_GIFT_TIME\":" + (long)Utils.GetUnixTime() + "}");
		}
		if (credits > 0)
		{
			WriteJson("playerData.txt", "{\"PENNIES\":" + credits + "}");
		}
		player = new KenoPlayer(this.folder, 960, 640);
		scene = Field<GlobalVariables>(player.game, "scene");
		player.Frames(2);
	}

	public void WriteJson(string file, string json)
	{
		File.WriteAllText(Path.Combine(folder, file), json);
	}

	/// <summary>Writes a card's file as the game keeps it, for a start on that folder.</summary>
	public static void WriteCard(string folder, int index, int bet, params int[] spots)
	{
		Directory.CreateDirectory(folder);
		string json = string.Join(",", Enumerable.Range(0, 80).Select(i => "\"SPOT" + i + "\":" + (spots.Contains(i) ? "true" : "false")));
		File.WriteAllText(Path.Combine(folder, "kenoCardv1" + index + ".txt"), "{" + json + ",\"BET\":" + bet + "}");
	}

	public static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
	}

	public KenoGameLogicSupport Board { get { return scene.m_kenoLogic; } }

	public KenoGameBoard Card(int index) { return Board.getCardBoardAtIndex(index); }

	public KenoGameCardSpot Spot(int index)
	{
		return Field<System.Collections.Generic.Dictionary<int, KenoGameCardSpot>>(Board, "m_squares")[index];
	}

	/// <summary>The top-most button showing this text.</summary>
	public FButton Button(string text)
	{
		return Futile.DrawOrder().OfType<FButton>().Last(b => b.label != null && b.label.text == text);
	}

	public void Tap(FNode node)
	{
		UnityEngine.Vector2 at = KenoPlayer.ScreenPosition(node);
		player.Tap(at.x, at.y);
	}

	/// <summary>Taps the button, then lets the popups settle.</summary>
	public void Press(string text)
	{
		Tap(Button(text));
		player.Frames(40);
	}

	public void TapSpot(int index)
	{
		Tap(Spot(index));
	}

	public void OpenCard(char letter)
	{
		Press(letter.ToString());
	}

	public string Screen() { return player.Screen(); }

	public bool MenuUp { get { return !scene.m_menus.isEmpty(); } }
}

public static class SpotLook
{
	/// <summary>The image the spot's tile shows.</summary>
	public static string image(this KenoGameCardSpot spot) { return ((FSprite)spot.GetChildAt(0)).image.name; }
}
