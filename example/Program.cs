/*
 * Builds and runs one window that holds a ChartControl above a GraphControl, both filled with
 * computed data. The chart gets two 3001-sample series and the graph gets five points. The graph's
 * overlay request is answered by a handler that loads a 101-value cosine array back into the same
 * graph. The chart's run-start event and the graph's edit event only write lines to the console.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Example
{
    /// <summary>
    /// A host's part and no more: one form with a ChartControl and a GraphControl, each with
    /// generated data, answering the graph's data overlay request.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            Form form = new Form();
            form.Text = "ChartControl and GraphControl";
            form.ClientSize = new Size(1000, 760);

            Panel chartPanel = new Panel();
            chartPanel.Dock = DockStyle.Top;
            chartPanel.Height = 400;
            ChartControl.ChartControl chart = new ChartControl.ChartControl();
            chart.Dock = DockStyle.Fill;
            ArrayList sine = new ArrayList();
            ArrayList ramp = new ArrayList();
            for (int i = 0; i <= 3000; i++)
            {
                // The sine stays between 10 and 90, inside the 0..100 scale given to AddChart, and
                // repeats about every 628 samples. The ramp climbs from 0 to 100 over the 3001
                // samples.
                sine.Add((float)(50 + 40 * Math.Sin(i / 100.0)));
                ramp.Add((float)(i / 30.0));
            }
            chart.AddChart("Sine", sine, 0, 100, 10, "##0", true);
            chart.AddChart("Ramp", ramp, 0, 100, 20, "##0", true);
            chart.StartTimeChange += () => Console.WriteLine("StartTimeChange: run start " + chart.GetRunStartTime());
            chartPanel.Controls.Add(chart);

            Panel graphPanel = new Panel();
            graphPanel.Dock = DockStyle.Fill;
            GraphControl.GraphControl graph = new GraphControl.GraphControl();
            graph.GraphBottom = 100;
            Point[,] points = { { new Point(0, 20), new Point(25, 60), new Point(50, 40), new Point(75, 80), new Point(100, 50) } };
            // Scale arguments of 1 and 1 load the coordinates unchanged. This loads row 0, five
            // points.
            graph.LoadDataPointInt16MultiArray(points, 0, 5, 1, 1, true);
            graph.TurnOnDataOverlay();
            graph.DataOverlayRequest += () =>
            {
                // There is one value for each X from 0 to 100, and 50 + 30 × cos keeps every value
                // between 20 and 80.
                short[] overlay = new short[101];
                for (int i = 0; i < overlay.Length; i++)
                    overlay[i] = (short)(50 + 30 * Math.Cos(i / 10.0));
                graph.LoadSingleOverlayArray(overlay, 0, "Overlay", 0, 100, 10, "0", false);
            };
            graph.GraphEditChange += () => Console.WriteLine("GraphEditChange: " + graph.GetNumberOfDataPoints() + " points");
            graphPanel.Controls.Add(graph);

            // The Fill panel is added first because docking lays out later-added controls first.
            // The Top panel therefore takes its 400 pixels before the graph panel fills what is
            // left.
            form.Controls.Add(graphPanel);
            form.Controls.Add(chartPanel);
            Application.Run(form);
        }
    }
}
