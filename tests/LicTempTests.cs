/*
 * Runs LicTemp.exe as a separate Mono process against a registry kept in a fresh temporary folder,
 * then checks its exit codes and the values file it writes. MONO_REGISTRY_PATH points the child's
 * registry at that folder, so every test starts with no licence at all. The assertions fix the
 * meaning of the exit codes: 0 for done, 1 for refused or nothing to do, 2 when the registry
 * cannot be written. RunLicTemp and BinDir are public and static because MainWindowTests launches
 * LicTemp the same way.
 */
using System;
using System.Diagnostics;
using System.IO;
using NUnit.Framework;

namespace Datacal.Tests
{
    // LicTemp.exe lancé comme un processus, avec un registre neuf à chaque test
    [TestFixture]
    public class LicTempTests
    {
        string regPath;

        public static string BinDir
        {
            // The bin folder two levels above the test assembly's folder.
            get { return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(LicTempTests).Assembly.Location), "../../bin")); }
        }

        public static int RunLicTemp(string regPath, string args)
        {
            // The executable path is quoted so a path with spaces stays one argument; args is
            // appended as given.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(BinDir, "LicTemp.exe") + "\" " + args);
            // UseShellExecute must be false for EnvironmentVariables to reach the child process.
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = regPath;
            using (Process p = Process.Start(psi))
            {
                // Blocks until the process exits, with no timeout.
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        string LicenceFile
        {
            // The file in which the child's registry keeps the values of the licences key.
            get { return Path.Combine(regPath, "LocalMachine/software/dortalix/datacal/licences/values.xml"); }
        }

        [SetUp]
        public void SetUp()
        {
            // A GUID in the name gives each test its own empty registry.
            regPath = Path.Combine(Path.GetTempPath(), "lictemp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(regPath);
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(regPath, true);
        }

        [Test]
        public void Tmp_RecordsA31DayLicenceThatTmpStpFindsValid()
        {
            Assert.AreEqual(0, RunLicTemp(regPath, "-tmp"));
            DateTime until = DateTime.Now.AddDays(31);
            // The recorded text holds the expiry date 31 days from today as yyyy-MM-dd, followed
            // by "-1|".
            StringAssert.Contains(string.Format("LicenceUntil:{0:yyyy-MM-dd}-1|", until), File.ReadAllText(LicenceFile));
            Assert.AreEqual(0, RunLicTemp(regPath, "-tmp_stp"));
            // With a valid licence present, -tmp_stp answers 0 and a further -tmp answers 1.
            Assert.AreEqual(1, RunLicTemp(regPath, "-tmp"), "-tmp with a valid licence does nothing");
        }

        [Test]
        public void Tmp_RefusesAThirdTemporaryLicence()
        {
            for (int i = 0; i < 2; i++)
            {
                Assert.AreEqual(0, RunLicTemp(regPath, "-tmp_stp"));
                // Deleting the values file removes the licence but not the count of licences
                // already issued, so the third request is refused below.
                File.Delete(LicenceFile);
            }
            Assert.AreEqual(1, RunLicTemp(regPath, "-tmp"));
            Assert.IsFalse(File.Exists(LicenceFile));
        }

        [Test]
        public void Tmp_AnswersTwoWhenTheRegistryCannotBeWritten()
        {
            // A plain file named LocalMachine blocks creation of the registry folder of the same
            // name, so writing fails and LicTemp answers 2.
            File.WriteAllText(Path.Combine(regPath, "LocalMachine"), "");
            Assert.AreEqual(2, RunLicTemp(regPath, "-tmp"));
        }

        [Test]
        public void Lic_RecordsOnlyALicenceMadeForThisPc()
        {
            // Le texte d'une licence temporaire faite par LicTemp sur ce PC, enregistré dans un autre registre
            Assert.AreEqual(0, RunLicTemp(regPath, "-tmp"));
            string text = File.ReadAllText(LicenceFile);
            // Cuts the licence text out of the XML, from "LicenceUntil:" to the next tag; the
            // registry is then emptied so the text can be recorded fresh.
            text = text.Substring(text.IndexOf("LicenceUntil:"));
            text = text.Substring(0, text.IndexOf('<'));
            Directory.Delete(regPath, true);
            Directory.CreateDirectory(regPath);

            string[] parts = text.Split('|');
            // The text has three fields separated by '|'; replacing the middle one gives a licence
            // that is not for this PC.
            string otherPc = parts[0] + "|0000-0000-0000-0000|" + parts[2];
            Assert.AreEqual(1, RunLicTemp(regPath, "-lic \"" + otherPc + "\""));
            Assert.AreEqual(1, RunLicTemp(regPath, "-lic nonsense"));
            Assert.IsFalse(File.Exists(LicenceFile));

            // The unchanged text is accepted and written to the values file.
            Assert.AreEqual(0, RunLicTemp(regPath, "-lic \"" + text + "\""));
            StringAssert.Contains(text, File.ReadAllText(LicenceFile));
        }

        [Test]
        public void NoArgument_AnswersOne()
        {
            Assert.AreEqual(1, RunLicTemp(regPath, ""));
        }
    }
}
