// Stand-in for Microsoft.Reporting.WinForms (LocalReport and the types it takes), written from PrintForm and
// ExportationReport. A plain stand-in for a report renderer: it lays out the .rdlc body's text boxes (parameters,
// plain text), its tables (a header row, a row per data row, header repeated on each page) and external images.
// Expressions other than =Parameters!X.Value and =Fields!X.Value are not evaluated; a chart is only its frame and title.
// Pages are PNG images, even when EMF is asked for: this machine's GDI+ cannot write EMF.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public class Warning { }

    public class ReportParameter
    {
        internal string name, value;
        public ReportParameter(string name, string value) { this.name = name; this.value = value; }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class LocalReport
    {
        const float Dpi = 96;
        string resource;
        XmlDocument rdl;
        readonly Dictionary<string, string> values = new Dictionary<string, string>();
        readonly Collection<ReportDataSource> dataSources = new Collection<ReportDataSource>();

        public bool EnableExternalImages { get; set; }
        public Collection<ReportDataSource> DataSources { get { return dataSources; } }

        // Name of a manifest resource of any loaded assembly (the program, or a library holding the report).
        public string ReportEmbeddedResource {
            get { return resource; }
            set { resource = value; rdl = null; values.Clear(); }
        }

        XmlNodeList Nodes(XmlNode from, string path) {
            if (rdl == null) {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                    if (!a.IsDynamic && Array.IndexOf(a.GetManifestResourceNames(), resource) >= 0)
                        using (Stream s = a.GetManifestResourceStream(resource)) { rdl = new XmlDocument(); rdl.Load(s); }
                if (rdl == null)
                    throw new InvalidOperationException("The report definition '" + resource + "' has not been found.");
            }
            // the RDL namespace changes with the schema version: match local names only
            return (from ?? rdl).SelectNodes(Regex.Replace(path, @"\w+", "*[local-name()='$0']"));
        }

        static string Child(XmlNode n, string name) {
            foreach (XmlNode c in n.ChildNodes)
                if (c.LocalName == name) return c.InnerText;
            return null;
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters) {
            foreach (ReportParameter p in parameters) {
                bool declared = false;
                foreach (XmlElement d in Nodes(null, "//ReportParameter"))
                    declared |= d.GetAttribute("Name") == p.name;
                if (!declared)
                    throw new ArgumentException("An attempt was made to set a report parameter '" + p.name + "' that is not defined in this report.");
                values[p.name] = p.value;
            }
        }

        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings) {
            string name = Path.GetExtension(Path.GetFileNameWithoutExtension(resource)).TrimStart('.');
            List<Bitmap> pages = RenderPages(deviceInfo);
            for (int i = 0; i < pages.Count; i++) {
                // the stream stays open: the caller rewinds and reads it
                pages[i].Save(createStream(name + "_" + (i + 1), "png", null, "image/png", true), ImageFormat.Png);
                pages[i].Dispose();
            }
            warnings = new Warning[0];
        }

        // a length of the report definition ("0.4in", "2cm", "10mm", "8pt") in pixels
        static float Px(string length) {
            Match m = Regex.Match(length ?? "", @"([0-9.]+)\s*(in|cm|mm|pt)");
            if (!m.Success) return 0;
            float v = float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            return v * Dpi / (m.Groups[2].Value == "cm" ? 2.54f : m.Groups[2].Value == "mm" ? 25.4f : m.Groups[2].Value == "pt" ? 72 : 1);
        }

        static float Inches(string info, string tag, float byDefault) {
            Match m = Regex.Match(info ?? "", "<" + tag + ">([^<]*)</" + tag + ">");
            return m.Success ? Px(m.Groups[1].Value) : byDefault * Dpi;
        }

        // an expression's value: a parameter, a field (property) of the current row, or plain text; other expressions give ""
        string Eval(string expr, object row) {
            Match m = Regex.Match(expr ?? "", @"^=(Parameters|Fields)!(\w+)\.Value$");
            string v = null;
            if (!m.Success)
                return expr != null && !expr.StartsWith("=") ? expr : "";
            if (m.Groups[1].Value == "Parameters")
                values.TryGetValue(m.Groups[2].Value, out v);
            else if (row != null) {
                PropertyDescriptor d = TypeDescriptor.GetProperties(row).Find(m.Groups[2].Value, false);
                if (d != null) v = Convert.ToString(d.GetValue(row));
            }
            return v ?? "";
        }

        IEnumerable Rows(string dataSet) {
            foreach (ReportDataSource ds in dataSources)
                if (ds.Name == dataSet)
                    return ds.Value is IListSource ? ((IListSource)ds.Value).GetList() : (IEnumerable)ds.Value;
            return new object[0];
        }

        // Layout: the body is laid out as one long strip (y in pixels from the body's top), cut into pages of the
        // page's height less its margins; a block that would straddle two pages starts the next one.
        List<Bitmap> pages;
        List<Graphics> graphics;
        float pageTop, pageLeft, pageBody;
        readonly Graphics measure = Graphics.FromImage(new Bitmap(1, 1));

        float Fit(float y, float h) {
            int p = (int)(y / pageBody);
            return h <= pageBody && y + h > (p + 1) * pageBody + 0.5f ? (p + 1) * pageBody : y;
        }

        // the page holding body position y (made when missing), and the rectangle's place on it
        Graphics On(ref RectangleF r) {
            int p = (int)(r.Y / pageBody);
            while (pages.Count <= p) {
                Bitmap b = new Bitmap(pages[0].Width, pages[0].Height);
                b.SetResolution(Dpi, Dpi);
                pages.Add(b);
                graphics.Add(Graphics.FromImage(b));
                graphics[graphics.Count - 1].Clear(Color.White);
            }
            r.Offset(pageLeft, pageTop - p * pageBody);
            return graphics[p];
        }

        // a textbox: its paragraphs' text runs (font of the first run), wrapped in the box; draw == false only measures.
        // Returns the height it needs (at least the box's own).
        float Text(XmlNode box, object row, RectangleF r, bool draw) {
            StringBuilder text = new StringBuilder();
            XmlNode first = null;
            foreach (XmlNode para in Nodes(box, "Paragraphs/Paragraph")) {
                if (text.Length > 0) text.Append("\n");
                foreach (XmlNode run in Nodes(para, "TextRuns/TextRun")) {
                    first = first ?? run;
                    text.Append(Eval(Child(run, "Value"), row));
                }
            }
            XmlNode style = first == null ? null : Nodes(first, "Style")[0];
            string size = style == null ? null : Child(style, "FontSize");
            using (Font font = new Font(style == null ? "Arial" : Child(style, "FontFamily") ?? "Arial", size == null ? 10 : Px(size) * 72 / Dpi,
                                        style != null && Child(style, "FontWeight") == "Bold" ? FontStyle.Bold : FontStyle.Regular)) {
                float h = measure.MeasureString(text.ToString(), font, (int)r.Width - 4).Height + 4;
                if (draw) {
                    Graphics g = On(ref r);
                    g.DrawString(text.ToString(), font, Brushes.Black, new RectangleF(r.X + 2, r.Y + 2, r.Width - 4, r.Height - 2));
                    if (Nodes(box, "Style/Border/Style").Count > 0 && Nodes(box, "Style/Border/Style")[0].InnerText == "Solid")
                        g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
                }
                return Child(box, "CanGrow") == "true" ? Math.Max(h, r.Height) : r.Height;
            }
        }

        // a table: its rows in the row hierarchy's order, a row with a group once per data row; a row that does not
        // fit starts a new page, under the rows marked RepeatOnNewPage. Returns the y below the table.
        float Table(XmlNode table, float x, float y) {
            List<float> widths = new List<float>();
            foreach (XmlNode c in Nodes(table, "TablixBody/TablixColumns/TablixColumn")) widths.Add(Px(Child(c, "Width")));
            XmlNodeList rows = Nodes(table, "TablixBody/TablixRows/TablixRow"), members = Nodes(table, "TablixRowHierarchy/TablixMembers/TablixMember");
            IEnumerable data = Rows(Child(table, "DataSetName"));
            Func<XmlNode, object, float, bool, float> row = delegate(XmlNode tr, object item, float top, bool draw) {
                float h = Px(Child(tr, "Height")), cx = x;
                XmlNodeList cells = Nodes(tr, "TablixCells/TablixCell/CellContents/Textbox");
                for (int i = 0; i < cells.Count && i < widths.Count; i++)
                    h = Math.Max(h, Text(cells[i], item, new RectangleF(0, 0, widths[i], 0), false));
                for (int i = 0; draw && i < cells.Count && i < widths.Count; cx += widths[i++])
                    Text(cells[i], item, new RectangleF(cx, top, widths[i], h), true);
                return h;
            };
            for (int r = 0; r < rows.Count; r++) {
                bool detail = r < members.Count && Nodes(members[r], "Group").Count > 0;
                foreach (object item in detail ? data : new object[] { null }) {
                    float h = row(rows[r], item, y, false), at = Fit(y, h);
                    if (at > y)
                        for (int k = 0; k < rows.Count && k < members.Count; k++)
                            if (Child(members[k], "RepeatOnNewPage") == "true" && Nodes(members[k], "Group").Count == 0)
                                at += row(rows[k], null, at, true);
                    y = at + row(rows[r], item, at, true);
                }
            }
            return y;
        }

        internal List<Bitmap> RenderPages(string deviceInfo) {
            int width = (int)Inches(deviceInfo, "PageWidth", 8.2f), height = (int)Inches(deviceInfo, "PageHeight", 11.6f);
            pageLeft = Inches(deviceInfo, "MarginLeft", 0.2f);
            pageTop = Inches(deviceInfo, "MarginTop", 0.2f);
            pageBody = height - pageTop - Inches(deviceInfo, "MarginBottom", 0.2f);
            pages = new List<Bitmap> { new Bitmap(width, height) };
            pages[0].SetResolution(Dpi, Dpi);
            graphics = new List<Graphics> { Graphics.FromImage(pages[0]) };
            graphics[0].Clear(Color.White);

            // the body's items from top to bottom; an item moves down by what the items ending above it grew
            List<XmlNode> items = new List<XmlNode>();
            foreach (XmlNode n in Nodes(null, "/Report/Body/ReportItems/*")) items.Add(n);
            items.Sort((a, b) => Px(Child(a, "Top")).CompareTo(Px(Child(b, "Top"))));
            List<float[]> placed = new List<float[]>();   // designed bottom, growth
            foreach (XmlNode item in items) {
                float top = Px(Child(item, "Top")), shift = 0;
                foreach (float[] p in placed)
                    if (p[0] <= top + 0.5f) shift = Math.Max(shift, p[1]);
                RectangleF r = new RectangleF(Px(Child(item, "Left")), top + shift, Px(Child(item, "Width")), Px(Child(item, "Height")));
                float bottom = r.Bottom;
                if (item.LocalName == "Textbox") {
                    r.Height = Text(item, null, r, false);
                    r.Y = Fit(r.Y, r.Height);
                    Text(item, null, r, true);
                    bottom = r.Bottom;
                }
                else if (item.LocalName == "Tablix")
                    bottom = Math.Max(bottom, Table(item, r.X, r.Y));
                else if (item.LocalName == "Image") {
                    string file = Regex.Replace(Eval(Child(item, "Value"), null), "^file:", "");
                    r.Y = Fit(r.Y, r.Height);
                    bottom = r.Bottom;
                    if (EnableExternalImages && Child(item, "Source") == "External" && File.Exists(file))
                        using (Image img = Image.FromFile(file)) {
                            float scale = Math.Min(r.Width / img.Width, r.Height / img.Height);
                            Graphics g = On(ref r);
                            g.DrawImage(img, r.X, r.Y, img.Width * scale, img.Height * scale);
                        }
                }
                else if (item.LocalName == "Chart") {
                    // no charts: the frame and the chart's title keep its place, with a note
                    r.Y = Fit(r.Y, r.Height);
                    bottom = r.Bottom;
                    XmlNodeList title = Nodes(item, "ChartTitles/ChartTitle/Caption");
                    Graphics g = On(ref r);
                    g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                    using (Font font = new Font("Arial", 10, FontStyle.Bold))
                    using (Font small = new Font("Arial", 8, FontStyle.Italic)) {
                        StringFormat center = new StringFormat { Alignment = StringAlignment.Center };
                        g.DrawString(title.Count > 0 ? Eval(title[0].InnerText, null) : "", font, Brushes.Black, r, center);
                        center.LineAlignment = StringAlignment.Center;
                        g.DrawString("(this stand-in for a report renderer draws no charts)", small, Brushes.Gray, r, center);
                    }
                }
                placed.Add(new float[] { top + Px(Child(item, "Height")), bottom - top - Px(Child(item, "Height")) });
            }
            foreach (Graphics g in graphics) g.Dispose();
            return pages;
        }
    }
}
