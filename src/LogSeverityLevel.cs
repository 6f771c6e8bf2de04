namespace Base
{
    /// <summary>
    /// Severity of a line written through ClientService.Log.
    /// </summary>
    public enum LogSeverityLevel
    {
        Error
    }
}
