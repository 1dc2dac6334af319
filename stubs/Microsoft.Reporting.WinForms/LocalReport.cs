// Stand-in for Microsoft.Reporting.WinForms (LocalReport and the types it takes), written from PrintForm and
// ExportationReport. A plain stand-in for a report renderer: from the .rdlc it reads only the parameters and
// the data set's fields; a page shows the text parameters, the data rows as a table and the logo. No charts.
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

        static float Inches(string info, string tag, float byDefault) {
            Match m = Regex.Match(info ?? "", "<" + tag + @">\s*([0-9.]+)in");
            return (m.Success ? float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : byDefault) * Dpi;
        }

        internal List<Bitmap> RenderPages(string deviceInfo) {
            List<Bitmap> pages = new List<Bitmap>();
            int width = (int)Inches(deviceInfo, "PageWidth", 8.2f), height = (int)Inches(deviceInfo, "PageHeight", 11.6f);
            float left = Inches(deviceInfo, "MarginLeft", 0.2f), top = Inches(deviceInfo, "MarginTop", 0.2f);
            float right = width - Inches(deviceInfo, "MarginRight", 0.2f), bottom = height - Inches(deviceInfo, "MarginBottom", 0.2f);
            float y = top;
            Graphics g = null;
            Action newPage = delegate {
                if (g != null) g.Dispose();
                Bitmap b = new Bitmap(width, height);
                b.SetResolution(Dpi, Dpi);
                pages.Add(b);
                g = Graphics.FromImage(b);
                g.Clear(Color.White);
                y = top;
            };
            newPage();
            using (Font small = new Font("Sans", 7, FontStyle.Italic), font = new Font("Sans", 8), bold = new Font("Sans", 8, FontStyle.Bold)) {
                g.DrawString("Plain stand-in for a report renderer: parameters, data and logo (no charts).", small, Brushes.Gray, left, y);
                y += 2 * small.GetHeight(g);

                string logo;
                if (EnableExternalImages && values.TryGetValue("LogoPath", out logo) && File.Exists(logo = Regex.Replace(logo, "^file:", "")))
                    using (Image img = Image.FromFile(logo)) {
                        float scale = Math.Min(Math.Min(2 * Dpi / img.Width, Dpi / img.Height), 1);
                        g.DrawImage(img, right - img.Width * scale, y, img.Width * scale, img.Height * scale);
                        y += img.Height * scale + 8;
                    }

                float labelWidth = 2 * Dpi;
                foreach (XmlElement p in Nodes(null, "//ReportParameters/ReportParameter")) {
                    string pname = p.GetAttribute("Name"), value;
                    if (pname == "LogoPath" || Child(p, "DataType") != "String" || !values.TryGetValue(pname, out value)) continue;
                    g.DrawString(Child(p, "Prompt") ?? pname, bold, Brushes.Black, new RectangleF(left, y, labelWidth, bottom - y));
                    value = value ?? "";
                    SizeF size = g.MeasureString(value, font, (int)(right - left - labelWidth));
                    g.DrawString(value, font, Brushes.Black, new RectangleF(left + labelWidth, y, right - left - labelWidth, size.Height));
                    y += Math.Max(size.Height, bold.GetHeight(g)) + 4;
                }

                // the table shows the first data set: its fields, and the rows of the data source of that name
                List<string[]> fields = new List<string[]>();
                IEnumerable rows = new object[0];
                foreach (XmlElement set in Nodes(null, "//DataSets/DataSet")) {
                    foreach (XmlElement f in Nodes(set, "Fields/Field"))
                        fields.Add(new string[] { f.GetAttribute("Name"), Child(f, "DataField") ?? f.GetAttribute("Name") });
                    foreach (ReportDataSource ds in dataSources)
                        if (ds.Name == set.GetAttribute("Name"))
                            rows = ds.Value is IListSource ? ((IListSource)ds.Value).GetList() : (IEnumerable)ds.Value;
                    break;
                }

                float colWidth = (right - left) / Math.Max(fields.Count, 1), rowHeight = font.GetHeight(g) + 4;
                StringFormat cell = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter };
                Action<bool, Func<int, string>> drawRow = delegate(bool header, Func<int, string> text) {
                    for (int i = 0; i < fields.Count; i++) {
                        RectangleF r = new RectangleF(left + i * colWidth, y, colWidth, rowHeight);
                        if (header) g.FillRectangle(Brushes.Gainsboro, r);
                        g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                        g.DrawString(text(i), font, Brushes.Black, new RectangleF(r.X + 2, r.Y + 2, r.Width - 4, r.Height - 2), cell);
                    }
                    y += rowHeight;
                };
                y += 8;
                drawRow(true, i => fields[i][0]);
                foreach (object row in rows) {
                    if (y + rowHeight > bottom) { newPage(); drawRow(true, i => fields[i][0]); }
                    PropertyDescriptorCollection props = TypeDescriptor.GetProperties(row);
                    drawRow(false, i => { PropertyDescriptor d = props.Find(fields[i][1], true); return d == null ? "" : Convert.ToString(d.GetValue(row)); });
                }
            }
            g.Dispose();
            return pages;
        }
    }
}
