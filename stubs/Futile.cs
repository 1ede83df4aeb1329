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
	public static FStage stage;
	public static ScreenSize screen;
	public static float resourceScale = 1f;
	public static List<FNode> updateListeners = new List<FNode>();
	public static List<FNode> singleTouchables = new List<FNode>();
	public static List<FNode> multiTouchables = new List<FNode>();

	/// <summary>
	/// This stub only picks a screen level, sizes the screen, and resets the atlases, touch lists
	/// and stage. Futile's Init also sets up the camera and renderer.
	/// </summary>
	public void Init(FutileParams futileParams)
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
		screen.pixelWidth = UnityEngine.Screen.width;
		screen.pixelHeight = UnityEngine.Screen.height;
		screen.width = screen.pixelWidth / level.pointScale;
		screen.height = screen.pixelHeight / level.pointScale;
		atlasManager = new ImageAtlases();
		updateListeners.Clear();
		singleTouchables.Clear();
		multiTouchables.Clear();
		stage = new FStage();
		stage.x = screen.width * (futileParams.origin.x - 0.5f);
		stage.y = screen.height * (futileParams.origin.y - 0.5f);
	}

	/// <summary>Every node on the stage in drawing order: each node before its children.</summary>
	public static List<FNode> DrawOrder()
	{
		List<FNode> nodes = new List<FNode>();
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
		foreach (FNode node in updateListeners.ToArray())
		{
			if (node.IsOnStage())
			{
				node.updateListener();
			}
		}
		Go.Update(1f / 60f);
	}

	static FNode touchOwner;
	static FNode multiTouchOwner;

	static void DispatchTouch(FTouch touch)
	{
		List<FNode> order = DrawOrder();
		order.Reverse();
		if (touch.phase == TouchPhase.Began)
		{
			touchOwner = null;
			foreach (FNode node in order)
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
		foreach (FNode node in order)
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
	public float width;
	public float height;
	public float pixelWidth;
	public float pixelHeight;
}

/// <summary>The scales used on screens whose longest side is up to longestSide pixels.</summary>
public class ScreenLevel
{
	public float longestSide;
	public float pointScale;
	public float imageScale;
}

public class FutileParams
{
	public List<ScreenLevel> levels = new List<ScreenLevel>();
	public Vector2 origin = new Vector2(0.5f, 0.5f);
	public Color backgroundColor;

	/// <summary>
	/// This stub ignores all four orientation flags, while Futile keeps them to decide which device
	/// orientations the app allows.
	/// </summary>
	public FutileParams(bool supportsLandscapeLeft, bool supportsLandscapeRight, bool supportsPortrait, bool supportsPortraitUpsideDown)
	{
	}

	public void AddScreenLevel(float longestSide, float pointScale, float imageScale, string scaleName)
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
	public void LoadAtlas(string atlasName)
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

	public void LoadFont(string font, string image, string dataFile, float shiftX, float shiftY)
	{
		// This stub ignores dataFile and both shifts and gives every glyph the same cell, the
		// named image's size. Futile reads each glyph's metrics from the font data file.
		fonts[font] = GetImage(image);
	}

	public void LogAllImageNames()
	{
		UnityEngine.Debug.Log("ATLAS IMAGES: " + string.Join(", ", images.Keys));
	}

	public void LoadAtlasFromTexture(string name, Texture2D texture)
	{
		// This stub keeps only the texture's size, divided by the resource scale, and drops the
		// texture itself.
		AddImage(name, texture.width / Futile.resourceScale, texture.height / Futile.resourceScale);
	}

	public bool HasImage(string name)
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

public class FNode
{
	public float x { get; set; }
	public float y { get; set; }
	public float scaleX { get; set; } = 1f;
	public float scaleY { get; set; } = 1f;
	public float rotation { get; set; }
	public float alpha { get; set; } = 1f;
	public bool isVisible = true;
	public int sortZ;
	public dynamic data;
	public FContainer container;
	public Action updateListener;

	public float scale
	{
		get { return scaleX; }
		set { scaleX = value; scaleY = value; }
	}

	public void EnableSingleTouch()
	{
		Futile.singleTouchables.Add(this);
	}

	public void EnableMultiTouch()
	{
		Futile.multiTouchables.Add(this);
	}

	public void MoveToFront()
	{
		if (container != null)
		{
			container.childNodes.Remove(this);
			container.childNodes.Add(this);
		}
	}

	public Vector2 GetPosition()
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
		FNode node = this;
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
		double angle = rotation * Math.PI / 180.0;
		float rx = (float)(dx * Math.Cos(angle) - dy * Math.Sin(angle));
		float ry = (float)(dx * Math.Sin(angle) + dy * Math.Cos(angle));
		return new Vector2(rx / scaleX, ry / scaleY);
	}

	public Vector2 LocalToParent(Vector2 point)
	{
		float sx = point.x * scaleX;
		float sy = point.y * scaleY;
		double angle = -rotation * Math.PI / 180.0;
		float rx = (float)(sx * Math.Cos(angle) - sy * Math.Sin(angle));
		float ry = (float)(sx * Math.Sin(angle) + sy * Math.Cos(angle));
		return new Vector2(rx + x, ry + y);
	}

	/// <summary>A stage point taken into this node's coordinates.</summary>
	public Vector2 ConvertToLocal(Vector2 stagePoint)
	{
		List<FNode> chain = new List<FNode>();
		for (FNode node = this; node != null && node != Futile.stage; node = node.container)
		{
			chain.Insert(0, node);
		}
		Vector2 point = Futile.stage.ParentToLocal(stagePoint);
		foreach (FNode node in chain)
		{
			point = node.ParentToLocal(point);
		}
		return point;
	}

	/// <summary>This node's origin on the stage.</summary>
	public Vector2 StagePosition()
	{
		Vector2 point = new Vector2(0, 0);
		for (FNode node = this; node != null && node != Futile.stage; node = node.container)
		{
			point = node.LocalToParent(point);
		}
		return Futile.stage.LocalToParent(point);
	}

	public float ConcatenatedAlpha()
	{
		float a = 1f;
		for (FNode node = this; node != null; node = node.container)
		{
			a *= node.alpha;
		}
		return a;
	}
}

public class FContainer : FNode
{
	public List<FNode> childNodes = new List<FNode>();
	public bool shouldSortByZ;

	public void AddChild(FNode node)
	{
		if (node.container != null)
		{
			node.container.childNodes.Remove(node);
		}
		node.container = this;
		childNodes.Add(node);
	}

	public void RemoveChild(FNode node)
	{
		if (childNodes.Remove(node))
		{
			node.container = null;
		}
	}

	public FNode GetChildAt(int index)
	{
		return childNodes[index];
	}

	public void CollectVisible(List<FNode> nodes)
	{
		nodes.Add(this);
		foreach (FNode child in childNodes)
		{
			if (!child.isVisible)
			{
				continue;
			}
			if (child is FContainer)
			{
				((FContainer)child).CollectVisible(nodes);
			}
			else
			{
				nodes.Add(child);
			}
		}
	}
}

public class FStage : FContainer
{
}

public class FShader
{
	public string name;
	public Shader shader;

	public static FShader CreateShader(string name, Shader shader)
	{
		return new FShader { name = name, shader = shader };
	}
}

public class FSprite : FNode
{
	public AtlasImage image;
	public Color color = new Color(1f, 1f, 1f);
	public FShader shader;
	public Vector2 anchor = new Vector2(0.5f, 0.5f);

	public FSprite(string imageName)
	{
		SetImage(imageName);
	}

	public void SetImage(string imageName)
	{
		image = Futile.atlasManager.GetImage(imageName);
	}

	public virtual float width
	{
		get { return image.width * scaleX; }
		set { scaleX = value / image.width; }
	}

	public virtual float height
	{
		get { return image.height * scaleY; }
		set { scaleY = value / image.height; }
	}

	public void SetAnchor(float anchorX, float anchorY)
	{
		anchor = new Vector2(anchorX, anchorY);
	}

	public void SetAnchor(Vector2 newAnchor)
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
public class FSliceSprite : FSprite
{
	float sliceWidth;
	float sliceHeight;

	public FSliceSprite(string imageName, float width, float height, float insetTop, float insetRight, float insetBottom, float insetLeft) : base(imageName)
	{
		sliceWidth = width;
		sliceHeight = height;
	}

	public override float width
	{
		get { return sliceWidth * scaleX; }
		set { sliceWidth = value / scaleX; }
	}

	public override float height
	{
		get { return sliceHeight * scaleY; }
		set { sliceHeight = value / scaleY; }
	}

	public override Rect LocalRect()
	{
		return new Rect(-anchor.x * sliceWidth, -anchor.y * sliceHeight, sliceWidth, sliceHeight);
	}
}

public class FLabel : FNode
{
	public string fontName;
	string shownText;
	public Color color = new Color(1f, 1f, 1f);
	public Vector2 anchor = new Vector2(0.5f, 0.5f);

	public FLabel(string fontName, string text)
	{
		this.fontName = fontName;
		this.shownText = text;
	}

	public string text
	{
		get { return shownText; }
		set { shownText = value ?? string.Empty; }
	}

	/// <summary>The unscaled text rectangle: the widest line by the number of lines, in glyph cells.</summary>
	public Rect textRect
	{
		get
		{
			// Every character here takes one fixed cell, so width is just the longest line's
			// length times the cell width. In Futile, width comes from each glyph's own advance
			// and kerning.
			AtlasImage glyph = Futile.atlasManager.fonts[fontName];
			string[] lines = shownText.Split('\n');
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

	public void SetAnchor(float anchorX, float anchorY)
	{
		anchor = new Vector2(anchorX, anchorY);
	}

	public void SetAnchor(Vector2 newAnchor)
	{
		anchor = newAnchor;
	}
}

public class FButton : FContainer, FSingleTouchableInterface
{
	public delegate void ButtonSignalDelegate(FButton button);
	public event ButtonSignalDelegate SignalPress;
	public event ButtonSignalDelegate SignalRelease;

	public FSprite sprite;
	public FLabel label;
	public bool isEnabled = true;
	public Color upColor = new Color(1f, 1f, 1f);
	public Color downColor = new Color(1f, 1f, 1f);
	string upImageName;
	string downImageName;

	public FButton(string upImageName) : this(upImageName, upImageName)
	{
	}

	public FButton(string upImageName, string downImageName)
	{
		this.upImageName = upImageName;
		this.downImageName = downImageName;
		sprite = new FSprite(upImageName);
		AddChild(sprite);
		EnableSingleTouch();
	}

	public void AddLabel(string fontName, string text, Color color)
	{
		label = new FLabel(fontName, text);
		label.color = color;
		AddChild(label);
	}

	public void SetColors(Color upColor, Color downColor)
	{
		this.upColor = upColor;
		this.downColor = downColor;
		sprite.color = upColor;
	}

	bool Contains(FTouch touch)
	{
		Vector2 point = sprite.ConvertToLocal(touch.position);
		Rect rect = sprite.LocalRect();
		return point.x >= rect.x && point.x <= rect.x + rect.width && point.y >= rect.y && point.y <= rect.y + rect.height;
	}

	public bool HandleSingleTouchBegan(FTouch touch)
	{
		if (!isEnabled || !Contains(touch))
		{
			return false;
		}
		sprite.SetImage(downImageName);
		sprite.color = downColor;
		if (SignalPress != null)
		{
			SignalPress(this);
		}
		return true;
	}

	/// <summary>
	/// This stub leaves the empty body as it is. Futile's button switches between its up and down
	/// look as a held touch leaves and re-enters it.
	/// </summary>
	public void HandleSingleTouchMoved(FTouch touch)
	{
	}

	public void HandleSingleTouchEnded(FTouch touch)
	{
		sprite.SetImage(upImageName);
		sprite.color = upColor;
		if (Contains(touch) && SignalRelease != null)
		{
			SignalRelease(this);
		}
	}

	public void HandleSingleTouchCanceled(FTouch touch)
	{
		sprite.SetImage(upImageName);
		sprite.color = upColor;
	}
}

/// <summary>Sound manager: records what was played, plays nothing.</summary>
public static class FSoundManager
{
	public static List<string> played = new List<string>();
	static AudioSource music;

	public static AudioSource GetSound(string file)
	{
		return new AudioSource { volume = 1f };
	}

	public static void PlaySound(string file, float volume)
	{
		// This stub only appends a line to the played list. Futile's sound manager plays the named
		// clip.
		played.Add("sound " + file + " " + volume);
	}

	public static void PlayMusic(string file, float volume)
	{
		// This stub's source carries the volume but no clip. It is also what GetMusicSource
		// returns afterwards, so that stays null until music is first played.
		music = new AudioSource { volume = volume };
		played.Add("music " + file + " " + volume);
	}

	public static AudioSource GetMusicSource()
	{
		return music;
	}
}
