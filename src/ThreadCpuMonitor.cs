using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Base;
using Microsoft.Diagnostics.Runtime;

/// <summary>
/// Every 30 seconds, checks this process's CPU share and, if it is above half of all cores, writes
/// managed stack traces of every thread to the log.
/// </summary>
internal sealed class ThreadCpuMonitor
{
    Process _proc;
    Timer _tmr;
    ClientService _log;
    TimeSpan _prevCpuTime;
    DateTime _prevTime;
    int _cpuCount;



    public ThreadCpuMonitor(ClientService _log)
    {
        _cpuCount = Environment.ProcessorCount;
        this._log = _log;
    }

    /// <summary>
    /// The first baseline is taken here, so the first tick measures the 30 seconds since Start.
    /// </summary>
    public void Start()
    {
        _proc = Process.GetCurrentProcess();
        _prevCpuTime = _proc.TotalProcessorTime;
        _prevTime = DateTime.UtcNow;
        _tmr = new Timer(OnTimer, null, 30000, 30000);
    }

    void OnTimer(object state)
    {
        var curCpuTime = _proc.TotalProcessorTime;
        var curTime = DateTime.UtcNow;
        var deltaCpuTime = curCpuTime - _prevCpuTime;
        var deltaTime = curTime - _prevTime;
        _prevTime = curTime;
        _prevCpuTime = curCpuTime;
        // CPU time over wall time, divided by core count. For example, 40 s CPU in 30 s on 2 cores
        // is about 0.67, which gets logged.
        if (!((deltaCpuTime.TotalSeconds / deltaTime.TotalSeconds) / _cpuCount > 0.5))
            return;

        try
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("Abnormal number of CPU used: " + _cpuCount.ToString());
            // Attaches to its own process without suspending it, so the threads keep running while
            // the stacks are read.
            using (var target = DataTarget.AttachToProcess(Process.GetCurrentProcess().Id, false))
            {
                // Uses only the first CLR loaded in the process.
                foreach (var thread in target.ClrVersions.First().CreateRuntime().Threads)
                {
                    // Frames with no resolved method are dropped, and a thread left with no frames
                    // is skipped entirely.
                    var callStack = thread.EnumerateStackTrace(false).Where(frame => frame.Method != null).ToList();
                    if (callStack.Count > 0)
                    {
                        sb.AppendFormat("Managed thread ID: {0} / OS thread ID (timeout id) {1} Alive: {2} Background: {3}", thread.ManagedThreadId, thread.OSThreadId, thread.IsAlive, thread.IsBackground);
                        foreach (var frame in callStack)
                        {
                            sb.AppendFormat("     {0}", frame.Method.ToString());
                        }
                    }
                }
            }
            _log.Log(Base.LogSeverityLevel.Error, "PrivateAnalyzerHighThreadCount: Information \n\r" + sb.ToString());
        }
        catch (Exception _ex)
        {
            _log.Log(Base.LogSeverityLevel.Error, "PrivateaRuntimeAnalyzerException: Exception" + _ex);
        }
    }

    /// <summary>
    /// Stop before Start throws, because the timer is only created in Start.
    /// </summary>
    public void Stop()
    {
        _tmr.Dispose();
    }

}
