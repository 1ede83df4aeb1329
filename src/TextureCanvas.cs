/*
 * Paints layered colour fills onto a pixel canvas inside a movable rectangular region and turns
 * the result into a bilinear-filtered texture. offsetX, offsetY, width and height describe that
 * region, and Inset shrinks it. Each fill or bar is built as a separate layer of the region's size
 * and drawn onto canvas at the offset, so later calls paint over earlier ones.
 */
using UnityEngine;

public class TextureCanvas
{
    public TextureCanvas(int width, int height)
    {
        this.offsetX = 0;
        this.offsetY = 0;
        this.width = width;
        this.height = height;
        this.canvas = new PixelCanvas(this.width, this.height);
    }

    public Texture2D GetTexture()
    {
        Texture2D texture = this.canvas.ToTexture();
        texture.filterMode = FilterMode.Bilinear;
        return texture;
    }

    /// <summary>
    /// Shrinks the region by amount on each side: a 100 by 40 region inset by 4 starts at 4, 4 and
    /// is 92 by 32. The canvas itself keeps its size.
    /// </summary>
    public void Inset(int amount)
    {
        this.offsetX += amount;
        this.offsetY += amount;
        this.width -= amount * 2;
        this.height -= amount * 2;
    }

    public PixelCanvas CreateFilled(byte r, byte g, byte b, byte a)
    {
        PixelCanvas layer = new PixelCanvas(this.width, this.height);
        this.FillLayer(layer, r, g, b, a);
        return layer;
    }

    public void Fill(byte r, byte g, byte b, byte a)
    {
        this.canvas.DrawLayer(this.CreateFilled(r, g, b, a), this.offsetX, this.offsetY);
    }

    public void FillProcessed(byte r, byte g, byte b, byte a, int amount)
    {
        PixelCanvas layer = this.CreateFilled(r, g, b, a);
        layer.RoundCorners(amount);
        this.canvas.DrawLayer(layer, this.offsetX, this.offsetY);
    }

    /// <summary>
    /// Draws at target's origin rather than at the offset.
    /// </summary>
    public void FillLayer(PixelCanvas target, byte r, byte g, byte b, byte a)
    {
        PixelCanvas layer = new PixelCanvas(this.width, this.height);
        layer.Fill(r, g, b, a);
        target.DrawLayer(layer, 0, 0);
    }

    public PixelCanvas CreateHorizontalBar(int barHeight, byte r, byte g, byte b, byte a, int amount)
    {
        // The temporary canvas only sets the bar's size, the full region width by barHeight.
        TextureCanvas bar = new TextureCanvas(this.width, barHeight);
        PixelCanvas layer = bar.CreateFilled(r, g, b, a);
        layer.RoundCorners(amount);
        return layer;
    }

    public PixelCanvas CreateVerticalBar(int barWidth, byte r, byte g, byte b, byte a, int amount)
    {
        TextureCanvas bar = new TextureCanvas(barWidth, this.height);
        PixelCanvas layer = bar.CreateFilled(r, g, b, a);
        layer.RoundCorners(amount);
        return layer;
    }

    public void DrawCross(int size, byte r, byte g, byte b, byte a, int amount)
    {
        // Both bars are placed at the region's offset, so they meet at that corner rather than at
        // the centre.
        this.canvas.DrawLayer(this.CreateHorizontalBar(size, r, g, b, a, amount), this.offsetX, this.offsetY);
        this.canvas.DrawLayer(this.CreateVerticalBar(size, r, g, b, a, amount), this.offsetX, this.offsetY);
    }

    public int offsetX;

    public int offsetY;

    public int width;

    public int height;

    public PixelCanvas canvas;
}
