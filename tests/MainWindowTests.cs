using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClientApp.Internals;
using Xunit;

public sealed class MainWindowTests : AppTest
{
    private static AppSettings settings => AppContext.Instance().Settings().Shared();

    private static string SwitchText(SegmentItem item) =>
        (string)typeof(SegmentItem).GetField("switchOnText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);

    [Fact]
    public void StartShowsTheDashboard()
    {
        MainContainer container = ShowMainWindow();

        Assert.IsType<BalanceView>(container.CurrentPage());
        Assert.True(container.CurrentPage().Visible);
    }

    [Fact]
    public void MenuTilesSwitchPages()
    {
        MainContainer container = ShowMainWindow();
        PageBase dashboard = container.CurrentPage();
        SegmentItem valtalia = Find<SegmentItem>(container, "mainPage");
        SegmentItem client = Find<SegmentItem>(container, "dataTransferPage");

        Raise(client, "OnClick", EventArgs.Empty);
        Assert.IsType<SettingsForm>(container.CurrentPage());
        Assert.True(container.CurrentPage().Visible);
        Assert.False(dashboard.Visible);
        Assert.True(client.Accepting());
        Assert.False(valtalia.Accepting());

        Raise(valtalia, "OnClick", EventArgs.Empty);
        Assert.Same(dashboard, container.CurrentPage());
        Assert.True(dashboard.Visible);
        Assert.False(client.Accepting());

        // A second click on the selected tile keeps it selected and its page shown.
        Raise(valtalia, "OnClick", EventArgs.Empty);
        Assert.True(valtalia.Accepting());
        Assert.Same(dashboard, container.CurrentPage());
        Assert.True(dashboard.Visible);
    }

    [Fact]
    public void SwitchFlipsAcceptingAndFollowsTheSetting()
    {
        SegmentItem switchButton = Find<SegmentItem>(ShowMainWindow(), "switchButton");

        Raise(switchButton, "OnClick", EventArgs.Empty);
        Assert.False(settings.Accepting);
        Assert.Equal("Not accepted", SwitchText(switchButton));
        Raise(switchButton, "OnClick", EventArgs.Empty);
        Assert.True(settings.Accepting);
        Assert.Equal("Accepted", SwitchText(switchButton));

        settings.Accepting = false;
        Assert.False(switchButton.Accepting());
        Assert.Equal("Not accepted", SwitchText(switchButton));
    }

    [Fact]
    public void SettingsCheckBoxIsBoundToAccepting()
    {
        MainContainer container = ShowMainWindow();
        CheckBox checkBox = Find<CheckBox>(container, "acceptingCheckBox");
        SegmentItem switchButton = Find<SegmentItem>(container, "switchButton");
        Assert.True(checkBox.Checked);

        Raise(checkBox, "OnClick", EventArgs.Empty);
        Assert.False(settings.Accepting);
        Assert.False(switchButton.Accepting());

        settings.Accepting = true;
        Assert.True(checkBox.Checked);
    }

    [Fact]
    public void DashboardShowsTheServersFiguresAndKeepsThemWhenItIsGone()
    {
        Serve("balance", "{\"Ballance\": 12.34, \"EarnLast30Days\": 0.0123}");
        Serve("statistics", "{\"InboundTraffic\": 1500000, \"OutgoingTraffic\": 1000000}");
        MainContainer container = ShowMainWindow();
        Label balance = Find<Label>(container, "lbl_BalanceLog");
        Label dataSent = Find<Label>(container, "lbl_BytesLog");
        Label earned = Find<Label>(container, "lbl_last30DayEarn");

        Assert.True(WaitFor(() => balance.Text == "12.34$"));
        Assert.Equal("2.50MB", dataSent.Text);
        Assert.Equal("1.2300", earned.Text);
        // Each figure stands on its caption's row.
        Func<string, int> captionTop = text => container.CurrentPage().Controls.OfType<Label>().Single(label => label.Text == text).Top;
        Assert.Equal(balance.Top, captionTop("Balance:"));
        Assert.Equal(dataSent.Top, captionTop("Data send:"));
        Assert.Equal(earned.Top, captionTop("Last 30 days:"));

        StopServer();
        try
        {
            // Past one 3-second refresh with nothing answering.
            WaitFor(() => false);
            Assert.Equal("12.34$", balance.Text);
            Assert.Equal("2.50MB", dataSent.Text);
            Assert.Equal("1.2300", earned.Text);
        }
        finally
        {
            StartServer();
        }
    }

    [Fact]
    public void PressAndHoverRampToOneAndBack()
    {
        RoundedButton button = Find<RoundedButton>(ShowMainWindow(), "adButton");

        Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        Assert.True(WaitFor(() => button.PressLevel() == 1f));
        Raise(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        Assert.True(WaitFor(() => button.PressLevel() == 0f));

        Raise(button, "OnMouseEnter", EventArgs.Empty);
        Assert.True(WaitFor(() => button.HoverLevel() == 1f));
        Raise(button, "OnMouseLeave", EventArgs.Empty);
        Assert.True(WaitFor(() => button.HoverLevel() == 0f));
    }

    [Fact]
    public void PaintFollowsAcceptingPressAndHover()
    {
        MainContainer container = ShowMainWindow();
        SegmentItem switchButton = Find<SegmentItem>(container, "switchButton");
        RoundedButton adButton = Find<RoundedButton>(container, "adButton");
        Func<Control, int, int, Color> pixel = (control, x, y) =>
        {
            using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
                return bitmap.GetPixel(x, y);
            }
        };

        Assert.Equal(Color.FromArgb(0, 123, 232).ToArgb(), pixel(switchButton, 2, 2).ToArgb());
        switchButton.PressLevel(1f);
        switchButton.HoverLevel(1f);
        Assert.Equal(Color.FromArgb(0, 98, 185).ToArgb(), pixel(switchButton, 2, 2).ToArgb());
        settings.Accepting = false;
        Assert.Equal(Color.FromArgb(187, 191, 193).ToArgb(), pixel(switchButton, 2, 2).ToArgb());

        // Outside the rounded corner the button is white; inside, its fill.
        Assert.Equal(Color.White.ToArgb(), pixel(adButton, 0, 0).ToArgb());
        Assert.Equal(Color.FromArgb(107, 89, 177).ToArgb(), pixel(adButton, 3, adButton.Height / 2).ToArgb());
    }
}
