/// <summary>
/// Draws a pay table panel: a rounded background, HITS and WIN headers, eleven hit/win label pairs,
/// a highlight bar, and bonus, marked and hit captions. Build creates every node and ends by
/// calling ShowPayouts, which therefore must not run before Build. ShowPayouts looks up each hit
/// count for the given marked count in its PayTable and scales it by bet and multiplier. It lists
/// only the paying rows, packed from the top, highlights the row matching the actual hits and
/// returns that row's win.
/// </summary>
public class PayTableView : FContainer {
    private System.Collections.Generic.List<FLabel> hitLabels = new System.Collections.Generic.List<FLabel>();
    private System.Collections.Generic.List<FLabel> winLabels = new System.Collections.Generic.List<FLabel>();
    private FLabel bonusLabel;
    private FLabel markedLabel;
    private FLabel hitLabel;
    private FSprite bonusImage;
    private PayTable payTable;
    private FSprite highlightBar;
    private float scaleFactor = 1f;
    public PayTableView() {
        // The PayTable constructor has already loaded the standard table, so this call writes the
        // same values again.
        this.payTable = new PayTable();
        this.payTable.LoadStandardTable();
    }
    public long FindFirstPayingSpot() {
        return this.payTable.FindFirstPayingSpot();
    }
    public long ShowPayouts(long marked, long hits, long bet, long multiplier) {
        // row counts the listed rows and is the index of the next free label pair. It always
        // trails i, so it points at a pair already cleared earlier in the same loop.
        int row = 0;
        bool foundPayout = false;
        long win = 0L;
        this.highlightBar.isVisible = false;
        this.bonusLabel.text = "BONUS X" + multiplier;
        // A multiplier of 1 blanks the bonus text and hides the bonus image. Any other value shows
        // the image and plays the thunder sound on every call.
        if (multiplier == 1L) {
            this.bonusLabel.text = string.Empty;
            this.bonusImage.isVisible = false;
        } else {
            this.bonusImage.isVisible = true;
            Sounds.PlaySound("snd_thunder");
        }
        this.markedLabel.text = "MARKED " + marked;
        this.hitLabel.text = "HIT " + hits;
        if (hits == 0L) {
            this.hitLabel.text = string.Empty;
        }
        // Pass 0 only clears. Hit counts 1 to 10 are looked up, so a zero-hit payout is never
        // listed. After the loop, every pair past the listed ones is blank.
        for (int i = 0; i < 11; i++) {
            FLabel clearedHitLabel = this.hitLabels[i];
            FLabel clearedWinLabel = this.winLabels[i];
            clearedHitLabel.text = string.Empty;
            clearedWinLabel.text = string.Empty;
            if (i > 0) {
                // Worked case with the standard table: marked 4, bet 2 and multiplier 4 give 1 * 8
                // = 8 for 2 hits, 5 * 8 = 40 for 3 and 110 * 8 = 880 for 4. These fill pairs 0, 1
                // and 2, and every other hit count reads 0.
                long payout = this.payTable.GetPayout(marked, i);
                payout *= bet;
                payout *= multiplier;
                if (payout > 0L) {
                    foundPayout = true;
                }
                bool showRow = true;
                if (payout == 0L && foundPayout) {
                    showRow = false;
                }
                // Fewer than 2 marked spots lists nothing. Any zero payout is left out, so gaps
                // between paying hit counts leave no blank pairs.
                if (marked < 2L) {
                    showRow = false;
                }
                if (payout == 0L) {
                    showRow = false;
                }
                if (showRow) {
                    FLabel rowHitLabel = this.hitLabels[row];
                    FLabel rowWinLabel = this.winLabels[row];
                    rowHitLabel.text = string.Empty + i;
                    rowWinLabel.text = string.Empty + payout;
                    rowHitLabel.color = new UnityEngine.Color(0f, 0f, 1f);
                    rowWinLabel.color = new UnityEngine.Color(0f, 0f, 1f);
                    // Only a listed row can match. If the actual hits pay nothing, the bar stays
                    // hidden and the method returns 0.
                    if (hits == i) {
                        rowHitLabel.color = new UnityEngine.Color(1f, 1f, 0f);
                        rowWinLabel.color = new UnityEngine.Color(1f, 1f, 0f);
                        win = payout;
                        this.highlightBar.isVisible = true;
                        this.highlightBar.y = rowWinLabel.y;
                    }
                    row++;
                }
            }
        }
        return win;
    }
    public void Build(float width, float height) {
        float margin = width * 0.05f;
        KenoGameTexture textureMaker = new KenoGameTexture();
        float resourceScale = Futile.resourceScale;
        float cornerRadius = width * 0.02f * resourceScale;
        UnityEngine.Texture2D backgroundTexture = textureMaker.createRoundedRectangle((int)(width * resourceScale), (int)(height * resourceScale), (int)cornerRadius, 0, 0, 200);
        Futile.atlasManager.LoadAtlasFromTexture("PayTableBG", backgroundTexture);
        FSprite background = new FSprite("PayTableBG");
        background.SetAnchor(new UnityEngine.Vector2(0f, 0f));
        background.width = width;
        background.height = height;
        this.AddChild(background);
        UnityEngine.Texture2D barTexture = textureMaker.createTile(255, 255, 255, 255);
        Futile.atlasManager.LoadAtlasFromTexture("payTableBar_SMALL", barTexture);
        FLabel hitsHeader = new FLabel("Helvetica", "HITS");
        hitsHeader.color = new UnityEngine.Color(0f, 0f, 1f);
        hitsHeader.SetAnchor(new UnityEngine.Vector2(0f, 0f));
        // Rows are a seventeenth of the height. With height 340, rowHeight is 20, the headers sit
        // at y 300, and the eleven pairs run from y 260 down to 60.
        float rowHeight = height / 17f;
        float textScale = rowHeight / hitsHeader.textRect.height;
        hitsHeader.scale = textScale;
        hitsHeader.x = margin;
        hitsHeader.y = height - rowHeight - rowHeight;
        this.AddChild(hitsHeader);
        FLabel winHeader = new FLabel("Helvetica", "WIN");
        winHeader.color = new UnityEngine.Color(0f, 0f, 1f);
        winHeader.SetAnchor(new UnityEngine.Vector2(1f, 0f));
        winHeader.scale = textScale;
        winHeader.y = hitsHeader.y;
        winHeader.x = width - margin;
        this.AddChild(winHeader);
        float rowY = height - rowHeight;
        rowY -= rowHeight * 3f;
        this.highlightBar = new FSprite("payTableBar_SMALL");
        // An anchor y of -0.1 lifts the bar a tenth of its height above the y it is given. The
        // scales stretch the tile to width minus one margin by one row height, centered
        // horizontally.
        this.highlightBar.SetAnchor(0.5f, -0.1f);
        this.highlightBar.scaleX = (width - margin) / this.highlightBar.width;
        this.highlightBar.scaleY = rowHeight / this.highlightBar.height;
        this.highlightBar.x = width / 2f;
        this.highlightBar.y = rowY;
        this.highlightBar.alpha = 0.2f;
        this.AddChild(this.highlightBar);
        for (int i = 0; i < 11; i++) {
            FLabel rowHitLabel = new FLabel("Helvetica", string.Empty + i);
            // The yellow and black colors and the i * i * i texts are placeholders. The
            // ShowPayouts call at the end of Build clears every text and recolors the listed
            // pairs.
            rowHitLabel.color = new UnityEngine.Color(1f, 1f, 0f);
            rowHitLabel.SetAnchor(new UnityEngine.Vector2(0f, 0f));
            rowHitLabel.scale = textScale;
            rowHitLabel.y = rowY;
            rowHitLabel.x = margin;
            this.hitLabels.Add(rowHitLabel);
            FLabel rowWinLabel = new FLabel("Helvetica", string.Empty + i * i * i);
            rowWinLabel.color = new UnityEngine.Color(0f, 0f, 0f);
            rowWinLabel.SetAnchor(new UnityEngine.Vector2(1f, 0f));
            rowWinLabel.scale = textScale;
            rowWinLabel.x = width - margin;
            rowWinLabel.y = rowY;
            this.winLabels.Add(rowWinLabel);
            rowY -= rowHeight;
            this.AddChild(rowHitLabel);
            this.AddChild(rowWinLabel);
        }
        this.bonusLabel = new FLabel("Helvetica", "BONUS XX");
        this.bonusLabel.color = new UnityEngine.Color(1f, 1f, 0f);
        this.bonusLabel.SetAnchor(new UnityEngine.Vector2(0.5f, 0.5f));
        this.bonusLabel.scale = textScale;
        this.bonusLabel.x = width / 2f;
        // The captions are centered and stacked above the bottom margin at three, two and one
        // scaled text heights.
        this.bonusLabel.y = margin + this.bonusLabel.textRect.height * textScale * 3f;
        this.markedLabel = new FLabel("Helvetica", "MARKED X");
        this.markedLabel.SetAnchor(new UnityEngine.Vector2(0.5f, 0.5f));
        this.markedLabel.scale = textScale;
        this.markedLabel.x = width / 2f;
        this.markedLabel.y = margin + this.markedLabel.textRect.height * textScale * 2f;
        this.hitLabel = new FLabel("Helvetica", "HIT Y");
        this.hitLabel.SetAnchor(new UnityEngine.Vector2(0.5f, 0.5f));
        this.hitLabel.scale = textScale;
        this.hitLabel.x = width / 2f;
        this.hitLabel.y = margin + this.markedLabel.textRect.height * textScale * 1f;
        this.bonusImage = new FSprite("4x");
        this.bonusImage.SetAnchor(0.5f, 0f);
        // The image spans half of width minus margin and sits above the bonus caption, at four
        // text heights. It stays hidden until a multiplier other than 1 is shown.
        this.bonusImage.scale = (width - margin) * 0.5f / this.bonusImage.width;
        this.bonusImage.x = width / 2f;
        this.bonusImage.y = margin + this.bonusLabel.textRect.height * textScale * 4f;
        this.bonusImage.isVisible = false;
        // The initial view is 9 marked, no hits, bet 1 and no bonus.
        this.ShowPayouts(9L, 0L, 1L, 1L);
    }
}
