// Stand-in for System.Windows.Forms.DataVisualization.Charting.SeriesCollection: a chart's series, by position or name.
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class SeriesCollection : Collection<Series>
    {
        readonly Chart chart;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        public Series this[string name]
        {
            get
            {
                foreach (Series s in this)
                    if (s.Name == name) return s;
                throw new ArgumentException("系列 " + name + " がありません。");
            }
        }

        public Series Add(string name)
        {
            Series s = new Series(name);
            Add(s);
            return s;
        }

        /// <summary>
        /// Duplicate names are accepted here, while the library's collection throws
        /// ArgumentException when a series name already exists.
        /// </summary>
        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            item.chart = chart;
            chart.changed();
        }

        protected override void ClearItems()
        {
            foreach (Series s in this) s.chart = null;
            base.ClearItems();
            chart.changed();
        }
    }
}
