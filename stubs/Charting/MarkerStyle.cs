// Stand-in for System.Windows.Forms.DataVisualization.Charting.MarkerStyle.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Lacks the library's Star4, Star5 and Star10 styles.
    /// </summary>
    public enum MarkerStyle
    {
        None,
        Square,
        Circle,
        Diamond,
        Triangle,
        Cross,
        Star6
    }
}
