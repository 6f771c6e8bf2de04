using System;
using System.Drawing;
using System.Windows.Forms;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        ClientService clientService = AppContext.Instance().ClientService();
        clientService.Start();
        ThreadCpuMonitor monitor = new ThreadCpuMonitor(clientService);
        monitor.Start();
        UpdateChecker updateChecker = new UpdateChecker();
        _ = updateChecker.CheckForUpdateAsync();
        updateChecker.StartUpdateTimer();

        Application.Run(CreateMainWindow());

        updateChecker.StopUpdateTimer();
        monitor.Stop();
    }

    /// <summary>
    /// The main window: a plain form filled by MainContainer.
    /// </summary>
    internal static Form CreateMainWindow()
    {
        Form window = new Form { Text = "Valtalia", ClientSize = new Size(400, 331) };
        window.Controls.Add(new MainContainer { Dock = DockStyle.Fill });
        return window;
    }
}
