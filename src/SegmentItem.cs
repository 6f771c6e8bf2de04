using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ClientApp.Internals;

/// <summary>
/// Tile of the segmented menu, or with Value(true) an on/off switch. Its fill darkens with press and
/// hover like RoundedButton's, and its text is drawn centered.
/// </summary>
public sealed class SegmentItem : AnimatedButtonBase
{
    private Color backColor1;
    private Color backColor2;
    private Color discBackColor1;
    private Color discTextOffColor1;
    private float discTextOffOffset;
    private Bitmap discImage;
    private Bitmap discTextOnImage;
    private string switchOnText;
    private ItemState state;
    private bool value;
    private bool switchVisible;
    private bool accepting;

    private EventHandler<EventArgs> acceptingChanged;

    public SegmentItem()
    {
        base.DoubleBuffered = true;
        base.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        this.Size = new Size(200, 64);
    }

    public void BackColor1(Color value) => this.backColor1 = value;

    public void BackColor2(Color value) => this.backColor2 = value;

    public void DiscBackColor1(Color value) => this.discBackColor1 = value;

    public void DiscTextOffColor1(Color value) => this.discTextOffColor1 = value;

    public void DiscTextOffOffset(float value) => this.discTextOffOffset = value;

    public void DiscImage(Bitmap value) => this.discImage = value;

    public void DiscTextOnImage(Bitmap value) => this.discTextOnImage = value;

    public void SwitchOnText(string value)
    {
        this.switchOnText = value;
        Invalidate();
    }

    public void State(ItemState value) => this.state = value;

    /// <summary>
    /// True makes a click flip Accepting, as a switch; false makes a click set it, as a menu tile.
    /// </summary>
    public void Value(bool value) => this.value = value;

    public void SwitchVisible(bool value) => this.switchVisible = value;

    public bool Accepting() => this.accepting;

    /// <summary>
    /// Repaints, and raises AcceptingChanged only when the value differs.
    /// </summary>
    public void Accepting(bool value)
    {
        bool changed = this.accepting != value;
        this.accepting = value;
        Invalidate();
        if (changed)
            this.acceptingChanged?.Invoke(this, EventArgs.Empty);
    }

    public void AddAcceptingChanged(EventHandler<EventArgs> handler) => this.acceptingChanged += handler;

    protected override void OnClick(EventArgs e)
    {
        this.Accepting(this.value ? !this.accepting : true);
        base.OnClick(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        Graphics graphics = e.Graphics;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;

        Color fill = this.accepting ? this.discBackColor1 : this.backColor1;
        using (SolidBrush backBrush = new SolidBrush(this.GetDarkColor(Color.FromArgb(255, fill.R, fill.G, fill.B), this.PressLevel() * 0.1f + this.HoverLevel() * 0.1f)))
            graphics.FillRectangle(backBrush, this.ClientRectangle);

        if (!this.backColor2.IsEmpty)
            using (Pen pen = new Pen(this.backColor2))
                graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);

        Bitmap image = this.accepting ? this.discTextOnImage : this.discImage;
        if (this.switchVisible && image != null)
            graphics.DrawImage(image, 12, (this.Height - image.Height) / 2, image.Width, image.Height);

        if (string.IsNullOrEmpty(this.switchOnText))
            return;

        SizeF sizeF = graphics.MeasureString(this.switchOnText, this.Font);
        using (SolidBrush textBrush = new SolidBrush(this.accepting ? Color.White : this.discTextOffColor1))
            graphics.DrawString(this.switchOnText, this.Font, textBrush, new PointF((this.Width - sizeF.Width) / 2f + this.discTextOffOffset, (this.Height - sizeF.Height) / 2f));
    }
}
