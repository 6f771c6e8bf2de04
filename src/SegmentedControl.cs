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
                item.mg(false);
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
            if (control is SegmentItem item && item.mg())
            {
                return item;
            }
        }
        return null;
    }
    
    public void SelectItem(SegmentItem item) => item.mg(true);
    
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
        firstItem.me(System.Drawing.Color.FromArgb(234, 239, 242));
        firstItem.me(0f);
        firstItem.mg(System.Drawing.Color.FromArgb(0, 123, 232));
        firstItem.mf(ImageResources.GetBitmap05());
        firstItem.me("Valtalia");
        firstItem.ne(0f);
        firstItem.mh(System.Drawing.Color.FromArgb(166, 174, 194));
        firstItem.nd(0f);
        firstItem.me(ImageResources.GetBitmap06());
        firstItem.me(ItemState.Zero);
        firstItem.mg(false);
        firstItem.mf(false);
        firstItem.me(true);
        firstItem.Location = new System.Drawing.Point(0, 0);
        firstItem.Name = "siticoneTileButton1";
        firstItem.mf(System.Drawing.Color.Empty);
        firstItem.Size = new System.Drawing.Size(200, 64);
        firstItem.TabIndex = 0;
        firstItem.me(new System.EventHandler<System.EventArgs>(this.OnItemClicked));
        secondItem.me(System.Drawing.Color.FromArgb(234, 239, 242));
        secondItem.me(0f);
        secondItem.mg(System.Drawing.Color.FromArgb(0, 123, 232));
        secondItem.mf(ImageResources.GetBitmap03());
        secondItem.me("Client");
        secondItem.ne(0f);
        secondItem.mh(System.Drawing.Color.FromArgb(166, 174, 194));
        secondItem.nd(0f);
        secondItem.me(ImageResources.GetBitmap04());
        secondItem.me(ItemState.Zero);
        secondItem.mg(false);
        secondItem.mf(false);
        secondItem.me(true);
        secondItem.Location = new System.Drawing.Point(199, 0);
        secondItem.Name = "siticoneTileButton2";
        secondItem.mf(System.Drawing.Color.Empty);
        secondItem.Size = new System.Drawing.Size(200, 64);
        secondItem.TabIndex = 1;
        secondItem.me(new System.EventHandler<System.EventArgs>(this.OnItemClicked));
        this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(secondItem);
        this.Controls.Add(firstItem);
        this.Name = "SiticoneTileControl";
        this.Size = new System.Drawing.Size(400, 66);
        this.ResumeLayout(false);
    }
}
