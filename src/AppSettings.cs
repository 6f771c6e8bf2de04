using System;

namespace ClientApp.Internals
{
    /// <summary>
    /// Settings shared by the pages; a change of a value raises AppSettingsChanged with its name.
    /// </summary>
    public sealed class AppSettings
    {
        private bool accepting = true;

        private event EventHandler<SettingChangedEventArgs> appSettingsChanged;

        public bool Accepting
        {
            get => this.accepting;
            set
            {
                if (this.accepting == value)
                    return;

                this.accepting = value;
                this.appSettingsChanged?.Invoke(this, new SettingChangedEventArgs(ResourceStrings.GetString(-46328754)));
            }
        }

        public void AddAppSettingsChanged(EventHandler<SettingChangedEventArgs> handler) => this.appSettingsChanged += handler;

        public void RemoveAppSettingsChanged(EventHandler<SettingChangedEventArgs> handler) => this.appSettingsChanged -= handler;
    }
}
