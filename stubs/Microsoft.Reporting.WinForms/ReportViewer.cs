// Stand-in for Microsoft.Reporting.WinForms.ReportViewer, written from PrintForm: a plain report renderer's
// viewer that shows the pages LocalReport renders (the report's texts, table and logo; no charts), one under another.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : ScrollableControl
    {
        readonly LocalReport localReport = new LocalReport();
        List<Bitmap> pages = new List<Bitmap>();
        const int Gap = 10;

        public ReportViewer() {
            AutoScroll = true;
            DoubleBuffered = true;
            BackColor = Color.DarkGray;
        }

        public LocalReport LocalReport { get { return localReport; } }
        /// <summary>
        /// This stub stores the value but never reads it, since it has no toolbar; in the real
        /// ReportViewer, the property shows or hides the toolbar's document map button.
        /// </summary>
        public bool ShowDocumentMapButton { get; set; }

        public void RefreshReport() {
            foreach (Bitmap b in pages) b.Dispose();
            pages = localReport.ReportEmbeddedResource == null ? new List<Bitmap>() : localReport.RenderPages(null);
            int height = Gap;
            foreach (Bitmap b in pages) height += b.Height + Gap;
            AutoScrollMinSize = pages.Count == 0 ? Size.Empty : new Size(pages[0].Width + 2 * Gap, height);
            Invalidate();
        }

        protected override void OnScroll(ScrollEventArgs se) {
            base.OnScroll(se);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            int y = Gap + AutoScrollPosition.Y;
            foreach (Bitmap b in pages) {
                e.Graphics.DrawImage(b, Gap + AutoScrollPosition.X, y, b.Width, b.Height);
                y += b.Height + Gap;
            }
        }
    }
}
