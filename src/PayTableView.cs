public class PayTableView : O486 {
    private System.Collections.Generic.List<O559> hitLabels = new System.Collections.Generic.List<O559>();
    private System.Collections.Generic.List<O559> winLabels = new System.Collections.Generic.List<O559>();
    private O559 bonusLabel;
    private O559 markedLabel;
    private O559 hitLabel;
    private O730 bonusImage;
    private PayTable payTable;
    private O730 highlightBar;
    private float scaleFactor = 1f;
    public PayTableView() {
        this.payTable = new PayTable();
        this.payTable.LoadStandardTable();
    }
    public long FindFirstPayingSpot() {
        return this.payTable.FindFirstPayingSpot();
    }
    public long ShowPayouts(long marked, long hits, long bet, long multiplier) {
        int row = 0;
        bool foundPayout = false;
        long win = 0L;
        this.highlightBar.O628 = false;
        this.bonusLabel.O577 = "BONUS X" + multiplier;
        if (multiplier == 1L) {
            this.bonusLabel.O577 = string.Empty;
            this.bonusImage.O628 = false;
        } else {
            this.bonusImage.O628 = true;
            Sounds.PlaySound("snd_thunder");
        }
        this.markedLabel.O577 = "MARKED " + marked;
        this.hitLabel.O577 = "HIT " + hits;
        if (hits == 0L) {
            this.hitLabel.O577 = string.Empty;
        }
        for (int i = 0; i < 11; i++) {
            O559 clearedHitLabel = this.hitLabels[i];
            O559 clearedWinLabel = this.winLabels[i];
            clearedHitLabel.O577 = string.Empty;
            clearedWinLabel.O577 = string.Empty;
            if (i > 0) {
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
                if (marked < 2L) {
                    showRow = false;
                }
                if (payout == 0L) {
                    showRow = false;
                }
                if (showRow) {
                    O559 rowHitLabel = this.hitLabels[row];
                    O559 rowWinLabel = this.winLabels[row];
                    rowHitLabel.O577 = string.Empty + i;
                    rowWinLabel.O577 = string.Empty + payout;
                    rowHitLabel.O580 = new UnityEngine.Color(0f, 0f, 1f);
                    rowWinLabel.O580 = new UnityEngine.Color(0f, 0f, 1f);
                    if (hits == i) {
                        rowHitLabel.O580 = new UnityEngine.Color(1f, 1f, 0f);
                        rowWinLabel.O580 = new UnityEngine.Color(1f, 1f, 0f);
                        win = payout;
                        this.highlightBar.O628 = true;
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
        O1802 textureMaker = new O1802();
        float resourceScale = Futile.resourceScale;
        float cornerRadius = width * 0.02f * resourceScale;
        UnityEngine.Texture2D backgroundTexture = textureMaker.O1860((int)(width * resourceScale), (int)(height * resourceScale), (int)cornerRadius, 0, 0, 200);
        Futile.atlasManager.O60("PayTableBG", backgroundTexture);
        O730 background = new O730("PayTableBG");
        background.O763(new UnityEngine.Vector2(0f, 0f));
        background.O746 = width;
        background.O747 = height;
        this.AddChild(background);
        UnityEngine.Texture2D barTexture = textureMaker.O1811(255, 255, 255, 255);
        Futile.atlasManager.O60("payTableBar_SMALL", barTexture);
        O559 hitsHeader = new O559("Helvetica", "HITS");
        hitsHeader.O580 = new UnityEngine.Color(0f, 0f, 1f);
        hitsHeader.O600(new UnityEngine.Vector2(0f, 0f));
        float rowHeight = height / 17f;
        float textScale = rowHeight / hitsHeader.O581.height;
        hitsHeader.scale = textScale;
        hitsHeader.x = margin;
        hitsHeader.y = height - rowHeight - rowHeight;
        this.AddChild(hitsHeader);
        O559 winHeader = new O559("Helvetica", "WIN");
        winHeader.O580 = new UnityEngine.Color(0f, 0f, 1f);
        winHeader.O600(new UnityEngine.Vector2(1f, 0f));
        winHeader.scale = textScale;
        winHeader.y = hitsHeader.y;
        winHeader.x = width - margin;
        this.AddChild(winHeader);
        float rowY = height - rowHeight;
        rowY -= rowHeight * 3f;
        this.highlightBar = new O730("payTableBar_SMALL");
        this.highlightBar.O760(0.5f, -0.1f);
        this.highlightBar.O630 = (width - margin) / this.highlightBar.O746;
        this.highlightBar.O631 = rowHeight / this.highlightBar.O747;
        this.highlightBar.x = width / 2f;
        this.highlightBar.y = rowY;
        this.highlightBar.alpha = 0.2f;
        this.AddChild(this.highlightBar);
        for (int i = 0; i < 11; i++) {
            O559 rowHitLabel = new O559("Helvetica", string.Empty + i);
            rowHitLabel.O580 = new UnityEngine.Color(1f, 1f, 0f);
            rowHitLabel.O600(new UnityEngine.Vector2(0f, 0f));
            rowHitLabel.scale = textScale;
            rowHitLabel.y = rowY;
            rowHitLabel.x = margin;
            this.hitLabels.Add(rowHitLabel);
            O559 rowWinLabel = new O559("Helvetica", string.Empty + i * i * i);
            rowWinLabel.O580 = new UnityEngine.Color(0f, 0f, 0f);
            rowWinLabel.O600(new UnityEngine.Vector2(1f, 0f));
            rowWinLabel.scale = textScale;
            rowWinLabel.x = width - margin;
            rowWinLabel.y = rowY;
            this.winLabels.Add(rowWinLabel);
            rowY -= rowHeight;
            this.AddChild(rowHitLabel);
            this.AddChild(rowWinLabel);
        }
        this.bonusLabel = new O559("Helvetica", "BONUS XX");
        this.bonusLabel.O580 = new UnityEngine.Color(1f, 1f, 0f);
        this.bonusLabel.O600(new UnityEngine.Vector2(0.5f, 0.5f));
        this.bonusLabel.scale = textScale;
        this.bonusLabel.x = width / 2f;
        this.bonusLabel.y = margin + this.bonusLabel.O581.height * textScale * 3f;
        this.markedLabel = new O559("Helvetica", "MARKED X");
        this.markedLabel.O600(new UnityEngine.Vector2(0.5f, 0.5f));
        this.markedLabel.scale = textScale;
        this.markedLabel.x = width / 2f;
        this.markedLabel.y = margin + this.markedLabel.O581.height * textScale * 2f;
        this.hitLabel = new O559("Helvetica", "HIT Y");
        this.hitLabel.O600(new UnityEngine.Vector2(0.5f, 0.5f));
        this.hitLabel.scale = textScale;
        this.hitLabel.x = width / 2f;
        this.hitLabel.y = margin + this.markedLabel.O581.height * textScale * 1f;
        this.bonusImage = new O730("4x");
        this.bonusImage.O760(0.5f, 0f);
        this.bonusImage.scale = (width - margin) * 0.5f / this.bonusImage.O746;
        this.bonusImage.x = width / 2f;
        this.bonusImage.y = margin + this.bonusLabel.O581.height * textScale * 4f;
        this.bonusImage.O628 = false;
        this.ShowPayouts(9L, 0L, 1L, 1L);
    }
}
