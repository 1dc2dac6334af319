using System;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Principal;
using System.IO;
using System.Xml;       // Used to read value in executable .config file (elements <add key= "abc" value = "def">
using Microsoft.Win32;

// Programme LicTemp:
// Utilisé dans le processus InstallHelper (Datacal installé avec installeur ClickOnce)
// Pour InstallHelper, nécessaire en mode Administrateur. Pour les installeurs (publish.htm) en mode Installation Bootstrapper ou autonome : pas de limitation en mode Administrateur.
// La licence est enregistrée dans HKLM\Software\DORTALIX\Datacal\Licences.
// A) Utilisation :
// LicTemp -lic xxx-text_licence         : Enregistre la licence
// LicTemp -tmp_stp [-v]                 : Si pas de licence, créée une licence temporaire. Retourne 0 si une licence valide existe déjà, sinon le code retour de la création de la licence temporaire
// LicTemp -tmp [-v]                     : Si pas de licence, créée une licence temporaire. Retourne 0 si une licence temporaire a pu être créée.
// L'option -v affiche un popup avec chaine verbose contenant les étapes intermédiaire en cas d'échec.
// B) Valeurs retournées :
// 0 si succès. 1 si échec de la commande. 2 en cas d'échec d'accès au registre

namespace LicTemp
{
    static class Program
    {
        // Instance de la classe avec les méthodes de gestion de la licence 
        private static DatacalLic dLicence;
        static private bool bVerbose = false;
        public static string sVerbose;
        public static string HKEY_LMACHINE_REGISTRY_PATH = "";

        /// <summary>
        /// Stays 1 when there are no arguments or the command is not recognised, so the installer
        /// sees a failure.
        /// </summary>
        static private int nProgReturn = 1;             // 0 génération fichier de liecnce correct,  1 si échec d'une action , 2 en cas d'échec d'accès (actions -tmp)

