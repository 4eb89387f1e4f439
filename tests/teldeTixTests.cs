/*
 * Uses xUnit to check that teldeTix puts values onto the named series of a chart. TriggeredUpdate
 * holds back drawing until the chart has a handle, and updateChart, run on a worker thread, fills
 * only the series it is set to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace rtChart
{
    public class teldeTixTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts with an empty chart.
        /// </summary>
        Chart chart = new Chart();

        double[] Drawn(string name)
        {
            return chart.Series[name].Points.Select(p => p.YValues[0]).ToArray();
        }

        [Fact]
        public void TriggeredUpdateDrawsOnceTheChartHasAHandle()
        {
            chart.Series.Add("Series1");
            var tix = new teldeTix(chart, 4);
            tix.TriggeredUpdate(1);
            tix.TriggeredUpdate(2);
            Assert.Empty(Drawn("Series1"));
            // Before this call the two values are kept but not drawn, and the next update brings
            // all three in.
            chart.CreateControl();
            tix.TriggeredUpdate(3);
            Assert.Equal(new double[] { 1, 2, 3 }, Drawn("Series1"));
        }

        [Fact]
        public void UpdateChartDrawsThePolledValuesOnItsSerie()
        {
            chart.Series.Add("Series1");
            chart.Series.Add("Series2");
            chart.CreateControl();
            var tix = new teldeTix(chart, 4) { serieName = "Series2" };
            var values = new Queue<double>(new double[] { 5, 6, 7 });
            //Dequeue throws once the values are given, ending the loop.
            var worker = new Thread(() => Assert.Throws<InvalidOperationException>(() => tix.updateChart(values.Dequeue, 1)));
            worker.Start();
            // Pumping messages while waiting lets any work that the worker posts to the chart's
            // thread run.
            while (!worker.Join(10))
                Application.DoEvents();
            Assert.Equal(new double[] { 5, 6, 7 }, Drawn("Series2"));
            Assert.Empty(Drawn("Series1"));
        }
    }
}
