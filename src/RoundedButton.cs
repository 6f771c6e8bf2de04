using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Rounded button whose fill darkens by up to 20% with press and hover, with its text drawn
/// centered.
/// </summary>
public sealed class RoundedButton : AnimatedButtonBase
{
    private string _text;
    private Image _hoverImage;
    private Image _fillImage;
    private Color _borderColor;
    private Color _textColor;

    private IContainer components;

    public RoundedButton()
    {
        InitializeComponent();
        base.DoubleBuffered = true;
        base.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        BackColor = Color.FromArgb(0xff, 0xea, 0xef, 0xf2);
        TextColor(Color.FromArgb(0xff, 0xa6, 0xae, 0xc2));
    }

    /// <summary>
    /// Hides Control.Text, so only text set through this method is painted.
    /// </summary>
    public new string Text() => this._text;

    public new void Text(string value) => this._text = value;

    public Image HoverImage() => this._hoverImage;

    public void HoverImage(Image value) => this._hoverImage = value;

    public Image FillImage() => this._fillImage;

    public void FillImage(Image value) => this._fillImage = value;

    public Color BorderColor() => this._borderColor;

    public void BorderColor(Color value) => this._borderColor = value;

    public Color TextColor() => this._textColor;

    public void TextColor(Color value) => this._textColor = value;

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        // Clears to white first so the corners outside the rounded path don't show stale pixels.
        e.Graphics.Clear(Color.White);
        this.Render(e.Graphics);
    }

    private void Render(Graphics graphics)
    {
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        // Darkening is 0.1 per level, at most 0.2. For example, press 1 and hover 0.5 on a red of
        // 200 gives 200 - 0.15*200 = 170.
        using (Pen pen = new Pen(this.BorderColor()))
        using (SolidBrush backBrush = new SolidBrush(this.GetDarkColor(Color.FromArgb(255, this.BackColor.R, this.BackColor.G, this.BackColor.B), this.PressLevel() * 0.1f + this.HoverLevel() * 0.1f)))
            // Width - 1 and Height - 1 keep the right and bottom edges of the border inside the
            // client area.
            this.DrawButton(pen, backBrush, graphics, new Rectangle(0, 0, this.Width - 1, this.Height - 1), 6f);
        int x = this.Width / 2;
        int y = this.Height / 2;
        // Text size is measured so the string can be centered on the middle point; empty text
        // draws nothing.
        SizeF sizeF = string.IsNullOrEmpty(this.Text()) ? SizeF.Empty : graphics.MeasureString(this.Text(), this.Font);
        if (!string.IsNullOrEmpty(this.Text()))
            using (SolidBrush textBrush = new SolidBrush(this.TextColor()))
                graphics.DrawString(this.Text(), this.Font, textBrush, new PointF(x - sizeF.Width / 2f, y - sizeF.Height / 2f));
    }

    private void DrawButton(Pen borderPen, Brush backBrush, Graphics graphics, Rectangle rectangle, float radius)
    {
        using (GraphicsPath path = PathFactory.CreateRoundedRectangle(rectangle, (int) radius, PathFactory.CornerStyle.All))
        {
            graphics.FillPath(backBrush, path);
            graphics.DrawPath(borderPen, path);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.AutoScaleDimensions = new SizeF(7f, 15f);
        this.AutoScaleMode = AutoScaleMode.Font;

        this.Name = "FlatLabel";
        this.Size = new Size(150, 30);
        this.ResumeLayout(false);
    }
}
