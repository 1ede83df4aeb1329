/// <summary>
/// Shows one row for each of 20 keno cards, lettered A to T, under a slanted header row. Build must
/// run first, because it creates the rows that Refresh indexes by card number. Refresh reads each
/// card's bet, marked spot count, hits and win from m_kenoLogic through the game field, so game
/// must be set before it runs. It then rewrites the row texts and shows how many cards have a
/// nonzero bet.
/// </summary>
public class CardSummaryView : FContainer {
    public GlobalVariables game;
    private System.Collections.Generic.List<CardSummaryRow> rows = new System.Collections.Generic.List<CardSummaryRow>();
    private FLabel cardsPlayedTitle;
    private FLabel cardsPlayedCount;
    private System.Collections.Generic.List<FLabel> leftLabels = new System.Collections.Generic.List<FLabel>();
    private System.Collections.Generic.List<FLabel> rightLabels = new System.Collections.Generic.List<FLabel>();
    private FSprite highlightBar;
    private float scaleFactor = 1f;
    private FLabel bonusLabel;
    private FLabel markedLabel;
    private FLabel hitLabel;
    public CardSummaryView() {
    }
    /// <summary>
    /// Reads exactly 20 cards, so m_kenoLogic must serve indices 0 to 19 and rows must already hold
    /// 20 entries.
    /// </summary>
    public void Refresh() {
        int cardsPlayed = 0;
        for (int i = 0; i < 20; i++) {
            KenoGameBoard card = this.game.m_kenoLogic.getCardBoardAtIndex(i);
            int marked = card.getCardSpotCount();
            int bet = card.m_bet;
            int hits = this.game.m_kenoLogic.calculateGuessVolatility(i);
            long pay = this.game.m_kenoLogic.getCardWin(1L, i);
            // A card with no bet shows 0 hits and 0 pay, whatever m_kenoLogic reports for it.
            if (bet == 0) {
                pay = 0L;
                hits = 0;
            }
            CardSummaryRow row = this.rows[i];
            row.markedLabel.text = string.Empty + marked;
            row.betLabel.text = string.Empty + bet;
            row.hitLabel.text = string.Empty + hits;
            // Pay is yellow when positive and white otherwise. The text is set after the color in
            // every case.
            if (pay > 0L) {
                row.payLabel.color = new UnityEngine.Color(1f, 1f, 0f);
            } else {
                row.payLabel.color = new UnityEngine.Color(1f, 1f, 1f);
            }
            row.payLabel.text = string.Empty + pay;
            if (bet == 0) {
                row.isVisible = false;
            } else {
                row.isVisible = true;
                cardsPlayed++;
            }
            // This assignment leaves every row visible whatever its bet. Cards with no bet are set
            // apart only by the half alpha set below, while cardsPlayed still counts only cards
            // with a nonzero bet.
            row.isVisible = true;
            row.payLabel.isVisible = true;
            if (bet == 0) {
                row.alpha = 0.5f;
            } else {
                row.alpha = 1f;
            }
        }
        this.cardsPlayedCount.text = string.Empty + cardsPlayed;
    }
    public void Build(float width, float height) {
        // The margin is 5% of the width. The background texture is built in resource-scale pixels
        // with a corner radius of 2% of the width, then the sprite is sized back to width by
        // height in points.
        float margin = width * 0.05f;
        KenoGameTexture textureMaker = new KenoGameTexture();
        float resourceScale = Futile.resourceScale;
        float cornerRadius = width * 0.02f * resourceScale;
        UnityEngine.Texture2D backgroundTexture = textureMaker.createRoundedRectangle((int)(width * resourceScale), (int)(height * resourceScale), (int)cornerRadius, 0, 0, 200);
        // Registered under the same element name that PayTableView.Build uses for its background.
        Futile.atlasManager.LoadAtlasFromTexture("PayTableBG", backgroundTexture);
        FSprite background = new FSprite("PayTableBG");
        background.SetAnchor(new UnityEngine.Vector2(0f, 0f));
        background.width = width;
        background.height = height;
        this.AddChild(background);
        UnityEngine.Texture2D barTexture = textureMaker.createTile(255, 255, 255, 255);
        Futile.atlasManager.LoadAtlasFromTexture("payTableBar_SMALL", barTexture);
        FLabel hitsHeader = new FLabel("Helvetica", "HITS");
        hitsHeader.SetAnchor(new UnityEngine.Vector2(0f, 0f));
        // Uses the same one-twentieth row height as CardSummaryRow.CreateLabel, and this textScale
        // is reused by the bonus, marked and hit captions below.
        float rowHeight = height / 20f;
        float textScale = rowHeight / hitsHeader.textRect.height;
        hitsHeader.scale = textScale;
        hitsHeader.x = margin;
        hitsHeader.y = height - rowHeight - rowHeight;
        FLabel winHeader = new FLabel("Helvetica", "WIN");
        winHeader.SetAnchor(new UnityEngine.Vector2(1f, 0f));
        winHeader.scale = textScale;
        winHeader.y = hitsHeader.y;
        winHeader.x = width - margin;
        float rowY = height - rowHeight;
        rowY -= rowHeight * 3f;
        this.highlightBar = new FSprite("payTableBar_SMALL");
        this.highlightBar.SetAnchor(0.5f, -0.1f);
        this.highlightBar.scaleX = (width - margin) / this.highlightBar.width;
        this.highlightBar.scaleY = rowHeight / this.highlightBar.height;
        this.highlightBar.x = width / 2f;
        this.highlightBar.y = rowY;
        this.highlightBar.alpha = 0.2f;
        string cardLetters = "ABCDEFGHIJKLMNOPQRST";
        CardSummaryRow header = new CardSummaryRow();
        header.Build(width, height);
        // Subtracting a negated row height places the header one row height above height. Its
        // labels sit at -rowHeight inside the row, so they end up exactly at y = height.
        header.y += height - header.rowHeight * 1f * -1f;
        this.AddChild(header);
        header.cardLabel.text = "CARDS";
        header.betLabel.text = "BET";
        header.markedLabel.text = "MARKED";
        header.hitLabel.text = "HIT";
        header.payLabel.text = "PAY";
        header.StyleAsHeader();
        for (int i = 0; i < 20; i++) {
            CardSummaryRow row = new CardSummaryRow();
            row.Build(width, height);
            row.cardLabel.text = string.Empty + cardLetters[i];
            // Row i's labels end up at height - rowHeight * (i + 1). With height 400, row 0 sits
            // at y 380 and row 19 at y 0.
            row.y += height - row.rowHeight * 1f * i;
            this.AddChild(row);
            this.rows.Add(row);
        }
        this.cardsPlayedTitle = new FLabel("Helvetica", "CARDS PLAYED");
        this.cardsPlayedTitle.color = new UnityEngine.Color(1f, 1f, 1f);
        this.cardsPlayedTitle.SetAnchor(new UnityEngine.Vector2(0f, 0f));
        // Both cards-played labels borrow row 0's scale and left inset and sit at y 0. The title
        // is at the left, and the count is right-aligned one row height in from the right edge.
        this.cardsPlayedTitle.scale = this.rows[0].textScale;
        this.cardsPlayedTitle.x = this.rows[0].rowHeight;
        this.cardsPlayedTitle.y = 0f;
        this.cardsPlayedCount = new FLabel("Helvetica", "3");
        this.cardsPlayedCount.color = new UnityEngine.Color(1f, 1f, 1f);
        this.cardsPlayedCount.SetAnchor(new UnityEngine.Vector2(1f, 0f));
        this.cardsPlayedCount.scale = this.rows[0].textScale;
        this.cardsPlayedCount.x = width - this.rows[0].rowHeight;
        this.cardsPlayedCount.y = 0f;
        this.bonusLabel = new FLabel("Helvetica", "BONUS XX");
        this.bonusLabel.color = new UnityEngine.Color(1f, 1f, 0f);
        this.bonusLabel.SetAnchor(new UnityEngine.Vector2(0.5f, 0.5f));
        this.bonusLabel.scale = textScale;
        this.bonusLabel.x = width / 2f;
        // The bonus, marked and hit captions are centered horizontally and stacked above the
        // margin at three, two and one scaled text heights.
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
    }
}
