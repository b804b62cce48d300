/*
 * A typed wrapper over ApplicationSettingsBase. Each property reads and writes the base indexer
 * under its own name, and the attributes make it user-scoped with the given defaults.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace brineRex.Properties
{
    /// <summary>
    /// Window and recent-file state kept between runs in the user's settings file.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// A single synchronized instance is shared through Default, so every access goes through a
        /// locking wrapper.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The default "0" is converted to ushort when the setting is first read.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public ushort CurrentLayout
        {
            // The cast unboxes, so the stored value must really be a ushort.
            get { return (ushort)this["CurrentLayout"]; }
            set { this["CurrentLayout"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool CurrentTopMostForm
        {
            get { return (bool)this["CurrentTopMostForm"]; }
            set { this["CurrentTopMostForm"] = value; }
        }

        /// <summary>
        /// No default value is given here, so this collection may be null until a value has been
        /// assigned.
        /// </summary>
        [UserScopedSetting]
        public StringCollection OpenFBX
        {
            get { return (StringCollection)this["OpenFBX"]; }
            set { this["OpenFBX"] = value; }
        }

        [UserScopedSetting]
        public StringCollection OpenFBX_Anim
        {
            get { return (StringCollection)this["OpenFBX_Anim"]; }
            set { this["OpenFBX_Anim"] = value; }
        }

        [UserScopedSetting]
        public StringCollection OpenProject
        {
            get { return (StringCollection)this["OpenProject"]; }
            set { this["OpenProject"] = value; }
        }
    }
}
