/*
 * Tests the document model without its window: saving and loading the .dcc with configurations,
 * local bursts, and procedures with their reports; naming of burst files; refusing files that are
 * not documents; and the formula calculator over local bursts. Each test works in a fresh folder
 * created after InitApp and removed afterwards. AddLocalBurst is public and static so other
 * fixtures can reuse it; it writes the burst's .dcb before giving the element its ident and
 * signature and adding it to MemBurstList.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using AoipInstrLib;
using NUnit.Framework;

namespace Datacal.Tests
{
    // Le document : sauvegarde/chargement du .dcc et des .dcb, empreinte de modification, calcul de formule
    [TestFixture]
    public class DocumentTests
    {
        // Un objet d'un type qu'aucun document ne contient : sa création se voit
        [Serializable]
        public class NotADocumentPart
        {
            /// <summary>
            /// Counts deserialized instances of this type; it stays 0 unless some load path
            /// actually built one.
            /// </summary>
            public static int Built;
            /// <summary>
            /// OnDeserialized runs once the formatter has finished building an instance, so any
            /// load that created the object increments Built.
            /// </summary>
            [OnDeserialized] void Seen(StreamingContext c) { Built++; }
        }

        string dir;

        [SetUp]
        public void SetUp()
        {
            TestUtil.InitApp();
            dir = TestUtil.NewFolder();
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(dir, true);
        }

        // Un burst local du document, sauvé dans son .dcb (comme le fait la lecture des bursts de l'appareil)
        public static MemBurstElem AddLocalBurst(DatacalDoc doc, string name, params double[] values)
        {
            MemBurstElem e = new MemBurstElem();
            e.MemBurst.Name = name;
            for (int i = 0; i < values.Length; i++)
                e.MemBurst.LstMemoryPoints.Add(new MemoryPoint(values[i], 10.0 * i, 0));
            // PointsQty is set explicitly to the number of points added.
            e.MemBurst.PointsQty = values.Length;
            e.PathName = doc.GenerateBurstFileName(name);
            // The .dcb is written before the element joins the document, so loads and calculations
            // find it on disk.
            Assert.AreEqual(0, doc.SaveMemoryBurstFile(e.MemBurst, e.PathName));
            e.NumIdent = doc.GetNextValidBurstIdent();
            // The signature is taken after the points are filled, so it matches the saved content.
            e.Signature = e.MemBurst.GetSignature();
            doc.MemBurstList.Add(e);
            return e;
        }

        [Test]
        public void NewDocument_SavesAndLoadsBackWithConfigurationsBurstsAndProcedures()
        {
            string file = Path.Combine(dir, "doc.dcc");
            DatacalDoc doc = new DatacalDoc(eInstrumentModel.MODEL_CALYS_150G, file);
            doc.InstrComponent.CreateNewConfiguration("CFG A");
            AddLocalBurst(doc, "BURST1", 1.5, 2.5);
            CalibProcElem proc = new CalibProcElem(doc.InstrModel);
            proc.SetName("PROC1");
            CalibReportElem rep = new CalibReportElem(proc);
            rep.CalibReport.DeviceSerial = "SN42";
            // The report signature is taken after DeviceSerial is set, in the same way as for
            // bursts.
            rep.Signature = rep.CalibReport.GetSignature();
            proc.ReportList.Add(rep);
            doc.CalibProcList.Add(proc);

            Assert.IsTrue(doc.IsModified());
            Assert.AreEqual(0, doc.SaveConfigFile());
            // Saving clears the modified state.
            Assert.IsFalse(doc.IsModified());

            // Built from the file name alone: the model comes from the loaded file, not from the
            // constructor.
            DatacalDoc loaded = new DatacalDoc(file);
            Assert.AreEqual(0, loaded.LoadConfigFile());
            Assert.AreEqual(eInstrumentModel.MODEL_CALYS_150G, loaded.InstrModel);
            Assert.IsTrue(loaded.GetInstrConfigurationList());
            Assert.AreEqual("CFG A", loaded.InstrComponent.GetConfigurationName(loaded.InstrConfigList[0].InstrConfig));
            Assert.AreEqual("BURST1", loaded.MemBurstList[0].MemBurst.Name);
            // The burst file is named after the document and the burst: doc.dcc with BURST1 gives
            // doc-BURST1.dcb.
            StringAssert.EndsWith("doc-BURST1.dcb", loaded.MemBurstList[0].PathName);
            Assert.IsTrue(File.Exists(loaded.MemBurstList[0].PathName));
            Assert.AreEqual("PROC1", loaded.CalibProcList[0].GetName());
            CalibReportElem loadedRep = loaded.CalibProcList[0].ReportList[0];
            Assert.AreEqual("SN42", loadedRep.CalibReport.DeviceSerial);
            // Loading restores the report's back reference to the very procedure object that holds
            // it.
            Assert.AreSame(loaded.CalibProcList[0], loadedRep.ECalibProcRef);
            Assert.IsFalse(loaded.IsModified());

            // A change after loading is seen again by IsModified.
            loaded.CalibProcList[0].SetName("PROC2");
            Assert.IsTrue(loaded.IsModified());
        }

        [Test]
        public void BurstFile_IsNamedAfterTheDocumentAndTheBurst()
        {
            DatacalDoc doc = new DatacalDoc(eInstrumentModel.MODEL_CALYS_150G, Path.Combine(dir, "doc.dcc"));
            MemBurstElem e = AddLocalBurst(doc, "B/1", 3.25, -1.0, 7.0);
            // The slash in "B/1" becomes an underscore, giving doc-B_1.dcb; with that file now on
            // disk, the next name for the same burst gets "-1" appended.
            StringAssert.EndsWith("doc-B_1.dcb", e.PathName);
            StringAssert.EndsWith("doc-B_1-1.dcb", doc.GenerateBurstFileName("B/1"), "a taken file name gets a number");
        }

        [Test]
        public void LoadConfigFile_RefusesAFileThatIsNotADocument()
        {
            string file = Path.Combine(dir, "notes.dcc");
            File.WriteAllText(file, "not a document");
            DatacalDoc doc = new DatacalDoc(file);
            using (ModalAnswers answers = new ModalAnswers(ModalAnswers.Close(DialogResult.OK)))
            {
                // A text file is refused with -1, and the refusal is shown in one message.
                Assert.AreEqual(-1, doc.LoadConfigFile());
                Assert.AreEqual(0, answers.Pending, "the refusal is shown");
            }
            // Un burst n'est pas un document non plus
            DatacalDoc doc2 = new DatacalDoc(eInstrumentModel.MODEL_CALYS_150G, Path.Combine(dir, "doc.dcc"));
            MemBurstElem e = AddLocalBurst(doc2, "B1", 1.0);
            using (new ModalAnswers(ModalAnswers.Close(DialogResult.OK)))
                Assert.AreEqual(-1, new DatacalDoc(e.PathName).LoadConfigFile());
            // Un fichier qui nomme un autre type est refusé sans que l'objet soit créé
            string other = Path.Combine(dir, "other.dcc");
            // A file serialized with BinaryFormatter holding an unrelated type; loading it as a
            // document, as a burst (non-zero result), or through ConfigElem and CalibReportElem
            // (SerializationException) must all refuse it.
            using (FileStream fs = File.Create(other))
                new BinaryFormatter().Serialize(fs, new NotADocumentPart());
            using (new ModalAnswers(ModalAnswers.Close(DialogResult.OK)))
                Assert.AreEqual(-1, new DatacalDoc(other).LoadConfigFile());
            Assert.AreNotEqual(0, doc2.LoadMemoryBurstFile(new MemoryBurst(), other, false));
            foreach (Action<DatacalFileStream> read in new Action<DatacalFileStream>[] { fs => new ConfigElem().Deserialize(fs), fs => new CalibReportElem().Deserialize(fs) })
                using (DatacalFileStream fs = new DatacalFileStream(other, FileMode.Open, FileAccess.Read))
                    Assert.Throws<SerializationException>(() => read(fs));
            // Built still 0 shows every refusal happened before an instance of the foreign type
            // was created.
            Assert.AreEqual(0, NotADocumentPart.Built);
        }

        [Test]
        public void Calcul_ComputesAFormulaOverTwoLocalBurstsAndReportsAnErrorAtItsPosition()
        {
            DatacalDoc doc = new DatacalDoc(eInstrumentModel.MODEL_CALYS_150G, Path.Combine(dir, "doc.dcc"));
            AddLocalBurst(doc, "B1", 1.0, 2.0, 3.0);
            AddLocalBurst(doc, "B2", 10.0, 20.0, 30.0);
            foreach (MemBurstElem e in doc.MemBurstList)
                e.MemBurst.LstMemoryPoints.Clear();         // les points sont relus depuis les .dcb

            MemoryBurst result = new MemoryBurst();
            CCalcul calcul = new CCalcul(result, doc);
            int pos = 0;
            // B(name) refers to a local burst by its name; SetExpr parses the expression and
            // reports errors through its return value and pos.
            Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_NOERROR, calcul.SetExpr("B(B1)+2*B(B2)", ref pos));
            // The time stamp selects the point at time 10, the second one: B1 gives 2 and B2 gives
            // 20, so 2 + 2*20 = 42, read back from the .dcb files because the in-memory points
            // were cleared.
            doc.CalculTimeStamp = 10.0;
            double val = 0;
            Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_NOERROR, calcul.DoCalc(ref val));
            Assert.AreEqual(42.0, val, 1e-9);

            // Un nombre négatif, un nombre commençant par le séparateur, le point sous un séparateur virgule
            Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_NOERROR, calcul.SetExpr("B(B1)*-2+.5", ref pos));
            Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_NOERROR, calcul.DoCalc(ref val));
            Assert.AreEqual(-3.5, val, 1e-9);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under French culture the comma is the decimal separator, yet "1.5+1,25" must still
            // give 2.75, so both separators are accepted; the culture is restored in finally so
            // later tests keep theirs.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_NOERROR, calcul.SetExpr("1.5+1,25", ref pos));
                Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_NOERROR, calcul.DoCalc(ref val));
                Assert.AreEqual(2.75, val, 1e-9);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // pos is reset before parsing; on an unknown name it receives the zero-based index
            // where the name starts: "B(B1)+B(" is 8 characters, so B9 starts at 8.
            pos = 0;
            Assert.AreEqual(eCalculErreur.IDS_VCALC_ERR_NOTABURSTNAME, calcul.SetExpr("B(B1)+B(B9)", ref pos));
            Assert.AreEqual(8, pos);
        }
    }
}
