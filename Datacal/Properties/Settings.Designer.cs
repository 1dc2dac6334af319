namespace Datacal.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator"+
        "", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
    public Settings() {
        }
        
    private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PrintLogoPath {
            get {
                return ((string)(this["PrintLogoPath"]));
            }
            set {
                this["PrintLogoPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AppLanguage {
            get {
                return ((string)(this["AppLanguage"]));
            }
            set {
                this["AppLanguage"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Datacal")]
        public string AppTitle {
            get {
                return ((string)(this["AppTitle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("..\\..\\Aide\\Fr\\DatacalFr.chm")]
        public string AppHelpFile {
            get {
                return ((string)(this["AppHelpFile"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DORTALIX")]
        public string CompanyName {
            get {
                return ((string)(this["CompanyName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Datacal")]
        public string AppExeName {
            get {
                return ((string)(this["AppExeName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/20" +
            "01/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>Calys 15" +
            "0</string>\r\n  <string>Calys 100</string>\r\n  <string>Calys 75</string>\r\n  <string>TC 6621" +
            "</string>\r\n  <string>TC 6622</string>\r\n  <string>TM 6602</string>\r\n  <string>TM 6612</stri" +
            "ng>\r\n  <string>TM 6630</string>\r\n  <string>Calys 60IS, 80IS, 120IS</string>\r\n  <string>Ca" +
            "lys 1000</string>\r\n  <string>Calys 1200</string>\r\n  <string>Calys 1500</string>\r\n</ArrayOfS" +
            "tring>")]
        public global::System.Collections.Specialized.StringCollection InstrTitle {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstrTitle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/20" +
            "01/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>0</string" +
            ">\r\n  <string>1</string>\r\n  <string>2</string>\r\n  <string>3</string>\r\n  <string>4</string>\r" +
            "\n  <string>5</string>\r\n  <string>6</string>\r\n  <string>7</string>\r\n  <string>8</string>\r\n " +
            " <string>9</string>\r\n  <string>10</string>\r\n  <string>11</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstrModel {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstrModel"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/20" +
            "01/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>CALYS 150" +
            " !1500</string>\r\n  <string>CALYS 100 !1000</string>\r\n  <string>CALYS 75</string>\r\n  <stri" +
            "ng>TC 6621</string>\r\n  <string>TC 6622</string>\r\n  <string>TM 6602</string>\r\n  <string>TM" +
            " 6612</string>\r\n  <string>TM 6630</string>\r\n  <string>3925 3926 3120</string>\r\n  <string>C" +
            "ALYS 1000</string>\r\n  <string>CALYS 1200</string>\r\n  <string>CALYS 1500</string>\r\n</ArrayOf" +
            "String>")]
        public global::System.Collections.Specialized.StringCollection InstrIdent {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstrIdent"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DORTALIX SAS\r\nService Commercial\r\nBP 000\r\nF 00000 Exampleville Cedex\r\nEmail: sales" +
            "@vendor.example\r\nN° Azur: 0800 00 00 00\r\nFax: 01 00 00 00 00")]
        public string LicProviderInfo {
            get {
                return ((string)(this["LicProviderInfo"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FlagDisplayInstrumentName {
            get {
                return ((bool)(this["FlagDisplayInstrumentName"]));
            }
        }
    }
}
