/*
 * Keeps four per-user lists of strings, each saved in binary form by the .NET application settings
 * system. Each property is a typed wrapper over the base class indexer, so reads and writes go to
 * the settings store and not to a field. Changes stay in memory until the base class's Save method
 * is called.
 */
using System.Collections.Generic;
using System.Configuration;

namespace DorveVia
{
    internal sealed class CAppSettings : ApplicationSettingsBase
    {
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("")]
        [SettingsSerializeAsAttribute(SettingsSerializeAs.Binary)]
        public List<string> SearchPaths
        {
            get
            {
                // The indexer key must match the property name exactly, because the base class
                // registers each setting under the name of its attributed property. A mismatch
                // throws at run time.
                return ((List<string>)(this["SearchPaths"]));
            }
            set
            {
                this["SearchPaths"] = value;
            }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("")]
        [SettingsSerializeAsAttribute(SettingsSerializeAs.Binary)]
        public List<string> SearchPatterns
        {
            get
            {
                return ((List<string>)(this["SearchPatterns"]));
            }
            set
            {
                this["SearchPatterns"] = value;
            }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("")]
        [SettingsSerializeAsAttribute(SettingsSerializeAs.Binary)]
        public List<string> ReplacementStrings
        {
            get
            {
                return ((List<string>)(this["ReplacementStrings"]));
            }
            set
            {
                this["ReplacementStrings"] = value;
            }
        }

        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("")]
        [SettingsSerializeAsAttribute(SettingsSerializeAs.Binary)]
        public List<string> SearchFilters
        {
            get
            {
                return ((List<string>)(this["SearchFilters"]));
            }
            set
            {
                this["SearchFilters"] = value;
            }
        }
    }
}
