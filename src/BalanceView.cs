using Base.Client;
using ClientApp.Internals;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// Dashboard that fills the balance, 30-day earnings and traffic labels and keeps the accepting
/// switch matched to the shared settings.
/// </summary>
public sealed class BalanceView : PageBase
{
    private ClientService clientManager;
    private AppSettings appSettings;

    /// <summary>
    /// Reentrancy guard: the 3-second timer can fire again while an earlier fetch is still
    /// awaiting.
    /// </summary>
    private bool isRefreshing = false;
    private int intr = 0;

    private bool showDataTransfer = false;

    private IContainer components;
    private Label lblDataSent;
    private Label bytesTransferred;
    private Label ballance;
    private Label lblLast30Days;
    private Label lbl_last30DayEarn;
    private Label lbl_BytesLog;
    private Label lbl_BalanceLog;
    private Label last30DaysEarning;
    private Label label2;
    private SegmentItem switchButton;
    private RoundedButton adButton;
    private Timer timer;
    private Label lblBillingHours;
    private Label label_BillingHours;


    public BalanceView()
    {
        this.InitializeComponent();
        this.clientManager = AppContext.Instance().ClientService();
        this.appSettings = AppContext.Instance().Settings().Shared();
        this.switchButton.Accepting(this.appSettings.Accepting);
        this.appSettings.AddAppSettingsChanged(new EventHandler<SettingChangedEventArgs>(this.appSettings_AppSettingsChanged));
    }

