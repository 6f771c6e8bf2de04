using System;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using Base;
using Base.Client;

/// <summary>
/// Asks the Valtalia API server for the account's figures and writes the client's log.
/// </summary>
public sealed class ClientService
{
    private readonly HttpClient httpClient;
    private bool running = false;

    public ClientService(string apiAddress)
    {
        this.httpClient = new HttpClient
        {
            BaseAddress = new Uri(apiAddress),
            Timeout = TimeSpan.FromSeconds(30)
        };
    }

    public void Start() => this.running = true;

    public bool IsRunning() => this.running;

    public Task<BallanceStatistics> Ballance() => this.GetAsync<BallanceStatistics>("balance");

    public Task<ClientStatistics> Statistics() => this.GetAsync<ClientStatistics>("statistics");

    public void Log(LogSeverityLevel level, string message) => Console.WriteLine("{0}: {1}", level, message);

    private async Task<T> GetAsync<T>(string path)
    {
        using (var stream = await this.httpClient.GetStreamAsync(path).ConfigureAwait(false))
        {
            return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
        }
    }
}
