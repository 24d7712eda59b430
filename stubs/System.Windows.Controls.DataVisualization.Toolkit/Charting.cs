// Stand-in for the outside assembly System.Windows.Controls.DataVisualization.Toolkit (a chart renderer), which no registry here serves: Chart and ColumnSeries hold their title and data, and draw nothing.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace System.Windows.Controls.DataVisualization.Charting
{
    [ContentProperty("Series")]
    public class Chart : Control
    {
        private readonly Collection<ColumnSeries> series = new Collection<ColumnSeries>();

        public object Title { get; set; }

        public Collection<ColumnSeries> Series
        {
            get { return series; }
        }
    }

    public class ColumnSeries : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
        public string IndependentValuePath { get; set; }
        public string DependentValuePath { get; set; }
        public bool IsSelectionEnabled { get; set; }
    }
}
