using UnityEngine;

/// <summary>
/// Makes the panel, button and spot textures, drawn on a TextureCanvas.
/// </summary>
public class KenoGameTexture
{
	/// <summary>
	/// White panel with rounded corners, for nine-sliced backgrounds.
	/// </summary>
	public Texture2D createPanel(int width, int height)
	{
		return createRoundedRectangle(width, height, System.Math.Min(width, height) / 4, 255, 255, 255);
	}

	/// <summary>
	/// Small tile of one colour.
	/// </summary>
	public Texture2D createTile(byte r, byte g, byte b, byte a)
	{
		TextureCanvas canvas = new TextureCanvas(8, 8);
		canvas.Fill(r, g, b, a);
		return canvas.GetTexture();
	}

	public Texture2D createRoundedRectangle(int width, int height, int radius, byte r, byte g, byte b)
	{
		TextureCanvas canvas = new TextureCanvas(width, height);
		canvas.FillProcessed(r, g, b, 255, radius);
		return canvas.GetTexture();
	}

	/// <summary>
	/// Button face: a dark rim of the given width around the colour.
	/// </summary>
	public Texture2D createButtonUp(int width, int height, int border, byte r, byte g, byte b)
	{
		return CreateFramed(width, height, border, (byte)(r / 2), (byte)(g / 2), (byte)(b / 2), r, g, b);
	}

	/// <summary>
	/// Pressed button face: the colour as the rim around a darker middle.
	/// </summary>
	public Texture2D createButtonDown(int width, int height, int border, byte r, byte g, byte b)
	{
		return CreateFramed(width, height, border, r, g, b, (byte)(r / 2), (byte)(g / 2), (byte)(b / 2));
	}

	private Texture2D CreateFramed(int width, int height, int border, byte rimR, byte rimG, byte rimB, byte r, byte g, byte b)
	{
		TextureCanvas canvas = new TextureCanvas(width, height);
		canvas.FillProcessed(rimR, rimG, rimB, 255, border);
		canvas.Inset(border);
		canvas.FillProcessed(r, g, b, 255, border);
		return canvas.GetTexture();
	}

	/// <summary>
	/// Spot tile: the colour inside a thin black edge.
	/// </summary>
	public Texture2D createRectangleWithMode(int width, int height, byte r, byte g, byte b)
	{
		TextureCanvas canvas = new TextureCanvas(width, height);
		canvas.Fill(0, 0, 0, 255);
		canvas.Inset(width / 32);
		canvas.Fill(r, g, b, 255);
		return canvas.GetTexture();
	}

	/// <summary>
	/// Spot tile whose edge, border pixels wide, darkens in four steps towards the outside.
	/// </summary>
	public Texture2D createRectangleWithGradientMode(int width, int height, int border, byte r, byte g, byte b)
	{
		TextureCanvas canvas = new TextureCanvas(width, height);
		for(int step = 0; step < 4; step++)
		{
			float shade = 0.5f + step * 0.125f;
			canvas.Fill((byte)(r * shade), (byte)(g * shade), (byte)(b * shade), 255);
			canvas.Inset(border / 4);
		}
		canvas.Fill(r, g, b, 255);
		return canvas.GetTexture();
	}
}
