/*
 * Drives the calibration view of DocumentForm by calling its private handlers and fields by name
 * through TestUtil, against an instrument whose contents are the XML written to Instrument.xml in
 * a fresh folder for each test. SetUp builds the document and form, connects and shows the view.
 * LoadLocal fills the document's procedure list straight from the instrument component, and Check,
 * Select and LocalNode act on the lists and tree built from that list. Handlers that open modal
 * boxes run under ModalAnswers, with one scripted answer per box in the order the boxes appear, so
 * the answers also check which questions are asked. Expected numbers follow from each procedure's
 * scaling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AoipInstrLib;
using NUnit.Framework;

namespace Datacal.Tests
{
    // Vue étalonnage : procédures et rapports locaux, ceux de l'instrument, la vue d'un rapport
    [TestFixture]
    public class CalibrationTests
    {
        // Procédure 1 : méthode consigne, 4..20 mA -> 0..100 C, verdict ; son rapport a une lecture en échec au milieu.
        // Procédure 2 : méthode absolue (x10), sans verdict.
        const string Xml = "<Instrument Ident='CALYS 150 V2.10' Name='Calys 150' Serial='42'>"
            + "<CalibrationProc Number='1' DeviceName='PT-4-20' CalibrationMethod='METHOD_SETPOINT' MeasureUnit='mA' Unit='C'"
            + " DisplayVerdict='true' TolerancePercent='0.1' ToleranceConstant='0.05'><InScalingV1 In1='4' Out1='0' In2='20' Out2='100'/>"
            + "<CalibrationReport Number='1' DeviceName='PT-4-20' DeviceSerial='T-778' ExecutionDate='2024-03-07T14:10:00'>"
            + "<CalibrationPoint setPoint='3' readMeasure='4.5' trueMeasure='0'/>"
            + "<CalibrationPoint setPoint='50' readMeasure='1.7976931348623157E+308' trueMeasure='0'/>"
            + "<CalibrationPoint setPoint='100' readMeasure='20.5' trueMeasure='0'/></CalibrationReport></CalibrationProc>"
            + "<CalibrationProc Number='2' DeviceName='TC-ABS' CalibrationMethod='METHOD_ABSOLUTE' MeasureUnit='mV' Unit='C'>"
            + "<InScalingV1 In1='0' Out1='0' In2='10' Out2='100'/>"
            + "<CalibrationReport Number='2' DeviceName='TC-ABS' DeviceSerial='K-501' ExecutionDate='2024-04-01T09:00:00'>"
            + "<CalibrationPoint setPoint='100' readMeasure='10.5' trueMeasure='104'/></CalibrationReport></CalibrationProc></Instrument>";

        /// <summary>
        /// The folder is new for each test and is deleted in TearDown; tests read Instrument.xml
        /// back to see what the instrument now stores.
        /// </summary>
        string dir, instrFile;
        DatacalDoc doc;
        DocumentForm form;

        [SetUp]
        public void SetUp()
        {
            TestUtil.InitApp();
            if (DatacalApp.MainForm == null)    // la boîte d'attente de lecture se centre sur la fenêtre principale
                TestUtil.Set("mainForm", new DatacalForm());
            dir = TestUtil.NewFolder();
            instrFile = Path.Combine(dir, "Instrument.xml");
            File.WriteAllText(instrFile, Xml);
            doc = new DatacalDoc(eInstrumentModel.MODEL_CALYS_150G, Path.Combine(dir, "doc.dcc"));
            form = new DocumentForm(doc);
            doc.DocForm = form;
            form.Show();
            // The test stops here unless the connection returns 0.
            Assert.AreEqual(0, doc.InstrComponent.CommConnect());
            ShowCalibration();
        }

        [TearDown]
        public void TearDown()
        {
            form.Dispose();
            // The recursive delete also removes the document and any exported files.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Runs a handler as a plain click, with a null sender and empty args; AnsweredWith serves
        /// handlers that need a real sender or key args.
        /// </summary>
        void Answered(string handler, params Func<Form, bool>[] answers)
        {
            AnsweredWith(handler, new object[] { null, EventArgs.Empty }, answers);
        }

        void AnsweredWith(string handler, object[] args, params Func<Form, bool>[] answers)
        {
            using (ModalAnswers m = new ModalAnswers(answers))
            {
                TestUtil.Call(form, handler, args);
                // Pending counts scripted answers not yet used, so 0 means the handler opened at
                // least as many boxes as were scripted.
                Assert.AreEqual(0, m.Pending, handler + ": every box was asked");
            }
        }

        /// <summary>
        /// Fills the name box and closes with OK; the handler still decides whether that name is
        /// accepted.
        /// </summary>
        static Func<Form, bool> Name(string name)
        {
            return ModalAnswers.On<DlgNameChoice>(d => d.ChoiceName = name, DialogResult.OK);
        }

        // Un clic sur le bouton Étalonnage : la barre décoche les vues, puis le bouton affiche la sienne
        void ShowCalibration()
        {
            ToolStripButton button = (ToolStripButton)TestUtil.Get(form, "tsbtCalibration");
            // Calling this again after the document changes is how LoadLocal and the duplicate
            // test rebuild the tree and lists.
            TestUtil.Call(form, "tsMain_ItemClicked", null, new ToolStripItemClickedEventArgs(button));
            TestUtil.Call(form, "tsbtCalibration_Click", button, EventArgs.Empty);
        }

        TreeView Tree { get { return (TreeView)TestUtil.Get(form, "tvMainDoc"); } }

        List<CalibProcElem> InstrList { get { return (List<CalibProcElem>)TestUtil.Get(form, "_instrCalibProcList"); } }

        void ReadInstrumentList()
        {
            TestUtil.Call(form, "btReadCalibList_Click", TestUtil.Get(form, "btReadCalibList"), EventArgs.Empty);
        }

        // Coche les lignes de la liste dont le nom / n° de série est donné (colonne 2 dans la liste de l'instrument, 1 en local)
        void Check(string list, params string[] names)
        {
            // Every item's Checked is set, so checks from an earlier call are cleared; matching
            // uses the exact text of one column, either a procedure name or a report serial.
            foreach (ListViewItem item in ((ListView)TestUtil.Get(form, list)).Items)
                item.Checked = Array.IndexOf(names, item.SubItems[list == "listvInstrCalibProc" ? 2 : 1].Text) >= 0;
        }

        TreeNode LocalNode(string text)
        {
            // Node 0 holds the local procedures (node 1 the instrument's). A procedure must match
            // exactly, while a report only has to start with the text, so a serial alone finds it.
            foreach (TreeNode n in Tree.Nodes[0].Nodes)
            {
                if (n.Text == text)
                    return n;
                foreach (TreeNode r in n.Nodes)
                    if (r.Text.StartsWith(text))
                        return r;
            }
            // Null when nothing matches, which the tests use to prove that a node was removed.
            return null;
        }

        void Select(string text)
        {
            Tree.SelectedNode = LocalNode(text);
            Assert.IsNotNull(Tree.SelectedNode, text);
        }

        // Le document tient déjà les deux procédures de l'instrument et leurs rapports (sans l'attente de la lecture)
        void LoadLocal()
        {
            // Reading through the instrument component skips btReadCalibList and its wait box. The
            // result is PT-4-20 at index 0 and TC-ABS at index 1, which the tests index directly.
            List<CalibrationProc> procs = new List<CalibrationProc>();
            Assert.AreEqual(0, doc.InstrComponent.ReadCalibrationProcsList(procs));
            foreach (CalibrationProc proc in procs)
            {
                CalibProcElem e = new CalibProcElem(doc.InstrModel);
                e.CalibProc = proc;
                List<CalibrationReport> reports = new List<CalibrationReport>();
                doc.InstrComponent.ReadCalibrationReportsList(proc.Number, reports);
                foreach (CalibrationReport report in reports)
                    e.ReportList.Add(new CalibReportElem(e) { CalibReport = report });
                doc.CalibProcList.Add(e);
            }
            ShowCalibration();
        }

        /// <summary>
        /// There is one element per procedure in file order, and each report keeps all three of its
        /// points, the failed reading included.
        /// </summary>
        [Test]
        public void ReadList_ReadsTheInstrumentProceduresWithTheirReports()
        {
            ReadInstrumentList();
            Assert.AreEqual(2, InstrList.Count);
            CalibProcElem pt = InstrList[0];
            Assert.AreEqual("PT-4-20", pt.GetName());
            Assert.AreEqual(1, pt.ReportList.Count);
            Assert.AreSame(pt, pt.ReportList[0].ECalibProcRef);
            Assert.AreEqual(3, pt.ReportList[0].CalibReport.PointsList.Count);
            Assert.AreEqual(eCalibratMethod.METHOD_ABSOLUTE, InstrList[1].CalibProc.CalibrationMethod);
            Assert.AreEqual("K-501", InstrList[1].ReportList[0].CalibReport.DeviceSerial);
            Assert.AreEqual(2, Tree.Nodes[1].Nodes.Count, "instrument procedures in the tree");
        }

        /// <summary>
        /// Only one OK box is scripted for the first pass: the message naming K-501, whose
        /// procedure TC-ABS was not checked.
        /// </summary>
        [Test]
        public void CopyChecked_PutsAReportUnderItsCopiedProcedureAndAsksForTheOthers()
        {
            ReadInstrumentList();
            // K-501 sans sa procédure : aucune procédure locale ne peut le prendre, il est nommé à la fin
            Check("listvInstrCalibProc", "PT-4-20", "T-778", "K-501");
            Answered("btReadselectedCalib_Click", ModalAnswers.Box(DialogResult.OK));
            Assert.AreEqual(1, doc.CalibProcList.Count);
            CalibProcElem local = doc.CalibProcList[0];
            Assert.AreNotSame(InstrList[0].CalibProc, local.CalibProc, "a copy");
            Assert.AreEqual(1, local.ReportList.Count);
            Assert.AreSame(local, local.ReportList[0].ECalibProcRef);
            Assert.AreEqual("T-778", local.ReportList[0].CalibReport.DeviceSerial);

            // Déjà là : la procédure n'est pas recopiée (Non), le rapport va à la procédure locale identique (Oui)
            // mais n'est pas recopié (Non) ; K-501 est encore nommé
            Check("listvInstrCalibProc", "PT-4-20", "T-778", "K-501");
            Answered("btReadselectedCalib_Click", ModalAnswers.Box(DialogResult.No), ModalAnswers.Box(DialogResult.Yes), ModalAnswers.Box(DialogResult.No), ModalAnswers.Box(DialogResult.OK));
            // The unchanged counts and the single node under PT-4-20 show that the No answers left
            // both the document and the tree alone.
            Assert.AreEqual(1, doc.CalibProcList.Count);
            Assert.AreEqual(1, local.ReportList.Count);
            Assert.AreEqual(1, LocalNode("PT-4-20").Nodes.Count);
        }

        /// <summary>
        /// The reports go first, so TC-ABS, emptied by removing K-501, is deleted. PT-4-20 still
        /// holds T-778, which was not checked, so it stays; Yes confirms and OK answers the one
        /// message.
        /// </summary>
        [Test]
        public void DeleteInstrumentItems_DeletesReportsFirstAndKeepsAProcedureWithReports()
        {
            ReadInstrumentList();
            Check("listvInstrCalibProc", "PT-4-20", "TC-ABS", "K-501");
            Answered("btSupprInstrCalib_Click", ModalAnswers.Box(DialogResult.Yes), ModalAnswers.Box(DialogResult.OK));
            string xml = File.ReadAllText(instrFile);
            StringAssert.Contains("PT-4-20", xml, "kept: it still has a report");
            StringAssert.DoesNotContain("TC-ABS", xml);
            StringAssert.DoesNotContain("K-501", xml);
            Assert.AreEqual(1, InstrList.Count, "the list is read again");

            // Deux rapports de même numéro, dans deux procédures : les deux sont effacés
            File.WriteAllText(instrFile, Xml.Replace("CalibrationReport Number='2'", "CalibrationReport Number='1'"));
            ReadInstrumentList();
            Check("listvInstrCalibProc", "T-778", "K-501");
            using (ModalAnswers m = new ModalAnswers(ModalAnswers.Box(DialogResult.Yes), ModalAnswers.Box(DialogResult.OK)))
            {
                TestUtil.Call(form, "btSupprInstrCalib_Click", null, EventArgs.Empty);
                // The OK answer is left unused, so both reports sharing number 1 were deleted
                // without an error box.
                Assert.AreEqual(1, m.Pending, "no error from the instrument");
            }
            xml = File.ReadAllText(instrFile);
            StringAssert.DoesNotContain("T-778", xml);
            StringAssert.DoesNotContain("K-501", xml);
        }

        [Test]
        public void LocalDelete_RefusesAProcedureThatHasReports()
        {
            // The document holds PT-4-20 and TC-ABS with one report each; EMPTY becomes a third
            // procedure with none.
            LoadLocal();
            object[] delete = { Tree, new KeyEventArgs(Keys.Delete) };
            Answered("newCalibProc_Click", Name("EMPTY"));

            // Touche Suppr : demandée, puis refusée avec son message
            Select("PT-4-20");
            TestUtil.Call(form, "menuCalibTreeView_Opening", null, new System.ComponentModel.CancelEventArgs());
            Assert.IsFalse(((ToolStripMenuItem)TestUtil.Get(form, "delCalibProcOrReport")).Enabled, "the menu offers no delete");
            // The Delete key still asks even though the menu offers no delete, then refuses; that
            // takes one Yes and one OK.
            AnsweredWith("tvMainDoc_KeyUp", delete, ModalAnswers.Box(DialogResult.Yes), ModalAnswers.Box(DialogResult.OK));
            Assert.AreEqual(3, doc.CalibProcList.Count);

            // Sans rapport : supprimée du document et de l'arbre
            Select("EMPTY");
            AnsweredWith("tvMainDoc_KeyUp", delete, ModalAnswers.Box(DialogResult.Yes));
            Assert.AreEqual(2, doc.CalibProcList.Count);
            Assert.IsNull(LocalNode("EMPTY"));

            // Un rapport supprimé par le menu quitte aussi l'arbre
            Select("K-501");
            Answered("delCalibProcOrReport_Click", ModalAnswers.Box(DialogResult.Yes));
            // With EMPTY gone, TC-ABS is at index 1, so its report list is the one emptied.
            Assert.AreEqual(0, doc.CalibProcList[1].ReportList.Count);
            Assert.AreEqual(0, LocalNode("TC-ABS").Nodes.Count);

            // Bouton : le rapport coché part d'abord, puis sa procédure cochée
            Check("listvLocalCalibProc", "T-778", "PT-4-20");
            // One Yes covers both deletions. Had the procedure been tried before its report, it
            // would be refused as above, so ending with TC-ABS alone proves the order.
            Answered("btSupprLocalCalib_Click", ModalAnswers.Box(DialogResult.Yes));
            Assert.AreEqual(1, doc.CalibProcList.Count);
            Assert.AreEqual("TC-ABS", doc.CalibProcList[0].GetName());
        }

        /// <summary>
        /// The answers encode the rules: an empty name is asked again with no box, a taken name
        /// gets one OK message and is asked again, and NEWPROC is accepted.
        /// </summary>
        [Test]
        public void NewProcedure_AsksAgainForAnEmptyOrTakenNameAndIsSentToTheInstrumentFile()
        {
            LoadLocal();
            Answered("newCalibProc_Click", Name(""), Name("TC-ABS"), ModalAnswers.Box(DialogResult.OK), Name("NEWPROC"));
            Assert.AreEqual(3, doc.CalibProcList.Count);
            Assert.AreEqual("NEWPROC", ((CalibProcElem)Tree.SelectedNode.Tag).GetName(), "the new procedure is selected");
            Assert.AreEqual("V", doc.CalibProcList[2].CalibProc.Unit, "defaults from the instrument");

            Check("listvLocalCalibProc", "NEWPROC");
            TestUtil.Call(form, "btEnvoyerLocalCalib_Click", null, EventArgs.Empty);
            // Double quotes show the file was written anew; the new procedure takes number 3,
            // after the two already there.
            StringAssert.Contains("<CalibrationProc Number=\"3\" DeviceName=\"NEWPROC\"", File.ReadAllText(instrFile));
        }

        /// <summary>
        /// A 15-character name leaves room for 13 characters plus -1, so ABCDEFGHIJKLMNO gives
        /// ABCDEFGHIJKLM-1 and the next copy takes -2.
        /// </summary>
        [Test]
        public void Duplicate_NumbersTheNameAndCutsItToFit()
        {
            LoadLocal();
            doc.CalibProcList[1].SetName("ABCDEFGHIJKLMNO");
            // Without this the tree keeps the old name and Select finds nothing.
            ShowCalibration();
            for (int i = 0; i < 2; i++)
            {
                // The original is selected again each time so that both copies come from it.
                Select("ABCDEFGHIJKLMNO");
                TestUtil.Call(form, "duplicateCalibProc_Click", null, EventArgs.Empty);
            }
            Assert.AreEqual("ABCDEFGHIJKLM-1", doc.CalibProcList[2].GetName());
            Assert.AreEqual("ABCDEFGHIJKLM-2", doc.CalibProcList[3].GetName());
            Assert.AreEqual(0, doc.CalibProcList[3].ReportList.Count, "reports stay with the original");
        }

        [Test]
        public void EditingAProcedureWithReports_MakesANewProcedureAndLeavesTheOriginal()
        {
            LoadLocal();
            Select("PT-4-20");
            ((CalibrationProc)TestUtil.Get(form, "_tempCalibProc")).TolerancePercent = 0.5;     // la vue édite une copie
            // PT-4-20 has a report, so Yes makes a new procedure named by the next box, and the
            // edited copy's values go to that procedure only.
            Answered("CalibProcPanel_Validated", ModalAnswers.Box(DialogResult.Yes), Name("PT-WIDE"));
            Assert.AreEqual(0.1, doc.CalibProcList[0].CalibProc.TolerancePercent);
            Assert.AreEqual("PT-WIDE", doc.CalibProcList[2].GetName());
            Assert.AreEqual(0.5, doc.CalibProcList[2].CalibProc.TolerancePercent);
        }

        [Test]
        public void Export_WritesTheColumnsOfEachMethod()
        {
            LoadLocal();
            Check("listvLocalCalibProc", "T-778", "K-501");
            // La boîte d'enregistrement s'ouvre dans le dossier du document avec le nom proposé : Enregistrer
            Func<Form, bool> save = f => { ((Button)f.AcceptButton).PerformClick(); return true; };
            // One save answer per checked report; each report gets its own file.
            Answered("btExportLocalCalib_Click", save, save);
            string[] set = File.ReadAllLines(Directory.GetFiles(dir, "PT-4-20 - T-778*.txt")[0]);
            string[] abs = File.ReadAllLines(Directory.GetFiles(dir, "TC-ABS - K-501*.txt")[0]);
            StringAssert.Contains("T-778", set[2]);
            // The point rows are the last three lines, so the line before them is the header.
            Assert.AreEqual(4, set[set.Length - 4].Split('\t').Length, "set point, measure, equivalent input, deviation");
            // ToString("F4") follows the current culture's separator. 4.5 mA on the 4..20 mA to
            // 0..100 C scale gives (4.5 - 4) / 16 * 100 = 3.125 C, and 3.125 - 3 = 0.125.
            Assert.AreEqual(String.Join("\t", 3.0.ToString("F4"), 4.5.ToString("F4"), 3.125.ToString("F4"), 0.125.ToString("F4")), set[set.Length - 3]);
            string error = Resource.IDS_ERROR.ToUpper();
            // The middle reading is the largest double value; it is written as the upper-case
            // error text in both measured columns, with deviation 0.
            Assert.AreEqual(String.Join("\t", 50.0.ToString("F4"), error, error, 0.0.ToString("F4")), set[set.Length - 2], "a failed reading, as on screen");
            Assert.AreEqual(5, abs[abs.Length - 2].Split('\t').Length, "with the reference");
            StringAssert.Contains(Resource.IDS_REFERENCE, abs[abs.Length - 2]);
            // 0..10 mV maps to 0..100 C, so 10.5 mV gives 105 C, 1 above the reference 104.
            Assert.AreEqual(String.Join("\t", 100.0.ToString("F4"), 10.5.ToString("F4"), 105.0.ToString("F4"), 104.0.ToString("F4"), 1.0.ToString("F4")),
                abs[abs.Length - 1]);
        }

        [Test]
        public void ReportView_ShowsTheMethodColumnsAFailedReadingAndTheToleranceBand()
        {
            LoadLocal();
            ListView points = (ListView)TestUtil.Get(form, "lvCalibReport");
            NationalInstruments.UI.WindowsForms.ScatterGraph chart = (NationalInstruments.UI.WindowsForms.ScatterGraph)TestUtil.Get(form, "scgCalibReport");
            Select("T-778");
            Assert.AreEqual(4, points.Columns.Count);
            Assert.AreEqual(3, points.Items.Count);
            Assert.AreEqual(Resource.IDS_ERROR.ToUpper(), points.Items[1].SubItems[1].Text);
            Assert.AreEqual(0.0.ToString("F4"), points.Items[1].SubItems[3].Text);
            // 20.5 mA gives 103.125 C, which is 3.125 from the set point 100.
            Assert.AreEqual(3.125.ToString("F4"), points.Items[2].SubItems[3].Text, "a valid reading after a failed one");
            // The deviation plot plus the tolerance band, which is drawn because the procedure
            // shows a verdict.
            Assert.AreEqual(3, chart.Plots.Count, "deviations and the tolerance band");
            StringAssert.Contains("T-778", ((ListView)TestUtil.Get(form, "lstCalibReport")).Items[2].SubItems[1].Text);

            Select("K-501");
            // The reference adds a column, so the deviation moves to column 4; with no verdict, no
            // band is drawn.
            Assert.AreEqual(5, points.Columns.Count);
            Assert.AreEqual(1.0.ToString("F4"), points.Items[0].SubItems[4].Text);
            Assert.AreEqual(1, chart.Plots.Count, "no verdict, no band");
        }
    }
}
