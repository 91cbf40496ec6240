// Stand-in for System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Holds only Solid and Dash, fewer values than the library enum.
    /// </summary>
    public enum ChartDashStyle
    {
        Solid,
        Dash
    }
}
