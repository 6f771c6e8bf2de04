using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Holds the segmented menu at the top and two pages docked to the bottom, with only one page
/// visible at a time.
/// </summary>
public sealed class MainContainer : UserControl
{
    IContainer components;
    private SegmentedControl mainMenu;

    private BalanceView mainControl;
    private SettingsForm settingsForm;

    private PageBase activeUserForm;

    public MainContainer()
    {
        this.InitializeComponent();


        // Both pages start hidden; CurrentPage shows the dashboard.
        this.mainControl = new BalanceView() { Dock = DockStyle.Bottom, Visible = false };
        this.settingsForm = new SettingsForm() { Dock = DockStyle.Bottom, Visible = false };

        this.Controls.Add(this.mainControl);
        this.Controls.Add(this.settingsForm);

        this.CurrentPage(this.mainControl);

    }

    public PageBase CurrentPage() => this.activeUserForm;

    /// <summary>
    /// A null page is ignored. The new page is shown before the old one is hidden, and when the
    /// same page is passed again it stays visible.
    /// </summary>
    public void CurrentPage(PageBase page)
    {
        if (page == null)
            return;

        page.Visible = true;

        if (this.activeUserForm != null && this.activeUserForm != page)
            this.activeUserForm.Visible = false;

        this.activeUserForm = page;
    }

    private void mainMenu_ChangedPage(object sender, EventArgs e)
    {
        if (this.mainMenu.GetSelectedItem().Name == "mainPage")
        {
            this.CurrentPage(this.mainControl);
        }
        else
        {
            // Any item other than these two leaves the visible page unchanged.
            if (this.mainMenu.GetSelectedItem().Name != "dataTransferPage")
                return;
            this.CurrentPage(this.settingsForm);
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
        this.mainMenu = new SegmentedControl();
        this.SuspendLayout();
        this.mainMenu.Dock = DockStyle.Top;
        this.mainMenu.Location = new Point(0, 0);
        this.mainMenu.Name = "mainMenu";
        this.mainMenu.Size = new Size(400, 63);
        this.mainMenu.TabIndex = 0;
        this.mainMenu.AddSelectionChanged(new EventHandler<EventArgs>(this.mainMenu_ChangedPage));
        this.AutoScaleDimensions = new SizeF(7f, 15f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        this.Controls.Add(this.mainMenu);
        this.Name = "MainControl";
        this.Size = new Size(400, 331);
        this.ResumeLayout(false);
    }
}
