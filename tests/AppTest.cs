using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: before the program's AppContext is first built, points the API address at a
/// local server and the data folder at a fresh temporary folder, and makes cross-thread control
/// access throw; then helps drive the main window.
/// </summary>
public abstract class AppTest : IDisposable
{
    protected static readonly Dictionary<string, byte[]> Served = new Dictionary<string, byte[]>();
    private static readonly string address;
    private static HttpListener listener;

    private Form window;

    static AppTest()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        Environment.SetEnvironmentVariable("VALTALIA_API", address);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "valtalia-tests-" + Guid.NewGuid())).FullName);
        StartServer();
        // As under a debugger: touching a control from another thread throws.
        Control.CheckForIllegalCrossThreadCalls = true;
    }

    protected static void Serve(string name, string text)
    {
        lock (Served)
            Served[name] = Encoding.UTF8.GetBytes(text);
    }

    protected static void StartServer()
    {
        if (listener != null)
            return;
        listener = new HttpListener();
        listener.Prefixes.Add(address);
        listener.Start();
        HttpListener current = listener;
        Task.Run(async () =>
        {
            while (current.IsListening)
            {
                HttpListenerContext context;
                try { context = await current.GetContextAsync(); }
                catch { return; }
                byte[] body;
                lock (Served)
                    Served.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out body);
                context.Response.StatusCode = body == null ? 404 : 200;
                if (body != null)
                    context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        });
    }

    protected static void StopServer()
    {
        listener.Close();
        listener = null;
    }

    /// <summary>
    /// The window as Program builds it, shown, with the client service started as Program starts it.
    /// </summary>
    protected MainContainer ShowMainWindow()
    {
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        AppContext.Instance().ClientService().Start();
        this.window = Program.CreateMainWindow();
        this.window.Show();
        Application.DoEvents();
        return this.window.Controls.OfType<MainContainer>().Single();
    }

    protected static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

    /// <summary>
    /// Calls a control's protected event method (OnClick, OnMouseDown...), as a user's action does.
    /// </summary>
    protected static void Raise(Control control, string method, EventArgs e) =>
        typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });

    /// <summary>
    /// Pumps the window's messages until the condition holds or ten seconds pass.
    /// </summary>
    protected static bool WaitFor(Func<bool> condition)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(10);
        while (!condition() && DateTime.UtcNow < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return condition();
    }

    public void Dispose()
    {
        this.window?.Dispose();
        AppContext.Instance().Settings().Shared().Accepting = true;
    }
}
