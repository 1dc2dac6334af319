/*
 * Exercises the configuration side of a shown document window: adding, renaming and deleting
 * configurations in the tree, sending and reading single panel sections, writing and reading a
 * whole configuration, and the virtual instrument panel. Each test gets a fresh folder holding
 * Instrument.xml, which the instrument component writes on transmit and reads on read, plus a new
 * document saved beside it. Private handlers are invoked through TestUtil.Call, and the modal
 * dialogs they raise are answered in order by ModalAnswers, whose Pending count tells how many
 * queued answers were never used. Section and SetInFile reload and edit that XML directly, to
 * check what a transmit wrote or to plant a value that a read must bring back.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AoipInstrLib;
using NUnit.Framework;

namespace Datacal.Tests
{
    // Vue configuration (arbre, panneaux, lecture/transmission, configuration entière) et instrument virtuel
    [TestFixture]
    public class ConfigurationTests
    {
        /// <summary>
        /// dir is the per-test folder; instrFile is the instrument XML inside it.
        /// </summary>
        string dir, instrFile;
        DatacalDoc doc;
        DocumentForm form;

        [SetUp]
        public void SetUp()
        {
            TestUtil.InitApp();
            dir = TestUtil.NewFolder();
            instrFile = Path.Combine(dir, "Instrument.xml");
            // The file holds only the identity attributes and one Voltage reading, with no
            // Configuration element, so a section exists only after a transmit writes it; the
            // whole-configuration test relies on this when it expects ChansIn to be absent after a
            // failed write.
            File.WriteAllText(instrFile, "<Instrument Ident=\"CALYS 150 V2.10\" Name=\"Calys 150\" Serial=\"42\">"
                + "<Reading Function=\"Voltage\" Value=\"1.5\" Unit=\"V\"/></Instrument>");
            doc = new DatacalDoc(eInstrumentModel.MODEL_CALYS_150G, Path.Combine(dir, "doc.dcc"));
            form = new DocumentForm(doc);
            // The document and its window are linked both ways before the window is shown.
            doc.DocForm = form;
            form.Show();
        }

        [TearDown]
        public void TearDown()
        {
            // The window is disposed first, then the folder with the document and instrument file
            // is removed recursively.
            form.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The tree is a private control of the form, fetched by field name.
        /// </summary>
        TreeView Tree { get { return (TreeView)TestUtil.Get(form, "tvMainDoc"); } }

        /// <summary>
        /// The configurations branch is taken to be the last root node of the tree.
        /// </summary>
        TreeNode ConfigsNode { get { return Tree.Nodes[Tree.Nodes.Count - 1]; } }

        void AddConfig(params string[] typed)
        {
            // One name-dialog answer per typed string, used in order; with ("", "Bench") the empty
            // name is refused, the dialog comes back, and the second answer supplies Bench.
            Func<Form, bool>[] answers = new Func<Form, bool>[typed.Length];
            for (int i = 0; i < typed.Length; i++)
            {
                // The name is copied into a local inside the loop because a lambda capturing i
                // would see its final value, typed.Length, and index past the array.
                string name = typed[i];
                answers[i] = ModalAnswers.On<DlgNameChoice>(d => d.ChoiceName = name, DialogResult.OK);
            }
            using (ModalAnswers m = new ModalAnswers(answers))
            {
                TestUtil.Call(form, "addConfig_Click", null, EventArgs.Empty);
                // Pending is 0 only if the add handler showed the name dialog exactly as many
                // times as names were queued.
                Assert.AreEqual(0, m.Pending);
            }
        }

        /// <summary>
        /// Walks down from the roots one level per path element, matching node text exactly and
        /// failing with the missing text as the message; if siblings share a text, the last one
        /// wins. The final node becomes the tree selection, which is what the form's menu and key
        /// handlers act on.
        /// </summary>
        TreeNode Select(params string[] path)
        {
            TreeNodeCollection nodes = Tree.Nodes;
            TreeNode n = null;
            foreach (string text in path)
            {
                n = null;
                foreach (TreeNode c in nodes)
                    if (c.Text == text)
                        n = c;
                Assert.IsNotNull(n, text);
                nodes = n.Nodes;
            }
            Tree.SelectedNode = n;
            return n;
        }

        // Menu Renommer, saisie dans la zone d'édition de l'arbre, puis Entrée
        void Rename(TreeNode n, string label)
        {
            // The rename handler must put the node into label edit; the edit box is then found
            // among the tree's own child controls.
            TestUtil.Call(form, "renameConfig_Click", null, EventArgs.Empty);
            Assert.IsTrue(n.IsEditing);
            foreach (Control c in Tree.Controls)
                if (c is TextBox)
                    c.Text = label;
            // EndEdit(false) commits the edit rather than cancelling it, so the typed label goes
            // through the form's end-of-edit handling.
            n.EndEdit(false);
        }

        /// <summary>
        /// Only direct child buttons that are visible and carry exactly this caption count, so a
        /// hidden button with the same caption is skipped.
        /// </summary>
        static Button ButtonOf(Control panel, string text)
        {
            foreach (Control c in panel.Controls)
                if (c is Button && c.Text == text && c.Visible)
                    return (Button)c;
            Assert.Fail("no button " + text);
            return null;
        }

        /// <summary>
        /// Captions and node texts come from the resource strings, so the tests match whatever
        /// language those resources hold.
        /// </summary>
        static string Text(string id) { return DatacalApp.ResourceFile.GetString(id); }

        XmlElement Section(string config, string section)
        {
            XmlDocument x = new XmlDocument();
            x.Load(instrFile);
            // Returns null when the configuration or its section element is absent from the file.
            return (XmlElement)x.SelectSingleNode("/Instrument/Configuration[@Name='" + config + "']/" + section);
        }

        /// <summary>
        /// Edits one attribute of an existing section and saves the file, so that a following read
        /// has a different value to bring back; if the section is missing, the cast yields null and
        /// SetAttribute throws.
        /// </summary>
        void SetInFile(string config, string section, string attr, string value)
        {
            XmlDocument x = new XmlDocument();
            x.Load(instrFile);
            ((XmlElement)x.SelectSingleNode("/Instrument/Configuration[@Name='" + config + "']/" + section)).SetAttribute(attr, value);
            x.Save(instrFile);
        }

        /// <summary>
        /// Both a configuration node and its child section nodes carry a ConfigElem in Tag, whose
        /// InstrConfig is the configuration object being edited.
        /// </summary>
        static InstrConfiguration Config(TreeNode n) { return (InstrConfiguration)((ConfigElem)n.Tag).InstrConfig; }

        [Test]
        public void AddRenameDelete_ConfigurationsAreSavedWithTheDocument()
        {
            AddConfig("", "Bench");                 // un nom vide redemande le nom
            AddConfig("Spare");
            // Two nodes, not three: the refused empty name added nothing.
            Assert.AreEqual(2, ConfigsNode.Nodes.Count);
            Assert.IsTrue(ConfigsNode.IsExpanded);
            TreeNode bench = Select(Text("IDS_CONFIGURATIONS"), "Bench");
            Assert.AreEqual(5, bench.Nodes.Count, "in, out, sensors, bursts, linearities");

            Rename(bench, "");
            Assert.AreEqual("Bench", Config(bench).Name, "an empty name is refused");
            Assert.AreEqual("Bench", bench.Text);
            Rename(bench, "Lab");
            Assert.AreEqual("Lab", Config(bench).Name);
            Assert.AreEqual("Lab", bench.Text);

            // Touche Suppr après la question : Non garde la configuration, Oui l'efface
            Select(Text("IDS_CONFIGURATIONS"), "Spare");
            // The Delete key asks for confirmation first; No leaves both configurations in the
            // component's list.
            using (new ModalAnswers(ModalAnswers.Close(DialogResult.No)))
                TestUtil.Call(form, "tvMainDoc_KeyUp", Tree, new KeyEventArgs(Keys.Delete));
            Assert.AreEqual(2, doc.InstrComponent.GetConfigurationList().Count);
            using (new ModalAnswers(ModalAnswers.Close(DialogResult.Yes)))
                TestUtil.Call(form, "tvMainDoc_KeyUp", Tree, new KeyEventArgs(Keys.Delete));
            Assert.AreEqual(1, ConfigsNode.Nodes.Count);

            Select(Text("IDS_CONFIGURATIONS"), "Lab");
            AddConfig("Other");
            Select(Text("IDS_CONFIGURATIONS"), "Other");
            // The menu command deletes through the same Yes/No confirmation as the Delete key.
            using (new ModalAnswers(ModalAnswers.Close(DialogResult.Yes)))
                TestUtil.Call(form, "deleteConfig_Click", null, EventArgs.Empty);

            Assert.IsTrue(doc.IsModified());
            // SaveConfigFile returns 0 on success; a second document built from the file name
            // alone then reloads it, and GetInstrConfigurationList fills InstrConfigList from the
            // loaded component.
            Assert.AreEqual(0, doc.SaveConfigFile());
            DatacalDoc back = new DatacalDoc(doc.ConfigFileName);
            Assert.AreEqual(0, back.LoadConfigFile());
            Assert.IsTrue(back.GetInstrConfigurationList());
            Assert.AreEqual(1, back.InstrConfigList.Count);
            Assert.AreEqual("Lab", back.InstrComponent.GetConfigurationName(back.InstrConfigList[0].InstrConfig));
        }

        [Test]
        public void PanelTransmitThenRead_RoundTripsThroughTheInstrumentFile()
        {
            AddConfig("Bench");
            // CommConnect returns 0 once connected; transmit and read need the connection, as the
            // whole-configuration test shows by failing without it.
            Assert.AreEqual(0, doc.InstrComponent.CommConnect());
            // Parallel arrays: the node caption id, the form field holding that panel, and the XML
            // section name; index 0 edits the input channel range, index 1 the linearity table.
            string[] panels = { "IDS_IN_CHANNELS", "IDS_LINEARITY" };
            string[] fields = { "_cfgChansInPanel", "_cfgLinearitiesPanel" };
            string[] sections = { "ChansIn", "Linearities" };
            for (int i = 0; i < panels.Length; i++)
            {
                TreeNode n = Select(Text("IDS_CONFIGURATIONS"), "Bench", Text(panels[i]));
                InstrConfiguration cfg = Config(n);
                Control panel = (Control)TestUtil.Get(form, fields[i]);
                // The panel shown for the selected node carries the same tag, so it edits the same
                // configuration object that the test changes.
                Assert.AreSame(n.Tag, panel.Tag);
                if (i == 0) cfg.ChansIn.Range = "1 V"; else cfg.Linearities.Table = "4=0;20=100";
                // Changing the object directly is enough to make the document report a
                // modification.
                Assert.IsTrue(doc.IsModified());

                ButtonOf(panel, Text("IDS_INSTR_TRANSMIT")).PerformClick();
                Assert.AreEqual(i == 0 ? "1 V" : "4=0;20=100", Section("Bench", sections[i]).GetAttribute(i == 0 ? "Range" : "Table"));

                // A different value is planted in the file so the read can be told apart from the
                // value just transmitted.
                SetInFile("Bench", sections[i], i == 0 ? "Range" : "Table", "read back");
                ButtonOf(panel, Text("IDS_INSTR_READ")).PerformClick();
                Assert.AreEqual("read back", i == 0 ? cfg.ChansIn.Range : cfg.Linearities.Table);
            }

            // Saving after the reads shows the read value reached the document: the reloaded
            // ChansIn.Range is "read back".
            Assert.AreEqual(0, doc.SaveConfigFile());
            DatacalDoc back = new DatacalDoc(doc.ConfigFileName);
            Assert.AreEqual(0, back.LoadConfigFile());
            Assert.AreEqual("read back", ((InstrConfiguration)back.InstrComponent.GetConfigurationList()[0]).ChansIn.Range);
        }

        [Test]
        public void WholeConfiguration_WritesAndReadsEverySectionAndStopsAtTheFirstFailure()
        {
            AddConfig("Bench");
            TreeNode n = Select(Text("IDS_CONFIGURATIONS"), "Bench");
            Control summary = (Control)TestUtil.Get(form, "ConfigDirPanel");
            Button write = (Button)TestUtil.Get(form, "btWriteFullConfig"), read = (Button)TestUtil.Get(form, "btReadFullConfig");

            // Sans connexion : l'instrument le dit une fois, la suite n'est pas tentée
            using (ModalAnswers m = new ModalAnswers(ModalAnswers.Close(DialogResult.OK), ModalAnswers.Close(DialogResult.OK)))
            {
                // Two OK answers are queued but only one message appears, so Pending stays 1, and
                // no ChansIn section was written: the write stops at the first failure.
                write.PerformClick();
                Assert.AreEqual(1, m.Pending);
                Assert.IsNull(Section("Bench", "ChansIn"));
            }

            Assert.AreEqual(0, doc.InstrComponent.CommConnect());
            // Selecting the configuration node itself shows the summary panel, tagged with the
            // same element as the node.
            Assert.AreSame(n.Tag, summary.Tag);
            Config(n).ChansOut.Unit = "mA";
            Config(n).CalibSensors.SensorName = "REF";
            // Once connected, one click writes the four sections checked below, including the
            // sensor name changed just before.
            write.PerformClick();
            foreach (string s in new string[] { "ChansIn", "ChansOut", "CalibSensors", "MemoryBursts" })
                Assert.IsNotNull(Section("Bench", s), s);
            Assert.AreEqual("REF", Section("Bench", "CalibSensors").GetAttribute("SensorName"));

            SetInFile("Bench", "ChansOut", "Unit", "V");
            SetInFile("Bench", "MemoryBursts", "PointsQty", "7");
            // A whole read pulls every section back into the object; the PointsQty text "7"
            // arrives as the integer 7.
            read.PerformClick();
            Assert.AreEqual("V", Config(n).ChansOut.Unit);
            Assert.AreEqual(7, Config(n).MemoryBursts.PointsQty);
        }

        [Test]
        public void VirtualInstrument_ShowsTheReadingOfTheInstrumentFile()
        {
            // The toolbar handler opens the virtual instrument panel, whose list sits two
            // container levels down.
            TestUtil.Call(form, "tstbVirtualInstr_Click", null, EventArgs.Empty);
            Control panel = (Control)TestUtil.Get(form, "_virtualInstrPanel");
            ListBox list = (ListBox)panel.Controls[0].Controls[0];
            // Wait lets the panel's periodic refresh run; before connecting, the list stays empty.
            Wait();
            Assert.AreEqual(0, list.Items.Count, "nothing before the connection");

            Assert.AreEqual(0, doc.InstrComponent.CommConnect());
            Wait();
            // The item is built from the Reading element's Function, Value and Unit, separated by
            // two spaces.
            Assert.AreEqual("Voltage  1.5  V", list.Items[0]);
        }

        /// <summary>
        /// Pumps the message loop for 1.3 seconds in 20 ms steps, so timers and posted messages run
        /// on this thread; a single Sleep would block them.
        /// </summary>
        static void Wait()
        {
            DateTime end = DateTime.Now.AddMilliseconds(1300);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
