// Stand-in for the Futile 2D framework and its renderer (not rebuilt): a real scene graph with
// nodes, sprites, labels and buttons, touches routed to the nodes on the stage, and atlases read
// from the plain data files in Resources/. Nothing is drawn: the host reads the graph back.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Futile
{
	public static Futile instance = new Futile();
	public static ImageAtlases atlasManager = new ImageAtlases();
	public static O766 stage;
	public static ScreenSize screen;
	public static float resourceScale = 1f;
	public static List<O603> updateListeners = new List<O603>();
	public static List<O603> singleTouchables = new List<O603>();
	public static List<O603> multiTouchables = new List<O603>();

	public void Init(O466 futileParams)
	{
		float longest = Math.Max(UnityEngine.Screen.width, UnityEngine.Screen.height);
		futileParams.levels.Sort((a, b) => a.longestSide.CompareTo(b.longestSide));
		ScreenLevel level = futileParams.levels[futileParams.levels.Count - 1];
		foreach (ScreenLevel candidate in futileParams.levels)
		{
			if (candidate.longestSide >= longest)
			{
				level = candidate;
				break;
			}
		}
		resourceScale = level.imageScale;
		screen = new ScreenSize();
		screen.O385 = UnityEngine.Screen.width;
		screen.O386 = UnityEngine.Screen.height;
		screen.O381 = screen.O385 / level.pointScale;
		screen.O382 = screen.O386 / level.pointScale;
		atlasManager = new ImageAtlases();
		updateListeners.Clear();
		singleTouchables.Clear();
		multiTouchables.Clear();
		stage = new O766();
		stage.x = screen.O381 * (futileParams.O468.x - 0.5f);
		stage.y = screen.O382 * (futileParams.O468.y - 0.5f);
	}

	/// <summary>Every node on the stage in drawing order: each node before its children.</summary>
	public static List<O603> DrawOrder()
	{
		List<O603> nodes = new List<O603>();
		stage.CollectVisible(nodes);
		return nodes;
	}

	/// <summary>One frame of the host: the touches, the update listeners, the tweens.</summary>
	public static void Frame(FTouch touch)
	{
		if (touch != null)
		{
			DispatchTouch(touch);
		}
		foreach (O603 node in updateListeners.ToArray())
		{
			if (node.IsOnStage())
			{
				node.updateListener();
			}
		}
		Go.Update(1f / 60f);
	}

	static O603 touchOwner;
	static O603 multiTouchOwner;

	static void DispatchTouch(FTouch touch)
	{
		List<O603> order = DrawOrder();
		order.Reverse();
		if (touch.phase == TouchPhase.Began)
		{
			touchOwner = null;
			foreach (O603 node in order)
			{
				if (singleTouchables.Contains(node) && ((FSingleTouchableInterface)node).HandleSingleTouchBegan(touch))
				{
					touchOwner = node;
					break;
				}
			}
		}
		else if (touchOwner != null)
		{
			FSingleTouchableInterface owner = (FSingleTouchableInterface)touchOwner;
			if (touch.phase == TouchPhase.Moved)
			{
				owner.HandleSingleTouchMoved(touch);
			}
			else
			{
				owner.HandleSingleTouchEnded(touch);
				touchOwner = null;
			}
		}
		// The rest of a touch goes only to the node that swallowed its start, while it is on the stage.
		FTouch[] touches = new FTouch[] { touch };
		if (touch.phase != TouchPhase.Began && multiTouchOwner != null)
		{
			if (multiTouchOwner.IsOnStage())
			{
				((FMultiTouchableInterface)multiTouchOwner).HandleMultiTouch(touches);
			}
			return;
		}
		multiTouchOwner = null;
		foreach (O603 node in order)
		{
			if (multiTouchables.Contains(node) && ((FMultiTouchableInterface)node).HandleMultiTouch(touches))
			{
				multiTouchOwner = touch.phase == TouchPhase.Began ? node : null;
				break;
			}
		}
	}
}

public class ScreenSize
{
	public float O381;
	public float O382;
	public float O385;
	public float O386;
}

