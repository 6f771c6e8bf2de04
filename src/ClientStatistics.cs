namespace Base.Client
{
    /// <summary>
    /// Traffic in bytes as the API's "statistics" call returns it in JSON.
    /// </summary>
    public sealed class ClientStatistics
    {
        public long InboundTraffic { get; set; }

        public long OutgoingTraffic { get; set; }
    }
}
