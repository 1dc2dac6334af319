using System;
using System.Text;
using System.Security.Cryptography;
using Microsoft.Win32;

// Classe de base des licences DORTALIX, commune à LicTemp.exe et Datacal.exe (fichier lié dans les deux projets).
// Un texte de licence signé a la forme : <texte>|<ID du PC>|<signature HMAC du texte et de l'ID par le secret>
public class DortalixLic
{
    // Clef HKEY_LOCAL_MACHINE contenant les compteurs confidentiels (nombre de licences temporaires créées)
    private const string sKeyConfidential = "Software\\DortalixLic";

    // Différent de 0 après un échec d'accès au registre
    protected uint lastAccesError;

    public DortalixLic()
    {
        lastAccesError = 0;
    }

    // Identifiant stable du PC en cours
    public string GetHostID()
    {
        string sHash = Hash(Encoding.UTF8.GetBytes(Environment.MachineName.ToUpperInvariant()), "DortalixHostID");
        return sHash.Substring(0, 4) + "-" + sHash.Substring(4, 4) + "-" + sHash.Substring(8, 4) + "-" + sHash.Substring(12, 4);
    }

    // Signe le texte de licence pour le PC d'ID sHostId
    public string CreateLicenceString(string sText, string sSecret, string sHostId)
    {
        return sText + "|" + sHostId + "|" + Sign(sText, sHostId, sSecret);
    }

    // Indique si le texte de licence est signé avec le secret pour le PC en cours
    public bool IsLicenceValidForHost(string sLicence, string sSecret)
    {
        string[] parts = (sLicence ?? "").Split('|');
        return parts.Length == 3 && parts[0].Length != 0 && parts[1] == GetHostID()
            && parts[2] == Sign(parts[0], parts[1], sSecret);
    }

    // Bits d'options : dernier nombre de "LicenceUntil:yyyy-mm-dd-N", sinon 0
    public uint GetLicenceKeyNumFlags(string sLicence)
    {
        const string sUntil = "LicenceUntil:";
        int pos = (sLicence ?? "").IndexOf(sUntil);
        if (pos < 0)
            return 0;
        string[] fields = sLicence.Substring(pos + sUntil.Length).Split('|')[0].Split('-');
        uint flags;
        return fields.Length == 4 && uint.TryParse(fields[3], out flags) ? flags : 0;
    }

    // Lit un compteur dans HKEY_LOCAL_MACHINE. Retourne false si la valeur n'existe pas ou ne peut être lue
    public bool ReadConfidentialDWORD(string sName, ref int nValue)
    {
        try
        {
            RegistryKey k = Registry.LocalMachine.OpenSubKey(sKeyConfidential);
            if (k == null)
                return false;
            object obj = k.GetValue(sName);
            k.Close();
            if (obj == null)
                return false;
            nValue = Convert.ToInt32(obj);
            return true;
        }
        catch (Exception)
        {
            lastAccesError = 1;
            return false;
        }
    }

    // Ecrit un compteur dans HKEY_LOCAL_MACHINE (droits administrateur nécessaires)
    public bool WriteConfidentialDWORD(string sName, int nValue)
    {
        try
        {
            RegistryKey k = Registry.LocalMachine.CreateSubKey(sKeyConfidential, RegistryKeyPermissionCheck.ReadWriteSubTree);
            k.SetValue(sName, nValue, RegistryValueKind.DWord);
            k.Close();
            return true;
        }
        catch (Exception)
        {
            lastAccesError = 1;
            return false;
        }
    }

    private static string Sign(string sText, string sHostId, string sSecret)
    {
        return Hash(Encoding.UTF8.GetBytes(sText + "|" + sHostId), sSecret).Substring(0, 32);
    }

    private static string Hash(byte[] data, string sKey)
    {
        using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(sKey)))
            return BitConverter.ToString(hmac.ComputeHash(data)).Replace("-", "");
    }
}