        // Main en fonction console (pour -tmp -tmp_stp et pour -lic
        [STAThread]
        static int Main(string[] args)
        {
            // Must run before any registry access, because the licence key path is built from this
            // name.
            string sCompanyName = GetCompanyName();
            // An empty name comes back both when the setting is absent and when the config file
            // could not be read; either way the default is used.
            if (sCompanyName.Length == 0)
                sCompanyName = "DORTALIX";     // Nom par défaut
            HKEY_LMACHINE_REGISTRY_PATH = "Software\\" + sCompanyName + "\\Datacal";

            // Instance de classe de gestion des licences DORTALIX
            dLicence = new DatacalLic();

            // Il est nécessaire d'avoir au moins un paramètre sur la ligne de commande.
            if (args.Length > 0)
            {
                string sCommand = args[0].ToUpperInvariant();
                // The verbose switch is recognised only as the last argument, in any case. A lone
                // "-v" is both the command and the switch.
                if (args[args.Length - 1].ToUpperInvariant() == "-V")
                {
                    bVerbose = true;
                    // This is set only in verbose mode. Otherwise it stays null, and ReadLicence's
                    // string concatenation still works on null.
                    sVerbose = "";
                }

                // Option /lic envoit la clé en second paramètre optionel. Cas de ce programme appelé en console la clé est enregistrée avec la commande 
                // -lic xxx
                if (sCommand == "-LIC" && args.Length > 1 && args[1].Length != 0)
                {
                    // The text is checked against this machine before it is written. A key made
                    // for another PC yields 1.
                    nProgReturn = dLicence.RecordLicence(args[1]) ? 0 : 1;      // 0 si la licence a pu être enregistérée
                }
                else if (sCommand == "-TMP" || sCommand == "-TMP_STP")
                {
                    // Lecture du fichier de licence. Si il n'existe pas crée un fichier temporaire 
                    if (!dLicence.ReadLicence())
                    {
                        // Le fichier de licence n'existe pas ou n'est pas valide.Appel de la fonction qui créée une licence temporaire. Le prog retournera 0 si la licence a pu être créée 
                        nProgReturn = CreateAndRecordTemporaryLicence(dLicence);
                    }
                    else if (sCommand == "-TMP_STP")
                        nProgReturn = 0;        // Si le parametre est TMP_STP arrête le programme en cours si licence déjà existante
                    // Si il exite une licence valide et que sCommand == -TMP le programme ne fait rien
                }
            }
            if (bVerbose)
                MessageBox.Show(sVerbose, "LicTemp", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return nProgReturn;
        }

        // Créée une licence temporaire et l'enregistre
        public static int CreateAndRecordTemporaryLicence(DatacalLic dLic)
        {

            string sLicencetext = "";

            // Appel de la méthode dans la classe Datacallic
            sLicencetext = dLic.CreateTemporaryLicence();

            // Empty text means the two-licence counter is used up or the counter write failed.
            // GetLastErr tells these apart.
            if (sLicencetext.Length != 0)
            {
                // Si le texte de licence existe :Enregistrement  de la licence dans le registre et sortie 
                if (dLic.RecordLicence(sLicencetext))
                    return 0;           // Cas normal de sortie : la licence est valide et enregistrée dans le registre
                else
                    return 2;
            }
            else
            {
                // Le texte de licence est vide : soit impossible car trop de licences temporaires créées soit impossible d'écrire en base de registre
                if (dLic.GetLastErr() == 0) // 0 si pas d'erreur d'accès (on a peut-être pas le droit de modif le registre
                    return 1;
                else
                    return 2;       // Retourne 2 en cas d'échec  d'accès base de registre
            }
        }

        // Méthode pour lire le nom du client dans le fichier de configuration App.config
        public static string GetCompanyName()
        {
            string sCompany = "";
            
            // Obtient l'assembly actuel (l'application en cours d'exécution)
            Assembly assembly = Assembly.GetExecutingAssembly();

            // Récupère le répertoire de l'assembly actuel  (path est le dossier ou se trouve l'assembly courant (où se trouve l'installation) et qui contient probablement le fichier datacal.exe.config où se trouve le nom du distributeur 
            string path = Path.GetDirectoryName(assembly.Location);

            try
            {
                XmlDocument doc = new XmlDocument();
                // Charge la configuration  depuis le fichier de configuration (le fichier contient la clef "CompanyName" avec la valeur du client") 
                doc.Load(path + "\\Datacal.exe.config");

                // Récupèreer dans tous les élément de nom <Settings> la balise de nom "CompanyName" retourne la donnée valeur <value> associée à cette balise
                XmlNodeList xnList = doc.GetElementsByTagName("setting");       // Obtient dans le document le tableau des valeurs "setting" <setting name="xx" serializeAs="String">
                // Every matching setting is scanned, and the last "value" child found wins.
                for (int i = 0; i < xnList.Count; i++)
                {
                    XmlNode xn = xnList[i].Attributes.GetNamedItem("name");     // Retourne le noeud "xx" s'il existe n'est pas null et s'il est = à CompanyName
                    if (xn != null && xn.Value == "CompanyName")
                    {
                        XmlNodeList xnl2 = xnList[i].ChildNodes;            // Obtient les nœuts enfants  dans setting (les nœuds "name" et <value>

                        for (int j = 0; j < xnl2.Count; j++)
                        {
                            if (xnl2[j].Name == "value")
                            {
                                // A "value" element with no text has no FirstChild. The exception
                                // lands in the catch, shows a warning popup, and returns the name
                                // gathered so far.
                                sCompany = xnl2[j].FirstChild.Value;        // Lit la valeur associée à la balise "<value>
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Gérer les exceptions (par exemple, fichier non trouvé, erreur de lecture du fichier)
                MessageBox.Show(ex.Message, "LicTemp", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return sCompany;
        }

        // Indique si l'utilisateur en cours fait partie des administrateurs
        public static bool IsAdministrator()
        {
            // Not called by Main. The -lic and -tmp paths do not check rights first and rely on
            // the registry write failing instead.
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            if (identity != null)
            {
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            return false;
        }
    }
}

// Classe de gestion des licences
// La classe utilise les clefs dans le registre à partir de  HKEY_LMACHINE_REGISTRY_PATH = "Software\DORTALIX\Datacal".
// Ces licences ne dépendent pas de l'utilisateur en cours : pour DatacalLic, la licence est enregistrée dans la branche de registre 
// HKEY_LOCAL_MACHINE\Software\DORTALIX\Datacal\Licences
public class DatacalLic : DortalixLic
{
    // Durée en jours d'une licence temporaire
    public const int nbDaysTempLicense = 31;
    private const string sKeyLicences = "Licences";                         // Nom de la clef au dessus de la branche de registre contenant le texte de licence.
    private const string sDatacal  = "Datacal";                             // Le nom de la valeur dans la branche de registre contient le texte de licence.
    private const string sLicenceUntil = "LicenceUntil:";                   // Chaîne précédant la date limite de validité
    /// <summary>
    /// The year is zero-padded to 4 digits and the month and day to 2. GetRemainingDays reads these
    /// fixed widths.
    /// </summary>
    private const string sFmtLicenceUntil = "LicenceUntil:{0:0000}-{1:00}-{2:00}-{3}"; // Format de la chaîne "LicenceUntil:yyyy-mm-dd-1"

    private const int DATACAL_LICENCE_ALLINSTR = 0x01;              // Correspond au bits à 1 dans le format LicenceUntil

    private const string sDatacalSecret = "{00000000-0000-0000-0000-000000000000}";

    // La variable sLicence contient la licence lue dans le registre (ou encore la licence écrite dans le registre par la méthode RecordLicence)
    private string sLicence;
    // La variable dwOptionsMask contient les options de la licence
    private uint dwOptionsMask;


    // Constructeur par défaut
    public DatacalLic()
    {
        sLicence = "";
        dwOptionsMask = 0;
    }

    private static string GetDatacalSecret()
    {
        return sDatacalSecret;
    }

    // Crée le texte d'une licence temporaire en fonction de la date et de l'ID du PC
    public string CreateTemporaryLicence()
    {
        // Créée une chaine représentant la licence temporaire m
         string sLicence = "";
        int nCount = 0;                                                                                                             // Nombre de licences temporaires déjà créées
        string sCountValue = "CountD";
        if (!ReadConfidentialDWORD(sCountValue, ref nCount))     // Lecture du compteur de licences temporaires
            nCount = 0;
        // At most two temporary licences per machine. A counter that cannot be read counts as
        // zero.
        if(nCount >= 2)
            return sLicence;
        nCount += 1;                                                                                                                 // Ajoute jusque 2      
        // The counter is written before the licence text exists. A later failure in RecordLicence
        // still uses up one of the two attempts.
        if (!WriteConfidentialDWORD(sCountValue, nCount))     // Décompte du nombre de licences temporaires créées
            return sLicence;

        // Chaine indiquant à quelle date et heure la licence est valable
        DateTime dateNow = DateTime.Now;
        // The day of the month is kept in the result. For example, 31 days after the 5th of a
        // 30-day month gives the 6th of the following month. The time of day is dropped by the
        // format.
        DateTime licenceDate = dateNow + TimeSpan.FromDays(nbDaysTempLicense);

        string sLicenceUntil = sFmtLicenceUntil;
        // This gives "LicenceUntil:" followed by the date and "-1", for example year 2030, month
        // 7, day 3 gives "LicenceUntil:2030-07-03-1".
        sLicence = string.Format(sLicenceUntil, licenceDate.Year, licenceDate.Month, licenceDate.Day, DATACAL_LICENCE_ALLINSTR);
        return CreateLicenceString(sLicence, GetDatacalSecret(), GetHostID());
    }

    // Ecriture d'une licence dans le registre. La licence est passée en paramètre et doit être valide
    public bool RecordLicence(string sText)
    {
        // The field is assigned before the check because IsLicenceValid() reads the field. If the
        // check fails, the rejected text stays in the field.
        sLicence = string.Copy(sText);
        // La clé est enregistrée en base de registre à HKEY_LMACHINE_REGISTRY_PATH
            if (IsLicenceValid())
        {
            // Mise à jour des options
            dwOptionsMask = GetLicenceKeyNumFlags(sLicence);

            // The key is created if missing. This needs administrator rights under the local
            // machine hive.
            string sKeyPath = LicTemp.Program.HKEY_LMACHINE_REGISTRY_PATH + "\\" + sKeyLicences;
            try
            {
                // Le sous-répertoire sera crée (ou ouvert en écriture)
                RegistryKey regLic = Registry.LocalMachine.CreateSubKey(sKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
                // Attention : on doit être en mode Administrateur pour pouvoir créer une clef en HKEY_LOCAL_MACHINE
                regLic.SetValue(sDatacal, sLicence, RegistryValueKind.String);
                regLic.Close();

            }
            catch (Exception)
            {
                // The cache is cleared on failure so that GetLicence and the option mask don't
                // describe a licence that was never stored.
                sLicence = "";
                dwOptionsMask = 0;
                return false;
            }
        }
        else
            return false;
        return true;
    }

    // Lecture depuis le registre. Permet de mettre à jour sLicence, dwOptionsMask 
    public bool ReadLicence()
    {
        // The cache is cleared first so that a failed read never leaves an earlier licence in
        // place.
        sLicence = "";                      // Remise à 0 de la variable contenant le texte de licence lue à chaque appel à la méthode
        string sKeyPath = LicTemp.Program.HKEY_LMACHINE_REGISTRY_PATH + "\\" + sKeyLicences;

        LicTemp.Program.sVerbose = LicTemp.Program.sVerbose + "Lecture du texte de licence dans " + sKeyPath + ": ";
        try
        {
            RegistryKey regLic = Registry.LocalMachine.OpenSubKey(sKeyPath);
            if (regLic != null)
            {
                // A missing value reads as empty. A value of a non-string kind makes the cast
                // throw, and the catch treats that as no licence.
                sLicence = (string)regLic.GetValue(sDatacal, "");
                LicTemp.Program.sVerbose += sLicence;
            }
            else
                LicTemp.Program.sVerbose += "Erreur ouverture clé";
        }
        catch (Exception)
        {
            sLicence = "";
            LicTemp.Program.sVerbose += "Exeption ouverture clé";
        }

        // Si le contenu du texte de licence est invalide efface la variable sLicence
        if (!IsLicenceValid())
            sLicence = "";
        // This is computed even when the text is empty, so the mask always matches the cached
        // text.
        dwOptionsMask = GetLicenceKeyNumFlags(sLicence);
        return sLicence.Length != 0;
    }

   // Determine si la licence est valide (attention pour être valide, elle doit être correcte ET contenir l'ID du PC en course
    public bool IsLicenceValid()
    {
        return sLicence.Length != 0 && IsLicenceValidForHost(sLicence, GetDatacalSecret());
    }

    // Determine si la licence passée en paramètre est valide pour l'ID du PC en cours mais ne modifie pas la méthode courante sLicence
    public bool IsLicenceValid(string sText)
    {
        return IsLicenceValidForHost(sText, GetDatacalSecret());
    }

    // Retourne le nombre de jours restants à la licence. Retourne int.MaxValue pour les licences permanentes et -1 si la licence est invalide
    public int GetRemainingDays()
    {
        // Invalid or empty licences report -1, so IsLicenceExpired treats them as expired.
        if (!IsLicenceValid())
            return -1;
        int nDays = int.MaxValue;
        // recherche la chaîne LicenceUntil dans sLicencetext
        string sLUntil = string.Copy(sLicenceUntil);
        // Without the marker, the licence counts as permanent and keeps int.MaxValue.
        int index = sLicence.IndexOf(sLUntil);
        if (index >= 0)
        {
            string sTemp = sLicence.Substring(index + sLUntil.Length);
            // Attention à la longuer de la chaine de licence plusieurs format à prendre en compte ...
            int nYear   = Convert.ToInt32(sTemp.Substring(0, 4));
            // After the 4-digit year, the parse skips to the character after each '-'. The month
            // and day are then read as two digits each.
            index = sTemp.IndexOf('-');
            sTemp = sTemp.Substring(index + 1);
            int nMonth = Convert.ToInt32(sTemp.Substring(0, 2));
            index = sTemp.IndexOf('-');
            sTemp = sTemp.Substring(index + 1);
            int nDay  = Convert.ToInt32(sTemp.Substring(0, 2));
            // The limit is midnight at the start of the stored day.
            DateTime limit = new DateTime(nYear, nMonth,nDay);
            TimeSpan ts = new TimeSpan(0);

            // TimeSpan est une durée : temps restant jusqu'à date limite de validité
            ts = limit - DateTime.Now;
            // The cast truncates toward zero. 0.9 days left gives 0, and 0.5 days past the limit
            // also gives 0, so the licence counts as expired only once a full day has passed.
            nDays = (int)ts.TotalDays;
        }
        return nDays;
    }

    // Retourne la licence lue en cache
    public string GetLicence()
    {
        return sLicence;
    }

    // Determine si la licence en cours est expirée
    public bool IsLicenceExpired()
    {
        // Inutile de tester si la licence est valide car si elle ne l'est pas, GetRemainingDays retourne -1
        return GetRemainingDays() < 0;

    }

    // Test si la fonction est activée par la licence (toujours activée)
    public bool IsInstrEnabled(int nKey)
    {
        return true;
    }

    // Indique la dernière erreur d'accès au registre
    // Prog -tmp test le retour si est différent de 0 erreur d'accès base de registre code retour 2 sinon échec de la commande : code retour = 1
    public uint GetLastErr()
    {
        // Main maps non-zero to exit code 2 and zero to exit code 1.
        return lastAccesError;
    }

}
