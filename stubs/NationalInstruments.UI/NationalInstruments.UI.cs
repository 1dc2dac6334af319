// Stand-in for the graph controls DocumentForm draws with (namespaces NationalInstruments.UI and
// NationalInstruments.UI.WindowsForms): only the members Datacal calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI
{
    public enum Border { Default, None }
    public enum CursorSnapMode { Floating, ToPlot }
    public enum LineStyle { Solid, Dash }

    public class Range
    {
        /// <summary>
        /// Internal here, so only the stub can build a Range. In the library, Range has a public
        /// constructor and an axis's Range can be assigned, while this stub's Axis.Range has no
        /// setter.
        /// </summary>
        internal Range(double minimum, double maximum) { Minimum = minimum; Maximum = maximum; }
        public double Minimum { get; private set; }
        public double Maximum { get; private set; }
    }

    public class AxisDivisions
    {
        internal AxisDivisions(bool tickVisible) { TickVisible = tickVisible; GridColor = Color.DimGray; }
        public Color GridColor { get; set; }
        public bool GridVisible { get; set; }
        public bool TickVisible { get; set; }
    }

    public class Axis
    {
        internal ScatterGraph graph;
        string caption = "";
        public Axis() { MajorDivisions = new AxisDivisions(true); MinorDivisions = new AxisDivisions(false); OriginLineColor = Color.Gray; }
        public string Caption { get { return caption; } set { caption = value ?? ""; if (graph != null) graph.Invalidate(); } }
        public AxisDivisions MajorDivisions { get; private set; }
        public AxisDivisions MinorDivisions { get; private set; }
        public bool BaseLineVisible { get; set; }
        public Color OriginLineColor { get; set; }
        // Follows the data of the visible plots drawn against this axis.
        public Range Range { get { return graph == null ? new Range(0, 10) : graph.DataRange(this); } }
    }

    public class XAxis : Axis { }
    public class YAxis : Axis { }

    public class ScatterPlot
    {
        internal ScatterGraph graph;
        internal double[] xData = new double[0], yData = new double[0];
        public ScatterPlot() { Visible = true; LineColor = Color.Red; }
        public Color LineColor { get; set; }
        public LineStyle LineStyle { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; }
        public XAxis XAxis { get; set; }
        public YAxis YAxis { get; set; }

        public void PlotXY(double[] xData, double[] yData)
        {
            this.xData = (double[])xData.Clone();
            this.yData = (double[])yData.Clone();
            if (graph != null) graph.Invalidate();
        }

        internal Pen NewPen()
        {
            return new Pen(LineColor, 2) { DashStyle = LineStyle == LineStyle.Dash ? DashStyle.Dash : DashStyle.Solid };
        }
    }

    public class XYCursor : ISupportInitialize
    {
        internal ScatterGraph graph;
        bool visible = true;
        public XYCursor() { Color = Color.White; }
        public Color Color { get; set; }
        public bool LabelVisible { get; set; }
        public ScatterPlot Plot { get; set; }
        public CursorSnapMode SnapMode { get; set; }
        public double XPosition { get; set; }
        public double YPosition { get; set; }
        public bool Visible { get { return visible; } set { visible = value; if (graph != null) graph.Invalidate(); } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class LegendItem
    {
        public string Text { get; set; }
        public ScatterPlot Source { get; set; }
        public object Tag { get; set; }
    }

    // Every change repaints the owning control.
    public class ItemCollection<T> : Collection<T>
    {
        readonly Control owner;
        readonly Action<T> attach;
        internal ItemCollection(Control owner, Action<T> attach) { this.owner = owner; this.attach = attach; }
        public void AddRange(T[] items) { foreach (T item in items) Add(item); }
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (attach != null) attach(item);
            owner.Invalidate();
        }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); if (attach != null) attach(item); owner.Invalidate(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); owner.Invalidate(); }
    }
}

namespace NationalInstruments.UI.WindowsForms
{
    public class ScatterGraph : Control, ISupportInitialize
    {
        public ScatterGraph()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            PlotAreaColor = Color.Black;
            Plots = new ItemCollection<ScatterPlot>(this, p => p.graph = this);
            XAxes = new ItemCollection<XAxis>(this, a => a.graph = this);
            YAxes = new ItemCollection<YAxis>(this, a => a.graph = this);
            Cursors = new ItemCollection<XYCursor>(this, c => c.graph = this);
        }

