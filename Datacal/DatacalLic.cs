/*
 * Holds one licence string and the option flags derived from it, and keeps them in step with a
 * value under the application's local-machine registry key. ReadLicence loads that value, and
 * RecordLicence validates new text and writes it there. RecordLicenceEx instead hands validated
 * text to a helper executable run with elevation. Validity is checked through the base class
 * against the host and the fixed secret from GetDatacalSecret. CreateTemporaryLicence builds a
 * dated licence at most twice per counter, and GetRemainingDays parses the date back out of the
 * licence text.
 */
using System;
using Microsoft.Win32;
using System.Reflection;
using System.Resources;
using System.Diagnostics;
using System.IO;

public class DatacalLic : DortalixLic
{
    public const int nbDaysTempLicense = 31;

    const string sKeyLicences = "Licences";
    const string sDatacal = "Datacal";

    const string sLicenceUntil = "LicenceUntil:";
    /// <summary>
    /// Produces a four-digit year, two-digit month and day, then the flag number, separated by
    /// dashes; GetRemainingDays depends on this exact layout.
    /// </summary>
    const string sFmtLicenceUntil = "LicenceUntil:{0:0000}-{1:00}-{2:00}-{3}";
    const int DATACAL_LICENCE_ALLINSTR = 1;
    /// <summary>
    /// Flag bit tested by IsDatacalOutOptionEnabled; temporary licences carry only the ALLINSTR
    /// value, so they never enable it.
    /// </summary>
    const int DATACAL_LICENCE_DATACAL_OUT = 2;

    // key for datacal temporary licence
    const string sDatacalSecret = "{00000000-0000-0000-0000-000000000000}";


    /// <summary>
    /// An empty string means no licence; IsLicenceValid() reads this field.
    /// </summary>
    private string sLicence;
    private uint dwOptionsMask;

    public DatacalLic():base()
    {
        this.sLicence = "";
        this.dwOptionsMask = 0;
    }

    static private string GetDatacalSecret()
    {
        return sDatacalSecret;
    }

    public string CreateTemporaryLicence()
    {
        string sKey = "";
        int nCount = 0;

        String sValueName = "CountD";
        // A missing or unreadable counter counts as zero.
        if (!ReadConfidentialDWORD(sValueName, ref nCount))
        {
            nCount = 0;
        }
        // Once two temporary licences have been issued, an empty key is returned; the incremented
        // count is saved before the key is built, so a failed write also yields an empty key.
        if (nCount >= 2) return sKey;
        else nCount++;

        if (!WriteConfidentialDWORD(sValueName, nCount))
        {
            return sKey;
        }


        DateTime infoDate = DateTime.Now + TimeSpan.FromDays(nbDaysTempLicense);
        string sDate = string.Format(sFmtLicenceUntil, infoDate.Year, infoDate.Month, infoDate.Day, DATACAL_LICENCE_ALLINSTR);

        sKey = CreateLicenceString(sDate, GetDatacalSecret(), GetHostID());

        return sKey;
    }

    public bool RecordLicence(string sText)
    {
        // Stored before the check because the parameterless IsLicenceValid tests the field.
        sLicence = string.Copy(sText);
        if (IsLicenceValid())
        {
            dwOptionsMask = GetLicenceKeyNumFlags(sLicence);
            string sKeyNameLicences = Datacal.DatacalApp.HKEY_LMACHINE_REGISTRY_PATH + "\\" + sKeyLicences;

            RegistryKey k;
            try
            {
                k = Registry.LocalMachine.CreateSubKey(sKeyNameLicences, RegistryKeyPermissionCheck.ReadWriteSubTree);

                k.SetValue(sDatacal, sLicence, RegistryValueKind.String);
                k.Close();

                return true;
            }
            catch (Exception)
            {
                // Any registry failure resets both fields, so the in-memory state does not claim a
                // licence that was not written.
                sLicence = "";
                dwOptionsMask = 0;
                return false;
            }
        }
        return false;
    }

