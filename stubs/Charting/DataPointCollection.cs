// Stand-in for System.Windows.Forms.DataVisualization.Charting.DataPointCollection: the points of a series.
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class DataPointCollection : Collection<DataPoint>
    {
        readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            series.chart?.changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.chart?.changed();
        }
    }
}