        public Border Border { get; set; }
        public Color PlotAreaColor { get; set; }
        public ItemCollection<ScatterPlot> Plots { get; private set; }
        public ItemCollection<XAxis> XAxes { get; private set; }
        public ItemCollection<YAxis> YAxes { get; private set; }
        public ItemCollection<XYCursor> Cursors { get; private set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        // A plot without its own axes is drawn against the graph's first ones.
        Axis AxisOf(ScatterPlot p, bool x)
        {
            if (x) return (p != null ? p.XAxis : null) ?? (XAxes.Count > 0 ? XAxes[0] : null);
            return (p != null ? p.YAxis : null) ?? (YAxes.Count > 0 ? YAxes[0] : null);
        }

        static bool Finite(double v) { return !double.IsNaN(v) && !double.IsInfinity(v); }

        /// <summary>
        /// Unlike the library, where an axis can hold a fixed range, this stub always autoscales
        /// from the data. It takes the finite values of the visible plots drawn against the axis,
        /// gives 0 to 10 when there are none, and widens a flat series by one on each side, so the
        /// values 5 and 5 give 4 to 6.
        /// </summary>
        internal Range DataRange(Axis a)
        {
            bool x = a is XAxis;
            double min = double.MaxValue, max = double.MinValue;
            foreach (ScatterPlot p in Plots)
                if (p.Visible && AxisOf(p, x) == a)
                    foreach (double v in x ? p.xData : p.yData)
                        if (Finite(v)) { min = Math.Min(min, v); max = Math.Max(max, v); }
            if (min > max) return new Range(0, 10);
            if (!(max - min > Math.Abs(max) * 1e-12)) return new Range(min - 1, max + 1);
            return new Range(min, max);
        }

        static float Map(double v, Range r, int p0, int p1)
        {
            double f = (v - r.Minimum) / (r.Maximum - r.Minimum);
            if (!Finite(f)) f = 0.5;
            return (float)(p0 + Math.Max(-100, Math.Min(100, f)) * (p1 - p0));
        }

        static double Step(Range r)
        {
            double span = (r.Maximum - r.Minimum) / 5, step = Math.Pow(10, Math.Floor(Math.Log10(span))), f = span / step;
            return step * (f > 5 ? 10 : f > 2 ? 5 : f > 1 ? 2 : 1);
        }

        static List<double> Ticks(Range r, double step)
        {
            List<double> ticks = new List<double>();
            if (!Finite(step) || step <= 0) return ticks;
            double k = Math.Ceiling(r.Minimum / step);
            for (int i = 0; i < 64; i++)
            {
                double v = (k + i) * step;
                if (!Finite(v) || v > r.Maximum + step * 1e-9)
                    break;
                ticks.Add(k + i == 0 ? 0 : v);
            }
            return ticks;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (Border != Border.None)
                g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            if (XAxes.Count == 0 || YAxes.Count == 0)
                return;
            int fh = Font.Height;
            float lw = 0;
            foreach (double v in Ticks(YAxes[0].Range, Step(YAxes[0].Range)))
                lw = Math.Max(lw, g.MeasureString(v.ToString("G5"), Font).Width);
            int left = fh + (int)lw + 10, top = fh / 2 + 4;
            Rectangle pa = new Rectangle(left, top, Width - left - fh, Height - top - 2 * fh - 12);
            if (pa.Width < 2 || pa.Height < 2)
                return;
            using (Brush b = new SolidBrush(PlotAreaColor))
                g.FillRectangle(b, pa);
            DrawAxis(g, XAxes[0], pa, true);
            DrawAxis(g, YAxes[0], pa, false);

            g.SetClip(pa);
            foreach (ScatterPlot p in Plots)
            {
                Axis ax = AxisOf(p, true), ay = AxisOf(p, false);
                if (!p.Visible || ax == null || ay == null)
                    continue;
                Range rx = ax.Range, ry = ay.Range;
                List<PointF> pts = new List<PointF>();
                for (int i = 0; i < Math.Min(p.xData.Length, p.yData.Length); i++)
                    if (Finite(p.xData[i]) && Finite(p.yData[i]))
                        pts.Add(new PointF(Map(p.xData[i], rx, pa.Left, pa.Right), Map(p.yData[i], ry, pa.Bottom, pa.Top)));
                using (Pen pen = p.NewPen())
                    if (pts.Count > 1) g.DrawLines(pen, pts.ToArray());
                    else if (pts.Count == 1) g.DrawRectangle(pen, pts[0].X - 1, pts[0].Y - 1, 2, 2);
            }
            foreach (XYCursor c in Cursors)
            {
                Axis ax = AxisOf(c.Plot, true), ay = AxisOf(c.Plot, false);
                if (!c.Visible || ax == null || ay == null)
                    continue;
                ScatterPlot p = c.Plot;
                if (c.SnapMode == CursorSnapMode.ToPlot && p != null && p.Visible)
                {
                    // Snaps to the plot's point nearest in X.
                    int best = -1;
                    for (int i = 0; i < Math.Min(p.xData.Length, p.yData.Length); i++)
                        if (best < 0 || Math.Abs(p.xData[i] - c.XPosition) < Math.Abs(p.xData[best] - c.XPosition))
                            best = i;
                    if (best >= 0) { c.XPosition = p.xData[best]; c.YPosition = p.yData[best]; }
                }
                float cx = Map(c.XPosition, ax.Range, pa.Left, pa.Right), cy = Map(c.YPosition, ay.Range, pa.Bottom, pa.Top);
                using (Pen pen = new Pen(c.Color))
                using (Brush b = new SolidBrush(c.Color))
                {
                    g.DrawLine(pen, cx, pa.Top, cx, pa.Bottom);
                    g.DrawLine(pen, pa.Left, cy, pa.Right, cy);
                    if (c.LabelVisible)
                        g.DrawString(c.XPosition.ToString("G5") + " ; " + c.YPosition.ToString("G5"), Font, b, cx + 3, cy - fh - 1);
                }
            }
            g.ResetClip();
        }

        void DrawAxis(Graphics g, Axis a, Rectangle pa, bool x)
        {
            Range r = a.Range;
            double step = Step(r);
            using (Brush fore = new SolidBrush(ForeColor))
            using (Pen forePen = new Pen(ForeColor))
            using (StringFormat sf = new StringFormat())
            {
                foreach (AxisDivisions d in new AxisDivisions[] { a.MinorDivisions, a.MajorDivisions })
                {
                    bool major = d == a.MajorDivisions;
                    if (!d.GridVisible && !d.TickVisible && !major)
                        continue;
                    int len = major ? 5 : 3;
                    using (Pen grid = new Pen(d.GridColor))
                        foreach (double v in Ticks(r, major ? step : step / 5))
                        {
                            float p = x ? Map(v, r, pa.Left, pa.Right) : Map(v, r, pa.Bottom, pa.Top);
                            if (d.GridVisible)
                                if (x) g.DrawLine(grid, p, pa.Top, p, pa.Bottom); else g.DrawLine(grid, pa.Left, p, pa.Right, p);
                            if (d.TickVisible)
                                if (x) g.DrawLine(forePen, p, pa.Bottom, p, pa.Bottom + len); else g.DrawLine(forePen, pa.Left - len, p, pa.Left, p);
                            if (!major)
                                continue;
                            sf.Alignment = x ? StringAlignment.Center : StringAlignment.Far;
                            sf.LineAlignment = x ? StringAlignment.Near : StringAlignment.Center;
                            g.DrawString(v.ToString("G5"), Font, fore, x ? p : pa.Left - 7, x ? pa.Bottom + 6 : p, sf);
                        }
                }
                if (a.BaseLineVisible && r.Minimum <= 0 && r.Maximum >= 0)
                    using (Pen origin = new Pen(a.OriginLineColor))
                    {
                        float p = x ? Map(0, r, pa.Left, pa.Right) : Map(0, r, pa.Bottom, pa.Top);
                        if (x) g.DrawLine(origin, p, pa.Top, p, pa.Bottom); else g.DrawLine(origin, pa.Left, p, pa.Right, p);
                    }
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Near;
                if (x)
                    g.DrawString(a.Caption, Font, fore, pa.Left + pa.Width / 2, pa.Bottom + Font.Height + 8, sf);
                else
                {
                    g.TranslateTransform(2, pa.Top + pa.Height / 2);
                    g.RotateTransform(-90);
                    g.DrawString(a.Caption, Font, fore, 0, 0, sf);
                    g.ResetTransform();
                }
            }
        }
    }

    public class Legend : Control, ISupportInitialize
    {
        public Legend()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Items = new ItemCollection<LegendItem>(this, null);
        }

        public ItemCollection<LegendItem> Items { get; private set; }
        int RowHeight { get { return Font.Height + 4; } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        // One row per item, from the top.
        public LegendItem GetItemAt(int x, int y)
        {
            return x >= 0 && x < Width && y >= 0 && y / RowHeight < Items.Count ? Items[y / RowHeight] : null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            using (Brush fore = new SolidBrush(ForeColor))
                for (int i = 0; i < Items.Count; i++)
                {
                    int y = i * RowHeight + RowHeight / 2;
                    if (Items[i].Source != null)
                        using (Pen pen = Items[i].Source.NewPen())
                            g.DrawLine(pen, 4, y, 28, y);
                    g.DrawString(Items[i].Text ?? "", Font, fore, 32, y - Font.Height / 2);
                }
        }
    }
}
