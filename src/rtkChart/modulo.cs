using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;

namespace rtChart
{
    public class teldeTix
    {

        public teldeTix(Chart chartToUpdate, int dataSize)
        {
            chart = chartToUpdate;
            // dataSize must be at least 1, because each update writes to the last slot and a
            // zero-length array throws there.
            dataArray = new double[dataSize];
            instanceID = Guid.NewGuid();
        }


        private Chart chart { get; set; }
        double[] dataArray;

        //unique ID for this instace.
        private Guid instanceID { get; set; }

        private string serie = "Series1";

        public string serieName
        {
            get { return serie; }
            set { serie = value; }
        }

        int arraySize = 60;

        /// <summary>
        /// Keeps refreshing the chart, reading values from the specified Func delegate.
        /// </summary>
        public void updateChart(Func<double> updateMethod, int intervalMiliseconds)
        {
            // This loop never returns, so run it on a worker thread. Invoke waits until the UI
            // thread has redrawn before sleeping.
            while (true)
            {
                //Add the result from the delegate function to the array
                dataArray[(dataArray.Length) - 1] = updateMethod();
                Console.WriteLine("I: {0} , Value: {1}", instanceID, dataArray[(dataArray.Length) - 1]);

                //We need to update the chart
                //These operation needs to be done on every iteration
                Array.Copy(dataArray, 1, dataArray, 0, dataArray.Length - 1);

                //Make sure Windows is Ready to draw the Chart
                if (chart.IsHandleCreated == true)
                {
                    chart.Invoke((MethodInvoker)(() =>
                    {
                        UpdateChartsSerie();
                    }));
                }
                //delay
                System.Threading.Thread.Sleep(intervalMiliseconds);
            }
        }
        /// <summary>
        /// Adds the given value to the array and refreshes the chart.
        /// Triggered by the outer function.
        /// </summary>

        public void TriggeredUpdate(double updateVar)
        {
            dataArray[(dataArray.Length) - 1] = updateVar;
            Console.WriteLine("I: {0} , Value: {1}", instanceID, dataArray[(dataArray.Length) - 1]);

            // The new value sits in the last slot and is shifted left by one. The last slot keeps
            // a duplicate that the next update overwrites. For example, with [a,b,c,x] the array
            // becomes [b,c,x,x].
            Array.Copy(dataArray, 1, dataArray, 0, dataArray.Length - 1);

            //Make sure Windows is Ready to draw the Chart
            if (chart.IsHandleCreated == true)
            {
                // Without a window handle the value still enters the buffer, so later redraws
                // include it.
                chart.Invoke((MethodInvoker)(() =>
                {
                    UpdateChartsSerie();
                }));
            }
        }
        /// <summary>
        /// Performs a update in the chart.
        /// Reads the internal array, therefore, the chart needs to be set beforehand.
        /// </summary>
        private void UpdateChartsSerie()
        {
            try
            {
                //Clear the Line before redrawing.
                chart.Series[serieName].Points.Clear();

                //loop through the data series
                for (int c = 0; c < dataArray.Length - 1; ++c)
                {
                    // Only the first Length-1 slots are drawn, with the newest value last. For
                    // example, dataSize 60 gives 59 points.
                    chart.Series[serieName].Points.AddY(dataArray[c]);
                }
                //call GC to free the memory from the old chart
                System.GC.Collect();
            }
            catch (ArgumentException e)
            {
                //Shows a message box on the target thread.
                MessageBox.Show("Exception: " + e.Message, "Exception Thrown.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Console.WriteLine("Exception: {0}", e.Message);
            }
        }
    }
}
