// Stand-in for System.Windows.Forms.DataVisualization.Charting.Axis: what the chart reads when it draws an axis.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Axis
    {
        public string Title { get; set; } = "";
        public Font TitleFont { get; set; }
        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;
        // NaN: the axis lies at the minimum of the other axis; a value: the other axis crosses here.
        public double Crossing { get; set; } = double.NaN;
        // NaN: from the data.
        public double Maximum { get; set; } = double.NaN;
        public double Minimum { get; set; } = double.NaN;
        public Grid MajorGrid { get; } = new Grid();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
    }
}
