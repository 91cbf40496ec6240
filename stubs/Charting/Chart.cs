// Stand-in for System.Windows.Forms.DataVisualization.Charting.
