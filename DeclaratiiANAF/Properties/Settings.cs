// The program's settings, in the form Visual Studio generates from Settings.settings. The
// defaults below match the <userSettings> and <applicationSettings> sections of App.config.

namespace DeclaratiiANAF.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// The Synchronized wrapper serializes access, so background workers and the UI thread can
        /// read the same instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Every form reads this one shared instance, so a value set in the settings dialog is
        /// visible at once, even before Save.
        /// </summary>
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The default is an empty string; Form_MAIN_Shown treats an empty value after Trim as the
        /// first start and opens the settings dialog.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CaleFolderDeclaratii
        {
            get
            {
                return ((string)(this["CaleFolderDeclaratii"]));
            }
            set
            {
                this["CaleFolderDeclaratii"] = value;
            }
        }

        /// <summary>
        /// Defaults to empty; the settings dialog saves it without checking that the folder exists.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CaleFolderDukIntegrator
        {
            get
            {
                return ((string)(this["CaleFolderDukIntegrator"]));
            }
            set
            {
                this["CaleFolderDukIntegrator"] = value;
            }
        }

        /// <summary>
        /// Holds a printer name as typed or chosen in the dialog; empty by default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImprimantaRecipisa
        {
            get
            {
                return ((string)(this["ImprimantaRecipisa"]));
            }
            set
            {
                this["ImprimantaRecipisa"] = value;
            }
        }

        /// <summary>
        /// Defaults to false; the dialog sets it from chk_ShowIDGhiseu.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowIDGhiseu
        {
            get
            {
                return ((bool)(this["ShowIDGhiseu"]));
            }
            set
            {
                this["ShowIDGhiseu"] = value;
            }
        }

        /// <summary>
        /// Defaults to false; the dialog sets it from chk_DescarcareAutomataRecipise.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DescarcareAutomataRecipise
        {
            get
            {
                return ((bool)(this["DescarcareAutomataRecipise"]));
            }
            set
            {
                this["DescarcareAutomataRecipise"] = value;
            }
        }

        /// <summary>
        /// Defaults to false; when set from the dialog it selects the OAuth2 token for e-Factura
        /// instead of the certificate.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseOauth2
        {
            get
            {
                return ((bool)(this["UseOauth2"]));
            }
            set
            {
                this["UseOauth2"] = value;
            }
        }

        /// <summary>
        /// It is application-scoped and has no setter, so the program can only read it; Save does
        /// not write it and the settings dialog does not offer it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("database=localhost:/var/lib/firebird/declaratii/declaratii.fdb;user=SYSDBA;password=masterkey;charset=UTF8;pooling=false")]
        public string ConnectionString
        {
            get
            {
                return ((string)(this["ConnectionString"]));
            }
        }
    }
}
