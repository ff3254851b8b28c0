namespace PelreVik.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0"), CompilerGenerated]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings) SettingsBase.Synchronized(new Settings()));

        [DebuggerNonUserCode, UserScopedSetting, DefaultSettingValue("143")]
        public int ApActivationC
        {
            get
            {
                return (int) this["ApActivationC"];
            }
            set
            {
                this["ApActivationC"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("143")]
        public int ApActivationM
        {
            get
            {
                return (int) this["ApActivationM"];
            }
            set
            {
                this["ApActivationM"] = value;
            }
        }

        [DefaultSettingValue("143"), DebuggerNonUserCode, UserScopedSetting]
        public int ApDeactivationC
        {
            get
            {
                return (int) this["ApDeactivationC"];
            }
            set
            {
                this["ApDeactivationC"] = value;
            }
        }

        [DefaultSettingValue("143"), UserScopedSetting, DebuggerNonUserCode]
        public int ApDeactivationM
        {
            get
            {
                return (int) this["ApDeactivationM"];
            }
            set
            {
                this["ApDeactivationM"] = value;
            }
        }

        [DefaultSettingValue("60"), UserScopedSetting, DebuggerNonUserCode]
        public int ApDelay
        {
            get
            {
                return (int) this["ApDelay"];
            }
            set
            {
                this["ApDelay"] = value;
            }
        }

        [DefaultSettingValue("60"), DebuggerNonUserCode, UserScopedSetting]
        public int ApDuration
        {
            get
            {
                return (int) this["ApDuration"];
            }
            set
            {
                this["ApDuration"] = value;
            }
        }

        [DefaultSettingValue("68"), DebuggerNonUserCode, UserScopedSetting]
        public int ApID
        {
            get
            {
                return (int) this["ApID"];
            }
            set
            {
                this["ApID"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("79")]
        public int ApFlagK
        {
            get
            {
                return (int) this["ApFlagK"];
            }
            set
            {
                this["ApFlagK"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("55")]
        public int ApText
        {
            get
            {
                return (int) this["ApText"];
            }
            set
            {
                this["ApText"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("66")]
        public int ApZoneK
        {
            get
            {
                return (int) this["ApZoneK"];
            }
            set
            {
                this["ApZoneK"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("63")]
        public int ApZoneA
        {
            get
            {
                return (int) this["ApZoneA"];
            }
            set
            {
                this["ApZoneA"] = value;
            }
        }

        [UserScopedSetting, DefaultSettingValue("True"), DebuggerNonUserCode]
        public bool AutoSaveSelectedPath
        {
            get
            {
                return (bool) this["AutoSaveSelectedPath"];
            }
            set
            {
                this["AutoSaveSelectedPath"] = value;
            }
        }

        [UserScopedSetting, DefaultSettingValue("36"), DebuggerNonUserCode]
        public int AvId
        {
            get
            {
                return (int) this["AvId"];
            }
            set
            {
                this["AvId"] = value;
            }
        }

        [UserScopedSetting, DefaultSettingValue("48"), DebuggerNonUserCode]
        public int AvIgnoreTime
        {
            get
            {
                return (int) this["AvIgnoreTime"];
            }
            set
            {
                this["AvIgnoreTime"] = value;
            }
        }

        [DefaultSettingValue("50"), DebuggerNonUserCode, UserScopedSetting]
        public int AvSchema
        {
            get
            {
                return (int) this["AvSchema"];
            }
            set
            {
                this["AvSchema"] = value;
            }
        }

        [UserScopedSetting, DefaultSettingValue("154"), DebuggerNonUserCode]
        public int AvThreshold1
        {
            get
            {
                return (int) this["AvThreshold1"];
            }
            set
            {
                this["AvThreshold1"] = value;
            }
        }

        [DefaultSettingValue("154"), UserScopedSetting, DebuggerNonUserCode]
        public int AvThreshold2
        {
            get
            {
                return (int) this["AvThreshold2"];
            }
            set
            {
                this["AvThreshold2"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("142")]
        public int AvText
        {
            get
            {
                return (int) this["AvText"];
            }
            set
            {
                this["AvText"] = value;
            }
        }

        [DefaultSettingValue("154"), UserScopedSetting, DebuggerNonUserCode]
        public int AvFireResetFlag
        {
            get
            {
                return (int) this["AvFireResetFlag"];
            }
            set
            {
                this["AvFireResetFlag"] = value;
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue("48"), UserScopedSetting]
        public int AvRecalc
        {
            get
            {
                return (int) this["AvRecalc"];
            }
            set
            {
                this["AvRecalc"] = value;
            }
        }

        [DefaultSettingValue("47"), DebuggerNonUserCode, UserScopedSetting]
        public int AvOffPowerLenght
        {
            get
            {
                return (int) this["AvOffPowerLenght"];
            }
            set
            {
                this["AvOffPowerLenght"] = value;
            }
        }

        [DefaultSettingValue("83"), UserScopedSetting, DebuggerNonUserCode]
        public int AvType
        {
            get
            {
                return (int) this["AvType"];
            }
            set
            {
                this["AvType"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("155")]
        public int AvNorm
        {
            get
            {
                return (int) this["AvNorm"];
            }
            set
            {
                this["AvNorm"] = value;
            }
        }

        [DefaultSettingValue("65"), UserScopedSetting, DebuggerNonUserCode]
        public int AvZone
        {
            get
            {
                return (int) this["AvZone"];
            }
            set
            {
                this["AvZone"] = value;
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue("report_"), UserScopedSetting]
        public string BeginNameReport
        {
            get
            {
                return (string) this["BeginNameReport"];
            }
            set
            {
                this["BeginNameReport"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("")]
        public string ConfigPath
        {
            get
            {
                return (string) this["ConfigPath"];
            }
            set
            {
                this["ConfigPath"] = value;
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue(""), UserScopedSetting]
        public string ConfigPathLCD
        {
            get
            {
                return (string) this["ConfigPathLCD"];
            }
            set
            {
                this["ConfigPathLCD"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("")]
        public string ConnectionPort
        {
            get
            {
                return (string) this["ConnectionPort"];
            }
            set
            {
                this["ConnectionPort"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("False")]
        public bool DoLog
        {
            get
            {
                return (bool) this["DoLog"];
            }
            set
            {
                this["DoLog"] = value;
            }
        }

        [DefaultSettingValue("True"), UserScopedSetting, DebuggerNonUserCode]
        public bool DoUserLog
        {
            get
            {
                return (bool) this["DoUserLog"];
            }
            set
            {
                this["DoUserLog"] = value;
            }
        }

        [UserScopedSetting, DefaultSettingValue("False"), DebuggerNonUserCode]
        public bool EncryptConfig
        {
            get
            {
                return (bool) this["EncryptConfig"];
            }
            set
            {
                this["EncryptConfig"] = value;
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue(""), UserScopedSetting]
        public string LogNameTemplate
        {
            get
            {
                return (string) this["LogNameTemplate"];
            }
            set
            {
                this["LogNameTemplate"] = value;
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue(""), UserScopedSetting]
        public string LogPath
        {
            get
            {
                return (string) this["LogPath"];
            }
            set
            {
                this["LogPath"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("10")]
        public decimal LogFilesCount
        {
            get
            {
                return (decimal) this["LogFilesCount"];
            }
            set
            {
                this["LogFilesCount"] = value;
            }
        }

        [DefaultSettingValue("1024"), UserScopedSetting, DebuggerNonUserCode]
        public decimal LogFileSize
        {
            get
            {
                return (decimal) this["LogFileSize"];
            }
            set
            {
                this["LogFileSize"] = value;
            }
        }

        [UserScopedSetting, DefaultSettingValue(""), DebuggerNonUserCode]
        public string ReportPathTextBox
        {
            get
            {
                return (string) this["ReportPathTextBox"];
            }
            set
            {
                this["ReportPathTextBox"] = value;
            }
        }

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting, DefaultSettingValue(""), DebuggerNonUserCode]
        public string UserLogLCDPath
        {
            get
            {
                return (string) this["UserLogLCDPath"];
            }
            set
            {
                this["UserLogLCDPath"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("")]
        public string UserLogPath
        {
            get
            {
                return (string) this["UserLogPath"];
            }
            set
            {
                this["UserLogPath"] = value;
            }
        }

        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e)
        {
        }

        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
