using UnityEngine;

public class TextureCanvas
{
    public TextureCanvas(int width, int height)
    {
        this.offsetX = 0;
        this.offsetY = 0;
        this.width = width;
        this.height = height;
        this.canvas = new O2995(this.width, this.height);
    }

    public Texture2D GetTexture()
    {
        Texture2D texture = this.canvas.O3036();
        texture.filterMode = FilterMode.Bilinear;
        return texture;
    }

    /// <summary>
    /// Shrinks the drawing area by amount on every side, e.g. 100x40 with inset 4 becomes 92x32 at
    /// offset (4,4); width goes negative if amount is more than half the width.
    /// </summary>
    public void Inset(int amount)
    {
        this.offsetX += amount;
        this.offsetY += amount;
        this.width -= amount * 2;
        this.height -= amount * 2;
    }

    public O2995 CreateFilled(byte r, byte g, byte b, byte a)
    {
        // The layer is the inset size and is later placed at the current offset.
        O2995 layer = new O2995(this.width, this.height);
        this.FillLayer(layer, r, g, b, a);
        return layer;
    }

    public void Fill(byte r, byte g, byte b, byte a)
    {
        this.canvas.O3017(this.CreateFilled(r, g, b, a), this.offsetX, this.offsetY);
    }

    public void FillProcessed(byte r, byte g, byte b, byte a, int amount)
    {
        O2995 layer = this.CreateFilled(r, g, b, a);
        layer.O3034(amount);
        this.canvas.O3017(layer, this.offsetX, this.offsetY);
    }

    public void FillLayer(O2995 target, byte r, byte g, byte b, byte a)
    {
        // A temporary layer covers the whole target from its origin.
        O2995 layer = new O2995(this.width, this.height);
        layer.O3001(r, g, b, a);
        target.O3017(layer, 0, 0);
    }

    public O2995 CreateHorizontalBar(int barHeight, byte r, byte g, byte b, byte a, int amount)
    {
        // The bar spans the current inset width but is built in a fresh canvas, so its own offset
        // is zero.
        TextureCanvas bar = new TextureCanvas(this.width, barHeight);
        O2995 layer = bar.CreateFilled(r, g, b, a);
        layer.O3034(amount);
        return layer;
    }

    public O2995 CreateVerticalBar(int barWidth, byte r, byte g, byte b, byte a, int amount)
    {
        TextureCanvas bar = new TextureCanvas(barWidth, this.height);
        O2995 layer = bar.CreateFilled(r, g, b, a);
        layer.O3034(amount);
        return layer;
    }

    public void DrawCross(int size, byte r, byte g, byte b, byte a, int amount)
    {
        // Both bars are drawn at the inset corner and not centred, so they cross at the top-left
        // of the inset area.
        this.canvas.O3017(this.CreateHorizontalBar(size, r, g, b, a, amount), this.offsetX, this.offsetY);
        this.canvas.O3017(this.CreateVerticalBar(size, r, g, b, a, amount), this.offsetX, this.offsetY);
    }

    public int offsetX;

    public int offsetY;

    public int width;

    public int height;

    public O2995 canvas;
}
