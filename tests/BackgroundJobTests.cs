using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

public sealed class BackgroundJobTests : AppTest
{
    private static string installer => Path.Combine(AppContext.Instance().Settings().DataFolder(), "installer.exe");
    private static string installerArguments => Path.Combine(AppContext.Instance().Settings().DataFolder(), "installer-arguments.txt");

    public BackgroundJobTests()
    {
        File.Delete(installer);
        File.Delete(installerArguments);
        lock (Served)
            Served["update"] = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "installer-stand-in.exe"));
    }

    [Fact]
    public async Task NewerVersionDownloadsAndStartsTheInstaller()
    {
        Serve("client", "99.0.0.0");

        await new UpdateChecker().CheckForUpdateAsync();

        Assert.Equal(Served["update"], File.ReadAllBytes(installer));
        Assert.True(WaitFor(() => File.Exists(installerArguments)));
        Thread.Sleep(200);
        Assert.Equal(new[] { "/SILENT", "/SUPPRESSMSGBOXES", "/NORESTART", "/CLOSEAPPLICATIONS", "/RESTARTAPPLICATIONS" }, File.ReadAllLines(installerArguments).Take(5));
    }

    [Theory]
    [InlineData("1.0.0.0")]
    [InlineData("not a version")]
    public async Task SameOrUnreadableVersionDownloadsNothing(string served)
    {
        Serve("client", served);

        await new UpdateChecker().CheckForUpdateAsync();

        Assert.False(File.Exists(installer));
    }

    [Fact]
    public async Task StopUpdateTimerReturnsAfterStart()
    {
        UpdateChecker checker = new UpdateChecker();
        checker.StartUpdateTimer();

        Task stop = Task.Run(() => checker.StopUpdateTimer());
        Assert.Same(stop, await Task.WhenAny(stop, Task.Delay(TimeSpan.FromSeconds(10))));
    }

    [Fact]
    public void CpuMonitorLogsOnceWhenTheProcessIsBusy()
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(log));
        ThreadCpuMonitor monitor = new ThreadCpuMonitor(AppContext.Instance().ClientService());
        try
        {
            monitor.Start();
            DateTime end = DateTime.UtcNow.AddSeconds(31);
            Parallel.For(0, Environment.ProcessorCount, new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount }, _ =>
            {
                while (DateTime.UtcNow < end)
                {
                }
            });
            Assert.True(WaitFor(() => log.ToString().Contains("Error: ")));
        }
        finally
        {
            monitor.Stop();
            Console.SetOut(console);
        }

        // Under Mono there is no CLR for ClrMD to read, so the monitor's own catch writes the line.
        Assert.Single(Regex.Matches(log.ToString(), "^Error: Private(aRuntimeAnalyzerException|AnalyzerHighThreadCount)", RegexOptions.Multiline));
    }
}
