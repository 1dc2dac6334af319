/*
 * Exercises the memory view of a document form by calling its private handlers through TestUtil
 * reflection helpers, with the instrument's bursts coming from the Instrument.xml written beside
 * the document. SetUp builds the document and its form, connects to the instrument and switches to
 * the memory view. Each test then copies bursts from the instrument list into local .dcb files and
 * checks deletion, CSV export, the details and graph panels, renaming, calculated bursts and the
 * formula editor. Every modal box a handler opens is answered in order by a ModalAnswers scope,
 * and its Pending count proves each expected box appeared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AoipInstrLib;
using NationalInstruments.UI.WindowsForms;
using NUnit.Framework;

namespace Datacal.Tests
{
    // Vue mémoire : bursts de l'appareil, bursts locaux et graphe, burst calculé et linéarisation
    [TestFixture]
    public class MemoryBurstTests
    {
        // PA et PB partagent le numéro 3 (deux voies d'un même enregistrement)
        const string Xml = "<Instrument Ident=\"CALYS 150 V2.10\" Name=\"Calys 150\" Serial=\"42\">"
            + "<MemoryBurst Number=\"1\" Name=\"TEMP1\" Unit=\"C\" MeasureFct=\"Pt100\" DateFirstPoint=\"2024-03-05T10:00:00\">"
            + "<MemoryPoint measure=\"20.5\" timeStamp=\"0\"/><MemoryPoint measure=\"20.75\" timeStamp=\"10\"/>"
            + "<MemoryPoint measure=\"21\" timeStamp=\"20\" erreur=\"1\"/></MemoryBurst>"
            + "<MemoryBurst Number=\"2\" Name=\"LOOP\" Unit=\"mA\"><MemoryPoint measure=\"4\" timeStamp=\"0\"/></MemoryBurst>"
            + "<MemoryBurst Number=\"3\" Name=\"PA\"><MemoryPoint measure=\"1\" timeStamp=\"0\"/></MemoryBurst>"
            + "<MemoryBurst Number=\"3\" Name=\"PB\"><MemoryPoint measure=\"2\" timeStamp=\"0\"/></MemoryBurst>"
            + "<MemoryBurst Number=\"4\" Name=\"LAST\"><MemoryPoint measure=\"5\" timeStamp=\"0\"/></MemoryBurst></Instrument>";

        /// <summary>
        /// Temporary folder holding Instrument.xml, the document and the burst files it writes;
        /// TearDown deletes it with all its contents.
        /// </summary>
        string dir;
        DatacalDoc doc;
        DocumentForm form;

        [SetUp]
        public void SetUp()
        {
            TestUtil.InitApp();
            // The main form is created only when none exists yet, so later tests in the same run
            // reuse it.
            if (DatacalApp.MainForm == null)    // la boîte d'attente se centre sur la fenêtre principale
                TestUtil.Set("mainForm", new DatacalForm());
            dir = TestUtil.NewFolder();
            File.WriteAllText(Path.Combine(dir, "Instrument.xml"), Xml);
            // Local burst files are named after this document path, so TEMP1 ends up as
            // doc-TEMP1.dcb in the same folder.
            doc = new DatacalDoc(eInstrumentModel.MODEL_CALYS_150G, Path.Combine(dir, "doc.dcc"));
            form = new DocumentForm(doc);
            doc.DocForm = form;
            form.Show();
            // Every instrument read in the tests depends on this connection succeeding, and 0
            // means success.
            Assert.AreEqual(0, doc.InstrComponent.CommConnect());
            TestUtil.Call(form, "tsMain_ItemClicked", null, null);     // le clic d'un bouton de vue décoche les autres
            // Switches the form to the memory view, whose lists and buttons every test below
            // drives.
            TestUtil.Call(form, "tsbtMemory_Click", null, EventArgs.Empty);
        }

        [TearDown]
        public void TearDown()
        {
            // The form is disposed before the folder is deleted along with every file the test
            // wrote.
            form.Dispose();
            Directory.Delete(dir, true);
        }

        // Clic d'un bouton du formulaire ; chaque boîte ouverte en chemin reçoit sa réponse
        void Click(string handler, string button, params Func<Form, bool>[] answers)
        {
            // Each box opened while the handler runs receives the next answer in order; Pending
            // counts the answers still unused when the scope ends.
            using (ModalAnswers m = new ModalAnswers(answers))
            {
                // The handler is called with the form's own button as sender, the same as a real
                // click.
                TestUtil.Call(form, handler, TestUtil.Get(form, button), EventArgs.Empty);
                // Fails when fewer boxes appeared than answers were given.
                Assert.AreEqual(0, m.Pending, handler + ": every box was asked");
            }
        }

        ListView List(string name) { return (ListView)TestUtil.Get(form, name); }

        TreeView Tree { get { return (TreeView)TestUtil.Get(form, "tvMainDoc"); } }

        /// <summary>
        /// Looks up the local copy by burst name in the document, not in the list views.
        /// </summary>
        MemBurstElem Local(string name) { return doc.GetMemoryBurstElemByName(name); }

        string[] Names(string list)
        {
            // Row texts in display order, so the tests can compare the exact order after a
            // deletion.
            List<string> names = new List<string>();
            foreach (ListViewItem item in List(list).Items)
                names.Add(item.Text);
            return names.ToArray();
        }

        void Check(string list, params string[] names)
        {
            // Checks the named rows and unchecks all the others, so each call replaces the
            // previous selection instead of adding to it.
            foreach (ListViewItem item in List(list).Items)
                item.Checked = Array.IndexOf(names, item.Text) >= 0;
        }

        // Lit la liste de l'appareil puis copie les bursts cochés
        void ReadBursts(params string[] names)
        {
            // The instrument list has to be read first, otherwise lstvInstrBurst has no rows to
            // check.
            Click("btReadBurstList_Click", "btReadBurstList");
            Check("lstvInstrBurst", names);
            Click("btReadSelectBurst_Click", "btReadSelectBurst");
        }

        // Remplit une boîte puis clique son bouton, hors du tic (le clic peut ouvrir une autre boîte)
        static Func<Form, bool> Fill<T>(Action<T> fill, string button) where T : Form
        {
            return delegate(Form f)
            {
                // A box of another type is left untouched and reported as not handled.
                if (!(f is T))
                    return false;
                fill((T)f);
                // The button is found by name and pressed with PerformClick, so the dialog's own
                // OK handler and its checks run as they would for a user.
                f.BeginInvoke((MethodInvoker)delegate { ((Button)TestUtil.Get(f, button)).PerformClick(); });
                return true;
            };
        }

        [Test]
        public void ReadList_ThenReadChecked_CopiesTheBurstsWithTheirPointsBesideTheDocument()
        {
            // Only TEMP1 and LAST are copied, while LOOP, PA and PB stay on the instrument list.
            ReadBursts("TEMP1", "LAST");
            ListViewItem row = List("lstvInstrBurst").Items[0];
            // Expected columns are name, point count (3 points in the XML), first point date in
            // the current culture's format, measure function and unit.
            Assert.AreEqual(new string[] { "TEMP1", "3", new DateTime(2024, 3, 5, 10, 0, 0).ToString(), "Pt100", "C" },
                Array.ConvertAll(new int[] { 0, 1, 2, 3, 4 }, i => row.SubItems[i].Text));
            // The two checked bursts become two children of the first tree node.
            Assert.AreEqual(2, Tree.Nodes[0].Nodes.Count, "the local bursts are in the tree");
            MemBurstElem e = Local("TEMP1");
            // Backslashes are turned into slashes so the comparison holds whichever separator the
            // document uses.
            Assert.AreEqual(Path.Combine(dir, "doc-TEMP1.dcb"), e.PathName.Replace('\\', '/'));
            MemoryBurst back = new MemoryBurst();
            // Reading the file into a new MemoryBurst shows the points were written to disk and
            // not just kept in memory.
            Assert.AreEqual(0, doc.LoadMemoryBurstFile(back, e.PathName, false));
            Assert.AreEqual(20.75, back.LstMemoryPoints[1].measure);
            // The erreur flag of the third XML point survives the round trip through the .dcb
            // file.
            Assert.AreEqual(1, back.LstMemoryPoints[2].erreur);
        }

        [Test]
        public void ReadChecked_AsksBeforeCopyingABurstAgain_AndForANewNameWhenItsNameIsTaken()
        {
            // LOOP is now a local burst, so copying it again raises the question tested next.
            ReadBursts("LOOP");
            // Sans la question, le nom pris ferait reposer la même question du nom sans fin : elle est refusée
            Click("btReadSelectBurst_Click", "btReadSelectBurst",
                f => f is DlgGetLine ? (f.DialogResult = DialogResult.Cancel) == 0 : ModalAnswers.Box(DialogResult.No)(f));
            // Answering No leaves the single local copy made by ReadBursts.
            Assert.AreEqual(1, doc.MemBurstList.Count, "No: not copied again");
            bool otherThread = false;
            // Wraps an answer so it records whether any box was handled from a thread other than
            // the form's.
            Func<Func<Form, bool>, Func<Form, bool>> onUiThread = answer => f => { otherThread |= f.InvokeRequired; return answer(f); };
            // Yes to the copy question, then LOOP2 typed into the name prompt, because LOOP is
            // already taken.
            Click("btReadSelectBurst_Click", "btReadSelectBurst", onUiThread(ModalAnswers.Box(DialogResult.Yes)),
                onUiThread(ModalAnswers.On<DlgGetLine>(d => d.LineText = "LOOP2", DialogResult.OK)));
            // Equal signatures show the second local burst is the same recording stored under a
            // new name.
            Assert.AreEqual(Local("LOOP").Signature, Local("LOOP2").Signature);
            Assert.IsFalse(otherThread, "the question and the name prompt belong to the window's thread");
        }

        [Test]
        public void DeleteChecked_RemovesTheCheckedBursts_AndThoseSharingTheirNumber()
        {
            Click("btReadBurstList_Click", "btReadBurstList");
            // LOOP is number 2 and LAST is number 4.
            Check("lstvInstrBurst", "LOOP", "LAST");
            Click("btDelSelectBurst_Click", "btDelSelectBurst", ModalAnswers.Box(DialogResult.Yes));
            Assert.AreEqual(new string[] { "TEMP1", "PA", "PB" }, Names("lstvInstrBurst"));
            // After numbers 2 and 4 are removed, PA and PB drop from 3 to 2, since one deleted
            // number lay below them.
            Assert.AreEqual(2, ((MemBurstElem)List("lstvInstrBurst").Items[1].Tag).MemBurst.Number, "the numbers above shift down");

            // Only PB is checked, yet PA shares its number 2, so a Yes removes both.
            Check("lstvInstrBurst", "PB");
            Click("btDelSelectBurst_Click", "btDelSelectBurst", ModalAnswers.Box(DialogResult.No));
            Assert.AreEqual(3, Names("lstvInstrBurst").Length, "No: nothing deleted");
            Click("btDelSelectBurst_Click", "btDelSelectBurst", ModalAnswers.Box(DialogResult.Yes));
            Assert.AreEqual(new string[] { "TEMP1" }, Names("lstvInstrBurst"));
        }

        [Test]
        public void ExportChecked_WritesTheHeaderLinesThenTimeAndMeasureRows()
        {
            ReadBursts("TEMP1");
            Local("TEMP1").MemBurst.LstMemoryPoints.Clear();    // relus depuis le .dcb
            // Rebuilds the local burst panel so that lstvLocalBurst lists TEMP1 before it is
            // checked.
            TestUtil.Call(form, "DisplayLocalBurstListPanel");
            Check("lstvLocalBurst", "TEMP1");
            string csv = Path.Combine(dir, "t.csv");
            // The save dialog is answered with the CSV path.
            Click("btExportLocalBurst_Click", "btExportLocalBurst", ModalAnswers.FileDialog(csv));
            string[] lines = File.ReadAllLines(csv);
            Assert.AreEqual(new string[] { "Burst name;TEMP1", "Number of points;3" }, new string[] { lines[0], lines[1] });
            int rows = Array.IndexOf(lines, "Time;Measure");
            Assert.Greater(rows, 6);
            // The third point carries erreur 1, so it is exported as +OVL instead of its measure
            // 21.
            Assert.AreEqual(new string[] { "0;20.5", "10;20.75", "20;+OVL" }, new string[] { lines[rows + 1], lines[rows + 2], lines[rows + 3] });
            // Nothing follows the three point rows.
            Assert.AreEqual(rows + 4, lines.Length);
        }

        [Test]
        public void LocalBurst_DetailsAndPoints_PlotByMenuAndDrop_RemoveFromTheLegend_Cursor()
        {
            ReadBursts("TEMP1", "LOOP");
            MemBurstElem loop = Local("LOOP");
            // Clearing the points forces the panels below to reload them from the .dcb file.
            Local("TEMP1").MemBurst.LstMemoryPoints.Clear();
            ScatterGraph graph = (ScatterGraph)TestUtil.Get(form, "burstGraph");
            Legend legend = (Legend)TestUtil.Get(form, "burstLegend");
            int plots = graph.Plots.Count;      // avec le tracé caché du formulaire
            // Selecting the TEMP1 node fills the details list lstDisplayBurst.
            Tree.SelectedNode = Tree.Nodes[0].Nodes[0];
            Assert.AreEqual("TEMP1", List("lstDisplayBurst").Items[0].SubItems[1].Text);
            // The points link loads the burst's points into lvDisplayBurst.
            TestUtil.Call(form, "llDisplBurstPoints_LinkClicked", null, null);
            Assert.AreEqual("+OVL", List("lvDisplayBurst").Items[2].SubItems[1].Text, "points loaded from the .dcb");

            // Plots the selected TEMP1 burst from the menu.
            TestUtil.Call(form, "displayBurst_Click", null, EventArgs.Empty);
            // LOOP is dropped twice, once on the graph and once on the tree, but the second drop
            // must not add a second plot.
            foreach (string handler in new string[] { "burstGraph_DragDrop", "tvMainDoc_DragDrop" })
                TestUtil.Call(form, handler, null, new DragEventArgs(new DataObject(loop), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.AreEqual(plots + 2, graph.Plots.Count, "a burst is plotted once");
            // Sur le nœud des bursts affichés, seul un burst est accepté (pas des fichiers du bureau)
            Point over = Tree.PointToScreen(Tree.Nodes[2].Bounds.Location + new Size(2, 2));
            foreach (DataObject data in new DataObject[] { new DataObject(loop), new DataObject(DataFormats.FileDrop, new string[] { "/tmp/a.txt" }) })
            {
                // The effect starts as None, so only the handler can raise it to Copy.
                DragEventArgs drag = new DragEventArgs(data, 0, over.X, over.Y, DragDropEffects.Copy, DragDropEffects.None);
                TestUtil.Call(form, "tvMainDoc_DragOver", Tree, drag);
                Assert.AreEqual(data.GetDataPresent(typeof(MemBurstElem)) ? DragDropEffects.Copy : DragDropEffects.None, drag.Effect);
            }
            // The legend shows the burst name followed by its unit in brackets; item 0 is TEMP1
            // and item 1 is LOOP.
            Assert.AreEqual("LOOP (mA)", legend.Items[1].Text);

            // Scans down column x = 1 from the top until the legend's hit test returns TEMP1's
            // item.
            int y = 0;
            while (legend.GetItemAt(1, y) != legend.Items[0])
                y++;
            legend.Tag = new Point(1, y);       // le clic droit sur TEMP1 dans la légende
            TestUtil.Call(form, "deletePlot_Click", null, EventArgs.Empty);
            // TEMP1's plot is gone, and LOOP moves up to legend item 0.
            Assert.AreEqual(plots + 1, graph.Plots.Count);
            Assert.AreSame(loop, legend.Items[0].Tag);

            // The same button toggles the cursor: the first click shows it, the second hides it.
            TestUtil.Call(form, "btGraphCursor_Click", null, EventArgs.Empty);
            Assert.IsTrue(graph.Cursors[0].Visible);
            TestUtil.Call(form, "btGraphCursor_Click", null, EventArgs.Empty);
            Assert.IsFalse(graph.Cursors[0].Visible);
        }

        [Test]
        public void Rename_RefusesAnEmptyOrTakenName_AndTheNameOutlivesReloadingThePoints()
        {
            ReadBursts("TEMP1", "LOOP");
            // The second child node is LOOP.
            TreeNode node = Tree.Nodes[0].Nodes[1];
            Tree.SelectedNode = node;
            // A blank name and the taken name TEMP1 must be refused, while "Loop 2" is accepted.
            foreach (string name in new string[] { " ", "TEMP1", "Loop 2" })
            {
                // Puts the node into edit mode as the menu would, before each label edit.
                TestUtil.Call(form, "renameBurst_Click", null, EventArgs.Empty);
                NodeLabelEditEventArgs edit = new NodeLabelEditEventArgs(node, name);
                // The OK answer covers the box a refused name shows; Pending is not checked here.
                using (new ModalAnswers(ModalAnswers.Box(DialogResult.OK)))
                    TestUtil.Call(form, "tvMainDoc_AfterLabelEdit", Tree, edit);
                Assert.AreEqual(name != "Loop 2", edit.CancelEdit, "refused: '" + name + "'");
            }
            // Saves the document's configuration and reopens it in a fresh DatacalDoc, so the new
            // name must come from the saved file.
            Assert.AreEqual(0, doc.SaveConfigFile());
            DatacalDoc back = new DatacalDoc(doc.ConfigFileName);
            Assert.AreEqual(0, back.LoadConfigFile());
            MemBurstElem e = back.GetMemoryBurstElemByName("Loop 2");
            Assert.AreEqual(0, back.LoadMemoryBurstFile(e.MemBurst, e.PathName, true));
            Assert.AreEqual("Loop 2", e.MemBurst.Name, "loading the points keeps the name");
            Assert.AreEqual(1, e.MemBurst.LstMemoryPoints.Count);
        }

        // Le formulaire du burst calculé (3 points, période 2 s, premier à 1 s, sauf burst source)
        static Func<Form, bool> BurstConfig(string name, string formula, string source)
        {
            // Fills the calculated burst form; with a null source the spec radio buttons take the
            // point count and period from the text boxes, otherwise both come from the named
            // burst.
            return Fill<DlgBurstConfig>(delegate(DlgBurstConfig d)
            {
                // Pairs of control name and text, walked two at a time.
                string[] texts = { "tbName", name, "tbFormula", formula, "tbPointsQty", "3", "tbPeriod", "2", "tbDelay", "1" };
                for (int i = 0; i < texts.Length; i += 2)
                    ((TextBox)TestUtil.Get(d, texts[i])).Text = texts[i + 1];
                ((RadioButton)TestUtil.Get(d, source == null ? "rbPointsQtySpec" : "rbPointsQtyBurst")).Checked = true;
                ((RadioButton)TestUtil.Get(d, source == null ? "rbPeriodSpec" : "rbPeriodBurst")).Checked = true;
                ((ComboBox)TestUtil.Get(d, "cbBurstPointsQty")).Text = ((ComboBox)TestUtil.Get(d, "cbBurstPeriod")).Text = source;
            }, "btOk");
        }

        static double[] Values(MemoryBurst b, bool times)
        {
            // Returns either the time stamps or the measures of the points, in point order.
            return b.LstMemoryPoints.ConvertAll(p => times ? p.timeStamp : p.measure).ToArray();
        }

        [Test]
        public void AddCalculBurst_ComputesItsPointsOverAnotherBurstsTimes_SavesListsAndSelectsIt()
        {
            ReadBursts("TEMP1", "LOOP");
            // The points are cleared so the calculation must reload TEMP1 from its file, and the
            // rename to Temp1 gives a name whose case differs from the stored file.
            Local("TEMP1").MemBurst.LstMemoryPoints.Clear();
            Local("TEMP1").MemBurst.Name = "Temp1";
            int pos = 0;
            // B(Temp1) parses, which is what the calculated burst formula below relies on.
            Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_NOERROR, new CCalcul(null, doc).SetExpr("B(Temp1)", ref pos), "any case");
            // The first form uses the taken name LOOP, so an OK box appears and the form comes
            // back for the second answer.
            Click("AddCalculBurst_Click", "AddCalculBurst",
                BurstConfig("LOOP", "1", null), ModalAnswers.Box(DialogResult.OK),       // nom déjà pris : le formulaire revient
                BurstConfig("Calc", "2*B(Temp1)+X", "Temp1"));
            MemBurstElem e = Local("Calc");
            // The new burst becomes the selected tree node.
            Assert.AreSame(e, Tree.SelectedNode.Tag);
            MemoryBurst back = new MemoryBurst();
            Assert.AreEqual(0, doc.LoadMemoryBurstFile(back, e.PathName, false));
            // With Temp1 as source, the times follow its points: 0, 10 and 20.
            Assert.AreEqual(new double[] { 0, 10, 20 }, Values(back, true));
            // First point: 2 × 20.5 + X, where X is 0 because no point precedes it, gives 41.
            Assert.AreEqual(41.0, back.LstMemoryPoints[0].measure);
            // Second point: 2 × 20.75 + 41 = 82.5.
            Assert.AreEqual(41 + 41.5, back.LstMemoryPoints[1].measure, 1e-9, "X is the previous point");
            Assert.AreNotEqual(0, back.LstMemoryPoints[2].erreur, "the over range reading gives an error point");

            // With no source burst, the 3 points, the 2 s period and the 1 s delay come from the
            // form.
            Click("AddCalculBurst_Click", "AddCalculBurst", BurstConfig("Ramp", "T*10+HOUR(00:30:00)", null));
            // T takes the values 1, 3 and 5 s, so T*10 gives 10, 30 and 50, and HOUR(00:30:00)
            // adds 0.5.
            Assert.AreEqual(new double[] { 10.5, 30.5, 50.5 }, Values(Local("Ramp").MemBurst, false), "first at 1 s, then every 2 s; HOUR in hours");

            // Un burst source sans point donne un burst calculé vide ; un burst source illisible n'en donne aucun
            DocumentTests.AddLocalBurst(doc, "EMPTY");
            Click("AddCalculBurst_Click", "AddCalculBurst", BurstConfig("Zero", "1", "EMPTY"));
            Assert.AreEqual(0, Local("Zero").MemBurst.PointsQty);
            MemBurstElem gone = DocumentTests.AddLocalBurst(doc, "GONE", 1.0);
            gone.MemBurst.LstMemoryPoints.Clear();
            // With its file deleted, the points of GONE can no longer be reloaded.
            File.Delete(gone.PathName);
            int count = doc.MemBurstList.Count;
            Click("AddCalculBurst_Click", "AddCalculBurst", BurstConfig("Lost", "1", "GONE"));
            // The list count is unchanged, so no burst was added for the unreadable source.
            Assert.AreEqual(count, doc.MemBurstList.Count);
        }

        [Test]
        public void FormulaEditor_InsertsListItems_AndKeepsAWrongFormulaOpenAtItsError()
        {
            ReadBursts("TEMP1");
            // The calculation works over an empty burst, and only its expression is tested here.
            CCalcul calcul = new CCalcul(new MemoryBurst(), doc);
            string wrong = null, help = null;
            int caret = -1;
            // The editor is shown with ShowDialog further down, and the answers fill it while it
            // is open.
            using (DlgCalculConfig dlg = new DlgCalculConfig())
            {
                dlg.Calcul = calcul;
                TextBox expr = (TextBox)TestUtil.Get(dlg, "tbExpr");
                using (ModalAnswers m = new ModalAnswers(
                    Fill<DlgCalculConfig>(delegate(DlgCalculConfig d)
                    {
                        // NOT partage la liste des opérateurs logiques : son aide est celle de la fonction
                        ListBox logic = (ListBox)TestUtil.Get(d, "lbLogicOper");
                        // Selecting NOT shows its help in tbHelp, which is captured and checked at
                        // the end.
                        logic.SelectedIndex = logic.FindStringExact("NOT(<a>)");
                        help = ((TextBox)TestUtil.Get(d, "tbHelp")).Text;
                        // The selection is cleared again so the later OK does not insert it into
                        // the expression.
                        logic.SelectedIndex = -1;
                        ListBox bursts = (ListBox)TestUtil.Get(d, "lbBurst");
                        bursts.SelectedIndex = 0;
                        // Double-clicking the first burst inserts B(TEMP1) into the expression.
                        TestUtil.Call(d, "lbBurst_DoubleClick", bursts, EventArgs.Empty);
                        // The closing bracket is left out on purpose, so OK reports an error and
                        // the editor stays open.
                        expr.Text += "*(X+1";
                    }, "btOk"),
                    ModalAnswers.Box(DialogResult.OK),
                    Fill<DlgCalculConfig>(delegate(DlgCalculConfig d)
                    {
                        wrong = expr.Text;
                        // The caret position is saved to check where the editor placed it.
                        caret = expr.SelectionStart;
                        expr.Text += ")";
                    }, "btOk")))
                {
                    Assert.AreEqual(DialogResult.OK, dlg.ShowDialog());
                    Assert.AreEqual(0, m.Pending, "the editor stayed open after the wrong formula");
                }
            }
            Assert.AreEqual("B(TEMP1)*(X+1", wrong);
            // "B(TEMP1)*(X+1" is 13 characters long, so the caret sits at its end, where the
            // missing bracket was expected.
            Assert.AreEqual(13, caret, "the caret is at the error");
            // Once the bracket is added, OK stores the expression in the calculation.
            Assert.AreEqual("B(TEMP1)*(X+1)", calcul.Expr);
            // The help resource uses ® where the text box shows line breaks.
            Assert.AreEqual(Resource.IDS_VCALC_HLPFCT_NON.Replace("®", "\r\n"), help);
        }

        [Test]
        public void Linearisation_CorrectsWithACurveOfATableFile_ChosenInTheEditor()
        {
            // Each tab-separated line holds a curve name, a second field, then "true;read" pairs:
            // PT100 has three pairs, TC-K two and ONE a single pair.
            File.WriteAllText(Path.Combine(dir, "lin.txt"), "PT100\tA\t0;0.5\t50;49\t100;101\nTC-K\tB\t0;1\t100;98\nONE\tC\t10;9.5\n");
            CCalcul calcul = new CCalcul(new MemoryBurst(), doc);
            using (DlgCalculConfig dlg = new DlgCalculConfig())
            {
                dlg.Calcul = calcul;
                dlg.Show();
                ListBox lin = (ListBox)TestUtil.Get(dlg, "lbLinFunct");
                // The first linearisation entry inserts a CORRSEG call.
                lin.SelectedIndex = 0;
                // The file dialog is answered with lin.txt, then the curve list picks index 1,
                // which is TC-K.
                using (ModalAnswers m = new ModalAnswers(ModalAnswers.FileDialog(Path.Combine(dir, "lin.txt")),
                    ModalAnswers.On<DlgSelInListe>(d => ((ListBox)TestUtil.Get(d, "lbListe")).SelectedIndex = 1, DialogResult.OK)))
                {
                    TestUtil.Call(dlg, "lbLinFunct_DoubleClick", lin, EventArgs.Empty);
                    Assert.AreEqual(0, m.Pending);
                }
                TextBox expr = (TextBox)TestUtil.Get(dlg, "tbExpr");
                Assert.AreEqual("CORRSEG(<value>;lin.txt;TC-K)", expr.Text, "the file is kept relative to the document");
                // The placeholder is left selected, so typing replaces it with the input value.
                Assert.AreEqual("<value>", expr.SelectedText);
                expr.SelectedText = "50";
                // Calling the OK handler directly stores the expression into the calculation.
                TestUtil.Call(dlg, "btOk_Click", null, EventArgs.Empty);
            }
            double val = 0;
            Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_NOERROR, calcul.DoCalc(ref val));
            // TC-K maps read 1 to 0 and read 98 to 100, so 50 becomes (50 − 1) × 100 / (98 − 1).
            Assert.AreEqual(49 * 100.0 / 97, val, 1e-9, "between the points read 1 and 98");

            // Polynôme de degré 2 par les 3 points de PT100 : exact en un point lu
            int pos = 0;
            // The curve is looked up without regard to case, and PT100's pair 50;49 maps read 49
            // back to 50.
            Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_NOERROR, calcul.SetExpr("CORRPOL(49;lin.txt;pt100)", ref pos));
            Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_NOERROR, calcul.DoCalc(ref val));
            Assert.AreEqual(50.0, val, 1e-6);
            // ONE's only pair 10;9.5 gives an offset of 0.5, so 50 becomes 50.5.
            Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_NOERROR, calcul.SetExpr("CORRSEG(50;lin.txt;ONE)", ref pos));
            Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_NOERROR, calcul.DoCalc(ref val));
            Assert.AreEqual(50.5, val, 1e-9, "one point: a constant offset");
            // An unknown curve name is rejected when the expression is parsed, not when it is
            // computed.
            Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_CANTFINDLINE, calcul.SetExpr("CORRSEG(1;lin.txt;J)", ref pos));
        }
    }
}
