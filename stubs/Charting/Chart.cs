// Stand-in for System.Windows.Forms.DataVisualization.Charting.Chart (.NET Framework), whose Mono copy
// throws NotImplementedException. Only what calc uses: one chart area, line and point series, drawn in OnPaint.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control
    {
        static readonly Color[] palette = { Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10),
            Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105), Color.FromArgb(18, 156, 221) };

        public SeriesCollection Series { get; }
        public ChartAreaCollection ChartAreas { get; }
        bool pending;

        public Chart()
        {
            Series = new SeriesCollection(this);
            ChartAreas = new ChartAreaCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        // Called on every change; one repaint per batch of changes.
        internal void changed()
        {
            if (pending) return;
            pending = true;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            pending = false;
            if (ChartAreas.Count == 0) return;
            Graphics g = e.Graphics;
            // Only the first area is drawn, whereas the library's chart draws every area in
            // ChartAreas.
            ChartArea area = ChartAreas[0];
            Axis ax = area.AxisX, ay = area.AxisY;

            double xmin = double.MaxValue, xmax = double.MinValue, ymin = double.MaxValue, ymax = double.MinValue;
            foreach (Series s in Series)
            {
                foreach (DataPoint p in s.Points)
                {
                    double x = p.XValue, y = p.YValues[0];
                    if (double.IsNaN(x) || double.IsNaN(y) || double.IsInfinity(x) || double.IsInfinity(y)) continue;
                    xmin = Math.Min(xmin, x); xmax = Math.Max(xmax, x);
                    ymin = Math.Min(ymin, y); ymax = Math.Max(ymax, y);
                }
            }
            if (xmin > xmax) { xmin = 0; xmax = 1; ymin = 0; ymax = 1; }
            double xstep, ystep;
            range(ax, xmin, xmax, out xmin, out xmax, out xstep);
            range(ay, ymin, ymax, out ymin, out ymax, out ystep);

            // Room for the labels and titles left of and below the plot.
            Font xlf = ax.LabelStyle.Font ?? Font, ylf = ay.LabelStyle.Font ?? Font;
            Font xtf = ax.TitleFont ?? Font, ytf = ay.TitleFont ?? Font;
            double[] xticks = ticks(xmin, xmax, xstep), yticks = ticks(ymin, ymax, ystep);
            float ylw = 0;
            foreach (double v in yticks)
                ylw = Math.Max(ylw, g.MeasureString(label(ay, v, ystep), ylf).Width);
            float left = 6 + ylw + 4 + (ay.Title == "" ? 0 : ytf.GetHeight(g) + 4);
            float bottom = 6 + xlf.GetHeight(g) + 4 + (ax.Title == "" ? 0 : xtf.GetHeight(g) + 4);
            RectangleF plot = new RectangleF(left, 10, ClientSize.Width - left - 16, ClientSize.Height - 10 - bottom);
            if (plot.Width < 10 || plot.Height < 10) return;

            Func<double, float> px = v => clamp(plot.Left + (float)((v - xmin) / (xmax - xmin) * plot.Width));
            Func<double, float> py = v => clamp(plot.Bottom - (float)((v - ymin) / (ymax - ymin) * plot.Height));

            // Where each axis line lies: at the other axis' Crossing value, else at its minimum.
            float xline = py(double.IsNaN(ay.Crossing) ? ymin : Math.Max(ymin, Math.Min(ymax, ay.Crossing)));
            float yline = px(double.IsNaN(ax.Crossing) ? xmin : Math.Max(xmin, Math.Min(xmax, ax.Crossing)));

            using (Pen grid = new Pen(Color.LightGray))
            using (Pen axis = new Pen(Color.Black))
            using (StringFormat centre = new StringFormat { Alignment = StringAlignment.Center })
            using (StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            {
                foreach (double v in xticks)
                {
                    float x = px(v);
                    if (ax.MajorGrid.Enabled) g.DrawLine(grid, x, plot.Top, x, plot.Bottom);
                    g.DrawLine(axis, x, xline, x, xline + 4);
                    g.DrawString(label(ax, v, xstep), xlf, Brushes.Black, x, Math.Min(xline + 5, plot.Bottom + 5), centre);
                }
                foreach (double v in yticks)
                {
                    float y = py(v);
                    if (ay.MajorGrid.Enabled) g.DrawLine(grid, plot.Left, y, plot.Right, y);
                    g.DrawLine(axis, yline - 4, y, yline, y);
                    g.DrawString(label(ay, v, ystep), ylf, Brushes.Black, Math.Max(yline - 5, plot.Left - 5), y, right);
                }
                g.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);
                g.DrawLine(axis, plot.Left, xline, plot.Right, xline);
                g.DrawLine(axis, yline, plot.Top, yline, plot.Bottom);

                if (ax.Title != "")
                {
                    SizeF size = g.MeasureString(ax.Title, xtf);
                    float x = ax.TitleAlignment == StringAlignment.Near ? plot.Left : ax.TitleAlignment == StringAlignment.Far ? plot.Right - size.Width : plot.Left + (plot.Width - size.Width) / 2;
                    g.DrawString(ax.Title, xtf, Brushes.Black, x, ClientSize.Height - 6 - size.Height);
                }
                if (ay.Title != "")
                {
                    SizeF size = g.MeasureString(ay.Title, ytf);
                    float y = ay.TitleAlignment == StringAlignment.Near ? plot.Bottom : ay.TitleAlignment == StringAlignment.Far ? plot.Top + size.Width : plot.Top + (plot.Height + size.Width) / 2;
                    GraphicsState state = g.Save();
                    g.TranslateTransform(6, y);
                    g.RotateTransform(-90);
                    g.DrawString(ay.Title, ytf, Brushes.Black, 0, 0);
                    g.Restore(state);
                }
            }

            g.SetClip(new RectangleF(plot.X - 6, plot.Y - 6, plot.Width + 12, plot.Height + 12));
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int n = 0;
            foreach (Series s in Series)
            {
                Color color = s.Color.IsEmpty ? palette[n++ % palette.Length] : s.Color;
                PointF[] pts = new PointF[s.Points.Count];
                int m = 0;
                foreach (DataPoint p in s.Points)
                    if (!double.IsNaN(p.XValue) && !double.IsNaN(p.YValues[0])) pts[m++] = new PointF(px(p.XValue), py(p.YValues[0]));
                Array.Resize(ref pts, m);
                if (s.ChartType == SeriesChartType.Line && m > 1)
                    using (Pen pen = new Pen(color) { DashStyle = s.BorderDashStyle == ChartDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid })
                    {
                        g.SetClip(plot);
                        g.DrawLines(pen, pts);
                        g.SetClip(new RectangleF(plot.X - 6, plot.Y - 6, plot.Width + 12, plot.Height + 12));
                    }
                MarkerStyle style = s.MarkerStyle;
                if (style == MarkerStyle.None && s.ChartType == SeriesChartType.Point) style = MarkerStyle.Circle;
                if (style == MarkerStyle.None) continue;
                using (Brush fill = new SolidBrush(color))
                using (Pen border = new Pen(s.MarkerBorderColor, s.MarkerBorderWidth))
                    foreach (PointF p in pts)
                    {
                        if (!plot.Contains(p)) continue;
                        PointF[] shape = marker(style, p, s.MarkerSize / 2f);
                        g.FillPolygon(fill, shape);
                        if (!s.MarkerBorderColor.IsEmpty && s.MarkerBorderWidth > 0) g.DrawPolygon(border, shape);
                    }
            }
        }

        // The shown range of an axis and its tick step: Minimum/Maximum where set, otherwise the data
        // rounded out to whole steps, starting from zero when the data lie on one side of it.
        static void range(Axis a, double lo, double hi, out double min, out double max, out double step)
        {
            if (lo > 0) lo = 0;
            if (hi < 0) hi = 0;
            if (!double.IsNaN(a.Minimum)) lo = a.Minimum;
            if (!double.IsNaN(a.Maximum)) hi = a.Maximum;
            if (hi <= lo) hi = lo + 1;
            double raw = (hi - lo) / 6, mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / mag;
            step = (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * mag;
            min = double.IsNaN(a.Minimum) ? Math.Floor(lo / step) * step : lo;
            max = double.IsNaN(a.Maximum) ? Math.Ceiling(hi / step) * step : hi;
        }

        // The whole multiples of step from min to max.
        static double[] ticks(double min, double max, double step)
        {
            double first = Math.Ceiling(min / step - 1e-6);
            int n = Math.Max(0, (int)Math.Floor(max / step + 1e-6 - first) + 1);
            double[] v = new double[n];
            for (int k = 0; k < n; k++) v[k] = (first + k) * step;
            return v;
        }

        static string label(Axis a, double v, double step)
        {
            v = Math.Round(v, Math.Max(0, Math.Min(15, 1 - (int)Math.Floor(Math.Log10(step)))));
            if (v == 0) v = 0;
            return v.ToString(a.LabelStyle.Format ?? "");
        }

        static float clamp(float v)
        {
            return Math.Max(-100000f, Math.Min(100000f, v));
        }

        static PointF[] marker(MarkerStyle style, PointF c, float r)
        {
            switch (style)
            {
                case MarkerStyle.Square:
                    return new[] { new PointF(c.X - r, c.Y - r), new PointF(c.X + r, c.Y - r), new PointF(c.X + r, c.Y + r), new PointF(c.X - r, c.Y + r) };
                case MarkerStyle.Diamond:
                    return new[] { new PointF(c.X, c.Y - r), new PointF(c.X + r, c.Y), new PointF(c.X, c.Y + r), new PointF(c.X - r, c.Y) };
                case MarkerStyle.Triangle:
                    return new[] { new PointF(c.X, c.Y - r), new PointF(c.X + r, c.Y + r), new PointF(c.X - r, c.Y + r) };
                case MarkerStyle.Cross:
                    float w = r * 0.4f, d = (float)Math.Sqrt(0.5);
                    float[] xs = { -w, w, w, r, r, w, w, -w, -w, -r, -r, -w }, ys = { -r, -r, -w, -w, w, w, r, r, w, w, -w, -w };
                    PointF[] cross = new PointF[12];
                    for (int i = 0; i < 12; i++) cross[i] = new PointF(c.X + (xs[i] - ys[i]) * d, c.Y + (xs[i] + ys[i]) * d);
                    return cross;
                case MarkerStyle.Star6:
                    return star(c, r, r * 0.5f, 6, 0);
                default:
                    return star(c, r, r, 12, 0);
            }
        }

        // n points at radius r with n notches at radius r2 between them (r2 = r gives a circle-like polygon).
        static PointF[] star(PointF c, float r, float r2, int n, double turn)
        {
            PointF[] pts = new PointF[2 * n];
            for (int i = 0; i < 2 * n; i++)
            {
                double a = turn - Math.PI / 2 + i * Math.PI / n;
                float rr = i % 2 == 0 ? r : r2;
                pts[i] = new PointF(c.X + rr * (float)Math.Cos(a), c.Y + rr * (float)Math.Sin(a));
            }
            return pts;
        }
    }
}
