namespace SharedParametersCheck.Properties
{
    using System.Collections.Specialized;
    using System.Configuration;

    /// <summary>
    /// The user settings that MainForm restores on load and saves on closing. The defaults give
    /// the designer's layout.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        static Settings mDefault = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return mDefault; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1012")]
        public int Width
        {
            get { return (int)this["Width"]; }
            set { this["Width"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("741")]
        public int Height
        {
            get { return (int)this["Height"]; }
            set { this["Height"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("231")]
        public int SplitterDistance
        {
            get { return (int)this["SplitterDistance"]; }
            set { this["SplitterDistance"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Folder
        {
            get { return (string)this["Folder"]; }
            set { this["Folder"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SubFolders
        {
            get { return (bool)this["SubFolders"]; }
            set { this["SubFolders"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ProjectBased
        {
            get { return (bool)this["ProjectBased"]; }
            set { this["ProjectBased"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IgnoreBackupFiles
        {
            get { return (bool)this["IgnoreBackupFiles"]; }
            set { this["IgnoreBackupFiles"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><string>Name\t200</string><string>Sub Folder\t200</string><string>Shared Param Count\t200</string><string>Date\t200</string><string>Size\t200</string></ArrayOfString>")]
        public StringCollection FilesColumnWidths
        {
            get { return (StringCollection)this["FilesColumnWidths"]; }
            set { this["FilesColumnWidths"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><string>File Name\t200</string><string>Name\t210</string><string>Type\t50</string><string>GUID\t100</string><string>Element Count\t50</string><string>On What\t200</string></ArrayOfString>")]
        public StringCollection ResultsColumnWidths
        {
            get { return (StringCollection)this["ResultsColumnWidths"]; }
            set { this["ResultsColumnWidths"] = value; }
        }
    }
}
