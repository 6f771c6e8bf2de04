using ClientApp.Internals;

/// <summary>
/// The program's one client service and settings, shared by every page.
/// </summary>
public sealed class AppContext
{
    private static readonly AppContext instance = new AppContext();

    private readonly SettingsProvider settings = new SettingsProvider();
    private readonly ClientService clientService;

    private AppContext()
    {
        this.clientService = new ClientService(this.settings.ApiAddress());
    }

    public static AppContext Instance() => instance;

    public ClientService ClientService() => this.clientService;

    public SettingsProvider Settings() => this.settings;
}
