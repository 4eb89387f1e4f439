/*
 * Shows one chart with two series in a form and feeds it through two teldeTix objects. One gets a
 * random-number source and 500; the other, set to Series2, gets each number read from standard
 * input.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace rtChart
{
    static class Program
    {
        /// <summary>
        /// Series1 polls random values, Series2 takes the numbers read from standard input.
        /// </summary>
        static void Main()
        {
            var chart = new Chart { Dock = DockStyle.Fill };
            chart.Series.Add("Series1");
            chart.Series.Add("Series2");
            var form = new Form();
            form.Controls.Add(chart);
            var polled = new teldeTix(chart, 60);
            var triggered = new teldeTix(chart, 60) { serieName = "Series2" };
            // Starting work after Shown means the chart already has a handle, and the tests show
            // that updates draw nothing before then.
            form.Shown += (sender, e) =>
            {
                Task.Run(() => polled.updateChart(new Random().NextDouble, 500));
                Task.Run(() =>
                {
                    string line;
                    while ((line = Console.ReadLine()) != null)
                        triggered.TriggeredUpdate(double.Parse(line));
                });
            };
            Application.Run(form);
        }
    }
}
