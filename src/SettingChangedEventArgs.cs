using System;

namespace ClientApp.Internals
{
    public sealed class SettingChangedEventArgs : EventArgs
    {
        private readonly string settingName;

        public SettingChangedEventArgs(string settingName)
        {
            this.settingName = settingName;
        }

        public string SettingName() => this.settingName;
    }
}
