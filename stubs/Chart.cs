// Stand-in for System.Windows.Forms.DataVisualization, broken in Mono: the members rtChart calls.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control
    {
        public Chart()
        {
            Series = new SeriesCollection { chart = this };
        }

        public SeriesCollection Series { get; private set; }

        /// <summary>
        /// Draws each series as a line across the client area, scaled to its values.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            foreach (var serie in Series.Where(s => s.Points.Count > 1))
            {
                var values = serie.Points.Select(p => p.YValues[0]).ToList();
                double max = values.Max(), range = max - values.Min() + 1e-9;
                // Colours are fixed in this stub, blue for the first series and red for the rest,
                // whereas the library takes them from its palette.
                e.Graphics.DrawLines(serie == Series[0] ? Pens.Blue : Pens.Red, values.Select((v, i) => new PointF(
                    i * (Width - 1f) / (values.Count - 1), (float)((Height - 1) * (max - v) / range))).ToArray());
            }
        }
    }

    public class SeriesCollection : List<Series>
    {
        internal Chart chart;

        public Series this[string name]
        {
            get { return Find(s => s.Name == name) ?? throw new ArgumentException(name); }
        }

        public Series Add(string name)
        {
            var serie = new Series { Name = name, Points = new DataPointCollection { chart = chart } };
            Add(serie);
            return serie;
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public DataPointCollection Points { get; set; }
    }

    public class DataPoint
    {
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : List<DataPoint>
    {
        internal Chart chart;

        public new void Clear()
        {
            base.Clear();
            chart.Invalidate();
        }

        /// <summary>
        /// Returns nothing in this stub, whereas the library's AddY returns the index of the new
        /// point.
        /// </summary>
        public void AddY(double yValue)
        {
            Add(new DataPoint { YValues = new[] { yValue } });
            chart.Invalidate();
        }
    }
}
