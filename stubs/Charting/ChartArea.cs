// Stand-in for System.Windows.Forms.DataVisualization.Charting.ChartArea: a name and its x and y axes.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartArea
    {
        public string Name { get; set; }
        public Axis[] Axes { get; } = { new Axis(), new Axis() };
        public Axis AxisX { get { return Axes[0]; } }
        public Axis AxisY { get { return Axes[1]; } }

        public ChartArea(string name)
        {
            Name = name;
        }
    }
}
