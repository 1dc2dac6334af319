/*
 * Checks the report preview and printing for calibration reports and memory bursts, using an
 * Instrument.xml written into a temporary folder as the instrument. Helpers read a procedure with
 * its first report, or a burst with its points, through the document's instrument component, in
 * the order the instrument interface needs. PrintForm fills a LocalReport, and the tests compare
 * its parameter dictionary, read by reflection, and the rows it binds against the expected texts.
 * The last test renders the pages to image streams and then drives ExportationReport.DoPrinting,
 * answering the box it shows and checking the streams it kept.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AoipInstrLib;
using Microsoft.Reporting.WinForms;
using NUnit.Framework;

namespace Datacal.Tests
{
    // Aperçu (PrintForm) d'un rapport d'étalonnage ou d'un burst local, impression (ExportationReport)
    [TestFixture]
    public class PrintTests
    {
        // Procédure 1 : méthode consigne, rapport complet avec une lecture en échec au milieu ;
        // procédure 2 : méthode absolue, rapport sans les champs facultatifs ; burst 1 de 120 points, burst 2 calculé.
        static string Xml()
        {
            // Builds 120 points whose measure is 20 + i × 0.25, written in invariant culture so
            // the XML always uses a decimal point; point 1 is therefore 20.25.
            StringBuilder points = new StringBuilder();
            for (int i = 0; i < 120; i++)
                points.Append("<MemoryPoint measure=\"" + (20 + i * 0.25).ToString(System.Globalization.CultureInfo.InvariantCulture) + "\" timeStamp=\"" + i + "\" erreur=\"0\"/>");
            // Procedure 1 scales 4–20 mA to 0–100 C, so reading 4.8 is 5 C at set point 0, and
            // reading 20.8 is 105 C at 100, a deviation of 5 each time; the middle reading is
            // double.MaxValue. Procedure 2 scales 0–10 mV to 0–100 C, so reading 10.5 is 105 C
            // against a reference of 104.
            return "<Instrument Ident=\"CALYS 150 V2.10\" Name=\"Calys 150\" Serial=\"42\">"
                + "<MemoryBurst Number=\"1\" Name=\"TEMP1\" Unit=\"C\" TypeEnreg=\"AOIP_MEMORY_TYPE_PROG\" ChanNumber=\"1\" InstrumentModel=\"Calys 150\" InstrumentSerial=\"42\">" + points + "</MemoryBurst>"
                + "<MemoryBurst Number=\"2\" Name=\"SUM\" TypeEnreg=\"AOIP_MEMORY_CALCULUS\" Calcul=\"[1]+2\"><MemoryPoint measure=\"22\" timeStamp=\"0\" erreur=\"0\"/></MemoryBurst>"
                + "<CalibrationProc Number=\"1\" DeviceName=\"PT-4-20\" CalibrationMethod=\"METHOD_SETPOINT\" MeasureUnit=\"mA\" Unit=\"C\" DisplayVerdict=\"true\" TolerancePercent=\"0.1\">"
                + "<InScalingV1 In1=\"4\" Out1=\"0\" In2=\"20\" Out2=\"100\"/>"
                + "<CalibrationReport Number=\"1\" DeviceName=\"PT-4-20\" DeviceSerial=\"T-778\" OperatorName=\"J. Martin\" Verdict=\"PASS\" InstrumentCertif=\"C-88\""
                + " InstrumentDateEtal=\"2023-11-02T00:00:00\" ExecutionDate=\"2024-03-07T14:10:00\">"
                + "<CalibrationPoint setPoint=\"0\" readMeasure=\"4.8\" trueMeasure=\"0\"/>"
                + "<CalibrationPoint setPoint=\"50\" readMeasure=\"1.7976931348623157E+308\" trueMeasure=\"50\"/>"
                + "<CalibrationPoint setPoint=\"100\" readMeasure=\"20.8\" trueMeasure=\"100\"/></CalibrationReport></CalibrationProc>"
                + "<CalibrationProc Number=\"2\" DeviceName=\"TC-ABS\" CalibrationMethod=\"METHOD_ABSOLUTE\" MeasureUnit=\"mV\" Unit=\"C\">"
                + "<InScalingV1 In1=\"0\" Out1=\"0\" In2=\"10\" Out2=\"100\"/>"
                + "<CalibrationReport Number=\"2\" DeviceName=\"TC-ABS\" ExecutionDate=\"2024-04-01T09:00:00\">"
                + "<CalibrationPoint setPoint=\"100\" readMeasure=\"10.5\" trueMeasure=\"104\"/></CalibrationReport></CalibrationProc></Instrument>";
        }

        string dir;
        DatacalDoc doc;

        [SetUp]
        public void SetUp()
        {
            TestUtil.InitApp();
            dir = TestUtil.NewFolder();
            File.WriteAllText(Path.Combine(dir, "Instrument.xml"), Xml());
            doc = new DatacalDoc(eInstrumentModel.MODEL_CALYS_150G, Path.Combine(dir, "doc.dcc"));
            // Every read in the helpers below depends on this connection, and 0 means success.
            Assert.AreEqual(0, doc.InstrComponent.CommConnect());
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(dir, true);
        }

        // Une procédure et ses rapports lus dans l'instrument, joints comme le fait la vue étalonnage
        CalibReportElem Report(int number)
        {
            List<CalibrationProc> procs = new List<CalibrationProc>();
            // The procedure is taken by its position in the list, then read again in full by its
            // instrument number.
            doc.InstrComponent.ReadCalibrationProcsList(procs);
            CalibrationProc proc = procs[number - 1];
            Assert.AreEqual(0, doc.InstrComponent.ReadCalibrationProc(proc.Number, proc));
            CalibProcElem eProc = new CalibProcElem(doc.InstrModel);
            eProc.CalibProc = proc;
            List<CalibrationReport> reports = new List<CalibrationReport>();
            // Reads the report list for the procedure and joins the first report to it, then adds
            // the procedure to the document.
            Assert.AreEqual(0, doc.InstrComponent.ReadCalibrationReportsList(proc.Number, reports));
            CalibReportElem eReport = new CalibReportElem(eProc);
            eReport.CalibReport = reports[0];
            eProc.ReportList.Add(eReport);
            doc.CalibProcList.Add(eProc);
            return eReport;
        }

        MemBurstElem Burst(int number)
        {
            List<MemoryBurst> bursts = new List<MemoryBurst>();
            // The same number serves as the list position plus one and as the instrument's burst
            // number when reading the points.
            doc.InstrComponent.ReadMemoryBurstsList(bursts);
            MemBurstElem e = new MemBurstElem();
            e.MemBurst = bursts[number - 1];
            Assert.AreEqual(0, doc.InstrComponent.ReadMemoryBurstPoints(number, e.MemBurst));
            return e;
        }

        static Dictionary<string, string> Params(PrintForm f)
        {
            // Reads the report's private parameter dictionary by reflection.
            return (Dictionary<string, string>)TestUtil.Get(f.Report, "values");
        }

        static List<BindListReport> Rows(PrintForm f)
        {
            // The first data source is a BindingSource whose list holds the bound rows.
            return new List<BindListReport>((IEnumerable<BindListReport>)((BindingSource)f.Report.DataSources[0].Value).List);
        }

        // Chaque libellé de l'en-tête a sa valeur sur la même ligne
        static void AssertPair(Dictionary<string, string> p, string label, string value)
        {
            // Labels and values sit in two parameters, one per line; the label is found by its
            // "label :" prefix and its value is taken from the same line on the right.
            string[] left = p["BodyLeftText"].TrimEnd().Split('\n'), right = p["BodyRightText"].TrimEnd('\r', '\n').Split('\n');
            Assert.AreEqual(left.Length, right.Length, "as many labels as values");
            int i = Array.FindIndex(left, l => l.StartsWith(label + " :"));
            Assert.AreEqual(value, right[i].TrimEnd('\r'), label);
        }

        // Pages rendues par le rapport comme pour l'impression : une image par flux
        static List<Image> Pages(LocalReport report)
        {
            List<Image> pages = new List<Image>();
            List<MemoryStream> streams = new List<MemoryStream>();
            Warning[] warnings;
            // The rendering callback creates a new stream for each page, so there is one stream
            // per page.
            report.Render("Image", null, delegate { MemoryStream s = new MemoryStream(); streams.Add(s); return s; }, out warnings);
            foreach (MemoryStream s in streams)
                pages.Add(Image.FromStream(new MemoryStream(s.ToArray())));
            return pages;
        }

        [Test]
        public void CalibrationReportPreview()
        {
            CalibReportElem r = Report(1);
            using (PrintForm f = new PrintForm())
            {
                f.PrintPVCalib(r);      // un paramètre que PVCalibReport.rdlc ne déclare pas lèverait ici
                Dictionary<string, string> p = Params(f);
                // The exact parameter count catches a parameter added or dropped in the
                // calibration report.
                Assert.AreEqual(13, p.Count);
                Assert.AreEqual("Calibration report", p["ReportTitle"]);
                AssertPair(p, "Device serial number", "T-778");
                AssertPair(p, "Instrument certificate", "C-88");
                AssertPair(p, "Operator", "J. Martin");
                AssertPair(p, "Verdict", "PASS");
                Assert.AreEqual(new[] { "Set point (C)", "Measure (mA)", "Equivalent input (C)", "Deviation (C)", "" },
                    new[] { p["Column1Header"], p["Column2Header"], p["Column3Header"], p["Column4Header"], p["Column5Header"] });

                List<BindListReport> rows = Rows(f);
                Assert.AreEqual(3, rows.Count);
                // Values are formatted with four decimals in the current culture, matching what
                // the report shows.
                string five = 5.0.ToString("F4");
                // Set point 0, reading 4.8, equivalent input 5 and deviation 5, as traced in the
                // XML.
                Assert.AreEqual(new[] { 0.0.ToString("F4"), 4.8.ToString("F4"), five, five }, new[] { rows[0].Column1, rows[0].Column2, rows[0].Column3, rows[0].Column4 });
                // The reading of double.MaxValue is shown as ERROR instead of a number.
                Assert.AreEqual("ERROR", rows[1].Column2);
                // le point qui suit une lecture en échec garde son écart et sa place sur le graphe
                Assert.AreEqual(five, rows[2].Column4);
                // The graph value of the third row is its set point, 100.
                Assert.AreEqual(100, rows[2].GraphData1);
            }
        }

        [Test]
        public void AbsoluteMethodReportHasReferenceColumnAndAlignedHeader()
        {
            CalibReportElem r = Report(2);
            using (PrintForm f = new PrintForm())
            {
                f.PrintPVCalib(r);
                Dictionary<string, string> p = Params(f);
                // The absolute method adds a reference column, which pushes the deviation into
                // column 5.
                Assert.AreEqual("Reference (C)", p["Column4Header"]);
                Assert.AreEqual("Deviation (C)", p["Column5Header"]);
                Assert.AreEqual("Reference (C)", p["AxeXTitle"]);
                AssertPair(p, "Device name", "TC-ABS");
                // The procedure has no comment, so its value stays empty while its line is kept.
                AssertPair(p, "Comment", "");
                AssertPair(p, "Date of execution", r.CalibReport.ExecutionDate.ToString());
                BindListReport row = Rows(f)[0];
                // Equivalent input 105 against reference 104 gives the deviation of 1.
                Assert.AreEqual(new[] { 104.0.ToString("F4"), 1.0.ToString("F4") }, new[] { row.Column4, row.Column5 });
            }
        }

        [Test]
        public void BurstPreview()
        {
            using (PrintForm f = new PrintForm())
            {
                f.PrintMemoryBurst(Burst(1));      // un paramètre que MemoryReport.rdlc ne déclare pas lèverait ici
                Dictionary<string, string> p = Params(f);
                // The burst report declares ten parameters.
                Assert.AreEqual(10, p.Count);
                Assert.AreEqual("TEMP1 (C)", p["Column2Header"]);
                AssertPair(p, "Burst name", "TEMP1");
                AssertPair(p, "Recording type", "Programmed");
                AssertPair(p, "Serial number", "42");
                List<BindListReport> rows = Rows(f);
                Assert.AreEqual(120, rows.Count);
                // Row 1 holds time 1 and measure 20 + 0.25.
                Assert.AreEqual(new[] { "1", 20.25.ToString() }, new[] { rows[1].Column1, rows[1].Column2 });
            }
            using (PrintForm f = new PrintForm())
            {
                f.PrintMemoryBurst(Burst(2));
                Dictionary<string, string> p = Params(f);
                AssertPair(p, "Recording type", "Calculated");
                // The formula shown is the Calcul attribute of the calculated burst.
                AssertPair(p, "Formula", "[1]+2");
            }
        }

        [Test]
        public void PrintingRendersOnePageStreamEachAndStopsAtThePrinterCheck()
        {
            using (PrintForm f = new PrintForm())
            {
                f.PrintMemoryBurst(Burst(1));
                // The page count comes from a separate render, used to compare with the streams
                // DoPrinting keeps.
                int pages = Pages(f.Report).Count;
                ExportationReport export = new ExportationReport();
                string text = null;
                using (ModalAnswers m = new ModalAnswers(delegate(Form box)
                {
                    // Captures the box text from its private field, then closes the box with OK.
                    text = (string)TestUtil.Get(box, "msgbox_text");
                    return ModalAnswers.Close(DialogResult.OK)(box);
                }))
                {
                    // A new PrintDocument is passed, and the printer check raises the box asserted
                    // below.
                    export.DoPrinting(f.Report, new PrintDocument());
                    Assert.AreEqual(0, m.Pending, "a box was shown");
                }
                StringAssert.StartsWith("This printer is not available", text);
                List<Stream> streams = (List<Stream>)TestUtil.Get(export, "m_streams");
                // Rendering still happened before the printer check: one stream per page.
                Assert.AreEqual(pages, streams.Count);
                foreach (Stream s in streams)
                {
                    // The streams are left at position 0, so printing can read each page from its
                    // start.
                    Assert.AreEqual(0, s.Position, "rewound for printing");
                    Assert.AreEqual(new Size(787, 1113), Image.FromStream(s).Size);
                }
                // The export object is disposed here because it is not covered by a using block.
                export.Dispose();
            }
        }
    }
}
