using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ClientApp.Internals;

internal sealed class UpdateChecker
{
    private HttpClient httpClient = new HttpClient
    {
        BaseAddress = new Uri(AppContext.Instance().Settings().ApiAddress()),
        Timeout = TimeSpan.FromSeconds(30)
    };
    
    private System.Threading.Timer updateTimer;
    
    private bool isChecking = false;

    private readonly object checkLock = new object();
    
    public Version GetCurrentVersion() => System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
    
    public void StartUpdateTimer() => updateTimer = new System.Threading.Timer(OnTimerTick, null, 60000, 60000);
    
    public void StopUpdateTimer()
    {
        updateTimer?.Dispose();
        while (isChecking)
        {
            Thread.Sleep(100);
        }
    }
    
    public async Task CheckForUpdateAsync()
    {
        lock (checkLock)
        {
            if (isChecking)
            {
                return;
            }
            isChecking = true;
        }
        try
        {
            var latestVersion = await FetchVersionAsync("version").ConfigureAwait(false);
            if (latestVersion != null && latestVersion > GetCurrentVersion())
            {
                await DownloadUpdateAsync().ConfigureAwait(false);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
        }
        finally
        {
            isChecking = false;
        }
    }
    
    public async void CheckForUpdate()
    {
        lock (checkLock)
        {
            if (isChecking)
            {
                return;
            }
            isChecking = true;
        }
        try
        {
            var latestVersion = await FetchVersionAsync("version").ConfigureAwait(false);
            if (latestVersion != null && latestVersion > GetCurrentVersion())
            {
                await DownloadUpdateAsync().ConfigureAwait(false);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
        }
        finally
        {
            isChecking = false;
        }
    }
    
    public async Task DownloadUpdateAsync()
    {
        using (var response = await httpClient.GetAsync("update", HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
        {
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadAsByteArrayAsync();
                var installerPath = Path.Combine(AppContext.Instance().Settings().DataFolder(), "installer.exe");
                using (var stream = File.Create(installerPath))
                {
                    stream.Write(data, 0, data.Length);
                }
                Process.Start(installerPath, "/SILENT /SUPPRESSMSGBOXES /NORESTART /CLOSEAPPLICATIONS /RESTARTAPPLICATIONS /RESTARTAPPLICATIONS=\"" + Application.StartupPath + "\\Valtalia.exe\"");
            }
        }
    }
    
    private async Task<Version> FetchVersionAsync(string app)
    {
        try
        {
            using (var response = await httpClient.GetAsync("client?app=" + app).ConfigureAwait(false))
            {
                if (response.IsSuccessStatusCode)
                {
                    var text = await response.Content.ReadAsStringAsync();
                    Version.TryParse(text, out Version version);
                    return version;
                }
            }
        }
        catch
        {
        }
        return null;
    }
    
    private void OnTimerTick(object state) => CheckForUpdate();
}
