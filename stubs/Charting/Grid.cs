// Stand-in for System.Windows.Forms.DataVisualization.Charting.Grid: whether an axis draws its grid lines.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Grid
    {
        public bool Enabled { get; set; } = true;
    }
}