/// <summary>The scales used on screens whose longest side is up to longestSide pixels.</summary>
public class ScreenLevel
{
	public float longestSide;
	public float pointScale;
	public float imageScale;
}

public class O466
{
	public List<ScreenLevel> levels = new List<ScreenLevel>();
	public Vector2 O468 = new Vector2(0.5f, 0.5f);
	public Color O475;

	public O466(bool supportsLandscapeLeft, bool supportsLandscapeRight, bool supportsPortrait, bool supportsPortraitUpsideDown)
	{
	}

	public void O481(float longestSide, float pointScale, float imageScale, string scaleName)
	{
		levels.Add(new ScreenLevel { longestSide = longestSide, pointScale = pointScale, imageScale = imageScale });
	}
}

public class AtlasImage
{
	public string name;
	public float width;
	public float height;
}

/// <summary>Images by name, each with its size in points; fonts by name with their glyph cell.</summary>
public class ImageAtlases
{
	public Dictionary<string, AtlasImage> images = new Dictionary<string, AtlasImage>();
	public Dictionary<string, AtlasImage> fonts = new Dictionary<string, AtlasImage>();

	/// <summary>Loads Resources/NAME.txt: one image a line, "name width height".</summary>
	public void O73(string atlasName)
	{
		string path = Path.Combine(AppContext.BaseDirectory, "Resources", atlasName + ".txt");
		foreach (string line in File.ReadAllLines(path))
		{
			string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 3 && !line.StartsWith("#"))
			{
				AddImage(parts[0], float.Parse(parts[1]), float.Parse(parts[2]));
			}
		}
	}

	public void O87(string font, string image, string dataFile, float shiftX, float shiftY)
	{
		fonts[font] = GetImage(image);
	}

	public void O100()
	{
		UnityEngine.Debug.Log("ATLAS IMAGES: " + string.Join(", ", images.Keys));
	}

	public void O60(string name, Texture2D texture)
	{
		AddImage(name, texture.width / Futile.resourceScale, texture.height / Futile.resourceScale);
	}

	public bool O58(string name)
	{
		return images.ContainsKey(name);
	}

	public AtlasImage GetImage(string name)
	{
		return images[name];
	}

	void AddImage(string name, float width, float height)
	{
		images[name] = new AtlasImage { name = name, width = width, height = height };
	}
}

public class FTouch
{
	public Vector2 position;
	public TouchPhase phase;
}

public interface FSingleTouchableInterface
{
	bool HandleSingleTouchBegan(FTouch touch);
	void HandleSingleTouchMoved(FTouch touch);
	void HandleSingleTouchEnded(FTouch touch);
	void HandleSingleTouchCanceled(FTouch touch);
}

public interface FMultiTouchableInterface
{
	bool HandleMultiTouch(FTouch[] touches);
}

public class O603
{
	public float x { get; set; }
	public float y { get; set; }
	public float O630 { get; set; } = 1f;
	public float O631 { get; set; } = 1f;
	public float O632 { get; set; }
	public float alpha { get; set; } = 1f;
	public bool O628 = true;
	public int O629;
	public dynamic O626;
	public O486 container;
	public Action updateListener;

	public float scale
	{
		get { return O630; }
		set { O630 = value; O631 = value; }
	}

	public void O664()
	{
		Futile.singleTouchables.Add(this);
	}

	public void O666()
	{
		Futile.multiTouchables.Add(this);
	}

	public void O696()
	{
		if (container != null)
		{
			container.O487.Remove(this);
			container.O487.Add(this);
		}
	}

	public Vector2 O729()
	{
		return new Vector2(x, y);
	}

	public void ListenForUpdate(Action listener)
	{
		updateListener = listener;
		Futile.updateListeners.Add(this);
	}

	public bool IsOnStage()
	{
		O603 node = this;
		while (node.container != null)
		{
			node = node.container;
		}
		return node == Futile.stage;
	}

	/// <summary>A point in the parent's space taken into this node's space.</summary>
	public Vector2 ParentToLocal(Vector2 point)
	{
		float dx = point.x - x;
		float dy = point.y - y;
		double angle = O632 * Math.PI / 180.0;
		float rx = (float)(dx * Math.Cos(angle) - dy * Math.Sin(angle));
		float ry = (float)(dx * Math.Sin(angle) + dy * Math.Cos(angle));
		return new Vector2(rx / O630, ry / O631);
	}

