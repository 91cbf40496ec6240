// Stand-in for System.Windows.Forms.DataVisualization.Charting.DataPoint: one x value and its y value.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }
    }
}
