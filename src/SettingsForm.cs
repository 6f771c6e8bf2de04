using ClientApp.Internals;
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Settings page: a check box bound both ways to the shared Accepting setting.
/// </summary>
public sealed class SettingsForm : PageBase
{
    private AppSettings appSettings;

    private CheckBox acceptingCheckBox;

    public SettingsForm()
    {
        this.InitializeComponent();
        this.appSettings = AppContext.Instance().Settings().Shared();
        this.acceptingCheckBox.Checked = this.appSettings.Accepting;
        this.acceptingCheckBox.CheckedChanged += new EventHandler(this.acceptingCheckBox_CheckedChanged);
        this.appSettings.AddAppSettingsChanged(new EventHandler<SettingChangedEventArgs>(this.appSettings_AppSettingsChanged));
    }

    /// <summary>
    /// Setting Checked to the value it has raises nothing, so the two handlers don't loop.
    /// </summary>
    private void appSettings_AppSettingsChanged(object sender, SettingChangedEventArgs e)
    {
        if (e.SettingName() == ResourceStrings.GetString(-46328754))
            this.acceptingCheckBox.Checked = this.appSettings.Accepting;
    }

    private void acceptingCheckBox_CheckedChanged(object sender, EventArgs e) => this.appSettings.Accepting = this.acceptingCheckBox.Checked;

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            this.appSettings.RemoveAppSettingsChanged(new EventHandler<SettingChangedEventArgs>(this.appSettings_AppSettingsChanged));
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.acceptingCheckBox = new CheckBox();
        this.SuspendLayout();
        this.acceptingCheckBox.AutoSize = true;
        this.acceptingCheckBox.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Point);
        this.acceptingCheckBox.ForeColor = Color.FromArgb(66, 80, 116);
        this.acceptingCheckBox.Location = new Point(20, 15);
        this.acceptingCheckBox.Name = "acceptingCheckBox";
        this.acceptingCheckBox.Size = new Size(100, 25);
        this.acceptingCheckBox.TabIndex = 0;
        this.acceptingCheckBox.Text = "Accepting";
        this.AutoScaleDimensions = new SizeF(7f, 15f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        this.Controls.Add(this.acceptingCheckBox);
        this.Name = "SettingsForm";
        this.Size = new Size(400, 275);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
