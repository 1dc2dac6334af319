using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Resources;

namespace Datacal
{
    /// <summary>
    /// Renders a LocalReport into one EMF stream per page, then prints those streams in order. The
    /// streams belong to this object and are closed by Dispose or by the next DoPrinting.
    /// </summary>
    public class ExportationReport : IDisposable
    {
        #region Private members

        private ResourceManager _resourceFile;
        // Variables
        int m_currentPageIndex;
        IList<Stream> m_streams;

        #endregion

        #region Constructor
        public ExportationReport()
        {
            _resourceFile = new ResourceManager("Datacal.Resource", Assembly.GetExecutingAssembly());
        }

        #endregion

        #region Private methods

        // Routine to provide to the report renderer, in order to
        //    save an image for each page of the report.
        private Stream CreateStream(string name,
          string fileNameExtension, Encoding encoding,
          string mimeType, bool willSeek)
        {
            // The path is relative to the working directory, two levels up. FileMode.Create
            // overwrites an earlier file of the same name.
            Stream stream = new FileStream("..\\..\\" 
                + name + "." + fileNameExtension, FileMode.Create);
            // Streams are added in the order the renderer asks for them, which is the page order
            // PrintPage relies on.
            m_streams.Add(stream);
            return stream;
        }
        // Export the given report as an EMF (Enhanced Metafile) file.
        private int Export(LocalReport report)
        {
            string deviceInfo;
            int iReturnVal;
            
            try
            {
                // Provide a device info string.This contains the desired size of the output
                //    pages, the size of the margins,...
                //
                deviceInfo =
                        "<DeviceInfo>" +
                        "  <OutputFormat>EMF</OutputFormat>" +
                        "  <PageWidth>8.2in</PageWidth>" +
                        "  <PageHeight>11.6in</PageHeight>" +
                        "  <MarginTop>0.2in</MarginTop>" +
                        "  <MarginLeft>0.2in</MarginLeft>" +
                        "  <MarginRight>0.2in</MarginRight>" +
                        "  <MarginBottom>0.2in</MarginBottom>" +
                        "</DeviceInfo>";
                Warning[] warnings;
                // The pages of an earlier DoPrinting on this object are closed first.
                Dispose();
                m_streams = new List<Stream>();

                report.Render("Image", deviceInfo, CreateStream, out warnings);
                // The renderer leaves each stream at its end, and Metafile reads from the current
                // position, so every page must be rewound first.
                foreach (Stream stream in m_streams)
                    stream.Position = 0;
                iReturnVal = 0;
            }
            catch (Exception)
            {
                // Any rendering exception becomes -1. The caller then shows a generic message, and
                // the exception itself is not reported.
                iReturnVal = -1;
            }
            return iReturnVal;
        }
        // Handler for PrintPageEvents
        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            // m_currentPageIndex must be 0 before Print starts. Each event draws one page
            // stretched to PageBounds; the 0.2in margins are already inside the rendered image.
            Metafile pageImage = new Metafile(m_streams[m_currentPageIndex]);
            ev.Graphics.DrawImage(pageImage, ev.PageBounds);
            pageImage.Dispose();
            m_currentPageIndex++;
            // With 3 streams, the index is 3 after the third page, so printing stops.
            ev.HasMorePages = (m_currentPageIndex < m_streams.Count);
        }
        // Allows printing with given report on a printer
        private void Print(PrintDocument printDoc)
        {
            // If no page was rendered, nothing is printed and no message is shown.
            if ((m_streams == null) || (m_streams.Count == 0))
                return;
            // Check that there is a permanent printer defined
            if (!printDoc.PrinterSettings.IsValid)
            {
                string msg = _resourceFile.GetString("IDS_ERR_PRINTER_UNAVAILABLE")
                                         + " " + printDoc.PrinterSettings.PrinterName + ".";
                MessageBox.Show(msg, DatacalApp.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
            printDoc.Print();
        }
        #endregion

        #region Public Methods
        // Allows printing with the given report on a printer
        public void DoPrinting(LocalReport report, PrintDocument printDoc)
        {
            // Save image for each page
            if (Export(report) != 0)
            {
                MessageBox.Show(_resourceFile.GetString("IDS_ERR_REPORT_PRINTING"),
                                DatacalApp.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Print the graphical report
            m_currentPageIndex = 0;
            // The index is reset only after a successful export, and just before printing.
            Print(printDoc);
        }

        #region IDisposable Members
        // Implementation of IDisposable
        public void Dispose()
        {
            // Nulling the list makes a second Dispose call do nothing.
            if (m_streams != null)
            {
                foreach (Stream stream in m_streams)
                    stream.Close();
                m_streams = null;
            }
        }
        #endregion

        #endregion
    }
}
