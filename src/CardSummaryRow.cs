public class CardSummaryRow : O486 {
    public O559 cardLabel;
    public O559 betLabel;
    public O559 markedLabel;
    public O559 hitLabel;
    public O559 payLabel;
    public float rowHeight;
    public float textScale;
    public CardSummaryRow() {
    }
    public O559 CreateLabel(string text, float height, int rowIndex) {
        O559 label = new O559("Helvetica", text);
        label.O580 = new UnityEngine.Color(1f, 1f, 1f);
        label.O600(new UnityEngine.Vector2(0f, 0f));
        this.rowHeight = height / 20f;
        this.textScale = this.rowHeight / label.O581.height;
        label.scale = this.textScale;
        label.y = rowIndex * -this.rowHeight - this.rowHeight;
        label.x = 0f;
        return label;
    }
    public void StyleAsHeader() {
        float rotation = -30f;
        this.cardLabel.O632 = rotation;
        this.cardLabel.O597(0f, 0f);
        this.betLabel.O632 = rotation;
        this.betLabel.O597(0f, 0f);
        this.markedLabel.O632 = rotation;
        this.markedLabel.O597(0f, 0f);
        this.hitLabel.O632 = rotation;
        this.hitLabel.O597(0f, 0f);
        this.payLabel.O580 = new UnityEngine.Color(1f, 1f, 1f);
        this.payLabel.O632 = rotation;
        this.payLabel.O597(0f, 0f);
    }
    public void Build(float width, float height) {
        float columnWidth = width / 5f;
        this.cardLabel = this.CreateLabel("A", height, 0);
        this.cardLabel.x = this.rowHeight + columnWidth * 0f;
        this.AddChild(this.cardLabel);
        this.betLabel = this.CreateLabel("9", height, 0);
        this.betLabel.x = this.rowHeight + columnWidth * 1f;
        this.AddChild(this.betLabel);
        this.markedLabel = this.CreateLabel("4 / 10", height, 0);
        this.markedLabel.x = this.rowHeight + columnWidth * 2f;
        this.markedLabel.O597(0.5f, 0f);
        this.AddChild(this.markedLabel);
        this.hitLabel = this.CreateLabel("4", height, 0);
        this.hitLabel.x = this.rowHeight + columnWidth * 3f;
        this.AddChild(this.hitLabel);
        this.payLabel = this.CreateLabel("123123", height, 0);
        this.payLabel.O580 = new UnityEngine.Color(1f, 1f, 0f);
        this.payLabel.x = this.rowHeight + columnWidth * 4f;
        this.payLabel.O597(0.5f, 0f);
        this.AddChild(this.payLabel);
    }
}
