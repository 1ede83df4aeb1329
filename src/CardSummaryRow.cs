/// <summary>
/// Lays out one row of five labels: card letter, bet, marked count, hits and pay. Build creates
/// each label through CreateLabel, which also sets rowHeight and textScale. Each x offset is
/// computed right after that call and depends on it. StyleAsHeader restyles an already built row
/// into a slanted header, so it must follow Build.
/// </summary>
public class CardSummaryRow : FContainer {
    public FLabel cardLabel;
    public FLabel betLabel;
    public FLabel markedLabel;
    public FLabel hitLabel;
    public FLabel payLabel;
    public float rowHeight;
    public float textScale;
    public CardSummaryRow() {
    }
    /// <summary>
    /// Makes one row a twentieth of the given height and sets the label's bottom at slot rowIndex,
    /// counting down from the origin. For example, height 400 gives rowHeight 20, and rowIndex 0
    /// gives y -20. Every call overwrites rowHeight and textScale.
    /// </summary>
    public FLabel CreateLabel(string text, float height, int rowIndex) {
        FLabel label = new FLabel("Helvetica", text);
        label.color = new UnityEngine.Color(1f, 1f, 1f);
        label.SetAnchor(new UnityEngine.Vector2(0f, 0f));
        this.rowHeight = height / 20f;
        this.textScale = this.rowHeight / label.textRect.height;
        label.scale = this.textScale;
        label.y = rowIndex * -this.rowHeight - this.rowHeight;
        label.x = 0f;
        return label;
    }
    public void StyleAsHeader() {
        // Undoes the centered anchors and yellow pay color that Build set. Call only after Build,
        // because the labels are null before it.
        float rotation = -30f;
        this.cardLabel.rotation = rotation;
        this.cardLabel.SetAnchor(0f, 0f);
        this.betLabel.rotation = rotation;
        this.betLabel.SetAnchor(0f, 0f);
        this.markedLabel.rotation = rotation;
        this.markedLabel.SetAnchor(0f, 0f);
        this.hitLabel.rotation = rotation;
        this.hitLabel.SetAnchor(0f, 0f);
        this.payLabel.color = new UnityEngine.Color(1f, 1f, 1f);
        this.payLabel.rotation = rotation;
        this.payLabel.SetAnchor(0f, 0f);
    }
    public void Build(float width, float height) {
        // There are five equal columns, each moved right by one row height. With width 500 and
        // height 400 they start at x 20, 120, 220, 320 and 420.
        float columnWidth = width / 5f;
        this.cardLabel = this.CreateLabel("A", height, 0);
        this.cardLabel.x = this.rowHeight + columnWidth * 0f;
        this.AddChild(this.cardLabel);
        this.betLabel = this.CreateLabel("9", height, 0);
        this.betLabel.x = this.rowHeight + columnWidth * 1f;
        this.AddChild(this.betLabel);
        this.markedLabel = this.CreateLabel("4 / 10", height, 0);
        this.markedLabel.x = this.rowHeight + columnWidth * 2f;
        this.markedLabel.SetAnchor(0.5f, 0f);
        this.AddChild(this.markedLabel);
        this.hitLabel = this.CreateLabel("4", height, 0);
        this.hitLabel.x = this.rowHeight + columnWidth * 3f;
        this.AddChild(this.hitLabel);
        this.payLabel = this.CreateLabel("123123", height, 0);
        this.payLabel.color = new UnityEngine.Color(1f, 1f, 0f);
        this.payLabel.x = this.rowHeight + columnWidth * 4f;
        this.payLabel.SetAnchor(0.5f, 0f);
        this.AddChild(this.payLabel);
    }
}
