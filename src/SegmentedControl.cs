using System;
using System.Drawing;
using System.Windows.Forms;
using ClientApp.Internals;

public sealed class SegmentedControl : UserControl
{
    private AppSettings settings = null;
    
    private EventHandler<EventArgs> selectionChanged;
    
    private System.ComponentModel.IContainer components = null;
    
    private SegmentItem firstItem;
    
    private SegmentItem secondItem;
    
    public SegmentedControl()
    {
        InitializeComponent();
        SelectItem(this.firstItem);
    }
    
    protected override void OnPaint(PaintEventArgs e) => base.OnPaint(e);
    
    public void AddSelectionChanged(EventHandler<EventArgs> handler)
    {
        EventHandler<EventArgs> current = selectionChanged;
        EventHandler<EventArgs> expected;
        do
        {
            expected = current;
            EventHandler<EventArgs> value = (EventHandler<EventArgs>)Delegate.Combine(expected, handler);
            current = System.Threading.Interlocked.CompareExchange(ref selectionChanged, value, expected);
        } while (current != expected);
    }
    
    public void RemoveSelectionChanged(EventHandler<EventArgs> handler)
    {
        EventHandler<EventArgs> current = selectionChanged;
        EventHandler<EventArgs> expected;
        do
        {
            expected = current;
            EventHandler<EventArgs> value = (EventHandler<EventArgs>)Delegate.Remove(expected, handler);
            current = System.Threading.Interlocked.CompareExchange(ref selectionChanged, value, expected);
        } while (current != expected);
    }
    
    private void OnItemClicked(object sender, EventArgs e)
    {
        foreach (object control in this.Controls)
        {
            if (control is SegmentItem item && control != sender)
            {
                item.Accepting(false);
            }
        }
        if (selectionChanged != null)
        {
            selectionChanged(sender, e);
        }
    }
    
    public SegmentItem GetSelectedItem()
    {
        foreach (object control in this.Controls)
        {
            if (control is SegmentItem item && item.Accepting())
            {
                return item;
            }
        }
        return null;
    }
    
    public void SelectItem(SegmentItem item) => item.Accepting(true);
    
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    
    private void InitializeComponent()
    {
        this.firstItem = new SegmentItem();
        this.secondItem = new SegmentItem();
        this.SuspendLayout();
        firstItem.BackColor1(System.Drawing.Color.FromArgb(234, 239, 242));
        firstItem.DiscTextOffOffset(0f);
        firstItem.DiscBackColor1(System.Drawing.Color.FromArgb(0, 123, 232));
        firstItem.DiscImage(ImageResources.GetMinimize());
        firstItem.SwitchOnText("Valtalia");
        firstItem.PressLevel(0f);
        firstItem.DiscTextOffColor1(System.Drawing.Color.FromArgb(166, 174, 194));
        firstItem.HoverLevel(0f);
        firstItem.DiscTextOnImage(ImageResources.GetMinimizeActive());
        firstItem.State(ItemState.Normal);
        firstItem.Accepting(false);
        firstItem.Value(false);
        firstItem.SwitchVisible(true);
        firstItem.Location = new System.Drawing.Point(0, 0);
        firstItem.Name = "mainPage";
        firstItem.BackColor2(System.Drawing.Color.Empty);
        firstItem.Size = new System.Drawing.Size(200, 64);
        firstItem.TabIndex = 0;
        firstItem.Click += new System.EventHandler(this.OnItemClicked);
        secondItem.BackColor1(System.Drawing.Color.FromArgb(234, 239, 242));
        secondItem.DiscTextOffOffset(0f);
        secondItem.DiscBackColor1(System.Drawing.Color.FromArgb(0, 123, 232));
        secondItem.DiscImage(ImageResources.GetMaximizeGreyHover());
        secondItem.SwitchOnText("Client");
        secondItem.PressLevel(0f);
        secondItem.DiscTextOffColor1(System.Drawing.Color.FromArgb(166, 174, 194));
        secondItem.HoverLevel(0f);
        secondItem.DiscTextOnImage(ImageResources.GetMaximizeWhite());
        secondItem.State(ItemState.Normal);
        secondItem.Accepting(false);
        secondItem.Value(false);
        secondItem.SwitchVisible(true);
        secondItem.Location = new System.Drawing.Point(199, 0);
        secondItem.Name = "dataTransferPage";
        secondItem.BackColor2(System.Drawing.Color.Empty);
        secondItem.Size = new System.Drawing.Size(200, 64);
        secondItem.TabIndex = 1;
        secondItem.Click += new System.EventHandler(this.OnItemClicked);
        this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(secondItem);
        this.Controls.Add(firstItem);
        this.Name = "SiticoneTileControl";
        this.Size = new System.Drawing.Size(400, 66);
        this.ResumeLayout(false);
    }
}
