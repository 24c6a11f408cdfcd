/*
 * Tests drive a ChartControl through a TestChart with clicks, drags, keys, wheel steps and menu
 * items, then read results back from its ChartData objects and from painted bitmaps. Most tests
 * call Load first. Its "Time" series holds each sample's own raw time, so after a paint
 * rampChart.Value is the cursor time. TimeAt, Start and End read times that way, so they also move
 * the cursor. X turns a time into a pixel for a given view, and Near allows 0.05 of slack for
 * pixel rounding. xUnit builds a new instance for each test, so the chart field starts fresh every
 * time.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ChartControl;
using Xunit;

namespace Tests
{
    public class ChartControlTests
    {
        TestChart chart = new TestChart();
        ChartData rampChart;

        /// <summary>
        /// A ramp whose sample is its own raw time (0..30), so its title value reads the cursor,
        /// and flat series at 50 of 0..100 under the given titles.
        /// </summary>
        void Load(params string[] more)
        {
            // 3001 samples of i / 100 run from 0.00 to 30.00 on a 0..30 scale, one sample per
            // hundredth.
            chart.AddChart("Time", Host.Samples(3001, i => i / 100f), 0, 30, 5, "0.00", true);
            foreach (string title in more)
                chart.AddChart(title, Host.Samples(3001, i => 50f), 0, 100, 10, "##0", true);
            // The ramp is kept so that Area, Cursor and X can work from its rectangle after every
            // later series is added.
            rampChart = chart.FindChartData("Time");
            Host.OnForm(chart);
        }

        ChartData this[string title] { get { return chart.FindChartData(title); } }

        Rectangle Area { get { return rampChart.RectangleChart; } }

        /// <summary>The x of a time, with the view showing start..end.</summary>
        int X(decimal time, decimal start = 0, decimal end = 30)
        {
            // Example: if the area began at 50 and were 600 wide, time 15 in a 0..30 view maps to
            // 50 + 300 = 350. Time 12 in a 0..24 view maps to the same pixel.
            return Area.X + (int)Math.Round((time - start) / (end - start) * Area.Width);
        }

        /// <summary>
        /// This is the row 20 pixels above the control's bottom, which these tests use as the zoom
        /// strip.
        /// </summary>
        int ZoomStripY { get { return chart.Height - 20; } }

        decimal Cursor()
        {
            // The chart is painted first so that Value reflects the latest cursor position.
            Host.Paint(chart);
            return rampChart.Value;
        }

        decimal TimeAt(int x)
        {
            Host.Paint(chart);
            // A point 40 pixels below the ramp's top keeps the click inside its chart area.
            chart.ClickAt(x, Area.Y + 40);
            return Cursor();
        }

        /// <summary>Selects a series by a click on its title, and gives the title's rectangle.</summary>
        Rectangle ClickTitle(ChartData series)
        {
            Rectangle title = series.RectangleTitleHitRegion;
            chart.ClickAt(title.X + 3, title.Y + 3);
            return title;
        }

        /// <summary>
        /// Each of these reads one edge of the view by clicking it, which leaves the cursor there.
        /// End clicks one pixel inside the right edge.
        /// </summary>
        decimal Start() { return TimeAt(Area.X); }
        decimal End() { return TimeAt(Area.Right - 1); }

        static void Near(decimal expected, decimal actual)
        {
            // Samples are 0.01 apart, so 0.05 allows a few samples of pixel rounding.
            Assert.InRange(actual, expected - .05M, expected + .05M);
        }

        /// <summary>
        /// Expects the second series at ChartArray[1], SetTimeMax to narrow the view to 0..20, and
        /// SetGraphValueMax to rescale the series chosen by its LoadIndex.
        /// </summary>
        [Fact]
        public void C1_LoadAndShowSeries()
        {
            Load("Flat");
            ChartData flat = this["Flat"];
            Assert.Equal(2, chart.ChartArray.Count);
            Assert.Same(flat, chart.ChartArray[1]);
            chart.SetTimeMax(20);
            Assert.Equal(20, chart.GetTimeMax());
            chart.SetGraphValueMax(flat.LoadIndex, 200);
            Assert.Equal(200, flat.ValueMax);

            Bitmap bitmap = Host.Paint(chart);
            Rectangle r = flat.RectangleChart;
            int[] rows = Host.Rows(bitmap, flat.ColorData, new Rectangle(r.X + r.Width / 2, r.Y, 50, r.Height));
            // 50 of 0..200 is drawn a quarter of the way up the chart.
            Assert.InRange(rows.Average(), r.Y + r.Height * .65, r.Y + r.Height * .85);
            Assert.Equal(50, flat.Value);
            // End reads 20 because SetTimeMax(20) made 20 the right edge.
            Near(20, End());
        }

        /// <summary>
        /// Loads three times: into the first chart, into a replacement chart, and into that chart
        /// after its ChartArray is swapped for an empty list. Only Time and C may remain, numbered
        /// 0 and 1, and C's colour must appear inside its own rectangle.
        /// </summary>
        [Fact]
        public void C1_EveryChartOfASecondOrReloadedControlPaints()
        {
            Load("A");
            chart = new TestChart();
            Load("B");
            chart.ChartArray = new ArrayList();
            Load("C");
            Assert.Equal(new[] { 0, 1 }, chart.ChartArray.Cast<ChartData>().Select(c => c.Index));
            Bitmap bitmap = Host.Paint(chart);
            Assert.NotEmpty(Host.Rows(bitmap, this["C"].ColorData, this["C"].RectangleChart));
        }

        [Fact]
        public void C1_PositiveMinimumIsTheBottomOfTheChart()
        {
            // "Above" is added first so that "Thirty" has a chart above it that a misplaced trace
            // could spill into.
            chart.AddChart("Above", Host.Samples(3001, i => 30f), 0, 100, 10, "##0", true);
            chart.AddChart("Thirty", Host.Samples(3001, i => 30f), 0, 40, 5, "##0", true);
            ChartData thirty = this["Thirty"];
            // On 20..40 the value 30 sits half way: (30 − 20) / (40 − 20) = 0.5.
            chart.SetGraphValueMin(thirty.LoadIndex, 20);
            Host.OnForm(chart);
            Bitmap bitmap = Host.Paint(chart);
            Rectangle r = thirty.RectangleChart;
            // The scan covers almost the whole control height, so any pixel drawn outside the
            // chart's own rectangle would be caught.
            int[] rows = Host.Rows(bitmap, thirty.ColorData, new Rectangle(r.X + 100, 1, 50, chart.Height - 4));
            // 30 of 20..40 is half way up, inside its own chart.
            Assert.All(rows, y => Assert.InRange(y, r.Top, r.Bottom));
            Assert.InRange(rows.Average(), r.Y + r.Height * .4, r.Y + r.Height * .6);
        }

        [Fact]
        public void C2_TimeCursor()
        {
            Load();
            // Near is used rather than Equal, since the click lands on a pixel rather than an
            // exact sample.
            decimal time = TimeAt(X(15));
            Near(15, time);
            // Left steps back 0.10 and each Ctrl+Right steps forward 0.01, giving time − 0.10 +
            // 0.02 = time − 0.08.
            Assert.True(chart.Key(Keys.Left));
            Assert.Equal(time - .10M, Cursor());
            chart.Key(Keys.Right, Keys.Control);
            chart.Key(Keys.Right, Keys.Control);
            Assert.Equal(time - .08M, Cursor());

            // Dragging from the cursor's own x carries the cursor to where the mouse is released.
            chart.Drag(X(time - .08M), Area.Y + 40, X(20), Area.Y + 60);
            Near(20, Cursor());
            // With the view still at 0..30, the zoom strip and the chart share one scale, so X(6)
            // works for both.
            chart.ClickAt(X(6), ZoomStripY);
            Near(6, Cursor());
        }

        [Fact]
        public void C3_ZoomWithWheelAndKeys()
        {
            Load();
            // Each step moves both edges of the view by a fifth of their distance to the cursor.
            chart.Wheel(120);
            // The cursor starts at 0, so the end moves to 30 − (30 − 0) / 5 = 24 while the start
            // stays at 0.
            Near(24, End());
            Near(12, TimeAt(X(12, 0, 24)));
            // O zooms out around 12, moving the end to 24 + (24 − 12) / 5 = 26.4. The start would
            // go to −2.4 but stays at 0, as the next X call with start 0 expects.
            chart.Key(Keys.O);
            Near(26.4M, End());
            Near(13.2M, TimeAt(X(13.2M, 0, 26.4M)));
            chart.Key(Keys.I);
            Near(2.64M, Start());
            chart.Wheel(-120);
            Near(27.98M, End());
        }

        /// <summary>
        /// Expects the wheel to give the same end of 24 as C3_ZoomWithWheelAndKeys while a docked
        /// panel holds the chart 30 pixels down its form.
        /// </summary>
        [Fact]
        public void C3_WheelZoomsBelowTheHostsOtherControls()
        {
            chart.Dock = DockStyle.Fill;
            Load();
            chart.Parent.Controls.Add(new Panel { Dock = DockStyle.Top, Height = 30 });
            Assert.Equal(30, chart.Top);
            chart.Wheel(120);
            Near(24, End());
        }

        [Fact]
        public void C3_ZoomBoxScrollHandleAndSelection()
        {
            Load();
            // Dragging along the zoom strip from the right edge to time 15 leaves a view of 0..15.
            chart.Drag(Area.Right - 2, ZoomStripY, X(15), ZoomStripY);
            Near(15, End());
            // Shift+Right pans the view by 0.3, one fiftieth of its width of 15, and keeps that
            // width.
            chart.Key(Keys.Right, Keys.Shift);
            Near(.3M, Start());
            Near(15.3M, End());

            // The scroll handle, centred on the zoom box, moves the box and keeps its width.
            Host.Paint(chart);
            // The handle is taken 45 pixels above the bottom, centred at (0.3 + 15.3) / 2 = 7.8. A
            // drag of 14.7 moves the box to 15..30.
            chart.Drag(X(7.8M), chart.Height - 45, X(22.5M), chart.Height - 45);
            Near(15, Start());
            Near(30, End());

            // A double-click, a move and a click select 18.75..26.25.
            chart.DoubleClickAt(X(18.75M, 15, 30), Area.Y + 40);
            chart.MoveTo(X(26.25M, 15, 30), Area.Y + 40);
            // The Down at 0,0 completes the selection at the last move position, so its own
            // coordinates do not enter the result.
            chart.Down(0, 0);
            Near(18.75M, Start());
            Near(26.25M, End());
        }

        /// <summary>
        /// Counts StartTimeChange: once after Set Run Start, then only once more across the four
        /// run calls that follow.
        /// </summary>
        [Fact]
        public void C4_RunMarkers()
        {
            Load();
            int changes = 0;
            chart.StartTimeChange += () => changes++;
            TimeAt(X(5));
            Host.Menu(chart, "Set Run Start");
            Near(5, chart.GetRunStartTime());
            Assert.Equal(1, changes);
            // The run start is the new zero: the cursor sits there, on raw sample 5.
            Near(5, Cursor());
            chart.ClickAt(X(15), Area.Y + 40);
            Host.Menu(chart, "Set Run End");
            // Run times count from the run start, so raw 15 − 5 = 10.
            Near(10, chart.GetRunEndTime());

            // SetRunEndTime takes a run time and reads back unchanged.
            chart.SetRunEndTime(12);
            Assert.Equal(12, chart.GetRunEndTime());
            Host.Menu(chart, "Clear Run Points");
            Assert.Equal(0, chart.GetRunStartTime());
            Assert.Equal(0, chart.GetRunEndTime());
            chart.SetRunStartTime(3);
            Assert.Equal(3, chart.GetRunStartTime());
            Assert.Equal(2, changes);
        }

        /// <summary>
        /// After Clear Run Points, a run start set near raw 2.99 reads back as the raw cursor time,
        /// so no offset from the earlier start of 5 remains.
        /// </summary>
        [Fact]
        public void C4_ClearRunPointsForgetsTheRunStart()
        {
            Load();
            chart.SetRunStartTime(5);
            Host.Menu(chart, "Clear Run Points");
            Assert.Equal(0, chart.GetRunStartTime());
            chart.ClickAt(X(2.99M), Area.Y + 40);
            decimal raw = Cursor();
            Host.Menu(chart, "Set Run Start");
            Assert.Equal(raw, chart.GetRunStartTime());
            Assert.Equal(raw, Cursor());
        }

        [Fact]
        public void C5_GoToTheRun()
        {
            Load();
            chart.SetRunStartTime(5);
            chart.SetRunEndTime(10);
            // Ramp samples are raw times, 5 more than run times.
            Host.Menu(chart, "Go to Run End Position");
            // Run end 10 is raw 15 on the ramp and the run start is raw 5. End and Home go to the
            // same two positions.
            Assert.Equal(15, Cursor());
            Host.Menu(chart, "Go to Run Start Position");
            Assert.Equal(5, Cursor());
            chart.Key(Keys.End);
            Assert.Equal(15, Cursor());
            chart.Key(Keys.Home);
            Assert.Equal(5, Cursor());

            // The run band spans raw 5..15 in the zoom strip; a double-click there zooms to the
            // run with a margin of 1 percent.
            chart.DoubleClickAt(X(10), ZoomStripY);
            // A margin of 0.3 on the full 30 gives 5 − 0.3 = 4.7 and 15 + 0.3 = 15.3. The cursor
            // moves to the run start.
            Assert.Equal(5, Cursor());
            Near(4.71M, Start());
            Near(15.30M, End());
        }

        /// <summary>
        /// Once the run points are cleared and the chart repainted, a double-click where the band
        /// was must leave the full 0..30 view.
        /// </summary>
        [Fact]
        public void C5_NoRunBandDoubleClickAfterClearRunPoints()
        {
            Load();
            chart.SetRunStartTime(5);
            chart.SetRunEndTime(10);
            Host.Paint(chart);
            Host.Menu(chart, "Clear Run Points");
            Host.Paint(chart);
            chart.DoubleClickAt(X(10), ZoomStripY);
            Assert.Equal(0, Start());
            Near(30, End());
        }

        /// <summary>
        /// Heights behave as shares. Dragging the A/B boundary 39 pixels down grows A above 33,
        /// about its third, while A + B stays the same. After a repaint, B's chart must start
        /// within 3 pixels of A's bottom.
        /// </summary>
        [Fact]
        public void C6_ResizeChartHeights()
        {
            Load("A", "B");
            ChartData a = this["A"], b = this["B"];
            decimal sum = a.Height + b.Height;
            Rectangle boundary = a.RectangleResizeHitRegion;
            chart.Drag(boundary.X + 100, boundary.Y + 1, boundary.X + 100, boundary.Y + 40);
            Assert.True(a.Height > 33);
            Assert.Equal(sum, a.Height + b.Height);
            Host.Paint(chart);
            Assert.InRange(b.RectangleChart.Y - a.RectangleChart.Bottom, 0, 3);
        }

        [Fact]
        public void C6_LastVisibleChartBeforeAHiddenOneCannotBeResized()
        {
            chart.AddChart("A", Host.Samples(3001, i => 50f), 0, 100, 10, "##0", true);
            chart.AddChart("B", Host.Samples(3001, i => 50f), 0, 100, 10, "##0", true);
            chart.AddChart("C", Host.Samples(3001, i => 50f), 0, 100, 10, "##0", true);
            Host.OnForm(chart);
            // The handler is registered before the menu opens the dialog. It unticks C, the third
            // item, and confirms.
            Host.WhenShown<DialogForm>(dialog =>
            {
                Host.Find<CheckedListBox>(dialog).SetItemChecked(2, false);
                Host.Find<Button>(dialog, "Ok").PerformClick();
            });
            Host.Menu(chart, "Properties");
            Host.Paint(chart);
            ChartData b = this["B"];
            Rectangle r = b.RectangleChart;
            // B is the last shown series. Dragging its bottom edge 100 pixels up must change no
            // order and no height, leaving A and B at 50 each.
            chart.Drag(r.X + 100, r.Bottom + 1, r.X + 100, r.Bottom - 100);
            Assert.Equal(new[] { "A", "B", "C" }, chart.ChartArray.Cast<ChartData>().Select(c => c.Title));
            Assert.Equal(50, this["A"].Height);
            Assert.Equal(50, b.Height);
        }

        [Fact]
        public void C7_SeriesDialog()
        {
            Load("A", "B");
            // The list shows titles in ChartArray order. This handler unticks A, moves B above it
            // with Up, and confirms.
            Host.WhenShown<DialogForm>(dialog =>
            {
                CheckedListBox list = Host.Find<CheckedListBox>(dialog);
                Assert.Equal(new object[] { "Time", "A", "B" }, list.Items.Cast<object>());
                list.SetItemChecked(1, false);
                list.SelectedIndex = 2;
                Host.Find<Button>(dialog, "Up").PerformClick();
                Host.Find<Button>(dialog, "Ok").PerformClick();
            });
            Host.Menu(chart, "Properties");
            Assert.Equal(new[] { "Time", "B", "A" }, chart.ChartArray.Cast<ChartData>().Select(c => c.Title));
            // Indexes are renumbered to follow the new order, and the two series still shown share
            // the height at 50 each.
            Assert.Equal(new[] { 0, 1, 2 }, chart.ChartArray.Cast<ChartData>().Select(c => c.Index));
            Assert.False(this["A"].Enabled);
            Assert.Equal(50, this["B"].Height);
            Assert.Equal(50, rampChart.Height);

            // With every series hidden, repaints leave the stored heights alone.
            Host.WhenShown<DialogForm>(dialog =>
            {
                CheckedListBox list = Host.Find<CheckedListBox>(dialog);
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, false);
                Host.Find<Button>(dialog, "Ok").PerformClick();
            });
            Host.Menu(chart, "Properties");
            Host.Paint(chart);
            Host.Paint(chart);
            Assert.Equal(50, rampChart.Height);
        }

        [Fact]
        public void C8_GroupAllCharts()
        {
            Load("A");
            // Key returns true for G, and G toggles the same checked menu item that the menu click
            // turns off again.
            Assert.True(chart.Key(Keys.G));
            Assert.True(Host.Item(chart, "G - Group all Charts").Checked);
            Host.Paint(chart);
            ChartData a = this["A"];
            // Grouped titles stack in the one shared area; clicking one selects it in black.
            Assert.Equal(rampChart.RectangleTitleHitRegion.Bottom, a.RectangleTitleHitRegion.Top);
            Rectangle title = ClickTitle(a);
            Bitmap bitmap = Host.Paint(chart);
            // After the repaint, the pixel just inside the title's corner is compared with black.
            Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(title.X + 1, title.Y + 1).ToArgb());
            Host.Menu(chart, "G - Group all Charts");
            Assert.False(Host.Item(chart, "G - Group all Charts").Checked);
        }

        [Fact]
        public void C8_GroupedTraceSitsOnItsScale()
        {
            // A range of −20..20 in steps of 10 gives the five tick rows counted below, from 20 at
            // the top down to −20.
            chart.AddChart("Amp", Host.Samples(3001, i => 15f), -20, 20, 10, "##0", true);
            ChartData amp = this["Amp"];
            Host.OnForm(chart);
            chart.Key(Keys.G);
            Host.Paint(chart);
            Rectangle title = ClickTitle(amp);
            Bitmap bitmap = Host.Paint(chart);
            // The scale of four divisions has ticks at 20 and 10; the trace at 15 is half way.
            int[] ticks = Host.Rows(bitmap, Color.Black, new Rectangle(title.X - 4, 0, 1, chart.Height));
            Assert.Equal(5, ticks.Length);
            // Single requires exactly one trace pixel in the middle column between the outer
            // ticks.
            int row = Host.Rows(bitmap, amp.ColorData, new Rectangle(chart.Width / 2, ticks[0], 1, ticks[4] - ticks[0])).Single();
            Assert.InRange(row, (ticks[0] + ticks[1]) / 2 - 1, (ticks[0] + ticks[1]) / 2 + 1);
        }

        [Fact]
        public void C9_SmoothTheSelectedSeries()
        {
            // With no series loaded the menu does nothing.
            Host.OnForm(chart);
            Host.Menu(chart, "Medium");

            // The first value is kept and each later one moves toward its sample by the factor: 0,
            // then 0 + 0.5 × 10 = 5, then 5 + 0.5 × (10 − 5) = 7.5.
            ArrayList list = new ArrayList { 0f, 10f, 10f };
            chart.SmoothData(list, .5M);
            Assert.Equal(new ArrayList { 0f, 5f, 7.5f }, list);

            Load("A");
            ChartData a = this["A"];
            // A one-sample spike of 100 in a flat 50 shows the smoothing. Medium gives 50 + 0.5 ×
            // 50 = 75, then 75 + 0.5 × (50 − 75) = 62.5.
            a.DataArray[1500] = 100f;
            ClickTitle(a);
            Host.Menu(chart, "Medium");
            Assert.Equal(75f, a.DataArray[1500]);
            Assert.Equal(62.5f, a.DataArray[1501]);
        }

        [Fact]
        public void C9_MildIsTheLightestSmoothing()
        {
            // Each menu item smooths the same spike on a fresh chart. Results of 87.5, 75 and 62.5
            // fit factors of 0.75, 0.5 and 0.25, which makes Mild the weakest.
            float[] stepAfter = new[] { "Mild", "Medium", "Aggressive" }.Select(item =>
            {
                chart = new TestChart();
                Load("Step");
                ChartData step = this["Step"];
                step.DataArray[1500] = 100f;
                ClickTitle(step);
                Host.Menu(chart, item);
                return (float)step.DataArray[1500];
            }).ToArray();
            Assert.Equal(new[] { 87.5f, 75f, 62.5f }, stepAfter);
        }

        [Fact]
        public void C10_SaveAndRestoreTheLayout()
        {
            Load("A", "B");
            this["A"].Enabled = false;
            this["B"].Height = 70;
            // CompressAttributes fills dataViewAttributes, which is then carried to a new chart
            // loaded in another order.
            chart.CompressAttributes();
            DataViewAttributes[] saved = chart.dataViewAttributes;

            chart = new TestChart();
            Load("B", "A");
            chart.dataViewAttributes = saved;
            // ParseAttributes must restore the saved order Time, A, B, renumber the indexes, and
            // bring back A's hidden state and B's height of 70.
            chart.ParseAttributes();
            Assert.Equal(new[] { "Time", "A", "B" }, chart.ChartArray.Cast<ChartData>().Select(c => c.Title));
            Assert.Equal(new[] { 0, 1, 2 }, chart.ChartArray.Cast<ChartData>().Select(c => c.Index));
            Assert.False(this["A"].Enabled);
            Assert.Equal(70, this["B"].Height);
        }
    }
}
