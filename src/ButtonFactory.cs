using UnityEngine;

public static class ButtonFactory 
{
    // Function to create a label button
    public static FButton CreateLabelButton(string text, float height, float labelScale)
    {
        FButton o814 = new FButton("button1");
        // Scale the button so its sprite's height comes out at the requested height, e.g. height 60
        // over 120 gives 0.5.
        float num = height / o814.sprite.height;
        o814.scale = num;
        o814.AddLabel("Helvetica", text, new Color(1, 0f, 0f));
        FLabel label = o814.label;
        label.SetAnchor(new Vector2(0.5f, 0.6f));
        // Dividing by num undoes the parent's scale, so the label's height on screen matches
        // height before labelScale is applied.
        float scale2 = height / (label.textRect.height * num);
        label.scale = scale2 * labelScale;
        label.color = new Color(0.78f, 0.34f, 0.02f);
        return o814;
    }

    // Function to create a customizable label tile
    public static FButton CreateColoredButton(string text, float buttonWidth, float buttonHeight, Vector3 color)
    {
        KenoGameTexture textureMaker = new KenoGameTexture();
        // Texture names are keyed only by colour, so two buttons with the same colour but
        // different sizes share one atlas name.
        string upName = "SwitchCardUP" + color.x + color.y + color.z;
        string downName = "SwitchCardDOWN" + color.x + color.y + color.z;
        float resourceScale = Futile.resourceScale;
        float width = buttonWidth * resourceScale;
        float height = buttonHeight * resourceScale;
        // The border is 8% of the pixel height with a floor of 4, e.g. height 30 gives 2.4, which
        // becomes 4.
        float num3 = height * 0.08f;
        if (num3 < 4.0)
        {
            num3 = 4f;
        }
        // The pressed texture uses half of each channel, e.g. 220 becomes 110; the order b, g, r
        // follows x, y, z as written.
        byte b = (byte)((float)color.x * 0.5f);
        byte g = (byte)((float)color.y * 0.5f);
        byte r = (byte)((float)color.z * 0.5f);
        Texture2D tex = textureMaker.createButtonUp((int)width, (int)height, (int)num3, (byte)color.x, (byte)color.y, (byte)color.z);
        Futile.atlasManager.LoadAtlasFromTexture(upName, tex);
        Texture2D tex2 = textureMaker.createButtonDown((int)width, (int)height, (int)num3, b, g, r);
        Futile.atlasManager.LoadAtlasFromTexture(downName, tex2);
        FButton o814 = new FButton(upName, downName);
        FSprite element = o814.sprite;
        // Set the size in points after the textures were built in pixels, so the button's
        // on-screen size does not depend on resourceScale.
        element.width = buttonWidth;
        element.height = buttonHeight;
        o814.AddLabel("Helvetica", text, new Color(1, 0f, 0f));
        FLabel label = o814.label;
        label.SetAnchor(new Vector2(0.5f, 0.6f));
        float scale2 = buttonHeight / label.textRect.height;
        label.scale = scale2 * 0.3f;
        return o814;
    }
}
