using System;
using System.IO;

namespace ClientApp.Internals
{
    /// <summary>
    /// Holds the shared AppSettings, the data folder and the API server's address.
    /// </summary>
    public sealed class SettingsProvider
    {
        private readonly AppSettings shared = new AppSettings();

        public AppSettings Shared() => this.shared;

        /// <summary>
        /// LocalApplicationData/Valtalia, created when it is missing.
        /// </summary>
        public string DataFolder()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Valtalia");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The environment variable VALTALIA_API, else the production server.
        /// </summary>
        public string ApiAddress() => Environment.GetEnvironmentVariable("VALTALIA_API") ?? "https://api.valtalia.example/";
    }
}