	public Vector2 LocalToParent(Vector2 point)
	{
		float sx = point.x * O630;
		float sy = point.y * O631;
		double angle = -O632 * Math.PI / 180.0;
		float rx = (float)(sx * Math.Cos(angle) - sy * Math.Sin(angle));
		float ry = (float)(sx * Math.Sin(angle) + sy * Math.Cos(angle));
		return new Vector2(rx + x, ry + y);
	}

	/// <summary>A stage point taken into this node's coordinates.</summary>
	public Vector2 ConvertToLocal(Vector2 stagePoint)
	{
		List<O603> chain = new List<O603>();
		for (O603 node = this; node != null && node != Futile.stage; node = node.container)
		{
			chain.Insert(0, node);
		}
		Vector2 point = Futile.stage.ParentToLocal(stagePoint);
		foreach (O603 node in chain)
		{
			point = node.ParentToLocal(point);
		}
		return point;
	}

	/// <summary>This node's origin on the stage.</summary>
	public Vector2 StagePosition()
	{
		Vector2 point = new Vector2(0, 0);
		for (O603 node = this; node != null && node != Futile.stage; node = node.container)
		{
			point = node.LocalToParent(point);
		}
		return Futile.stage.LocalToParent(point);
	}

	public float ConcatenatedAlpha()
	{
		float a = 1f;
		for (O603 node = this; node != null; node = node.container)
		{
			a *= node.alpha;
		}
		return a;
	}
}

public class O486 : O603
{
	public List<O603> O487 = new List<O603>();
	public bool O490;

	public void AddChild(O603 node)
	{
		if (node.container != null)
		{
			node.container.O487.Remove(node);
		}
		node.container = this;
		O487.Add(node);
	}

	public void O498(O603 node)
	{
		if (O487.Remove(node))
		{
			node.container = null;
		}
	}

	public O603 O502(int index)
	{
		return O487[index];
	}

	public void CollectVisible(List<O603> nodes)
	{
		nodes.Add(this);
		foreach (O603 child in O487)
		{
			if (!child.O628)
			{
				continue;
			}
			if (child is O486)
			{
				((O486)child).CollectVisible(nodes);
			}
			else
			{
				nodes.Add(child);
			}
		}
	}
}

public class O766 : O486
{
}

public class O414
{
	public string name;
	public Shader shader;

	public static O414 O429(string name, Shader shader)
	{
		return new O414 { name = name, shader = shader };
	}
}

public class O730 : O603
{
	public AtlasImage image;
	public Color O745 = new Color(1f, 1f, 1f);
	public O414 O518;
	public Vector2 anchor = new Vector2(0.5f, 0.5f);

	public O730(string imageName)
	{
		O531(imageName);
	}

	public void O531(string imageName)
	{
		image = Futile.atlasManager.GetImage(imageName);
	}

	public virtual float O746
	{
		get { return image.width * O630; }
		set { O630 = value / image.width; }
	}

	public virtual float O747
	{
		get { return image.height * O631; }
		set { O631 = value / image.height; }
	}

	public void O760(float anchorX, float anchorY)
	{
		anchor = new Vector2(anchorX, anchorY);
	}

	public void O763(Vector2 newAnchor)
	{
		anchor = newAnchor;
	}

	/// <summary>The sprite's own rectangle in its local space.</summary>
	public virtual Rect LocalRect()
	{
		return new Rect(-anchor.x * image.width, -anchor.y * image.height, image.width, image.height);
	}
}

/// <summary>A nine-slice sprite: it keeps the size it is given.</summary>
public class O1073 : O730
{
	float sliceWidth;
	float sliceHeight;

	public O1073(string imageName, float width, float height, float insetTop, float insetRight, float insetBottom, float insetLeft) : base(imageName)
	{
		sliceWidth = width;
		sliceHeight = height;
	}

	public override float O746
	{
		get { return sliceWidth * O630; }
		set { sliceWidth = value / O630; }
	}