    /// <summary>
    /// Runs one refresh right away instead of waiting for the first 3-second tick.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        this.timer_Tick(this, new EventArgs());
    }

    private async void timer_Tick(object sender, EventArgs e)
    {
        if (this.isRefreshing)
            return;

        this.isRefreshing = true;

        try
        {
            // The guard is cleared in finally even on this early return.
            if (!this.clientManager.IsRunning())
                return;

            BallanceStatistics ballanceStatistics = null;
            ClientStatistics clientStatistics = null;

            // The two fetches run in sequence on a pool thread, and the labels are only set after
            // the await returns to the UI thread.
            await Task.Run(async () =>
            {
                ballanceStatistics = await this.clientManager.Ballance().ConfigureAwait(false);
                clientStatistics = await this.clientManager.Statistics().ConfigureAwait(false);
            });

            this.lbl_BalanceLog.Text = string.Format("{0}$", ballanceStatistics.Ballance);
            // Scaled by 100 and shown with four decimals, e.g. 0.0123 becomes "1.2300".
            this.lbl_last30DayEarn.Text = string.Format("{0:n4}", ballanceStatistics.EarnLast30Days * 100d);
            // Total traffic in bytes divided by 1000 twice, giving decimal megabytes, e.g.
            // 2,500,000 bytes becomes "2.50MB".
            this.lbl_BytesLog.Text = string.Format("{0:n}MB", (clientStatistics.InboundTraffic + clientStatistics.OutgoingTraffic) / 1000L / 1000f);
        }
        catch
        {
        }
        finally
        {
            this.isRefreshing = false;
        }
    }

    /// <summary>
    /// Copies the setting into the switch only when the value differs, so the switch's change event
    /// doesn't fire for nothing.
    /// </summary>
    private void appSettings_AppSettingsChanged(object sender, SettingChangedEventArgs e)
    {
        if (e.SettingName() == ResourceStrings.GetString(-46328754) && this.appSettings.Accepting != this.switchButton.Accepting())
            this.switchButton.Accepting(this.appSettings.Accepting);
    }

    private void switchButton_AcceptingChanged(object sender, EventArgs e)
    {
        if (this.appSettings == null)
            return;

        // Unsubscribes around the write so the setting change doesn't come back through
        // appSettings_AppSettingsChanged.
        this.appSettings.RemoveAppSettingsChanged(new EventHandler<SettingChangedEventArgs>(this.appSettings_AppSettingsChanged));
        this.appSettings.Accepting = this.switchButton.Accepting();
        this.appSettings.AddAppSettingsChanged(new EventHandler<SettingChangedEventArgs>(this.appSettings_AppSettingsChanged));

        this.switchButton.SwitchOnText(this.switchButton.Accepting() ? "Accepted" : "Not accepted");
    }

    private void adButton_Click(object sender, EventArgs e) => Process.Start("http://ads.example/click.php");

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            this.appSettings.RemoveAppSettingsChanged(new EventHandler<SettingChangedEventArgs>(this.appSettings_AppSettingsChanged));
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.lblDataSent = new Label();
        this.bytesTransferred = new Label();
        this.ballance = new Label();
        this.lblLast30Days = new Label();
        this.lbl_last30DayEarn = new Label();
        this.lbl_BytesLog = new Label();
        this.lbl_BalanceLog = new Label();
        this.last30DaysEarning = new Label();
        this.label2 = new Label();
        this.switchButton = new SegmentItem();
        this.adButton = new RoundedButton();
        this.timer = new Timer(this.components);
        this.lblBillingHours = new Label();
        this.label_BillingHours = new Label();

        this.SuspendLayout();
        this.lblDataSent.AutoSize = true;
        this.lblDataSent.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Point);
        this.lblDataSent.ForeColor = Color.FromArgb(66, 80, 116);
        this.lblDataSent.Location = new Point(20, 85);
        this.lblDataSent.Name = "label1";
        this.lblDataSent.Size = new Size(63, 21);
        this.lblDataSent.TabIndex = 1;
        this.lblDataSent.Text = "Data send:";
        this.bytesTransferred.AutoSize = true;
        this.bytesTransferred.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point);
        this.bytesTransferred.ForeColor = Color.FromArgb(66, 80, 116);
        this.bytesTransferred.Location = new Point(150, 60);
        this.bytesTransferred.Name = "bytesTransferred";
        this.bytesTransferred.Size = new Size(98, 21);
        this.bytesTransferred.TabIndex = 2;
        this.bytesTransferred.Text = "bytes transferred";
        this.ballance.AutoSize = true;
        this.ballance.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point);
        this.ballance.ForeColor = Color.FromArgb(66, 80, 116);
        this.ballance.Location = new Point(20, 15);
        this.ballance.Name = "ballance";
        this.ballance.Size = new Size(55, 20);
        this.ballance.TabIndex = 3;
        this.ballance.Text = "Balance:";
        this.lblLast30Days.AutoSize = true;
        this.lblLast30Days.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Point);
        this.lblLast30Days.ForeColor = Color.FromArgb(66, 80, 116);
        this.lblLast30Days.Location = new Point(20, 115);
        this.lblLast30Days.Name = "last30DaysEarning";
        this.lblLast30Days.Size = new Size(87, 21);
        this.lblLast30Days.TabIndex = 4;
        this.lblLast30Days.Text = "Last 30 days:";

        this.lblBillingHours.AutoSize = true;
        this.lblBillingHours.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Point);
        this.lblBillingHours.ForeColor = Color.FromArgb(66, 80, 116);
        this.lblBillingHours.Location = new Point(20, 145);
        this.lblBillingHours.Name = "billing_hours";
        this.lblBillingHours.Size = new Size(126, 21);
        this.lblBillingHours.TabIndex = 13;
        this.lblBillingHours.Text = "Billing hours";
        this.lblBillingHours.Visible = false;

        this.last30DaysEarning.AutoSize = true;
        this.last30DaysEarning.ForeColor = Color.FromArgb(66, 80, 116);
        this.last30DaysEarning.Location = new Point(20, 36);
        this.last30DaysEarning.Name = "bytesTransferred";
        this.last30DaysEarning.Size = new Size(357, 15);
        this.last30DaysEarning.TabIndex = 5;
        this.last30DaysEarning.Text = "bytes transferred";
        this.label2.AutoSize = true;
        this.label2.ForeColor = Color.FromArgb(66, 80, 116);
        this.label2.Location = new Point(20, 161);
        this.label2.Name = "last30DaysEarning";
        this.label2.Size = new Size(357, 15);
        this.label2.TabIndex = 6;
        this.label2.Text = "bytes transferred";
        this.lbl_BytesLog.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point);
        this.lbl_BytesLog.ForeColor = Color.FromArgb(66, 80, 116);
        this.lbl_BytesLog.Location = new Point(155, 85);
        this.lbl_BytesLog.Name = "lbl_BytesLog";
        this.lbl_BytesLog.Size = new Size(222, 21);
        this.lbl_BytesLog.TabIndex = 9;
        this.lbl_BytesLog.Text = "0.00";
        this.lbl_BytesLog.TextAlign = ContentAlignment.TopRight;
        this.lbl_last30DayEarn.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point);
        this.lbl_last30DayEarn.ForeColor = Color.FromArgb(66, 80, 116);
        this.lbl_last30DayEarn.Location = new Point(155, 115);
        this.lbl_last30DayEarn.Name = "lbl_last30DayEarn";
        this.lbl_last30DayEarn.Size = new Size(222, 21);
        this.lbl_last30DayEarn.TabIndex = 10;
        this.lbl_last30DayEarn.Text = "0.00";
        this.lbl_last30DayEarn.TextAlign = ContentAlignment.TopRight;
        this.lbl_BalanceLog.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point);
        this.lbl_BalanceLog.ForeColor = Color.FromArgb(66, 80, 116);
        this.lbl_BalanceLog.Location = new Point(155, 15);
        this.lbl_BalanceLog.Name = "lbl_BalanceLog";
        this.lbl_BalanceLog.Size = new Size(222, 21);
        this.lbl_BalanceLog.TabIndex = 8;
        this.lbl_BalanceLog.Text = "0.00";
        this.lbl_BalanceLog.TextAlign = ContentAlignment.TopRight;

        this.label_BillingHours.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point);
        this.label_BillingHours.ForeColor = Color.FromArgb(66, 80, 116);
        this.label_BillingHours.Location = new Point(155, 145);
        this.label_BillingHours.Name = "label_BillingHours";
        this.label_BillingHours.Size = new Size(222, 21);
        this.label_BillingHours.TabIndex = 14;
        this.label_BillingHours.Text = "0.00";
        this.label_BillingHours.TextAlign = ContentAlignment.TopRight;
        this.label_BillingHours.Visible = false;

        this.switchButton.BackColor1(Color.FromArgb(234, 239, 242));
        this.switchButton.DiscTextOffOffset(0f);
        this.switchButton.DiscBackColor1(Color.FromArgb(0, 123, 232));
        this.switchButton.DiscImage(ImageResources.GetRestoreGreyHover());
        this.switchButton.SwitchOnText("Accepted");
        this.switchButton.PressLevel(0f);
        this.switchButton.DiscTextOffColor1(Color.FromArgb(166, 174, 194));
        this.switchButton.HoverLevel(0f);
        this.switchButton.DiscTextOnImage(ImageResources.GetRestoreWhite());
        this.switchButton.State(ItemState.Normal);
        this.switchButton.Accepting(true);
        this.switchButton.Value(true);
        this.switchButton.SwitchVisible(false);
        this.switchButton.Location = new Point(20, 228);
        this.switchButton.Name = "switchButton";
        this.switchButton.BackColor2(Color.Empty);
        this.switchButton.Size = new Size(357, 42);
        this.switchButton.TabIndex = 11;
        this.switchButton.AddAcceptingChanged(new EventHandler<EventArgs>(this.switchButton_AcceptingChanged));
        this.adButton.FillImage(null);
        this.adButton.BackColor = Color.FromArgb(107, 89, 177);
        this.adButton.BorderColor(Color.Empty);
        this.adButton.Text("WASTED HOSTING?");
        this.adButton.PressLevel(0f);
        this.adButton.TextColor(Color.White);
        this.adButton.HoverLevel(0f);
        this.adButton.HoverImage(null);
        this.adButton.Location = new Point(20, 186);
        this.adButton.Name = "adButton";
        this.adButton.Size = new Size(357, 36);
        this.adButton.TabIndex = 12;
        this.adButton.Click += new EventHandler(this.adButton_Click);
        this.timer.Enabled = true;
        this.timer.Interval = 3000;
        this.timer.Tick += new EventHandler(this.timer_Tick);
        this.AutoScaleDimensions = new SizeF(7f, 15f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        this.Controls.Add(this.label_BillingHours);
        this.Controls.Add(this.lblBillingHours);
        this.Controls.Add(this.adButton);
        this.Controls.Add(this.switchButton);
        this.Controls.Add(this.lbl_last30DayEarn);
        this.Controls.Add(this.lbl_BytesLog);
        this.Controls.Add(this.lbl_BalanceLog);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.last30DaysEarning);
        this.Controls.Add(this.lblLast30Days);
        this.Controls.Add(this.ballance);
        this.Controls.Add(this.bytesTransferred);
        this.Controls.Add(this.lblDataSent);
        this.Name = ResourceStrings.GetString(-46325825);
        this.Size = new Size(400, 275);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
