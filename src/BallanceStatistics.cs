namespace Base.Client
{
    /// <summary>
    /// The account's figures as the API's "balance" call returns them in JSON.
    /// </summary>
    public sealed class BallanceStatistics
    {
        public decimal Ballance { get; set; }

        public double EarnLast30Days { get; set; }
    }
}
