/*
 * Tests drive a GraphControl through a TestGraph. Points are loaded, edited with the mouse, keys
 * and menu items, then read back through GetDataPoint and the array getters or from painted
 * bitmaps, where Dots finds the magenta markers. The constructor gives every test the same look
 * and counts each GraphEditChange in edits. Lerp turns values into pixels from two painted
 * markers, so checks hold whatever the graph's size. Near lets points differ by 2 pixels. Load and
 * LoadEnhanced put the graph on a form only after loading.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GraphControl;
using Xunit;

namespace Tests
{
    public class GraphControlTests
    {
        TestGraph graph = new TestGraph();
        int edits;

        /// <summary>
        /// G1 shows the GraphLeft..GraphBottom settings placing the control by percentages of its
        /// host, so 0 and 100 here span the whole height.
        /// </summary>
        public GraphControlTests()
        {
            graph.GraphTop = 0;
            graph.GraphBottom = 100;
            // Dots looks for magenta markers of radius 8, and G1 checks green as the border.
            graph.DataPointColor = Color.Magenta;
            graph.DataPointRadius = 8;
            graph.BorderColor = Color.Green;
            graph.GraphEditChange += () => edits++;
        }

        void Load(params int[] xy)
        {
            // Each pair of ints becomes one point, so an odd count drops the last value.
            PointF[] points = new PointF[xy.Length / 2];
            for (int i = 0; i < points.Length; i++)
                points[i] = new PointF(xy[2 * i], xy[2 * i + 1]);
            graph.LoadDataPointArray(points, points.Length);
            Host.OnForm(graph);
        }

        /// <summary>An Enhanced graph over X 0..10: one point per X, loaded with LoadSingleArray.</summary>
        void LoadEnhanced(params short[] ys)
        {
            // An Enhanced graph takes one Y per X, and the X values here come from the array
            // positions 0 to 10.
            graph.StyleGraph = GraphControl.GraphControl.GraphStyle.GraphEditEnhanced;
            graph.MaxX = 10;
            graph.LoadSingleArray(ys);
            Host.OnForm(graph);
        }

        Point[] Dots() { return Host.Dots(Host.Paint(graph), Color.Magenta); }

        decimal[] Ys() { return Enumerable.Range(0, graph.GetNumberOfDataPoints()).Select(i => graph.GetDataPoint(i).Y).ToArray(); }

        /// <summary>Where a value is drawn, from two painted points of the curve.</summary>
        static int Lerp(int at0, decimal value0, int at1, decimal value1, decimal value)
        {
            // Example: markers at 100 for the value 0 and at 300 for the value 100 put the value
            // 25 at 100 + 0.25 × 200 = 150.
            return at0 + (int)Math.Round((value - value0) / (value1 - value0) * (at1 - at0));
        }

        void ClickDot(int index)
        {
            Point dot = Dots()[index];
            // Down then Up on a marker selects it, which the key tests need before the arrow keys
            // can edit a point.
            graph.Down(dot.X, dot.Y);
            graph.Up(dot.X, dot.Y);
        }

        int[] Rows(Color color, int x)
        {
            // This is a one-pixel-wide column over the full height, repainted on each call.
            return Host.Rows(Host.Paint(graph), color, new Rectangle(x, 0, 1, graph.Height));
        }

        /// <summary>
        /// With edges of 10, 60, 10 and 60, the expected bounds of 100, 60, 500 by 300 fit
        /// percentages of a 1000 by 600 host. When disabled, the graph drops its markers and yellow
        /// background and paints WhiteSmoke.
        /// </summary>
        [Fact]
        public void G1_ConfigureTheLook()
        {
            graph.GraphLeft = 10;
            graph.GraphRight = 60;
            graph.GraphTop = 10;
            graph.GraphBottom = 60;
            graph.BackGroundColor = Color.LightYellow;
            Load(0, 20, 100, 50);
            Assert.Equal(new Rectangle(100, 60, 500, 300), graph.Bounds);
            Bitmap bitmap = Host.Paint(graph);
            Assert.Equal(Color.Green.ToArgb(), bitmap.GetPixel(0, 150).ToArgb());
            Assert.NotEmpty(Host.Rows(bitmap, Color.LightYellow, new Rectangle(0, 0, 500, 300)));
            Assert.Equal(2, Dots().Length);

            graph.Enabled = false;
            bitmap = Host.Paint(graph);
            Assert.Empty(Host.Dots(bitmap, Color.Magenta));
            Assert.Empty(Host.Rows(bitmap, Color.LightYellow, new Rectangle(0, 0, 500, 300)));
            Assert.NotEmpty(Host.Rows(bitmap, Color.WhiteSmoke, new Rectangle(0, 0, 500, 300)));
        }

        [Fact]
        public void G2_LoadTheCurve()
        {
            Load(0, 20, 50, 60, 100, 50);
            // Loading three points raised GraphEditChange three times.
            Assert.Equal(3, edits);
            // The point is accepted, though its X reads back as 100.
            Assert.True(graph.AddDataPoint(new PointDecimal(120, 130)));
            Assert.Equal(100, graph.GetDataPoint(3).X);
            Assert.True(graph.InsertDataPoint(1, new PointDecimal(25, 30)));
            // Index 4 is the point added above. Index 9 does not exist, so that removal is
            // refused.
            Assert.True(graph.RemoveDataPoint(4));
            Assert.False(graph.RemoveDataPoint(9));
            Assert.True(graph.ReplaceDataPoint(2, new PointDecimal(50, 70)));
            // After the insert the Xs are 0, 25, 50, 100, 100. Removing the fifth point and
            // replacing the third with 50/70 leaves Ys of 20, 30, 70, 50.
            Assert.Equal(new decimal[] { 20, 30, 70, 50 }, Ys());
            Point[] dots = Dots();
            Assert.Equal(4, dots.Length);
            // The first marker must lie where the line through markers 2 and 3 puts the value 20,
            // so Y maps linearly.
            Assert.InRange(dots[0].Y - Lerp(dots[2].Y, 70, dots[3].Y, 50, 20), -1, 1);

            // Scale arguments of 10 divide the table, so 0/200 and 1000/800 load as 0/20 and
            // 100/80.
            graph.LoadDataPointInt16MultiArray(new Point[,] { { new Point(0, 200), new Point(1000, 800) } }, 0, 2, 10, 10, false);
            Assert.Equal(new decimal[] { 20, 80 }, Ys());
            // With the maximum at 2 and two points loaded, AddDataPoint returns false.
            graph.MaximumDataPoints = 2;
            Assert.False(graph.AddDataPoint(new PointDecimal(50, 50)));
            graph.ClearDataPoints();
            Assert.Equal(0, graph.GetNumberOfDataPoints());
            graph.ResetToDefault();
            Assert.Equal(new decimal[] { 50, 50 }, Ys());

            // A dense table comes back as the points where its direction turns.
            ArrayList table = new ArrayList();
            foreach (int y in new[] { 10, 20, 30, 30, 20 })
                table.Add(new PointDecimal(table.Count, y));
            // 10, 20 and 30 lie on one straight rise, so 20 is dropped. 30 to 30 and then 30 to 20
            // are turns, so both 30s stay.
            graph.LoadDataTable(table);
            Assert.Equal(new decimal[] { 10, 30, 30, 20 }, Ys());
        }

        [Fact]
        public void G2_LoadTheEnhancedCurve()
        {
            // There are 11 markers, one per X, and point 7 sits at X 7.
            LoadEnhanced(0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10);
            Assert.Equal(11, Dots().Length);
            Assert.Equal(7, graph.GetDataPoint(7).X);
            // The expected values climb from 0 to 40 in four steps of 10 and hold 40 to the end.
            graph.AutoBuildEnhancedGraph(0, 40, 4);
            Assert.Equal(new decimal[] { 0, 10, 20, 30, 40, 40, 40, 40, 40, 40, 40 }, Ys());
            graph.ResetToDefault();
            // The Enhanced reset keeps all 11 points.
            Assert.Equal(11, graph.GetNumberOfDataPoints());
        }

        /// <summary>
        /// The table has one column in each of its 2 rows, so a count of 2 overruns a row. The load
        /// must leave the points at 20 and 50, and the get must leave the table empty.
        /// </summary>
        [Fact]
        public void G2_TableCallsRefuseACountLongerThanARow()
        {
            Load(0, 20, 100, 50);
            Point[,] table = new Point[2, 1];
            graph.LoadDataPointInt16MultiArray(table, 0, 2, 10, 10, false);
            graph.GetDataPointInt16MultiArray(table, 0, 2, 10, 10);
            Assert.Equal(new decimal[] { 20, 50 }, Ys());
            Assert.Equal(new Point[2, 1], table);
        }

        [Fact]
        public void G3_ReadTheCurveBack()
        {
            Load(0, 20, 50, 60, 100, 50);
            Assert.Equal(60, graph.GetDataPoint(1).Y);
            // A point past the end reads back as Y 0.
            Assert.Equal(0, graph.GetDataPoint(7).Y);
            ArrayList list = new ArrayList();
            graph.GetDataPointArray(list);
            Assert.Equal(3, list.Count);
            PointF[] floats = graph.GetDataPointFArray();
            // The PointF array is 101 long, though only 3 points are loaded.
            Assert.Equal(101, floats.Length);
            Assert.Equal(new PointF(50, 60), floats[1]);
            Point[,] table = new Point[1, 3];
            // A scale of 10 multiplies on the way out, so 50/60 becomes 500/600.
            graph.GetDataPointInt16MultiArray(table, 0, 3, 10, 10);
            Assert.Equal(new Point(500, 600), table[0, 1]);

            // Expanded to one value per X step: 0..50 rises 0.8 a step, 50..100 falls 0.2.
            short[] shorts = graph.GetShortDataArray();
            Assert.Equal(101, shorts.Length);
            // Worked values: 20 + 25 × 0.8 = 40 at X 25, and 60 − 25 × 0.2 = 55 at X 75.
            Assert.Equal(new short[] { 20, 40, 60, 55, 50 }, new[] { 0, 25, 50, 75, 100 }.Select(i => shorts[i]));
            ArrayList dense = graph.GetDataTable();
            Assert.Equal(101, dense.Count);
            Assert.Equal(55, ((PointDecimal)dense[75]).Y);

            graph.StyleGraph = GraphControl.GraphControl.GraphStyle.GraphEditEnhanced;
            // In the Enhanced style each Y comes back in edit increments, so 20, 60 and 50 over
            // 0.5 give 40, 120 and 100.
            graph.AxisEditIncrementY = .5M;
            Assert.Equal(new short[] { 40, 120, 100 }, graph.GetSingleArray());
        }

        [Fact]
        public void G4_GhostReferenceLine()
        {
            // The final true gives a ghost line at the loaded 50s, which stays there after the
            // edit below.
            graph.LoadDataPointInt16MultiArray(new Point[,] { { new Point(0, 50), new Point(50, 50), new Point(100, 50) } }, 0, 3, 1, 1, true);
            Host.OnForm(graph);
            Point[] dots = Dots();
            ClickDot(1);
            // Up raises the selected point by 10.
            graph.Key(Keys.Up);
            Assert.Equal(60, graph.GetDataPoint(1).Y);
            // The ghost stays at 50 under the edited point.
            Assert.Contains(dots[1].Y, Rows(graph.GhostLineColor, dots[1].X));

            graph.StyleGraph = GraphControl.GraphControl.GraphStyle.GraphEditEnhanced;
            graph.MaxX = 10;
            graph.LoadSingleArray(Enumerable.Repeat((short)20, 11).ToArray());
            graph.GhostEditLimit = 10;
            graph.GhostEditLimitEnable = true;
            // With the limit on at 10, a ghost of 50 pulls every point from 20 up to 40. Down then
            // cannot take point 3 below 40.
            graph.LoadSingleGhostArray(Enumerable.Repeat((short)50, 11).ToArray());
            Assert.All(Ys(), y => Assert.Equal(40, y));
            ClickDot(3);
            graph.Key(Keys.Down);
            Assert.Equal(40, graph.GetDataPoint(3).Y);
        }

        /// <summary>
        /// After all three loaded points are replaced, the ghost still reaches between markers 1
        /// and 2. At the maximum of 3, another ghost point is refused.
        /// </summary>
        [Fact]
        public void G4_GhostGetsEveryPointUpToTheMaximum()
        {
            graph.MaximumDataPoints = 3;
            graph.LoadDataPointInt16MultiArray(new Point[,] { { new Point(0, 10), new Point(50, 10), new Point(100, 50) } }, 0, 3, 1, 1, true);
            for (int i = 0; i < 3; i++)
                graph.ReplaceDataPoint(i, new PointDecimal(i * 50, 90));
            Host.OnForm(graph);
            Point[] dots = Dots();
            Assert.NotEmpty(Rows(graph.GhostLineColor, (dots[1].X + dots[2].X) / 2));
            Assert.False(graph.AddGhostDataPoint(new PointDecimal(100, 50)));
        }

        [Fact]
        public void G4_ArrowKeysHoldEachPointByItsOwnGhost()
        {
            graph.GhostEditLimit = 10;
            graph.GhostEditLimitEnable = true;
            LoadEnhanced(Enumerable.Repeat((short)90, 11).ToArray());
            short[] ghost = Enumerable.Repeat((short)90, 11).ToArray();
            ghost[4] = 40;
            graph.LoadSingleGhostArray(ghost);
            ClickDot(4);
            // Shift+Right moves the highlight to point 5. Three Downs of 10 and one Ctrl+Down of 1
            // would reach 59. Its own ghost of 90 with a limit of 10 stops it at 80, not point 4's
            // ghost of 40.
            graph.Key(Keys.Right, Keys.Shift);
            for (int i = 0; i < 3; i++)
                graph.Key(Keys.Down);
            graph.Key(Keys.Down, Keys.Control);
            Assert.Equal(80, graph.GetDataPoint(5).Y);
        }

        /// <summary>
        /// Setting MinY and MaxY after the ghost load must still leave the ghost at 50 under point
        /// 1 once Up has raised the point.
        /// </summary>
        [Fact]
        public void G4_SettingMinYKeepsTheGhostApartFromThePoints()
        {
            graph.LoadDataPointInt16MultiArray(new Point[,] { { new Point(0, 50), new Point(50, 50), new Point(100, 50) } }, 0, 3, 1, 1, true);
            graph.MinY = 0;
            graph.MaxY = 100;
            Host.OnForm(graph);
            Point[] dots = Dots();
            ClickDot(1);
            graph.Key(Keys.Up);
            Assert.Contains(dots[1].Y, Rows(graph.GhostLineColor, dots[1].X));
        }

        [Fact]
        public void G5_SetupOverlay()
        {
            LoadEnhanced(new short[11]);
            graph.ReplaceDataPoint(5, new PointDecimal(5, 50));
            Point[] dots = Dots();
            // This column lies between X 3 and X 4, where the curve is 0 but the setup overlay
            // sits at 50.
            int between = (dots[3].X + dots[4].X) / 2;
            Assert.Empty(Rows(Color.Red, between));
            graph.LoadSingleSetupOverlaytArray(Enumerable.Repeat((short)50, 11).ToArray());
            // The red overlay row must match the row of the marker at 50 within 1.5 pixels.
            Assert.InRange(Rows(Color.Red, between).Average() - dots[5].Y, -1.5, 1.5);
            graph.ClearSetupOverlayData();
            Assert.Empty(Rows(Color.Red, between));
        }

        [Fact]
        public void G6_ValueOverlay()
        {
            Load(0, 0, 50, 50, 100, 100);
            // The Data Overlay item stays hidden until TurnOnDataOverlay.
            Assert.False(Host.Item(graph, "Data Overlay").Available);
            graph.TurnOnDataOverlay();
            Assert.True(Host.Item(graph, "Data Overlay").Available);
            short[] step = Enumerable.Range(0, 101).Select(i => (short)(i < 50 ? 0 : 100)).ToArray();
            int requests = 0;
            graph.DataOverlayRequest += () =>
            {
                requests++;
                graph.LoadSingleOverlayArray(step, 0, "Flow", 0, 100, 10, "0", false);
            };
            // Choosing the item raises DataOverlayRequest once, and the handler's load fills the
            // overlay.
            Host.Menu(graph, "Data Overlay");
            Assert.Equal(1, requests);
            Point[] dots = Dots();
            // X 52 lies on the step's high side. The curve runs from 0 to 100, so dots[2] marks
            // the row for 100.
            int x52 = Lerp(dots[0].X, 0, dots[2].X, 100, 52);
            Assert.InRange(Rows(Color.Red, x52).Average(), dots[2].Y - 2, dots[2].Y + 2);

            // Agressive keeps a quarter of each new sample: 100 is 58 after three steps.
            Host.Menu(graph, "Agressive");
            // Traced from X 50: 0 + 0.25 × 100 = 25, then 25 + 0.25 × 75 = 43.75, then 43.75 +
            // 0.25 × 56.25 ≈ 57.8 at X 52.
            Assert.InRange(Rows(Color.Red, x52).Average(), Lerp(dots[0].Y, 0, dots[2].Y, 100, 58) - 2, Lerp(dots[0].Y, 0, dots[2].Y, 100, 58) + 2);
            graph.ClearOverlayData();
            Assert.Empty(Rows(Color.Red, x52));
            graph.TurnOffDataOverlay();
            // After TurnOffDataOverlay, the smoothing item is hidden too.
            Assert.False(Host.Item(graph, "Smooth Data Overlay").Available);
        }

        [Fact]
        public void G6_OverlayLabelsMatchTheLineAboveAZeroMinimum()
        {
            Load(0, 20, 100, 100);
            // The overlay is ranged 20..100 and holds only 20. The curve's second marker sits at
            // 100.
            graph.LoadSingleOverlayArray(Enumerable.Repeat((short)20, 101).ToArray(), 0, "Flow", 20, 100, 10, "0", false);
            Point[] dots = Dots();
            double line = Rows(Color.Red, 500).Average();
            // The labels stand right of the line's end: 20 across the line, 100 at the top.
            Bitmap bitmap = Host.Paint(graph);
            // Rows from 8 above the last marker downward are scanned across 40 columns right of
            // it. Strongly red pixels count as label text.
            int[] labels = Enumerable.Range(dots[1].Y - 8, graph.Height - dots[1].Y).Where(y => Enumerable.Range(dots[1].X + 8, 40)
                .Select(x => bitmap.GetPixel(x, y)).Any(c => c.R > 200 && c.G < 120 && c.B < 120)).ToArray();
            Assert.Contains(labels, y => Math.Abs(y - line) <= 3);
            Assert.Contains(labels, y => Math.Abs(y - dots[1].Y) <= 3);
        }

        [Fact]
        public void G7_MouseEditing()
        {
            Load(0, 20, 50, 60, 100, 50);
            Point[] dots = Dots();
            edits = 0;
            graph.Down(dots[1].X, dots[1].Y);
            // The move is one pixel off the row for 70, yet the point must land on 70.
            graph.MoveTo(dots[1].X, Lerp(dots[0].Y, 20, dots[1].Y, 60, 70) + 1);
            // Up happens at the original position, so the result follows the last move.
            graph.Up(dots[1].X, dots[1].Y);
            Assert.Equal(70, graph.GetDataPoint(1).Y);
            // One drag counts as a single edit, whatever the moves in it.
            Assert.Equal(1, edits);

            graph.AxisEditableX = true;
            Point dot = Dots()[1];
            graph.Down(dot.X, dot.Y);
            // With X editable, the point follows the mouse sideways to 40 while its Y stays 70.
            graph.MoveTo(Lerp(dots[0].X, 0, dots[1].X, 50, 40) - 1, dot.Y);
            Assert.Equal(40, graph.GetDataPoint(1).X);
            Assert.Equal(70, graph.GetDataPoint(1).Y);
        }

        [Fact]
        public void G8_InsertAndDelete()
        {
            Load(0, 50, 100, 50);
            Point[] dots = Dots();
            // A double-click on the line inserts a point only while AllowNewDataPoints is true.
            // The new point at X 50 goes between the two ends.
            graph.AllowNewDataPoints = false;
            graph.DoubleClickAt(Lerp(dots[0].X, 0, dots[1].X, 100, 50), dots[0].Y);
            Assert.Equal(2, graph.GetNumberOfDataPoints());
            graph.AllowNewDataPoints = true;
            graph.DoubleClickAt(Lerp(dots[0].X, 0, dots[1].X, 100, 50), dots[0].Y);
            Assert.Equal(new decimal[] { 0, 50, 100 }, Enumerable.Range(0, 3).Select(i => graph.GetDataPoint(i).X));
            Host.Paint(graph);
            // The right-click's position is where Insert Point puts the new point: X 25, with the
            // line's Y of 50.
            graph.Down(Lerp(dots[0].X, 0, dots[1].X, 100, 25), dots[0].Y, MouseButtons.Right);
            Host.Menu(graph, "Insert Point");
            Assert.Equal(new decimal[] { 0, 25, 50, 100 }, Enumerable.Range(0, 4).Select(i => graph.GetDataPoint(i).X));
            Assert.Equal(50, graph.GetDataPoint(1).Y);

            Assert.True(graph.RemoveDataPoint(2));
            Assert.Equal(3, graph.GetNumberOfDataPoints());
            // The end points are never deleted, so the menu asks nothing there.
            ClickDot(0);
            // Delete Point on an end point leaves all three points.
            Host.Menu(graph, "Delete Point");
            Assert.Equal(3, graph.GetNumberOfDataPoints());
        }

        [Fact]
        public void G8_InsertOnTheLineAboveAZeroMinimum()
        {
            // MinY 20 is set before loading. The point inserted half way along the level line
            // keeps Y 50.
            graph.MinY = 20;
            Load(0, 50, 100, 50);
            Point[] dots = Dots();
            graph.DoubleClickAt((dots[0].X + dots[1].X) / 2, dots[0].Y);
            Assert.Equal(3, graph.GetNumberOfDataPoints());
            Assert.Equal(50, graph.GetDataPoint(1).Y);
        }

        [Fact]
        public void G8_InsertOnALineThatStartsAfterMinX()
        {
            Load(10, 30, 50, 70, 100, 20);
            Point[] dots = Dots();
            // Double-clicking at X 30, Y 50, on the first segment from 10/30 to 50/70, inserts
            // 30/50 as point 1.
            graph.DoubleClickAt(Lerp(dots[0].X, 10, dots[1].X, 50, 30), Lerp(dots[0].Y, 30, dots[1].Y, 70, 50));
            Assert.Equal(new decimal[] { 30, 50, 70, 20 }, Ys());
            Assert.Equal(30, graph.GetDataPoint(1).X);
        }

        [Fact]
        public void G9_KeyboardEditing()
        {
            graph.AxisEditableX = true;
            Load(0, 20, 50, 60, 100, 50);
            ClickDot(1);
            // Up adds 10 (60 to 70), then Ctrl+Down takes 1 and Down takes 10 (to 59). Left takes
            // 10 from X (50 to 40) and Ctrl+Right adds 1 (to 41).
            Assert.True(graph.Key(Keys.Up));
            Assert.Equal(70, graph.GetDataPoint(1).Y);
            graph.Key(Keys.Down, Keys.Control);
            graph.Key(Keys.Down);
            Assert.Equal(59, graph.GetDataPoint(1).Y);
            graph.Key(Keys.Left);
            graph.Key(Keys.Right, Keys.Control);
            Assert.Equal(41, graph.GetDataPoint(1).X);

            // Shift+Right moves the highlight to point 2, whose Y rises by 1 to 51. Escape drops
            // the highlight, so the next Up changes nothing.
            graph.Key(Keys.Right, Keys.Shift);
            graph.Key(Keys.Up, Keys.Control);
            Assert.Equal(51, graph.GetDataPoint(2).Y);
            graph.Key(Keys.Escape);
            graph.Key(Keys.Up);
            Assert.Equal(51, graph.GetDataPoint(2).Y);
            // Undo brings back the point and its highlight.
            graph.Key(Keys.Z, Keys.Control);
            // Undo restores 50 and highlights point 2 again, so Up gives 60.
            Assert.Equal(50, graph.GetDataPoint(2).Y);
            graph.Key(Keys.Up);
            Assert.Equal(60, graph.GetDataPoint(2).Y);
            // A highlight left past the end of the curve edits nothing.
            graph.ClearDataPoints();
            // With no points left, the keys are still reported as handled.
            Assert.True(graph.Key(Keys.Down));
            Assert.True(graph.Key(Keys.Down, Keys.Control));
        }

        [Fact]
        public void G10_EnhancedAnchorFill()
        {
            LoadEnhanced(new short[11]);
            Point[] dots = Dots();
            graph.DoubleClickAt(dots[2].X, dots[2].Y);
            ClickDot(6);
            graph.Key(Keys.Up);
            // After the double-click on point 2, raising point 6 to 10 refills points 3..5 on the
            // line from 0 to 10. The exact values 2.5, 5 and 7.5 are expected as 2, 5 and 8, the
            // half-to-even roundings.
            Assert.Equal(new decimal[] { 0, 0, 0, 2, 5, 8, 10, 0, 0, 0, 0 }, Ys());
            // Enter makes 6 the anchor and highlights 7.
            graph.Key(Keys.Enter);
            graph.Key(Keys.Up);
            Assert.Equal(10, graph.GetDataPoint(7).Y);
            ClickDot(9);
            // Clicking point 9 fills points 7 and 8 on the line from 10 at point 6 to 0 at point
            // 9, so 6.67 and 3.33 become 7 and 3.
            Assert.Equal(new decimal[] { 0, 0, 0, 2, 5, 8, 10, 7, 3, 0, 0 }, Ys());
            Host.Menu(graph, "Clear Anchor Point");
            graph.Key(Keys.Up);
            // After Clear Anchor Point, Up is expected to leave point 9 at 0.
            Assert.Equal(0, graph.GetDataPoint(9).Y);
        }

        [Fact]
        public void G10_RefusedAutoBuildLeavesNoAnchor()
        {
            short[] ys = { 0, 5, 0, 5, 0, 5, 0, 5, 0, 5, 0 };
            LoadEnhanced(ys);
            // This build is refused. The later click on point 6 must then fill nothing, so the
            // zigzag stays.
            graph.AutoBuildEnhancedGraph(0, 90, 30);
            ClickDot(6);
            Assert.Equal(ys.Select(y => (decimal)y), Ys());
        }

        [Fact]
        public void G11_UndoKeepsTwentyLevels()
        {
            Load(0, 20, 50, 60, 100, 50);
            ClickDot(1);
            // 21 steps of 1 take point 1 from 60 to 81. The history gives back only 20 of them,
            // ending at 61, and then disables Undo.
            for (int i = 0; i < 21; i++)
                graph.Key(Keys.Up, Keys.Control);
            Assert.Equal(81, graph.GetDataPoint(1).Y);
            for (int i = 0; i < 25; i++)
                Host.Menu(graph, "Undo");
            Assert.Equal(61, graph.GetDataPoint(1).Y);
            Assert.False(Host.Item(graph, "Undo").Enabled);
        }

        [Fact]
        public void G12_ZoomAndPan()
        {
            Load(0, 90, 20, 80, 100, 50);
            Point[] dots = Dots();
            Host.Menu(graph, "Zoom In");
            // Zoom In doubles marker positions about the control's origin.
            Assert.Equal(new Point(dots[1].X * 2, dots[1].Y * 2), Dots()[1], new Near());
            Host.Menu(graph, "Zoom Out");
            Assert.Equal(dots[1], Dots()[1], new Near());
            graph.Wheel(120);
            // The wheel step fits a doubling about the point 10, 10: 10 + (x − 10) × 2 = 2x − 10.
            Assert.Equal(new Point(dots[1].X * 2 - 10, dots[1].Y * 2 - 10), Dots()[1], new Near());
            graph.Wheel(-120);

            // A box 250 wide at zoom 1 zooms by 4 around its centre, 145,125.
            graph.Drag(20, 50, 270, 200);
            Point zoomed = new Point(145 + (dots[1].X - 145) * 4, 125 + (dots[1].Y - 125) * 4);
            // Only one marker is left in view after the box zoom.
            Assert.Equal(zoomed, Dots().Single(), new Near());
            // Dragging from 600, 500 to 500, 450 pans the view by −100, −50.
            graph.Drag(600, 500, 500, 450);
            Assert.Equal(new Point(zoomed.X - 100, zoomed.Y - 50), Dots().Single(), new Near());

            Host.Menu(graph, "Zoom Normal");
            // With ZoomEnable false, Zoom In is disabled and the wheel leaves the markers where
            // Zoom Normal put them.
            graph.ZoomEnable = false;
            Assert.False(Host.Item(graph, "Zoom In").Enabled);
            graph.Wheel(120);
            Assert.Equal(dots, Dots(), new Near());
        }

        /// <summary>
        /// Turning ZoomEnable off after Zoom In must put the markers back at their unzoomed places.
        /// </summary>
        [Fact]
        public void G12_ZoomEnableOffUndoesTheZoom()
        {
            Load(0, 90, 20, 80, 100, 50);
            Point[] dots = Dots();
            Host.Menu(graph, "Zoom In");
            graph.ZoomEnable = false;
            Assert.Equal(dots, Dots(), new Near());
        }

        [Fact]
        public void G12_ZoomOutAfterPanningToTheRightEdge()
        {
            Load(0, 90, 20, 80, 100, 50);
            Host.Menu(graph, "Zoom In");
            Host.Menu(graph, "Zoom In");
            // This drag of 5900 pixels to the left goes past the right end of the curve.
            graph.Drag(900, 300, -5000, 300);
            Host.Menu(graph, "Zoom Out");
            // Zoom 2 at the right end shows X 50..100: only the last point, at the right.
            Assert.InRange(Dots().Single().X, graph.Width * 3 / 4, graph.Width);
        }

        [Fact]
        public void G13_Crosshair()
        {
            Load(0, 20, 50, 60, 100, 50);
            ClickDot(1);
            Point dot = Dots()[1];
            // With the crosshair hidden, the marker's row holds fewer than 100 blue pixels. When
            // it is shown, the row holds more than 500, a line across the graph.
            Assert.True(BlueIn(dot.Y) < 100);
            Host.Menu(graph, "Show Cursor");
            // The item's text changes to Hide Cursor.
            Assert.Equal("Hide Cursor", Host.Item(graph, "Hide Cursor").Text);
            Assert.True(BlueIn(dot.Y) > 500);
            Host.Menu(graph, "Hide Cursor");
            Assert.True(BlueIn(dot.Y) < 100);
        }

        int BlueIn(int row)
        {
            Bitmap bitmap = Host.Paint(graph);
            return Enumerable.Range(0, graph.Width).Count(x => bitmap.GetPixel(x, row).ToArgb() == Color.Blue.ToArgb());
        }

        /// <summary>The launch line starts left of its caption, so its row is that of the leftmost pixel.</summary>
        int LaunchRow()
        {
            Bitmap bitmap = Host.Paint(graph);
            // Columns are scanned left to right, so the first match is in the line's leftmost
            // column. A result of -1 means no launch line was drawn.
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == graph.LaunchDataColor.ToArgb())
                        return y;
            return -1;
        }

        [Fact]
        public void G14_LaunchMarker()
        {
            Load(0, 50, 100, 50);
            graph.LaunchDataColor = Color.Orange;
            graph.LaunchValue = 50;
            // ShowLaunchData is still off here, so no line is drawn.
            Assert.Equal(-1, LaunchRow());
            graph.ShowLaunchData = true;
            graph.LaunchDataCaption = "Launch = ";
            graph.LaunchDataFont = new Font(FontFamily.GenericSansSerif, 12);
            Assert.InRange(LaunchRow() - Dots()[0].Y, -1, 1);
            // A launch value of 50.5 is expected to draw no line.
            graph.LaunchValue = 50.5M;
            Assert.Equal(-1, LaunchRow());
        }

        [Fact]
        public void G14_LaunchMarkerOnEveryStepOfTheEditGrid()
        {
            // With an edit step of 5 the points load at 55, 100 and 0, and the launch line must
            // sit on each marker's row in turn.
            graph.AxisEditIncrementY = 5;
            Load(0, 55, 50, 100, 100, 0);
            graph.LaunchDataColor = Color.Orange;
            graph.ShowLaunchData = true;
            Point[] dots = Dots();
            foreach (int i in new[] { 0, 1, 2 })
            {
                graph.LaunchValue = graph.GetDataPoint(i).Y;
                Assert.InRange(LaunchRow() - dots[i].Y, -1, 1);
            }
        }

        [Fact]
        public void G15_BackgroundImage()
        {
            Color color = Color.FromArgb(255, 250, 250, 240);
            Load(0, 20, 100, 50);
            Point[] dots = Dots();
            Assert.Empty(Rows(color, (dots[0].X + dots[1].X) / 2));
            // This is a 10 by 10 bitmap in one near-white colour, looked for midway between the
            // markers.
            Bitmap image = new Bitmap(10, 10);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(color);
            graph.SetBackgroundImage(image);
            Assert.NotEmpty(Rows(color, (dots[0].X + dots[1].X) / 2));
        }

        class Near : System.Collections.Generic.IEqualityComparer<Point>
        {
            /// <summary>
            /// This allows two pixels of slack in each direction.
            /// </summary>
            public bool Equals(Point a, Point b) { return Math.Abs(a.X - b.X) <= 2 && Math.Abs(a.Y - b.Y) <= 2; }
            /// <summary>
            /// A constant hash sends every pair to Equals, which is where the tolerance lives.
            /// </summary>
            public int GetHashCode(Point p) { return 0; }
        }
    }
}
