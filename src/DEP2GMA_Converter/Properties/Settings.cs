using System.Configuration;

namespace DEP2GMA_Converter.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono saves a setting that was not set since it was loaded as an empty value, so the
            // default "1" of mainConsoleMacro came back empty. Setting each value keeps them all.
            SettingsSaving += (sender, e) =>
            {
                foreach (SettingsProperty property in Properties)
                    this[property.Name] = this[property.Name];
            };
        }
    }
}
