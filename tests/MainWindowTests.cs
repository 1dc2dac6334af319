/*
 * Drives the main MDI window: the licence check at start-up and its temporary-licence warning,
 * New, Open and the recent-files list, closing a modified document, the options dialog, window
 * arrangement, recording a licence from the about box, the status bar and toolbar following the
 * active document, help commands, and opening and connecting from the command line. Private
 * members are reached through TestUtil and modal dialogs are answered in order by ModalAnswers.
 * The document list and the start-up fields are shared application state, so TearDown resets the
 * fields and closes every document to keep them from carrying into later tests.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AoipInstrLib;
using Datacal.Properties;
using Microsoft.Win32;
using NUnit.Framework;

namespace Datacal.Tests
{
    // Fenêtre principale : démarrage et licence, nouveau / ouvrir / fichiers récents, fermeture, options,
    // à propos, connexion depuis la fenêtre document
    [TestFixture]
    public class MainWindowTests
    {
        /// <summary>
        /// Identity and serial only, with no readings; written into the folder only by tests that
        /// connect.
        /// </summary>
        const string Instrument = "<Instrument Ident=\"CALYS 150 V2.10\" Name=\"Calys 150\" Serial=\"150-777\"/>";
        string dir;
        DatacalForm main;

        [SetUp]
        public void SetUp()
        {
            TestUtil.InitApp();
            dir = TestUtil.NewFolder();
        }

        [TearDown]
        public void TearDown()
        {
            // TestUtil.Set without a target sets the start-up fields that only the command-line
            // test fills.
            TestUtil.Set("_docFileToOpen", "");
            TestUtil.Set("_autoConnect", false);
            if (main != null)
            {
                // ToArray takes a copy because closing a window removes its document from
                // DocumentsList; each close may ask about saving and gets No.
                foreach (DatacalDoc d in DatacalApp.DocumentsList.ToArray())
                    using (new ModalAnswers(ModalAnswers.Close(DialogResult.No)))
                        d.DocForm.Close();
                main.Dispose();
                main = null;
            }
            Directory.Delete(dir, true);
        }

        // La licence de l'appli comme au démarrage : si aucune, LicTemp -tmp (au plus deux par registre)
        static void EnsureLicence()
        {
            if (!DatacalApp.DLicence.ReadLicence())
                using (new ModalAnswers(ModalAnswers.Close(DialogResult.OK)))
                    Assert.IsTrue(DatacalApp.CreateTemporaryLicence(DatacalApp.DLicence));
        }

        // Fenêtre principale affichée ; l'avertissement de licence temporaire éventuel est fermé
        DatacalForm ShowMain()
        {
            main = new DatacalForm();
            // Answers the temporary-licence warning if Show raises it; if no warning appears, the
            // answer is simply left unused.
            using (new ModalAnswers(ModalAnswers.On<Licence.DlgInfoLicence>(null, DialogResult.Cancel)))
                main.Show();
            return main;
        }

        string NewDocFile(string name)
        {
            string file = Path.Combine(dir, name);
            // Saves a new empty document of the given model and returns its path.
            Assert.AreEqual(0, new DatacalDoc(eInstrumentModel.MODEL_CALYS_150G, file).SaveConfigFile());
            return file;
        }

        string FirstRecent()
        {
            ToolStripMenuItem recent = (ToolStripMenuItem)TestUtil.Get(main, "recentToolStripMenuItem");
            // Each recent-file item carries the full path in Tag; null when the list is empty.
            return recent.DropDownItems.Count == 0 ? null : (string)recent.DropDownItems[0].Tag;
        }

        [Test]
        public void WithoutLicenceLicTempMakesATemporaryOneAndItsWarningCanBeSilenced()
        {
            // false avoids an exception when the Licences key is already absent.
            Registry.LocalMachine.DeleteSubKeyTree(DatacalApp.HKEY_LMACHINE_REGISTRY_PATH + "\\Licences", false);
            DatacalLic lic = DatacalApp.DLicence;
            Assert.IsFalse(lic.ReadLicence());
            using (ModalAnswers answers = new ModalAnswers(ModalAnswers.Close(DialogResult.OK)))
            {
                Assert.IsTrue(DatacalApp.CreateTemporaryLicence(lic), "LicTemp -tmp, then the licence reads back");
                // Pending 1: the licence was created with one message shown, not two.
                Assert.AreEqual(1, answers.Pending);
            }
            Assert.AreEqual(30, lic.GetRemainingDays());
            Assert.IsFalse(lic.IsLicenceExpired());

            // L'avertissement montre les jours restants ; "ne plus afficher" est gardé dans HKCU
            DatacalApp.SetUserRegistryValue("Options", "WarnTempLicence", 1, RegistryValueKind.DWord);
            string line1 = null;
            main = new DatacalForm();
            using (ModalAnswers answers = new ModalAnswers(ModalAnswers.On<Licence.DlgInfoLicence>(delegate(Licence.DlgInfoLicence d)
            {
                line1 = d.Ligne1Text;
                ((CheckBox)TestUtil.Get(d, "cbAffMess")).Checked = true;
            }, DialogResult.Cancel)))
            {
                main.Show();
                Assert.AreEqual(0, answers.Pending);
            }
            StringAssert.Contains("30", line1);
            // Read with a default of 1, so 0 proves the tick was written to the user registry.
            Assert.AreEqual(0, DatacalApp.GetUserRegistryValue("Options", "WarnTempLicence", 1));
        }

        [Test]
        public void NewRefusesAnExistingNameThenCreatesOpensAndListsTheDocument()
        {
            ShowMain();
            string existing = Path.Combine(dir, "old.dcc"), file = Path.Combine(dir, "new.dcc");
            File.WriteAllText(existing, "keep");
            // Answers in order: model index 3 in the instrument list, an existing file name, OK on
            // the refusal, then a new name; the existing file keeps its content.
            using (ModalAnswers answers = new ModalAnswers(
                ModalAnswers.On<DlgInstrChoice>(delegate(DlgInstrChoice d) { ((ComboBox)TestUtil.Get(d, "cbChoice")).SelectedIndex = 3; }, DialogResult.OK),
                ModalAnswers.FileDialog(existing), ModalAnswers.Close(DialogResult.OK), ModalAnswers.FileDialog(file)))
            {
                TestUtil.Call(main, "nouveauToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.AreEqual(0, answers.Pending);
            }
            Assert.AreEqual("keep", File.ReadAllText(existing));
            DatacalDoc doc = DatacalApp.DocumentsList.Find(delegate(DatacalDoc d) { return d.ConfigFileName == file; });
            Assert.AreEqual(eInstrumentModel.MODEL_TCTM_550, doc.InstrModel);
            Assert.AreSame(main, doc.DocForm.MdiParent);
            Assert.AreEqual(file, FirstRecent());
            DatacalDoc back = new DatacalDoc(file);
            Assert.AreEqual(0, back.LoadConfigFile());
            Assert.AreEqual(eInstrumentModel.MODEL_TCTM_550, back.InstrModel);
        }

        [Test]
        public void OpenListsTheFileAndARecentFileThatNoLongerLoadsLeavesTheList()
        {
            ShowMain();
            string file = NewDocFile("a.dcc");
            // DoOpenDocument returns the opened document, shown as an MDI child and put at the top
            // of the recent files.
            DatacalDoc doc = (DatacalDoc)TestUtil.Call(main, "DoOpenDocument", file);
            Assert.IsTrue(DatacalApp.DocumentsList.Contains(doc));
            Assert.AreSame(main, doc.DocForm.MdiParent);
            Assert.AreEqual(file, FirstRecent());

            doc.DocForm.Close();
            Assert.IsFalse(DatacalApp.DocumentsList.Contains(doc));
            File.WriteAllText(file, "damaged");
            using (ModalAnswers answers = new ModalAnswers(ModalAnswers.Close(DialogResult.OK)))
            {
                // Opening a recent file that no longer loads shows the error, opens nothing and
                // takes the file off the top of the list.
                main.OpenMRUFile(file);
                Assert.AreEqual(0, answers.Pending, "the load error is shown");
            }
            Assert.AreEqual(0, DatacalApp.DocumentsList.Count);
            Assert.AreNotEqual(file, FirstRecent());
        }

        [Test]
        public void ClosingAModifiedDocumentAsksAndCancelKeepsItOpenYesSavesIt()
        {
            ShowMain();
            string file = NewDocFile("a.dcc");
            DatacalDoc doc = (DatacalDoc)TestUtil.Call(main, "DoOpenDocument", file);
            Assert.IsFalse(doc.IsModified());
            doc.InstrComponent.CreateNewConfiguration("CFG X");
            Assert.IsTrue(doc.IsModified());

            // Closing with unsaved changes asks first; Cancel leaves the window and the document
            // in place.
            using (ModalAnswers answers = new ModalAnswers(ModalAnswers.Close(DialogResult.Cancel)))
            {
                TestUtil.Call(main, "fermerToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.AreEqual(0, answers.Pending);
            }
            Assert.IsFalse(doc.DocForm.IsDisposed);
            Assert.IsTrue(DatacalApp.DocumentsList.Contains(doc));

            // Yes saves before closing, so the reloaded file contains CFG X.
            using (new ModalAnswers(ModalAnswers.Close(DialogResult.Yes)))
                doc.DocForm.Close();
            Assert.IsFalse(DatacalApp.DocumentsList.Contains(doc));
            DatacalDoc back = new DatacalDoc(file);
            Assert.AreEqual(0, back.LoadConfigFile());
            Assert.IsTrue(back.GetInstrConfigurationList());
            Assert.AreEqual("CFG X", back.InstrComponent.GetConfigurationName(back.InstrConfigList[0].InstrConfig));
        }

        [Test]
        public void OptionsMapLanguageAndLogoToTheSettingsAndBack()
        {
            ShowMain();
            string logo = Path.Combine(dir, "logo.png");
            File.WriteAllText(logo, "");
            // The first answer switches the options dialog to its second tab and posts a Browse
            // click with BeginInvoke, so the click runs inside the dialog's own modal loop;
            // returning true consumes the answer without closing the dialog.
            Func<Form, bool> browse = delegate(Form f)
            {
                if (!(f is DlgOptions))
                    return false;
                ((TabControl)TestUtil.Get(f, "General")).SelectedIndex = 1;
                f.BeginInvoke((MethodInvoker)delegate { ((Button)TestUtil.Get(f, "btBrowseLogo")).PerformClick(); });
                return true;
            };
            string browsed = null;
            try
            {
                // The file dialog raised by Browse returns the logo path; the third answer then
                // finds that path in the still-open dialog and picks language 3, which is saved as
                // it-IT.
                using (ModalAnswers answers = new ModalAnswers(browse, ModalAnswers.FileDialog(logo), ModalAnswers.On<DlgOptions>(delegate(DlgOptions d)
                {
                    browsed = d.ImpLogoPath;
                    d.LangDefault = false;
                    d.LangChoice = 3;
                }, DialogResult.OK)))
                {
                    TestUtil.Call(main, "DoDisplayOptions");
                    Assert.AreEqual(0, answers.Pending);
                }
                Assert.AreEqual(logo, browsed, "Browse fills the path and leaves the dialog open");
                Assert.AreEqual("it-IT", Settings.Default.AppLanguage);
                Assert.AreEqual(logo, Settings.Default.PrintLogoPath);

                int choice = -1;
                bool langDefault = true;
                // Reopening shows the saved choice and LangDefault false; Cancel leaves the
                // settings untouched even though LangChoice was changed.
                using (new ModalAnswers(ModalAnswers.On<DlgOptions>(delegate(DlgOptions d)
                {
                    choice = d.LangChoice;
                    langDefault = d.LangDefault;
                    d.LangChoice = 0;
                }, DialogResult.Cancel)))
                    TestUtil.Call(main, "DoDisplayOptions");
                Assert.AreEqual(3, choice);
                Assert.IsFalse(langDefault);
                Assert.AreEqual("it-IT", Settings.Default.AppLanguage, "Cancel keeps the settings");

                // Default language is saved as an empty AppLanguage.
                using (new ModalAnswers(ModalAnswers.On<DlgOptions>(delegate(DlgOptions d) { d.LangDefault = true; }, DialogResult.OK)))
                    TestUtil.Call(main, "DoDisplayOptions");
                Assert.AreEqual("", Settings.Default.AppLanguage);
            }
            finally
            {
                // Settings.Default is shared by the whole program, so both values are emptied even
                // when an assertion fails.
                Settings.Default.AppLanguage = Settings.Default.PrintLogoPath = "";
            }
        }

        /// <summary>
        /// Clicks a menu or toolbar item found by its field name.
        /// </summary>
        void Click(string item)
        {
            ((ToolStripItem)TestUtil.Get(main, item)).PerformClick();
        }

        [Test]
        public void CascadeAndTileArrangeTheDocumentWindows()
        {
            ShowMain();
            Form a = ((DatacalDoc)TestUtil.Call(main, "DoOpenDocument", NewDocFile("a.dcc"))).DocForm;
            Form b = ((DatacalDoc)TestUtil.Call(main, "DoOpenDocument", NewDocFile("b.dcc"))).DocForm;

            // Cascade gives equal sizes with offsets on both axes; vertical tiling puts the
            // windows side by side, horizontal tiling one above the other.
            Click("cascadeToolStripMenuItem");
            Assert.AreEqual(a.Size, b.Size);
            Assert.AreNotEqual(a.Left, b.Left);
            Assert.AreNotEqual(a.Top, b.Top);

            Click("tileVerticToolStripMenuItem");
            Assert.AreEqual(a.Top, b.Top);
            Assert.AreEqual(a.Width + b.Width, Math.Max(a.Right, b.Right) - Math.Min(a.Left, b.Left), "side by side");

            Click("tileHorizonToolStripMenuItem");
            Assert.AreEqual(a.Left, b.Left);
            Assert.AreEqual(a.Height + b.Height, Math.Max(a.Bottom, b.Bottom) - Math.Min(a.Top, b.Top), "one above the other");
        }

        [Test]
        public void RecordLicenceRefusesATextMadeForAnotherPcAndRecordsOneForThisPc()
        {
            EnsureLicence();
            string regPath = TestUtil.NewFolder();
            // LicTemp in a separate registry folder produces a licence text made for this PC; the
            // registry value's text is the first child of the values file.
            Assert.AreEqual(0, LicTempTests.RunLicTemp(regPath, "-tmp"));
            System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
            xml.Load(Path.Combine(regPath, "LocalMachine/software/dortalix/datacal/licences/values.xml"));
            string made = xml.DocumentElement.FirstChild.InnerText;
            Directory.Delete(regPath, true);
            string[] parts = made.Split('|');
            // Replaces the middle field with a value sure to differ from the original, whatever
            // the original is.
            string other = parts[0] + "|" + (parts[1] == "0000-0000-0000-0000" ? "0000-0000-0000-0001" : "0000-0000-0000-0000") + "|" + parts[2];
            string before = DatacalApp.DLicence.GetLicence();

            using (ModalAnswers answers = new ModalAnswers(
                ModalAnswers.On<DlgGetLine>(delegate(DlgGetLine d) { d.LineText = other; }, DialogResult.OK), ModalAnswers.Close(DialogResult.OK)))
            {
                // The text entered in the line dialog is refused with one message, and the current
                // licence is left unchanged.
                Assert.IsFalse(AboutBox.DoRecordLicence());
                Assert.AreEqual(0, answers.Pending, "the refusal is shown");
            }
            Assert.AreEqual(before, DatacalApp.DLicence.GetLicence());

            // Une licence enregistrée pendant que le programme tourne est relue par lui, même si la clé existait déjà sans licence
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(DatacalApp.HKEY_LMACHINE_REGISTRY_PATH + "\\Licences", true))
                k.DeleteValue("Datacal");
            Assert.IsFalse(DatacalApp.DLicence.ReadLicence());
            // The test process's own MONO_REGISTRY_PATH, where the program's registry lives during
            // the run.
            string licFile = Path.Combine(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"), "LocalMachine/software/dortalix/datacal/licences/values.xml");
            using (new ModalAnswers(ModalAnswers.On<DlgGetLine>(delegate(DlgGetLine d) { d.LineText = made; }, DialogResult.OK), ModalAnswers.Close(DialogResult.OK)))
                Assert.IsTrue(AboutBox.DoRecordLicence(), "LicTemp -lic records it");
            StringAssert.Contains(made, File.ReadAllText(licFile));
            Assert.AreEqual(made, DatacalApp.DLicence.GetLicence(), "the running program reads it back");
        }

        [Test]
        public void StatusBarAndToolbarFollowTheActiveDocument()
        {
            EnsureLicence();
            string other = Path.Combine(dir, "other");
            Directory.CreateDirectory(other);
            File.WriteAllText(Path.Combine(dir, "Instrument.xml"), Instrument);
            // Only the first folder holds Instrument.xml; b.dcc sits in a subfolder without one. a
            // is connected, then b is opened last and becomes the active child.
            string fileA = NewDocFile("a.dcc"), fileB = NewDocFile(Path.Combine("other", "b.dcc"));
            ShowMain();
            DatacalDoc a = (DatacalDoc)TestUtil.Call(main, "DoOpenDocument", fileA);
            a.DocForm.DoConnection();
            DatacalDoc b = (DatacalDoc)TestUtil.Call(main, "DoOpenDocument", fileB);
            Label instr = (Label)TestUtil.Get(main, "lbStatStripInstr");
            ToolStripButton connect = (ToolStripButton)TestUtil.Get(main, "connectToolStripButton");
            Assert.AreSame(b.DocForm, main.ActiveMdiChild);
            // With b active, the status bar shows no instrument and Connect stays enabled.
            Assert.IsFalse(instr.Text.EndsWith("Calys 150"));
            Assert.IsTrue(connect.Enabled);

            // Choix de l'autre document dans le menu Fenêtres
            ToolStripMenuItem win = (ToolStripMenuItem)TestUtil.Get(main, "fenêtresToolStripMenuItem");
            win.ShowDropDown();
            // The Window menu lists open documents by file path; clicking a's entry activates it,
            // so the status bar shows a's instrument and Connect is disabled because a is already
            // connected.
            foreach (ToolStripItem it in win.DropDownItems)
                if (it.Text.EndsWith(fileA))
                    it.PerformClick();
            win.HideDropDown();
            Assert.AreSame(a.DocForm, main.ActiveMdiChild);
            StringAssert.EndsWith("Calys 150", instr.Text);
            Assert.IsFalse(connect.Enabled);
        }

        [Test]
        public void HelpCommandsWithoutAHelpViewerLeaveTheProgramRunning()
        {
            ShowMain();
            // Without a help viewer, each help command shows one message answered OK, and the main
            // window stays open.
            foreach (string item in new string[] { "sommaireToolStripMenuItem", "indexToolStripMenuItem", "rechercherToolStripMenuItem", "aideToolStripButton" })
                using (new ModalAnswers(ModalAnswers.Close(DialogResult.OK)))
                    Click(item);
            Assert.IsTrue(main.Visible);
        }

        [Test]
        public void CommandLineOpensAndConnectsThenTheDocumentWindowDisconnectsAndAMissingInstrumentFileStaysDisconnected()
        {
            EnsureLicence();
            string file = NewDocFile("a.dcc"), instr = Path.Combine(dir, "Instrument.xml");
            File.WriteAllText(instr, Instrument);
            // Both start-up fields must be set before Show, which opens the file and connects it.
            TestUtil.Set("_docFileToOpen", file);
            TestUtil.Set("_autoConnect", true);
            ShowMain();
            DatacalDoc doc = DatacalApp.DocumentsList.Find(delegate(DatacalDoc d) { return d.ConfigFileName == file; });
            Assert.IsTrue(doc.InstrComponent.IsConnected());
            // la barre d'état montre l'instrument du document actif
            StringAssert.EndsWith("Calys 150", ((Label)TestUtil.Get(main, "lbStatStripInstr")).Text);
            StringAssert.EndsWith("150-777", ((Label)TestUtil.Get(main, "lbStatStripSerial")).Text);

            Button bt = (Button)TestUtil.Get(doc.DocForm, "btConnection");
            // The same button disconnects and switches its caption back to the Connect text.
            bt.PerformClick();
            Assert.IsFalse(doc.InstrComponent.IsConnected());
            Assert.AreEqual(DatacalApp.ResourceFile.GetString("IDS_INSTR_CONNECT"), bt.Text);

            // Without the instrument file, connecting shows an error and the document stays
            // disconnected.
            File.Delete(instr);
            using (new ModalAnswers(ModalAnswers.Close(DialogResult.OK)))
                bt.PerformClick();
            Assert.IsFalse(doc.InstrComponent.IsConnected());
            Assert.AreEqual(DatacalApp.ResourceFile.GetString("IDS_INSTR_CONNECT"), bt.Text);
        }
    }
}
