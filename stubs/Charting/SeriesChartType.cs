// Stand-in for System.Windows.Forms.DataVisualization.Charting.SeriesChartType: the two kinds calc draws.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Line,
        Point
    }
}