    public bool RecordLicenceEx(string sText)
    {
        sLicence = string.Copy(sText);
        if (IsLicenceValid())
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string sName = Path.GetDirectoryName(asm.Location);
            sName += "\\LicTemp.exe";

            ProcessStartInfo psi = new ProcessStartInfo();

            psi.UseShellExecute = true;
            psi.WorkingDirectory = System.Environment.CurrentDirectory; 
            psi.FileName = sName;
            // Embedded quotes are backslash-escaped so the whole licence reaches the helper as one
            // argument; the runas verb asks for elevation.
            psi.Arguments = "-lic \"" + sText.Replace("\"", "\\\"") + "\"";
            psi.Verb = "runas";

            try
            {
                Process proc = Process.Start(psi);
                proc.WaitForExit();

                // Blocks until the helper ends; success is decided only by exit code 0, and any
                // exception from starting it gives false.
                return proc.ExitCode == 0;
            }
            catch
            {
                return false;
            }
        }
        return false;
    }


    public bool ReadLicence()
    {
        sLicence = "";

        string sKeyNameLicences = Datacal.DatacalApp.HKEY_LMACHINE_REGISTRY_PATH + "\\" + sKeyLicences;
        try
        {
            RegistryKey k = Registry.LocalMachine.OpenSubKey(sKeyNameLicences);
            // OpenSubKey returns null when the key is absent, leaving the licence empty.
            if (k != null)
            {
                sLicence = (string)k.GetValue(sDatacal, "");
                k.Close();
            }
        }
        catch (Exception)
        {
            sLicence = "";
        }

        if (!IsLicenceValid())
        {
            sLicence = "";
        }
        // Computed even for an empty licence, so an invalid licence leaves no options enabled.
        dwOptionsMask = GetLicenceKeyNumFlags(sLicence);

        return (sLicence.Length > 0);
    }

    public bool IsLicenceValid()
    {
        return ((sLicence.Length != 0) && IsLicenceValidForHost(sLicence, GetDatacalSecret()));
    }
    public bool IsLicenceValid(string sText)
    {
        return IsLicenceValidForHost(sText, GetDatacalSecret());
    }

    // if < 0 expired else nb days remaining or int max if permanent licence
    public int GetRemainingDays()
    {
        // -1 here makes IsLicenceExpired report true.
        if (!IsLicenceValid()) return -1;
        int nDaysDiff = Int32.MaxValue;// permanent Licence
        string sTemp = string.Copy(sLicenceUntil);

        // Without the marker the licence is treated as permanent and Int32.MaxValue is returned.
        int pos = sLicence.IndexOf(sTemp);
        if (pos >= 0)
        {
            sTemp = sLicence.Substring(pos + sTemp.Length);

            int year = Convert.ToInt32(sTemp.Substring(0, 4));
            pos = sTemp.IndexOf('-');
            sTemp = sTemp.Substring(pos + 1);
            int month = Convert.ToInt32(sTemp.Substring(0, 2));
            pos = sTemp.IndexOf('-');
            sTemp = sTemp.Substring(pos + 1);
            int day = Convert.ToInt32(sTemp.Substring(0, 2));

            DateTime d = new DateTime(year, month, day);
            TimeSpan ts = new TimeSpan(0);
            ts = d - DateTime.Now;
            // The cast truncates toward zero: at noon on the expiry date the span is about -0.5
            // days, giving 0 (not expired); at noon the next day it is about -1.5, giving -1.
            nDaysDiff = (int)ts.TotalDays;
        }
        return nDaysDiff;
    }

    public string GetLicence()
    {
        return sLicence;
    }

    public bool IsLicenceExpired()
    {
        return GetRemainingDays() < 0;

    }


    public bool IsInstrEnabled(int nKey)
    {
        // Every key is reported as enabled; nKey is ignored.
        return true;
    }
    public bool IsDatacalOutOptionEnabled()
    {
        return (((dwOptionsMask & (uint)DATACAL_LICENCE_DATACAL_OUT)) != 0);
    }

    public uint GetLastErr()
    {
        return lastAccesError;
    }


}
