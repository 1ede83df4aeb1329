using UnityEngine;

public static class ButtonFactory 
{
    // Function to create a label button
    public static FButton CreateLabelButton(string text, float height, float labelScale)
    {
        FButton button = new FButton("button1");
        // Scale the button so its sprite's height comes out at the requested height, e.g. height 60
        // over 120 gives 0.5.
        float buttonScale = height / button.sprite.height;
        button.scale = buttonScale;
        button.AddLabel("Helvetica", text, new Color(1, 0f, 0f));
        FLabel label = button.label;
        label.SetAnchor(new Vector2(0.5f, 0.6f));
        // Dividing by buttonScale undoes the parent's scale, so the label's height on screen matches
        // height before labelScale is applied.
        float labelFit = height / (label.textRect.height * buttonScale);
        label.scale = labelFit * labelScale;
        label.color = new Color(0.78f, 0.34f, 0.02f);
        return button;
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
        float border = height * 0.08f;
        if (border < 4.0)
        {
            border = 4f;
        }
        // The pressed texture uses half of each channel, e.g. 220 becomes 110; the order b, g, r
        // follows x, y, z as written.
        byte b = (byte)(color.x * 0.5f);
        byte g = (byte)(color.y * 0.5f);
        byte r = (byte)(color.z * 0.5f);
        Texture2D tex = textureMaker.createButtonUp((int)width, (int)height, (int)border, (byte)color.x, (byte)color.y, (byte)color.z);
        Futile.atlasManager.LoadAtlasFromTexture(upName, tex);
        Texture2D tex2 = textureMaker.createButtonDown((int)width, (int)height, (int)border, b, g, r);
        Futile.atlasManager.LoadAtlasFromTexture(downName, tex2);
        FButton button = new FButton(upName, downName);
        FSprite element = button.sprite;
        // Set the size in points after the textures were built in pixels, so the button's
        // on-screen size does not depend on resourceScale.
        element.width = buttonWidth;
        element.height = buttonHeight;
        button.AddLabel("Helvetica", text, new Color(1, 0f, 0f));
        FLabel label = button.label;
        label.SetAnchor(new Vector2(0.5f, 0.6f));
        float labelFit = buttonHeight / label.textRect.height;
        label.scale = labelFit * 0.3f;
        return button;
    }
}
