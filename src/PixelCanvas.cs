using System;
using UnityEngine;

/// <summary>
/// RGBA pixel canvas, four bytes a pixel, row by row.
/// </summary>
public class PixelCanvas
{
	public int width;
	public int height;
	public byte[] pixels;

	public PixelCanvas(int w, int h)
	{
		width = w;
		height = h;
		pixels = new byte[width * height * 4];
	}

	public void Fill(byte r, byte g, byte b, byte a)
	{
		for(int i = 0; i < pixels.Length; i += 4)
		{
			pixels[i] = r;
			pixels[i + 1] = g;
			pixels[i + 2] = b;
			pixels[i + 3] = a;
		}
	}

	/// <summary>
	/// Draws the layer over this canvas with its corner at x,y, blending by the layer's alpha;
	/// what falls outside the canvas is cut off.
	/// </summary>
	public void DrawLayer(PixelCanvas layer, int x, int y)
	{
		for(int row = 0; row < layer.height; row++)
		{
			int ty = row + y;
			if(ty < 0 || ty >= height)
			{
				continue;
			}
			for(int col = 0; col < layer.width; col++)
			{
				int tx = col + x;
				if(tx < 0 || tx >= width)
				{
					continue;
				}
				int src = (row * layer.width + col) * 4;
				int dst = (ty * width + tx) * 4;
				int sa = layer.pixels[src + 3];
				for(int c = 0; c < 3; c++)
				{
					pixels[dst + c] = (byte)((layer.pixels[src + c] * sa + pixels[dst + c] * (255 - sa)) / 255);
				}
				pixels[dst + 3] = (byte)(sa + pixels[dst + 3] * (255 - sa) / 255);
			}
		}
	}

	/// <summary>
	/// Clears the pixels outside a quarter circle of the given radius in each corner.
	/// </summary>
	public void RoundCorners(int radius)
	{
		radius = Math.Min(radius, Math.Min(width, height) / 2);
		for(int row = 0; row < height; row++)
		{
			for(int col = 0; col < width; col++)
			{
				int cx = col < radius ? radius : (col >= width - radius ? width - radius - 1 : col);
				int cy = row < radius ? radius : (row >= height - radius ? height - radius - 1 : row);
				int dx = col - cx;
				int dy = row - cy;
				if(dx * dx + dy * dy > radius * radius)
				{
					pixels[(row * width + col) * 4 + 3] = 0;
				}
			}
		}
	}

	public Texture2D ToTexture()
	{
		Texture2D texture = new Texture2D(width, height);
		Array.Copy(pixels, texture.pixels, pixels.Length);
		return texture;
	}
}
