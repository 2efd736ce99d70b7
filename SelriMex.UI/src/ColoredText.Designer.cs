class ColoredText {
    public string[] Lines;
    public System.Drawing.Color TextColor;

    public ColoredText(string text, System.Drawing.Color color = new System.Drawing.Color()) {
        this.Lines = new[] { text };
        this.TextColor = color;
    }

    public ColoredText(string[] lines, System.Drawing.Color color = new System.Drawing.Color()) {
        this.Lines = lines;
        this.TextColor = color;
    }
}
