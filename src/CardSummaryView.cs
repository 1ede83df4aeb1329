public class CardSummaryView : O486 {
    public O2117 game;
    private System.Collections.Generic.List<CardSummaryRow> rows = new System.Collections.Generic.List<CardSummaryRow>();
    private O559 cardsPlayedTitle;
    private O559 cardsPlayedCount;
    private System.Collections.Generic.List<O559> leftLabels = new System.Collections.Generic.List<O559>();
    private System.Collections.Generic.List<O559> rightLabels = new System.Collections.Generic.List<O559>();
    private O730 highlightBar;
    private float scaleFactor = 1f;
    private O559 bonusLabel;
    private O559 markedLabel;
    private O559 hitLabel;
    public CardSummaryView() {
    }
    public void Refresh() {
        int cardsPlayed = 0;
        for (int i = 0; i < 20; i++) {
            KenoGameBoard card = this.game.O2121.getCardBoardAtIndex(i);
            int marked = card.getCardSpotCount();
            int bet = card.m_bet;
            int hits = this.game.O2121.calculateGuessVolatility(i);
            long pay = this.game.O2121.getCardWin(1L, i);
            if (bet == 0) {
                pay = 0L;
                hits = 0;
            }
            CardSummaryRow row = this.rows[i];
            row.markedLabel.O577 = string.Empty + marked;
            row.betLabel.O577 = string.Empty + bet;
            row.hitLabel.O577 = string.Empty + hits;
            if (pay > 0L) {
                row.payLabel.O580 = new UnityEngine.Color(1f, 1f, 0f);
            } else {
                row.payLabel.O580 = new UnityEngine.Color(1f, 1f, 1f);
            }
            row.payLabel.O577 = string.Empty + pay;
            if (bet == 0) {
                row.O628 = false;
            } else {
                row.O628 = true;
                cardsPlayed++;
            }
            row.O628 = true;
            row.payLabel.O628 = true;
            if (bet == 0) {
                row.alpha = 0.5f;
            } else {
                row.alpha = 1f;
            }
        }
        this.cardsPlayedCount.O577 = string.Empty + cardsPlayed;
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
        hitsHeader.O600(new UnityEngine.Vector2(0f, 0f));
        float rowHeight = height / 20f;
        float textScale = rowHeight / hitsHeader.O581.height;
        hitsHeader.scale = textScale;
        hitsHeader.x = margin;
        hitsHeader.y = height - rowHeight - rowHeight;
        O559 winHeader = new O559("Helvetica", "WIN");
        winHeader.O600(new UnityEngine.Vector2(1f, 0f));
        winHeader.scale = textScale;
        winHeader.y = hitsHeader.y;
        winHeader.x = width - margin;
        float rowY = height - rowHeight;
        rowY -= rowHeight * 3f;
        this.highlightBar = new O730("payTableBar_SMALL");
        this.highlightBar.O760(0.5f, -0.1f);
        this.highlightBar.O630 = (width - margin) / this.highlightBar.O746;
        this.highlightBar.O631 = rowHeight / this.highlightBar.O747;
        this.highlightBar.x = width / 2f;
        this.highlightBar.y = rowY;
        this.highlightBar.alpha = 0.2f;
        string cardLetters = "ABCDEFGHIJKLMNOPQRST";
        CardSummaryRow header = new CardSummaryRow();
        header.Build(width, height);
        header.y += height - header.rowHeight * 1f * -1f;
        this.AddChild(header);
        header.cardLabel.O577 = "CARDS";
        header.betLabel.O577 = "BET";
        header.markedLabel.O577 = "MARKED";
        header.hitLabel.O577 = "HIT";
        header.payLabel.O577 = "PAY";
        header.StyleAsHeader();
        for (int i = 0; i < 20; i++) {
            CardSummaryRow row = new CardSummaryRow();
            row.Build(width, height);
            row.cardLabel.O577 = string.Empty + cardLetters[i];
            row.y += height - row.rowHeight * 1f * i;
            this.AddChild(row);
            this.rows.Add(row);
        }
        this.cardsPlayedTitle = new O559("Helvetica", "CARDS PLAYED");
        this.cardsPlayedTitle.O580 = new UnityEngine.Color(1f, 1f, 1f);
        this.cardsPlayedTitle.O600(new UnityEngine.Vector2(0f, 0f));
        this.cardsPlayedTitle.scale = this.rows[0].textScale;
        this.cardsPlayedTitle.x = this.rows[0].rowHeight;
        this.cardsPlayedTitle.y = 0f;
        this.cardsPlayedCount = new O559("Helvetica", "3");
        this.cardsPlayedCount.O580 = new UnityEngine.Color(1f, 1f, 1f);
        this.cardsPlayedCount.O600(new UnityEngine.Vector2(1f, 0f));
        this.cardsPlayedCount.scale = this.rows[0].textScale;
        this.cardsPlayedCount.x = width - this.rows[0].rowHeight;
        this.cardsPlayedCount.y = 0f;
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
    }
}
