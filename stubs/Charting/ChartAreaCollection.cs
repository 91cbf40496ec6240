// Stand-in for System.Windows.Forms.DataVisualization.Charting.ChartAreaCollection: a chart's areas, by position or name.
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartAreaCollection : Collection<ChartArea>
    {
        readonly Chart chart;

        internal ChartAreaCollection(Chart chart)
        {
            this.chart = chart;
        }

        public ChartArea this[string name]
        {
            get
            {
                foreach (ChartArea a in this)
                    if (a.Name == name) return a;
                throw new ArgumentException("グラフ領域 " + name + " がありません。");
            }
        }

        /// <summary>
        /// Duplicate names are accepted here, while the library's collection throws
        /// ArgumentException for a name already in use.
        /// </summary>
        protected override void InsertItem(int index, ChartArea item)
        {
            base.InsertItem(index, item);
            chart.changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            chart.changed();
        }
    }
}
