// Stand-in for System.Windows.Forms.DataVisualization.Charting.Series: a named line or point series.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Series
    {
        public string Name { get; set; }
        /// <summary>
        /// Defaults to Line in this stub, while the library's Series defaults to Column.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public Color Color { get; set; } = Color.Empty;
        public MarkerStyle MarkerStyle { get; set; } = MarkerStyle.None;
        public int MarkerSize { get; set; } = 5;
        public Color MarkerBorderColor { get; set; } = Color.Empty;
        public int MarkerBorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public DataPointCollection Points { get; }
        internal Chart chart;

        public Series(string name)
        {
            Name = name;
            Points = new DataPointCollection(this);
        }
    }
}
