/*
 * Builds a panel of coloured card-selection buttons over a backdrop and turns presses into card
 * changes on the controller's game logic. Setup draws the backdrop, then picks a layout from the
 * logic's current card count: five switch buttons for a count of 4, or a two-row grid of twenty
 * lettered buttons for 20. Each button is made by CreateCardButton, tagged with an id in its data
 * and kept in the buttons list, which PulseButton, DisableButtons and EnableButtons index or walk.
 * controller must be assigned before Setup or any press.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardSwitchOverlay : FContainer
{
    public GlobalVariables controller = null;
    /// <summary>
    /// Scale of the last button made, written by CreateCardButton and used by PulseButton as the
    /// size to shrink back to.
    /// </summary>
    private float buttonScale;
    /// <summary>
    /// Buttons in creation order, so an index matches the layout: left to right, with the top row
    /// first on the deck grid.
    /// </summary>
    private List<FButton> buttons = new List<FButton>();

    public CardSwitchOverlay() { }

    // ON CLICK TO SHOW
    public void PulseButton(int index)
    {
        // index counts from 0 in creation order; a value outside the list throws.
        var button = buttons[index];
        button.scale = 1.2f;
        button.alpha = 1f;
        // The button starts enlarged and fully opaque, then over 0.1 seconds eases linearly to
        // half alpha and the stored scale.
        TweenConfig tweenConfig = new TweenConfig();
        tweenConfig.floatProp("alpha", 0.5f, false);
        tweenConfig.floatProp("scale", buttonScale, false);
        tweenConfig.setEaseType(EaseType.Linear);
        Go.to(button, 0.1f, tweenConfig);
    }

    public void DisableButtons()
    {
        foreach (var b in buttons)
        {
            b.alpha = 0.5f;
            b.isEnabled = false;
        }
    }

    public void EnableButtons()
    {
        foreach (var b in buttons)
        {
            b.alpha = 1;
            b.isEnabled = true;
        }
    }

    public void OnButtonPress(FButton button)
    {
        // data holds an unsigned id, so the switch button's stored -1 turns into -1 again only
        // through this int cast.
        int id = (int)button.data;


        // Ids 0 and up select that card directly: 0 to 19 from the deck grid, 0 to 3 from the CARD
        // A to D buttons.
        if (id >= 0)
        {
            UnityEngine.Debug.Log("trying to switch to CARD " + id);
            controller.m_kenoLogic.setCurrentCard(id);
        }
        // The SWITCH button's -1 is mapped to card 20.
        if(id == -1)
        {
            UnityEngine.Debug.Log("trying to switch to CARD " + id);
            controller.m_kenoLogic.setCurrentCard(20);
        }
    }

    //custom labels for 'carding'
    public FButton CreateCardButton(string text, float buttonWidth, float buttonHeight, Vector3 color)
    {

        KenoGameTexture textureMaker = new KenoGameTexture();
        // Atlas names join the colour's components, so (63, 0, 228) yields SwitchCardUP630228 and
        // buttons of equal colour get the same name.
        string upName = "SwitchCardUP" + color.x + color.y + color.z;
        string downName = "SwitchCardDOWN" + color.x + color.y + color.z;
        float resourceScale = Futile.resourceScale;
        float width = buttonWidth * resourceScale;
        float height = buttonHeight * resourceScale;
        // The border is 8% of the pixel height with a floor of 4: height 100 gives 8, while height
        // 40 gives 3.2 and is raised to 4.
        float border = height * 0.08f;
        if (border < 4.0)
        {
            border = 4f;
        }
        // The pressed-state colour takes each channel at three quarters, truncated to a byte, e.g.
        // 229 gives 171.
        byte b = (byte)(color.x * 0.75f);
        byte g = (byte)(color.y * 0.75f);
        byte r = (byte)(color.z * 0.75f);
        
        Texture2D tex = textureMaker.createButtonUp((int)width, (int)height, (int)border, (byte)color.x, (byte)color.y, (byte)color.z);
        Futile.atlasManager.LoadAtlasFromTexture(upName, tex);
        Texture2D tex2 = textureMaker.createButtonDown((int)width, (int)height, (int)border, b, g, r);
        Futile.atlasManager.LoadAtlasFromTexture(downName, tex2);

        FButton button = new FButton(upName, downName);
        FSprite element = button.sprite;
        // The sprite is set back to the requested size in points, since its texture was drawn at
        // resourceScale times that size.
        element.width = buttonWidth;
        element.height = buttonHeight;
        button.AddLabel("Helvetica", text, new Color(1, 1, 1));
        FLabel label = button.label;
        label.SetAnchor(new Vector2(0.5f, 0.6f));
        float labelFit = buttonHeight / label.textRect.height;
        // The label is fitted to the button height, then reduced to 0.49 of it.
        label.scale = labelFit * 0.7f * 0.7f;
        buttonScale = button.scale;
        return button;
    }

    // button OVERLAY for DECK
    private void CreateDeckButtons(float width, float height)
    {
        Vector3[] color = new Vector3[20];
        color[0] = new Vector3(115, 16, 121);
        color[1] = new Vector3(229, 115, 36);
        color[2] = new Vector3(63, 0, 228);
        color[3] = new Vector3(229, 96, 163);
        color[4] = new Vector3(33, 188, 40);
        color[5] = new Vector3(152, 84, 226);
        color[6] = new Vector3(151, 32, 23);
        color[7] = new Vector3(63, 183, 250);
        color[8] = new Vector3(150, 68, 141);
        color[9] = new Vector3(126, 213, 167);
        color[10] = new Vector3(240, 53, 39);
        color[11] = new Vector3(21, 233, 64);
        color[12] = new Vector3(235, 51, 255);
        color[13] = new Vector3(236, 252, 79);
        color[14] = new Vector3(70, 253, 253);
        color[15] = new Vector3(245, 77, 188);
        color[16] = new Vector3(175, 192, 41);
        color[17] = new Vector3(57, 14, 152);
        color[18] = new Vector3(184, 138, 36);
        color[19] = new Vector3(210, 220, 50);
        string[] text = new string[]
        {
        "A",
        "B",
        "C",
        "D",
        "E",
        "F",
        "G",
        "H",
        "I",
        "J",
        "K",
        "L",
        "M",
        "N",
        "O",
        "P",
        "Q",
        "R",
        "S",
        "T"
        };
        int cardIndex = 0;
        // Two rows split the height: with height 200 each row is 100, the top row is centred at y
        // 150 and the bottom row at 50.
        float rowHeight = height / 2f;
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                float columnWidth = width / 10f;
                FButton button = this.CreateCardButton(text[cardIndex], columnWidth, rowHeight, color[cardIndex]);
                if (i == 0)
                {
                    button.y = rowHeight / 2f + rowHeight;
                }
                if (i == 1)
                {
                    button.y = rowHeight / 2f;
                }
                // Column centres: with width 500 each column is 50 wide, and column 3 sits at x
                // 175.
                button.x = j * columnWidth;
                button.x += columnWidth / 2f;
                AddChild(button);
                // Ids run 0 to 19 in creation order, matching the letters A to T.
                button.data = (uint)cardIndex;
                button.SignalPress += OnButtonPress;
                cardIndex++;
                this.buttons.Add(button);
            }
        }
    }

    //button OVERLAY for SWITCHING CARDS
    private void CreateSwitchButtons(float width, float height)
    {
        Vector3[] color = new Vector3[]
        {
            new Vector3(220f, 220f, 0f), // SWITCH COLOR! CLEAN!
            new Vector3(128f, 0f, 229f),
            new Vector3(0, 178, 0),
            new Vector3(255, 128, 0),
            new Vector3(255, 102, 204)
        };
        string[] text = new string[]
        {
            "SWITCH",
            "CARD A",
            "CARD B",
            "CARD C",
            "CARD D"
        };
        for (int i = 0; i < 5; i++)
        {
            float columnWidth = width / 5f;
            FButton button = this.CreateCardButton(text[i], columnWidth, height, color[i]);
            if (i == 0)
            {
                button.label.color = new Color(0f, 0f, 0f);
            }
            // Centred half a height up, on the area the overlay covers.
            button.y = height * 0.5f;
            button.x = i * columnWidth;
            button.x += columnWidth / 2f;
            AddChild(button);
            // i - 1 gives -1 for SWITCH and 0 to 3 for CARD A to D, which OnButtonPress reads
            // back.
            button.data = (uint)(i - 1);
            button.SignalPress += OnButtonPress;
            this.buttons.Add(button);
        }
    }

    // BLACK SPRITE UNDERNEATH
    public void Setup(float width, float height)
    {
        KenoGameTexture textureMaker = new KenoGameTexture();
        Texture2D tex = textureMaker.createTile(255, 255, 0, 255);
        string elementName = Utils.AddAtlas("myFlatBlack", tex);
        FSprite backdrop = new FSprite(elementName)
        {
            color = new Color(255f, 255f, 255f),
            width = width,
            height = height
        };
        // Anchored at its bottom-left corner, the backdrop covers 0 to width and 0 to height, the
        // same area the button positions are laid out in.
        backdrop.SetAnchor(0f, 0f);
        AddChild(backdrop);
        int imgCount = controller.m_kenoLogic.m_currentCardCount;
        // Counts other than 4 and 20 leave only the backdrop and no buttons.
        if (imgCount == 4)
        {
            CreateSwitchButtons(width, height); // SWITCH
        }
        if (imgCount == 20)
        {
            CreateDeckButtons(width, height); // DECK
        }
        EnableButtons();
    }
}
