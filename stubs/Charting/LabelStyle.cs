// Stand-in for System.Windows.Forms.DataVisualization.Charting.LabelStyle: font and number format of tick labels.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class LabelStyle
    {
        public Font Font { get; set; }
        public string Format { get; set; } = "";
    }
}