	public override float O747
	{
		get { return sliceHeight * O631; }
		set { sliceHeight = value / O631; }
	}

	public override Rect LocalRect()
	{
		return new Rect(-anchor.x * sliceWidth, -anchor.y * sliceHeight, sliceWidth, sliceHeight);
	}
}

public class O559 : O603
{
	public string fontName;
	string text;
	public Color O580 = new Color(1f, 1f, 1f);
	public Vector2 anchor = new Vector2(0.5f, 0.5f);

	public O559(string fontName, string text)
	{
		this.fontName = fontName;
		this.text = text;
	}

	public string O577
	{
		get { return text; }
		set { text = value ?? string.Empty; }
	}

	/// <summary>The unscaled text rectangle: the widest line by the number of lines, in glyph cells.</summary>
	public Rect O581
	{
		get
		{
			AtlasImage glyph = Futile.atlasManager.fonts[fontName];
			string[] lines = text.Split('\n');
			int widest = 0;
			foreach (string line in lines)
			{
				widest = Math.Max(widest, line.Length);
			}
			float width = widest * glyph.width;
			float height = lines.Length * glyph.height;
			return new Rect(-anchor.x * width, -anchor.y * height, width, height);
		}
	}

	public void O597(float anchorX, float anchorY)
	{
		anchor = new Vector2(anchorX, anchorY);
	}

	public void O600(Vector2 newAnchor)
	{
		anchor = newAnchor;
	}
}

public class O814 : O486, FSingleTouchableInterface
{
	public delegate void ButtonSignalDelegate(O814 button);
	public event ButtonSignalDelegate SignalPress;
	public event ButtonSignalDelegate SignalRelease;

	public O730 O838;
	public O559 O836;
	public bool O837 = true;
	public Color upColor = new Color(1f, 1f, 1f);
	public Color downColor = new Color(1f, 1f, 1f);
	string upImageName;
	string downImageName;

	public O814(string upImageName) : this(upImageName, upImageName)
	{
	}

	public O814(string upImageName, string downImageName)
	{
		this.upImageName = upImageName;
		this.downImageName = downImageName;
		O838 = new O730(upImageName);
		AddChild(O838);
		O664();
	}

	public void AddLabel(string fontName, string text, Color color)
	{
		O836 = new O559(fontName, text);
		O836.O580 = color;
		AddChild(O836);
	}

	public void SetColors(Color upColor, Color downColor)
	{
		this.upColor = upColor;
		this.downColor = downColor;
		O838.O745 = upColor;
	}

	bool Contains(FTouch touch)
	{
		Vector2 point = O838.ConvertToLocal(touch.position);
		Rect rect = O838.LocalRect();
		return point.x >= rect.x && point.x <= rect.x + rect.width && point.y >= rect.y && point.y <= rect.y + rect.height;
	}

	public bool HandleSingleTouchBegan(FTouch touch)
	{
		if (!O837 || !Contains(touch))
		{
			return false;
		}
		O838.O531(downImageName);
		O838.O745 = downColor;
		if (SignalPress != null)
		{
			SignalPress(this);
		}
		return true;
	}

	public void HandleSingleTouchMoved(FTouch touch)
	{
	}

	public void HandleSingleTouchEnded(FTouch touch)
	{
		O838.O531(upImageName);
		O838.O745 = upColor;
		if (Contains(touch) && SignalRelease != null)
		{
			SignalRelease(this);
		}
	}

	public void HandleSingleTouchCanceled(FTouch touch)
	{
		O838.O531(upImageName);
		O838.O745 = upColor;
	}
}

/// <summary>Sound manager: records what was played, plays nothing.</summary>
public static class O1106
{
	public static List<string> played = new List<string>();
	static AudioSource music;

	public static AudioSource O1121(string file)
	{
		return new AudioSource { volume = 1f };
	}

	public static void O1123(string file, float volume)
	{
		played.Add("sound " + file + " " + volume);
	}

	public static void O1128(string file, float volume)
	{
		music = new AudioSource { volume = volume };
		played.Add("music " + file + " " + volume);
	}

	public static AudioSource O1135()
	{
		return music;
	}
}
