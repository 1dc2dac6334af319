/*
 * Starts the application: Main loads resources, reads the command line and application settings,
 * sets the thread culture, derives the title, company name, registry paths and help file, builds
 * the instrument type list and checks the licence before running the main form. Static fields keep
 * this state for the rest of the program behind read-only properties. When no licence can be read,
 * CreateTemporaryLicence runs an elevated helper and reads the licence again. If that also fails,
 * an about box lets the user record or request a licence, and Main returns unless recording
 * succeeds. The registry helpers read and write values under per-user and per-machine paths built
 * from the company name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Diagnostics;
using System.Reflection;
using Datacal.Properties;
using AoipInstrLib;
using Microsoft.Win32;

namespace Datacal
{
    static class DatacalApp
    {
        public const string CONFIG_FILE_EXTENSION       = "dcc";
        public const string BURST_FILE_EXTENSION        = "dcb";
        public const string EXPORT_EXCEL_FILE_EXTENSION = "csv";
        public const string EXPORT_TEXT_FILE_EXTENSION  = "txt";

        /// <summary>
        /// Starting registry paths, replaced in Main once the company name is known; calls made
        /// before that use these values.
        /// </summary>
        public static string HKEY_USER_REGISTRY_PATH = @"Software\AOIP\Datacal";
        public static string HKEY_LMACHINE_REGISTRY_PATH = @"Software\AOIP\Datacal";
        static string _title;
        static string _companyName;
        static string _licProviderInfo;
        static string _helpFile;
        static string _docFileToOpen;
        static bool _autoConnect;

        static DatacalForm mainForm;
        static List<DatacalDoc> _documentsList;

        static ResourceManager _resourceFile;
 

        static List<InstrType> _instrTypeList;
        static DatacalLic dLicence;

        public static DatacalForm MainForm
        {
            get { return mainForm; }
        }

        public static List<DatacalDoc> DocumentsList
        {
            get { return _documentsList; }
            set { _documentsList = value; }
        }

        public static string Title
        {
            get { return _title; }
        }
        public static string CompanyName
        {
            get { return _companyName; }
        }
        public static string LicProviderInfo
        {
            get { return _licProviderInfo; }
        }

        public static string HelpFile
        {
            get { return _helpFile; }
        }

        public static string DocFileToOpen
        {
            get { return _docFileToOpen; }
        }

        public static bool AutoConnect
        {
            get { return _autoConnect; }
        }


        public static ResourceManager ResourceFile
        {
            get { return _resourceFile; }
        }

        public static List<InstrType> InstrTypeList
        {
            get { return _instrTypeList; }
        }

        public static DatacalLic DLicence
        {
            get { return dLicence; }
        }



        #region Paragraphe_PUBLIQUE_Assembly_liees
        /// <summary>
        /// Turns a full assembly name into a file name by keeping the text before the first comma,
        /// so a name with version and culture parts gives "Name.dll". LoadFrom resolves that
        /// relative name against the process's current directory.
        /// </summary>
        static public Assembly LoadComponentAssembly(object sender, ResolveEventArgs args)
        {
            String assemblyName = args.Name.Substring(0, args.Name.IndexOf(','));

            String dllName = assemblyName + ".dll";

            return Assembly.LoadFrom(dllName);
        }
        #endregion

        [STAThread]
        static void Main(string[] args)
        {


            // Created first because the title, company name and exe name fall back to strings from
            // this resource set.
            _resourceFile = new ResourceManager("Datacal.Resource", Assembly.GetExecutingAssembly());
            DocumentsList = new List<DatacalDoc>();
            dLicence = new DatacalLic();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            _docFileToOpen = "";
            _autoConnect = false;
            // The first argument is a document path and the second may be "-connect" in any letter
            // case, e.g. "file.dcc -Connect" sets auto connect; any other second argument is
            // ignored and further arguments are not read.
            if (args.Length > 0)
            {
                _docFileToOpen = args[0];
                if (args.Length > 1)
                {
                    string option = args[1].ToUpperInvariant();
                    if (option == "-CONNECT")
                        _autoConnect = true;
                }
            }


            CultureInfo culSettingsApp, uiSettingsApp;
            // An empty AppLanguage leaves the system culture in place. Passing false ignores user
            // overrides of that culture. This step must come before the help file choice, which
            // reads the culture name.
            if(Settings.Default.AppLanguage.Length != 0)
            {
                culSettingsApp = new CultureInfo(Settings.Default.AppLanguage, false);
                uiSettingsApp = new CultureInfo(Settings.Default.AppLanguage, false);
                Thread.CurrentThread.CurrentCulture  = culSettingsApp;
                Thread.CurrentThread.CurrentUICulture = uiSettingsApp;
            }

            if(Settings.Default.AppTitle.Length != 0)
            {
                _title = Settings.Default.AppTitle;
            }
            else
            {
                _title = _resourceFile.GetString("IDS_PRODUCT_NAME");
            }

            if(Settings.Default.CompanyName.Length != 0)
            {
                _companyName = Settings.Default.CompanyName;
            }
            else
            {
                _companyName = _resourceFile.GetString("IDS_COMPANY_NAME");
            }

            if (Settings.Default.LicProviderInfo.Length != 0)
            {
                _licProviderInfo = Settings.Default.LicProviderInfo;
            }
            else
            {
                // Unlike the title and company name, this value has no resource fallback.
                _licProviderInfo = "(unknown)";
            }


            // Must follow the company name step: a company name C gives Software\C\Datacal for
            // both the user and machine hives.
            HKEY_USER_REGISTRY_PATH    = @"Software\" + DatacalApp.CompanyName + "\\Datacal";
            HKEY_LMACHINE_REGISTRY_PATH = @"Software\" + DatacalApp.CompanyName + "\\Datacal";


            string sApp;
            if(Settings.Default.AppExeName.Length != 0)
            {
                sApp = Settings.Default.AppExeName;
            }
            else
            {
                sApp = _resourceFile.GetString("IDS_APP_EXE_NAME");
            }

            // The help file is chosen by the culture name's prefix: "fr-FR" gives <startup
            // folder>\<exe name>Fr.chm, "it-CH" gives It.chm, and any other culture gives En.chm.
            string upperCul = Thread.CurrentThread.CurrentCulture.Name.ToUpperInvariant();
            if (upperCul.StartsWith("FR"))
            {
                _helpFile = Application.StartupPath + @"\" + sApp + "Fr.chm";
            }
            else if (upperCul.StartsWith("IT"))
            {
                _helpFile = Application.StartupPath + @"\" + sApp + "It.chm";
            }
            else
            {
                _helpFile = Application.StartupPath + @"\" + sApp + "En.chm";
            }

            _instrTypeList = new List<InstrType>();
            // The three settings lists are parallel and indexed together, so their counts must
            // match. On a mismatch a warning is shown and Main returns without running the main
            // form.
            if ((Settings.Default.InstrTitle.Count != Settings.Default.InstrIdent.Count) ||
                (Settings.Default.InstrTitle.Count != Settings.Default.InstrModel.Count))
            {
                MessageBox.Show(Resource.IDS_BAD_CONFIGURATION_FILE, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            // An entry is kept only when its model converts to an integer from 0 to 11. For
            // example "5" keeps the entry as model 5, while "abc" becomes -1 and "12" is out of
            // range, so both are dropped without notice. The list can end up shorter than the
            // settings.
            for (int i=0; i<Settings.Default.InstrTitle.Count; i++)
            {
                int mod = -1;
                try
                {
                    mod = Convert.ToInt32(Settings.Default.InstrModel[i]);
                }
                catch (Exception)
                {
                    mod = -1;
                }
                if ((mod >= 0) && (mod <= 11))
                {
                    InstrType it = new InstrType();
                    it.Title = Settings.Default.InstrTitle[i];
                    it.Identity = Settings.Default.InstrIdent[i];
                    it.Model = (eInstrumentModel)mod;
                    _instrTypeList.Add(it);
                }
            }

            // Licence order: read the stored licence, then try a temporary one, and only then ask
            // the user through the about box.
            if (!dLicence.ReadLicence())
            {
                if (!CreateTemporaryLicence(dLicence))
                {
                    // Becomes true only when recording a licence from the about box succeeds. A
                    // request, or closing the box, leaves it false and Main returns.
                    bool trialOver = false;

                    AboutBox aboutBox = new AboutBox();
                    aboutBox.StartPosition = FormStartPosition.CenterScreen;
                    aboutBox.LicenceDimmed = true;
                    aboutBox.ShowDialog();
                    switch (aboutBox.UserChoice)
                    {
                        case (int)AboutBox.eLicRslt.LIC_RECORD:
                            trialOver = AboutBox.DoRecordLicence();
                            break;
                        case (int)AboutBox.eLicRslt.LIC_REQUEST:
                            AboutBox.DoRequestLicence();
                            break;
                        default:
                            break;
                    }
                    aboutBox.Dispose();
                    if (!trialOver)
                    {
                        return;
                    }
                }
            }

            mainForm = new DatacalForm();
            Application.Run(mainForm);
        }


        /// <summary>
        /// Starts LicTemp.exe from this assembly's folder with "-tmp " and waits for it to exit.
        /// Exit code 1 shows a no-licence warning. Code 2, or a start that throws, shows a
        /// cannot-record warning. Any other code leads to reading the licence again, and the result
        /// of that read is returned.
        /// </summary>
        static public bool CreateTemporaryLicence(DatacalLic dLic)
        {
            string param = "";
            int res;
            bool foundLicence = false;

            Assembly asm = Assembly.GetExecutingAssembly();
            string path = System.IO.Path.GetDirectoryName(asm.Location);
            string exeFileName = path + "\\LicTemp.exe";
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.UseShellExecute = true;
            psi.WorkingDirectory = Environment.CurrentDirectory;
            psi.FileName = exeFileName;
            psi.Arguments = "-tmp " + param;
            // The "runas" verb with shell execute asks for elevation. If the user declines,
            // Process.Start throws, which the catch below maps to code 2.
            psi.Verb = "runas";

            try
            {
                Process myProcess;
                myProcess = Process.Start(psi);
                myProcess.WaitForExit();
                res = myProcess.ExitCode;
            }
            catch
            {
                res = 2;
            }
            
            if (res == 1)
            {
                MessageBox.Show(Resource.IDS_NO_LICENCE_FOUND, Title + " : " + Resource.IDS_LICENCE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (res == 2)
            {
                MessageBox.Show(Resource.IDS_CANT_RECORD_LICENCE, Title + " : " + Resource.IDS_LICENCE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if(dLicence.ReadLicence())
            {
                foundLicence = true;
            }

            return foundLicence;
        }
        


        /// <summary>
        /// Reads the version from the name of the assembly that holds this class.
        /// </summary>
        static public Version GetCurrentAppVersion()
        {
            var asm = typeof(DatacalApp).Assembly;
            AssemblyName an = new AssemblyName(asm.FullName);
            return an.Version;
        }


        /// <summary>
        /// Reads HKEY_CURRENT_USER\&lt;user path&gt;\key. Registry.GetValue returns null when the
        /// key does not exist and defValue when only the entry is missing. A null result and any
        /// exception both return defValue.
        /// </summary>
        static public Object GetUserRegistryValue(string key, string entry, Object defValue)
        {
            string userKey = @"HKEY_CURRENT_USER\" + HKEY_USER_REGISTRY_PATH + @"\" + key;
            try
            {
                object obj = Registry.GetValue(userKey, entry, defValue);
                if (obj != null)
                {
                    return obj;
                }
            }
            catch (Exception)
            {
                ;
            }
            return defValue;
        }


        /// <summary>
        /// Registry.SetValue creates the key when it is missing. Any exception is turned into a
        /// false result instead of being raised.
        /// </summary>
        static public bool SetUserRegistryValue(string key, string entry, Object value, RegistryValueKind valueTyp)
        {
            string userKey = @"HKEY_CURRENT_USER\" + HKEY_USER_REGISTRY_PATH + @"\" + key;
            try
            {
                Registry.SetValue(userKey, entry, value, valueTyp);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// The same as the user read but under HKEY_LOCAL_MACHINE. A missing key or a failed read
        /// returns defValue.
        /// </summary>
        static public Object GetMachineRegistryValue(string key, string entry, Object defValue)
        {
            string machineKey = @"HKEY_LOCAL_MACHINE\" + HKEY_LMACHINE_REGISTRY_PATH + @"\" + key;
            try
            {
                object obj = Registry.GetValue(machineKey, entry, defValue);
                if (obj != null)
                {
                    return obj;
                }
            }
            catch (Exception)
            {
                ;
            }
            return defValue;
        }


        /// <summary>
        /// Writing under HKEY_LOCAL_MACHINE can fail without enough rights; any exception returns
        /// false.
        /// </summary>
        static public bool SetMachineRegistryValue(string key, string entry, Object value, RegistryValueKind valueTyp)
        {
            string machineKey = @"HKEY_LOCAL_MACHINE\" + HKEY_LMACHINE_REGISTRY_PATH + @"\" + key;
            try
            {
                Registry.SetValue(machineKey, entry, value, valueTyp);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// One configured instrument. ToString returns the title, so lists and combo boxes show
        /// that text.
        /// </summary>
        public class InstrType
        {
            public string Title;
            public string Identity;
            public eInstrumentModel Model;
            public override string ToString()
            {
                return (Title);
            }
        }


        /// <summary>
        /// Both separators come from the current thread culture, which Main sets when AppLanguage
        /// is configured.
        /// </summary>
        static public string GetHourSeparator()
        {
            return( Thread.CurrentThread.CurrentCulture.DateTimeFormat.TimeSeparator );
        }

        static public string GetDecimSeparator()
        {
            return (Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }


        /// <summary>
        /// Returns the first entry with this model when several share it, and an empty string when
        /// none match.
        /// </summary>
        static public string GetInstrTitleByModel(eInstrumentModel Model)
        {
            foreach (InstrType it in _instrTypeList)
            {
                if (it.Model == Model)
                    return (it.Title);
            }
            return ("");
        }

        /// <summary>
        /// Same search as the title lookup, returning the identity of the first entry with this
        /// model, or an empty string.
        /// </summary>
        static public string GetInstrIdentByModel(eInstrumentModel Model)
        {
            foreach (InstrType it in _instrTypeList)
            {
                if (it.Model == Model)
                    return (it.Identity);
            }
            return ("");
        }

    }
}
