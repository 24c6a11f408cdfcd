/*
 * A WinForms control that plots up to fifty sampled time series, either stacked in separate
 * horizontal bands or overlaid in one shared area. It also draws a time cursor, a zoom box over
 * the full time range, a scroll handle, run start and end markers, and a context menu. Mouse,
 * wheel and keyboard handlers change only shared state (timeMin/timeMax, zoomStart/zoomEnd as
 * percentages of that range, timeCurrent, run times, chart heights) and then call Invalidate.
 * OnPaint rebuilds every layout rectangle and hit area from that state. As a result, hit-testing
 * in the mouse handlers always uses the rectangles from the most recent paint. Sample n of each
 * chart's data array is drawn at time timeMin + n × 0.01.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace ChartControl
{
    public class ChartControl : UserControl
    {
        /// <summary>
        /// Owns the context menu strip, which is created with this container, so disposing the
        /// container in Dispose also releases the menu.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripChartControl;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSetZeroPoint;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSetEndPoint;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProperties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClearRunPoints;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGoToStartPosition;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGoToEndPosition;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGroupAllCharts;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSmoothData;
        private System.Windows.Forms.ToolStripMenuItem mildToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mediumToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem agressiveToolStripMenuItem;

        /// <summary>
        /// Holds ChartData objects. Many methods use chart.Index directly as a list position, so
        /// each chart's Index has to equal its position in this list. AddChart and ParseAttributes
        /// maintain that.
        /// </summary>
        private ArrayList charts = new ArrayList();

        /// <summary>
        /// Caps the number of charts AddChart accepts and also sizes the dataViewAttributes slots.
        /// </summary>
        private const int MaxNumberOfCharts = 50;
        /// <summary>
        /// Pixel height of the header strip at the top, where the current time and run end time are
        /// written.
        /// </summary>
        private const int ChartTopHeight = 20;
        /// <summary>
        /// Pixel width of the scroll handle drawn in the x-scale strip, centred on the zoom box.
        /// </summary>
        private const int ScrollCursorWidth = 40;
        /// <summary>
        /// Pixel height of the overview strip at the bottom, which always spans the whole
        /// timeMin..timeMax range.
        /// </summary>
        private const int ZoomAreaHeight = 34;
        /// <summary>
        /// Pixel width of the grab strips at the left and right edges of the zoom box.
        /// </summary>
        private const int ZoomBoxHitAreaWidth = 4;
        private const int CursorLineWidth = 1;
        private const int CursorCurrentValueWidth = 8;
        private const int CursorCurrentValueHeigth = 2;
        /// <summary>
        /// Minimum chart height while dragging a boundary. Chart heights are percentages of the
        /// chart area, so this is 4 percent, not 4 pixels.
        /// </summary>
        private const int MinChartHeight = 4;
        /// <summary>
        /// Full time range shown in the overview strip. After a run start is set, timeMin goes
        /// negative so that time 0 falls on the run start, while the span timeMax − timeMin is
        /// kept.
        /// </summary>
        private decimal timeMax = 30;
        private decimal timeMin;
        /// <summary>
        /// Cursor time. Handlers keep it rounded to xScaleDecimalPlaces so it can equal a sample
        /// time exactly when the data is drawn.
        /// </summary>
        private decimal timeCurrent;

        /// <summary>
        /// The layout rectangles below are recomputed on every paint from ClientRectangle and the
        /// measured scale sizes.
        /// </summary>
        private System.Drawing.Rectangle rectChartTop;
        private System.Drawing.Rectangle rectChartArea;
        private System.Drawing.Rectangle rectXscaleArea;
        private System.Drawing.Rectangle rectYscaleArea;
        private System.Drawing.Rectangle rectZoomArea;
        private System.Drawing.Rectangle rectZoomSelectArea;
        private Color colorChartFrame = SystemColors.Control;
        private Color colorBorder = Color.Red;
        private int borderWidth = 2;
        /// <summary>
        /// Drag mode chosen in OnMouseDown, dispatched on every OnMouseMove and reset to None in
        /// OnMouseUp.
        /// </summary>
        private MouseHitStyle mouseHit = MouseHitStyle.None;
        private int indexResizeHitRegion;
        /// <summary>
        /// Chart that was double-clicked to start a rubber-band zoom. ZoomDoubleClick clamps the
        /// band to this chart's horizontal extent.
        /// </summary>
        private int indexSelectedChart;
        private int resizeHitRegionStartX;
        /// <summary>
        /// Offset of the run start from the start of the data, accumulated across repeated
        /// SetRunStartPoint calls.
        /// </summary>
        private decimal timeRunStart;
        /// <summary>
        /// Run end in run-relative time. Zero means no run end is set, which hides the run band and
        /// the end marker.
        /// </summary>
        private decimal timeRunEnd;
        /// <summary>
        /// Run band drawn in the zoom strip. It is emptied on every paint unless a run end exists,
        /// so double-clicking it only works when a run end is set.
        /// </summary>
        private System.Drawing.Rectangle rectRunTimeHitArea;

        /// <summary>
        /// Visible time window, derived in OnPaint from zoomStart/zoomEnd and the full range, then
        /// rounded to xScaleDecimalPlaces.
        /// </summary>
        private decimal xScaleStartTime;
        private decimal xScaleEndTime;
        private decimal lenghtScaleX;
        /// <summary>
        /// Time between consecutive samples. The drawing loops step by this value and index the
        /// data with (t − timeMin) × 100, which matches it.
        /// </summary>
        private decimal timeDivisionMin = .01M;
        /// <summary>
        /// Successive factors applied to the major tick value in CalcXscaleDimensions. Starting
        /// from 0.01 they give major spacings of 0.1, 0.5, 1, 2, 5, 10 and 20 time units.
        /// </summary>
        private decimal[] timeDivisionAdjust = {10, 5, 2, 2, 2.5M, 2, 2 };
        private int numberOfDivisionsMagor;
        private decimal xIncMagor;
        private decimal xValueIncMagor;
        private int numberOfDivisionsMinor;
        private decimal xIncMinor;
        private decimal xValueIncMinor;
        private int xScaleDecimalPlaces = 2;

        /// <summary>
        /// Grab areas for the cursor lines, the zoom box edges and the scroll handle, all refreshed
        /// in DrawCursor and DrawZoomBox during paint.
        /// </summary>
        private System.Drawing.Rectangle cursorChartHitArea;
        private System.Drawing.Rectangle cursorZoomHitArea;
        private System.Drawing.Rectangle scrollBarHitArea;
        /// <summary>
        /// Zoom window as percentages (0..100) of the full timeMin..timeMax range. The defaults 0
        /// and 100 show everything.
        /// </summary>
        private decimal zoomStart;
        private decimal zoomEnd = 100;
        private System.Drawing.Rectangle zoomStartHitArea;
        private System.Drawing.Rectangle zoomEndHitArea;
        /// <summary>
        /// True between a double-click in a chart and the next mouse down. While it is true, mouse
        /// moves stretch the rubber band.
        /// </summary>
        private Boolean zoomSelectActive;
        /// <summary>
        /// When true, all enabled charts are overlaid in one area and chart resizing is switched
        /// off.
        /// </summary>
        private Boolean groupAllCharts;

        /// <summary>
        /// Per-position snapshot of enabled, height and title. CompressAttributes fills it from the
        /// charts and ParseAttributes applies it back.
        /// </summary>
        public DataViewAttributes[] dataViewAttributes = new DataViewAttributes[MaxNumberOfCharts];

        /// <summary>
        /// When the control is not fill-docked, OnPaint places and sizes it as these percentages of
        /// the parent's client area.
        /// </summary>
        private decimal LocationLeft = 0;
        private decimal LocationRight = 100;
        private decimal LocationTop = 0;
        private decimal LocationBottom = 90;

        /// <summary>
        /// Measured once on the first paint from a six-digit sample string. It then fixes the
        /// y-scale column width and the x-scale strip height for the control's lifetime.
        /// </summary>
        private SizeF sizeYscale = new SizeF(0, 0);

        private System.Drawing.Font fontScale;
        private int widthYscale;
        private int heightXscale;
        /// <summary>
        /// Running vertical offset for stacked titles in grouped mode. OnPaint resets it before the
        /// titles are drawn.
        /// </summary>
        private decimal titlePosYscale;

        /// <summary>
        /// Chart whose title was last clicked. It is drawn highlighted and is the target of the
        /// smoothing menu items. OnPaint resets it to 0 when that chart is not enabled.
        /// </summary>
        private int indexSelectedTitle;

        private System.Drawing.Font fontData;

        /// <summary>
        /// These brushes and pens are created once and shared by every paint. Dispose releases
        /// them.
        /// </summary>
        private SolidBrush brushBackground = new SolidBrush(Color.White);
        private SolidBrush brushChartFrame = new SolidBrush(SystemColors.Control);
        private SolidBrush brushRunArea = new SolidBrush(Color.Azure);
        private SolidBrush brushBlack = new SolidBrush(Color.Black);
        private SolidBrush brushCursor = new SolidBrush(Color.Blue);
        private Pen penBackground = new Pen(Color.Red, 2);
        private Pen penScrollBarCursor = new Pen(Color.DarkGray, 1);
        private Pen penBlack = new Pen(Color.Black, 1);
        private Pen penRed = new Pen(Color.Red, 1);
        private Pen penGrid = new Pen(Color.WhiteSmoke, 1);
        private Pen penHighlight = new Pen(Color.Red, 1);
        private Pen penCursor = new Pen(Color.Blue, 2);

        /// <summary>
        /// Which element a left-button press grabbed, so that subsequent mouse moves know what to
        /// drag.
        /// </summary>
        private enum MouseHitStyle
        {
            None,
            ChartResize,
            CursorMove,
            CursorZoomMove,
            ZoomBoxResizeStart,
            ZoomBoxResizeEnd,
            ScrollBarMove,
        };

        public delegate void SubmitStartTimeChange();

        /// <summary>
        /// Raised only from SetRunStartPoint, after the time range has been shifted so that the new
        /// run start is time 0.
        /// </summary>
        [Category("Action")]
        [Description("Fires when the User edits the graph.")]
        public event SubmitStartTimeChange StartTimeChange;

        protected virtual void OnStartTimeChange()
        {
            // With no subscribers the event field is null, so it is checked before invoking.
            if (StartTimeChange != null)
                StartTimeChange();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The fonts, brushes and pens are released only on an explicit dispose, not from a
            // finalizer path.
            if (disposing)
            {
                foreach (IDisposable gdi in new IDisposable[] { fontScale, fontData, brushBackground, brushChartFrame, brushRunArea,
                    brushBlack, brushCursor, penBackground, penScrollBarCursor, penBlack, penRed, penGrid, penHighlight, penCursor })
                    gdi.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu and its click wiring, and turns on DoubleBuffered so the full
        /// redraw in OnPaint does not flicker.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStripChartControl = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemGoToStartPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGoToEndPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSetZeroPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSetEndPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemClearRunPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemGroupAllCharts = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSmoothData = new System.Windows.Forms.ToolStripMenuItem();
            this.mildToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mediumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.agressiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripChartControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripChartControl
            // 
            this.contextMenuStripChartControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemProperties,
            this.toolStripSeparator2,
            this.toolStripMenuItemGoToStartPosition,
            this.toolStripMenuItemGoToEndPosition,
            this.toolStripSeparator1,
            this.toolStripMenuItemSetZeroPoint,
            this.toolStripMenuItemSetEndPoint,
            this.toolStripMenuItemClearRunPoints,
            this.toolStripSeparator3,
            this.toolStripMenuItemGroupAllCharts,
            this.toolStripSeparator4,
            this.toolStripMenuItemSmoothData});
            this.contextMenuStripChartControl.Name = "contextMenuStripChartControl";
            this.contextMenuStripChartControl.ShowCheckMargin = true;
            this.contextMenuStripChartControl.ShowImageMargin = false;
            this.contextMenuStripChartControl.Size = new System.Drawing.Size(201, 226);
            // 
            // toolStripMenuItemProperties
            // 
            this.toolStripMenuItemProperties.Name = "toolStripMenuItemProperties";
            this.toolStripMenuItemProperties.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemProperties.Text = "Properties";
            this.toolStripMenuItemProperties.Click += new System.EventHandler(this.toolStripMenuItemProperties_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(197, 6);
            // 
            // toolStripMenuItemGoToStartPosition
            // 
            this.toolStripMenuItemGoToStartPosition.Name = "toolStripMenuItemGoToStartPosition";
            this.toolStripMenuItemGoToStartPosition.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemGoToStartPosition.Text = "Go to Run Start Position";
            this.toolStripMenuItemGoToStartPosition.Click += new System.EventHandler(this.toolStripMenuItemGoToStartPosition_Click);
            // 
            // toolStripMenuItemGoToEndPosition
            // 
            this.toolStripMenuItemGoToEndPosition.Name = "toolStripMenuItemGoToEndPosition";
            this.toolStripMenuItemGoToEndPosition.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemGoToEndPosition.Text = "Go to Run End Position";
            this.toolStripMenuItemGoToEndPosition.Click += new System.EventHandler(this.toolStripMenuItemGoToEndPosition_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(197, 6);
            // 
            // toolStripMenuItemSetZeroPoint
            // 
            this.toolStripMenuItemSetZeroPoint.Name = "toolStripMenuItemSetZeroPoint";
            this.toolStripMenuItemSetZeroPoint.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemSetZeroPoint.Text = "Set Run Start";
            this.toolStripMenuItemSetZeroPoint.Click += new System.EventHandler(this.toolStripMenuItemSetZeroPoint_Click);
            // 
            // toolStripMenuItemSetEndPoint
            // 
            this.toolStripMenuItemSetEndPoint.Name = "toolStripMenuItemSetEndPoint";
            this.toolStripMenuItemSetEndPoint.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemSetEndPoint.Text = "Set Run End";
            this.toolStripMenuItemSetEndPoint.Click += new System.EventHandler(this.toolStripMenuItemSetEndPoint_Click);
            // 
            // toolStripMenuItemClearRunPoints
            // 
            this.toolStripMenuItemClearRunPoints.Name = "toolStripMenuItemClearRunPoints";
            this.toolStripMenuItemClearRunPoints.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemClearRunPoints.Text = "Clear Run Points";
            this.toolStripMenuItemClearRunPoints.Click += new System.EventHandler(this.toolStripMenuItemClearRunPoints_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(197, 6);
            // 
            // toolStripMenuItemGroupAllCharts
            // 
            this.toolStripMenuItemGroupAllCharts.Name = "toolStripMenuItemGroupAllCharts";
            this.toolStripMenuItemGroupAllCharts.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemGroupAllCharts.Text = "G - Group all Charts";
            this.toolStripMenuItemGroupAllCharts.Click += new System.EventHandler(this.toolStripMenuItemGroupAllCharts_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(197, 6);
            // 
            // toolStripMenuItemSmoothData
            // 
            this.toolStripMenuItemSmoothData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mildToolStripMenuItem,
            this.mediumToolStripMenuItem,
            this.agressiveToolStripMenuItem});
            this.toolStripMenuItemSmoothData.Name = "toolStripMenuItemSmoothData";
            this.toolStripMenuItemSmoothData.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemSmoothData.Text = "Smooth Selected Data";
            // 
            // mildToolStripMenuItem
            // 
            this.mildToolStripMenuItem.Name = "mildToolStripMenuItem";
            this.mildToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.mildToolStripMenuItem.Text = "Mild";
            this.mildToolStripMenuItem.Click += new System.EventHandler(this.mildToolStripMenuItem_Click);
            // 
            // mediumToolStripMenuItem
            // 
            this.mediumToolStripMenuItem.Name = "mediumToolStripMenuItem";
            this.mediumToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.mediumToolStripMenuItem.Text = "Medium";
            this.mediumToolStripMenuItem.Click += new System.EventHandler(this.mediumToolStripMenuItem_Click);
            // 
            // agressiveToolStripMenuItem
            // 
            this.agressiveToolStripMenuItem.Name = "agressiveToolStripMenuItem";
            this.agressiveToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.agressiveToolStripMenuItem.Text = "Aggressive";
            this.agressiveToolStripMenuItem.Click += new System.EventHandler(this.agressiveToolStripMenuItem_Click);
            // 
            // ChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStripChartControl;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "ChartControl";
            this.Size = new System.Drawing.Size(869, 506);
            this.contextMenuStripChartControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Public Methods
        public ChartControl()
        {
            InitializeComponent();
            // The scale and data fonts are taken from the control's font family at 7 and 8 points.
            // Dispose releases them.
            fontScale = new Font(Font.FontFamily, 7);
            fontData = new Font(Font.FontFamily, 8);
        }

        /// <summary>
        /// Appends a chart and shares 100 percent of the chart area equally among all enabled
        /// charts. Null data, or a list already at MaxNumberOfCharts, is ignored without notice.
        /// </summary>
        public void AddChart(string title, ArrayList data, decimal minValue, decimal maxValue, decimal divisor, string format, bool enable)
        {
            const int ChartHeight = 4;
            ChartData chart;

            if (data == null)
                return;


            // MaxNumberOfCharts also sizes the dataViewAttributes slots used by
            // CompressAttributes and ParseAttributes.
            int number = charts.Count;
            if (number >= MaxNumberOfCharts)
                return;

            // The height passed here is a placeholder. Enabled charts are reassigned below, but a
            // chart added disabled keeps it.
            chart = new ChartData(title, data, minValue, maxValue, divisor, format, ChartHeight, enable);
            // Index equals the list position, which the rest of the control relies on.
            chart.Index = number;
            charts.Add(chart);

            int enabled = 0;
            if (charts.Count > 0)
            {
                foreach (ChartData tchart in charts)
                    if (tchart.Enabled)
                        enabled++;
                if (enabled > 1)
                {
                    decimal f;
                    // 100 / enabled is integer division, so three enabled charts get 33 each and
                    // sum to 99. OnPaint later gives the missing 1 to the last enabled chart.
                    f = (100 / enabled);
                    foreach (ChartData tchart in charts)
                        if (tchart.Enabled)
                            tchart.Height = f;
                }
                else
                    foreach (ChartData tchart in charts)
                        if (tchart.Enabled)
                            tchart.Height = 100;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers can change what is drawn. A replacement
        /// list must contain ChartData whose Index equals its position.
        /// </summary>
        public ArrayList ChartArray
        {
            get { return charts; }
            set { charts = value; }
        }

        /// <summary>
        /// Linear scan by exact title. If no title matches, the loop runs out and the last chart in
        /// the list is returned. Null comes back only for an empty list.
        /// </summary>
        public ChartData FindChartData(string stringTitle)
        {
            ChartData chart = null;
            int ii;

            for (ii = 0; ii < charts.Count; ii++)
            {
                chart = (ChartData)charts[ii];
                if (chart.Title == stringTitle)
                    break;
            }
            return chart;
        }

        /// <summary>
        /// Applies an exponential moving average in place. The same ArrayList is cleared and
        /// refilled, so the chart holding it sees the smoothed values. Each element must be a boxed
        /// float.
        /// </summary>
        public void SmoothData(ArrayList data, decimal rate)
        {
            decimal[] ydata;
            decimal[] newData;
            int ii;

            // An empty list returns here, before element 0 is read.
            if (data.Count <= 0)
                return;

            ydata = new decimal[data.Count];
            newData = new decimal[data.Count];

            // A rate outside the open range (0, 1) falls back to 0.5. Higher rates follow the raw
            // data more closely.
            if (rate <= 0 || rate >= 1)
                rate = .5M;

            for (ii = 0; ii < data.Count; ii++)
            {
                ydata[ii] = (decimal)(float)data[ii];
            }
            data.Clear();

            newData[0] = ydata[0];
            data.Add((float)newData[0]);

            for (ii = 1; ii < ydata.Length; ii++)
            {
                // For example, with rate 0.5, input 0, 10, 10 becomes 0, 5, 7.5, because each
                // output mixes the new sample with the previous output.
                newData[ii] = (rate) * ydata[ii] + (1.0M - rate) * newData[ii - 1];
                data.Add((float)newData[ii]);
            }
        }

        public decimal GetTimeMax()
        {
            return timeMax;
        }

        /// <summary>
        /// Sets a new full range starting at 0 and repaints synchronously through Refresh. Run
        /// offsets are left as they are.
        /// </summary>
        public void SetTimeMax(decimal newTimeMax)
        {
            timeMax = newTimeMax;
            timeMin = 0;
            Refresh();
        }

        /// <summary>
        /// Copies each chart's enabled flag, height and title into the slot at the same position.
        /// An assigned array shorter than MaxNumberOfCharts is first grown, keeping its existing
        /// entries.
        /// </summary>
        public void CompressAttributes()
        {
            ChartData chart;
            int ii;
            if (dataViewAttributes.Length < MaxNumberOfCharts)
            {
                //increase number of attributes
                dataViewAttributes = (DataViewAttributes[])ResizeArray(dataViewAttributes, MaxNumberOfCharts);
            }
            for (ii = 0; ii < charts.Count; ii++)
            {
                chart = (ChartData)charts[ii];
                dataViewAttributes[ii].enabled = chart.Enabled;
                dataViewAttributes[ii].height = chart.Height;
                dataViewAttributes[ii].title = chart.Title;
            }
        }

        /// <summary>
        /// Reorders charts to match the title order saved in dataViewAttributes. It then restores
        /// each chart's enabled flag and height, and repaints.
        /// </summary>
        public void ParseAttributes()
        {
            ChartData chart;
            ChartData tchart;
            int ii, jj;
            if (dataViewAttributes.Length < MaxNumberOfCharts)
            {
                //increase number of attributes
                dataViewAttributes = (DataViewAttributes[])ResizeArray(dataViewAttributes, MaxNumberOfCharts);
            }
            for (ii = 0; ii < charts.Count; ii++)
            {
                chart = (ChartData)charts[ii];
                // When position ii holds a different title, the saved title is searched for among
                // later positions. A match is swapped into ii and given the saved state, and both
                // charts' Index values are updated. For example, charts A,B with saved B,A: B
                // moves to 0, then A matches at 1.
                if (chart.Title != dataViewAttributes[ii].title)
                {
                    for (jj = ii + 1; jj < charts.Count; jj++)
                    {
                        tchart = (ChartData)charts[jj];
                        if (tchart.Title == dataViewAttributes[ii].title)
                        {
                            tchart.Enabled = dataViewAttributes[ii].enabled;
                            tchart.Height = dataViewAttributes[ii].height;
                            tchart.Index = ii;
                            charts[ii] = tchart;
                            chart.Index = jj;
                            charts[jj] = chart;
                            break;
                        }
                    }
                }
                else
                {
                    // A title that is not found among the later charts leaves that position
                    // unchanged. Only matching positions take saved values.
                    chart.Enabled = dataViewAttributes[ii].enabled;
                    chart.Height = dataViewAttributes[ii].height;
                    chart.Index = ii;
                }
            }
            Invalidate();
        }

        public decimal GetRunStartTime()
        {
            return timeRunStart;
        }

        /// <summary>
        /// The start time is relative to the current run start and must lie strictly between 0 and
        /// timeMax. Other values are ignored.
        /// </summary>
        public void SetRunStartTime(decimal startTime)
        {
            if (startTime > 0 && startTime < timeMax)
                SetRunStartPoint(startTime);
        }

        public decimal GetRunEndTime()
        {
            return timeRunEnd;
        }

        /// <summary>
        /// Accepts 0 &lt; endTime ≤ timeMax. Zero or negative values are ignored, so this cannot
        /// clear a run end.
        /// </summary>
        public void SetRunEndTime(decimal endTime)
        {
            if (endTime > 0 && endTime <= timeMax)
                SetRunEndPoint(endTime);
        }

        /// <summary>
        /// Updates only the first chart whose LoadIndex matches. With no match nothing changes and
        /// nothing is repainted.
        /// </summary>
        public void SetGraphValueMax(int loadIndex, decimal valueMax)
        {
            foreach (ChartData chart in charts)
            {
                if (chart.LoadIndex == loadIndex)
                {
                    chart.ValueMax = valueMax;
                    Invalidate();
                    break;
                }
            }
        }

        public void SetGraphValueMin(int loadIndex, decimal valueMin)
        {
            foreach (ChartData chart in charts)
            {
                if (chart.LoadIndex == loadIndex)
                {
                    chart.ValueMin = valueMin;
                    Invalidate();
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Creates a new array of the same element type and copies min(old, new) elements into it.
        /// Extra slots hold the element type's default value.
        /// </summary>
        private Array ResizeArray(Array oldArray, int newSize)
        {
            int oldSize = oldArray.Length;
            Type elementType = oldArray.GetType().GetElementType();
            Array newArray = Array.CreateInstance(elementType, newSize);
            int numToCopy = Math.Min(oldSize, newSize);
            if (numToCopy > 0)
                System.Array.Copy(oldArray, newArray, numToCopy);
            return newArray;
        }

        #region Mouse Events
        /// <summary>
        /// A double-click on the run band zooms to the run. Elsewhere in a chart it starts a
        /// rubber-band zoom selection, and anywhere else it cancels a pending selection.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            if (rectRunTimeHitArea.Contains(e.Location))
            {
                decimal f;

                // Puts zoomStart one percentage point before time 0. For example, with range
                // −5..25 the run start is at 16.7 percent, giving 15.7. Anything at or below 1
                // snaps to 0.
                f = ((0 - timeMin) / (timeMax - timeMin)) * 100;
                f = Math.Round(f, 1);
                if (f > 1)
                    f -= 1;
                else
                    f = 0;
                zoomStart = f;

                // Puts zoomEnd one point after the run end, capped at 100. With range −5..25 and
                // run end 10, that is 50, giving 51.
                f = ((timeRunEnd - timeMin) / (timeMax - timeMin)) * 100;
                f = Math.Round(f, 1);
                if (f < 99)
                    f += 1;
                else
                    f = 100;
                zoomEnd = f;

                // Moves the cursor to the run start, which is now inside the new window.
                GoToRunStartPosition();
                return;
            }

            foreach (ChartData chart in charts)
            {
                System.Drawing.Rectangle rectChart = chart.RectangleChart;

                if (rectChart.Contains(e.Location))
                {
                    indexSelectedChart = chart.Index;

                    // In grouped mode the band spans the whole chart area's height. Otherwise it
                    // spans only the clicked chart. It starts at zero width at the click point.
                    if (groupAllCharts)
                        rectZoomSelectArea = new System.Drawing.Rectangle(e.X, rectChartArea.Y, 0, rectChartArea.Height);
                    else
                        rectZoomSelectArea = new System.Drawing.Rectangle(e.X, chart.RectangleChart.Y, 0, chart.RectangleChart.Height);
                    zoomSelectActive = true;
                    Invalidate();
                    return;
                }
            }
            zoomSelectActive = false;
        }

        /// <summary>
        /// Only wheel steps larger than 90 in magnitude count. Scrolling down zooms out and
        /// scrolling up zooms in, each around the cursor.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Rectangle rect;
            decimal cc;

            rect = ClientRectangle;
            if (rect.Contains(e.Location))
            {
                cc = ((timeCurrent - timeMin) / (timeMax - timeMin)) * 100;
                if (e.Delta < -90)
                {
                    ZoomOut();
                }
                else if (e.Delta > 90)
                    ZoomIn();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Any button press while a rubber band is active ends the selection and applies it,
            // and the press does nothing else.
            if (zoomSelectActive)
            {
                ZoomSelectResize(e);
                return;
            }

            // Hit tests run in priority order. Chart boundaries and titles come first, then the
            // cursor lines, the zoom box edges and the scroll handle, and finally plain clicks in
            // the chart area or zoom strip. Overlapping areas resolve to the first match.
            if (e.Button == MouseButtons.Left)
            {
                foreach (ChartData chart in charts)
                {
                    if (chart.Enabled)
                    {
                        Rectangle rectHitRegion = chart.RectangleResizeHitRegion;
                        if (rectHitRegion.Contains(e.Location))
                            if (chart.Index < (charts.Count - 1))
                            {
                                mouseHit = MouseHitStyle.ChartResize;
                                resizeHitRegionStartX = e.X;
                                indexResizeHitRegion = chart.Index;
                                return;
                            }

                        System.Drawing.Rectangle rectHitRegionTitles = chart.RectangleTitleHitRegion;
                        if (rectHitRegionTitles.Contains(e.Location))
                        {
                            // Selecting a title picks the chart that the smoothing menu acts on
                            // and that is highlighted.
                            indexSelectedTitle = chart.Index;
                            Invalidate();
                            return;
                        }
                    }
                }

                if (cursorChartHitArea.Contains(e.Location))
                {
                    mouseHit = MouseHitStyle.CursorMove;
                }
                else if (cursorZoomHitArea.Contains(e.Location))
                {
                    mouseHit = MouseHitStyle.CursorZoomMove;
                }
                else if (zoomStartHitArea.Contains(e.Location))
                {
                    mouseHit = MouseHitStyle.ZoomBoxResizeStart;
                }
                else if (zoomEndHitArea.Contains(e.Location))
                {
                    mouseHit = MouseHitStyle.ZoomBoxResizeEnd;
                }
                else if (scrollBarHitArea.Contains(e.Location))
                {
                    mouseHit = MouseHitStyle.ScrollBarMove;
                }
                else if (rectChartArea.Contains(e.Location))
                {
                    // A click that grabbed nothing moves the cursor straight to the clicked time
                    // within the visible window, without starting a drag.
                    CursorMove(e);
                }
                else if (rectZoomArea.Contains(e.Location))
                {
                    // A click in the overview strip moves the cursor to that time in the full
                    // range.
                    CursorZoomMove(e);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing the mouse ends every drag mode and restores the default pointer.
            Cursor = Cursors.Default;
            mouseHit = MouseHitStyle.None;
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The pointer shape is recomputed only when no drag is active, so it keeps its shape
            // during a drag.
            if (mouseHit == MouseHitStyle.None)
                CheckMouseCursor(e);

            if (zoomSelectActive)
                ZoomDoubleClick(e);

            switch (mouseHit)
            {
                case MouseHitStyle.ChartResize:
                    {
                        ChartResize(e);
                        break;
                    }
                case MouseHitStyle.CursorMove:
                    {
                        CursorMove(e);
                        break;
                    }
                case MouseHitStyle.CursorZoomMove:
                    {
                        CursorZoomMove(e);
                        break;
                    }
                case MouseHitStyle.ZoomBoxResizeStart:
                    {
                        ZoomResizeStart(e);
                        break;
                    }
                case MouseHitStyle.ZoomBoxResizeEnd:
                    {
                        ZoomResizeEnd(e);
                        break;
                    }
                case MouseHitStyle.ScrollBarMove:
                    {
                        ScrollBarMove(e);
                        break;
                    }
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Stretches the rubber band to the mouse, clamped to the selected chart's left and right
        /// edges. Dragging left of the start gives a negative width, which ZoomSelectResize and
        /// DrawChartXscale normalise.
        /// </summary>
        private void ZoomDoubleClick(MouseEventArgs e)
        {
            int x = e.X;

            // The stored index can be stale if the chart list has shrunk, so it is checked against
            // the current count.
            if (indexSelectedChart < charts.Count)
            {
                ChartData chart = (ChartData)charts[indexSelectedChart];
                if (x < chart.RectangleChart.X)
                    x = chart.RectangleChart.X;
                if (x > (chart.RectangleChart.X + chart.RectangleChart.Width))
                    x = chart.RectangleChart.X + chart.RectangleChart.Width;
                rectZoomSelectArea.Width = x - rectZoomSelectArea.X;
                Invalidate();
            }
        }

        /// <summary>
        /// Turns the rubber band into a new zoom window and centres the cursor in it. Bands 10
        /// pixels wide or less are discarded.
        /// </summary>
        private void ZoomSelectResize(MouseEventArgs e)
        {
            decimal X1, X2, xx1, xx2;
            zoomSelectActive = false;
            // Normalises the band so that X1 is its left pixel offset and X2 its right pixel
            // offset within the chart area.
            if (rectZoomSelectArea.Width < 0)
            {
                X1 = rectZoomSelectArea.X + rectZoomSelectArea.Width - rectChartArea.X;
                X2 = rectZoomSelectArea.X - rectChartArea.X;
            }
            else
            {
                X1 = rectZoomSelectArea.X - rectChartArea.X;
                X2 = rectZoomSelectArea.X + rectZoomSelectArea.Width - rectChartArea.X;
            }
            decimal test = X2 - X1;
            if (test > 10)
            {
                decimal cc1, cc2;

                // Fractions of the chart width. For example, on a 500-pixel chart a band from 100
                // to 300 pixels gives 0.2 and 0.6.
                cc1 = X1 / (decimal)rectChartArea.Width;
                cc2 = X2 / (decimal)rectChartArea.Width;
                if (cc1 < 0)
                    cc1 = 0;
                if (cc2 > 100)
                    cc2 = 100;

                // Maps those fractions into the visible window. For a window of 0..10 that gives
                // times 2 and 6, and the cursor goes to 4.
                xx1 = ((xScaleEndTime - xScaleStartTime) * cc1 + xScaleStartTime);
                xx1 = Math.Round(xx1, xScaleDecimalPlaces);
                xx2 = ((xScaleEndTime - xScaleStartTime) * cc2 + xScaleStartTime);
                xx2 = Math.Round(xx2, xScaleDecimalPlaces);

                timeCurrent = xx1 + (xx2 - xx1) / 2;
                timeCurrent = Math.Round(timeCurrent, xScaleDecimalPlaces);

                // Converts the times back to percentages of the full range. With a range of 0..30
                // this gives a zoom of about 6.67..20.
                zoomStart = ((xx1 - timeMin) / (timeMax - timeMin) * 100);
                zoomEnd = ((xx2 - timeMin) / (timeMax - timeMin) * 100);
            }
            Invalidate();
        }

        /// <summary>
        /// Maps the mouse x inside the chart area to a time in the visible window, rounded to
        /// sample precision and clamped to the window. For example, on a 400-pixel chart showing
        /// 2..6, x = 100 gives 3.00.
        /// </summary>
        private void CursorMove(MouseEventArgs e)
        {
            decimal w, x, cc, tt;

            w = (decimal)rectChartArea.Width;
            x = (decimal)((decimal)e.X - rectChartArea.X);
            cc = x / w;
            tt = ((xScaleEndTime - xScaleStartTime) * cc + xScaleStartTime);
            tt = Math.Round(tt, xScaleDecimalPlaces);
            if (tt < xScaleStartTime)
                tt = xScaleStartTime;
            if (tt > xScaleEndTime)
                tt = xScaleEndTime;
            timeCurrent = tt;
            Invalidate();
        }

        /// <summary>
        /// Maps the mouse x over the full time range. It can use rectChartArea's X and Width
        /// because the zoom strip is laid out with the same horizontal extent as the chart area.
        /// </summary>
        private void CursorZoomMove(MouseEventArgs e)
        {
            decimal w, x, cc, tt;

            w = rectChartArea.Width;
            x = e.X - rectChartArea.X;
            cc = x / w;
            tt = ((timeMax - timeMin) * cc + timeMin);
            tt = Math.Round(tt, xScaleDecimalPlaces);
            if (tt < timeMin)
                tt = timeMin;
            if (tt > timeMax)
                tt = timeMax;
            timeCurrent = tt;
            Invalidate();
        }

        /// <summary>
        /// Drags the zoom box's left edge to the mouse as a percentage rounded to 0.1. For example,
        /// x = 150 on a 600-pixel strip gives 25.0. The edge can never pass zoomEnd.
        /// </summary>
        private void ZoomResizeStart(MouseEventArgs e)
        {
            const decimal MIN_ZOOM = .01M;
            decimal w, x, start;

            w = (decimal)rectChartArea.Width;
            x = (decimal)((decimal)e.X - rectChartArea.X);
            if (x < 0)
                x = 0;
            start = (x / w) * 100;
            start = Math.Round(start, 1);
            if (start < 0)
                start = 0;
            // Past the right edge, the start is kept 0.01 below it so the window keeps a positive
            // width.
            if (start > zoomEnd)
                start = zoomEnd - MIN_ZOOM;
            zoomStart = start;
            Invalidate();
        }

        /// <summary>
        /// Drags the zoom box's right edge to the mouse. It is kept at least 0.01 above zoomStart
        /// and no higher than 100.
        /// </summary>
        private void ZoomResizeEnd(MouseEventArgs e)
        {
            const decimal MIN_ZOOM = .01M;
            decimal w, x, end;

            w = (decimal)rectChartArea.Width;
            x = (decimal)((decimal)e.X - rectChartArea.X);
            if (x < 0)
                x = 0;
            end = (x / w) * 100;
            end = Math.Round(end, 1);
            if (end < zoomStart)
                end = zoomStart + MIN_ZOOM;
            if (end > 100)
                end = 100;
            zoomEnd = end;
            Invalidate();
        }

        /// <summary>
        /// Moves the boundary between the dragged chart and the next enabled chart below it so that
        /// it follows the mouse. Height passes from one chart to the other and their combined total
        /// does not change.
        /// </summary>
        private void ChartResize(MouseEventArgs e)
        {
            if (charts.Count <= 0)
                return;
            if (indexResizeHitRegion >= charts.Count)
                return;

            ChartData thisChart = (ChartData)charts[0];
            ChartData thatChart = (ChartData)charts[0];
            decimal heights = 0;
            int indexThatChart = 0;

            int ii;
            // Summing enabled heights from the top through the dragged chart gives the percentage
            // position of that chart's bottom edge.
            for (ii = 0; ii < charts.Count; ii++)
            {
                thisChart = (ChartData)charts[ii];
                if (thisChart.Enabled)
                    heights += thisChart.Height;
                if (thisChart.Index == indexResizeHitRegion)
                    break;
            }

            // Finds the nearest enabled chart below, which is the one that gives or takes height.
            for (ii = indexResizeHitRegion + 1; ii < charts.Count; ii++)
            {
                thatChart = (ChartData)charts[ii];
                if (thatChart.Enabled)
                {
                    indexThatChart = thatChart.Index;
                    break;
                }
            }

            decimal yy;
            decimal cc;
            decimal delta;

            // For example, two charts at 50/50 on a 400-pixel area with the mouse 160 pixels down:
            // cc is 40 and delta is 10, so the charts become 40 and 60.
            yy = (decimal)(e.Y - rectChartArea.Y);
            cc = yy / (decimal)rectChartArea.Height * 100;
            delta = heights - cc;
            if (delta != 0)
            {
                decimal thisHeight = thisChart.Height;
                decimal thatHeight = thatChart.Height;
                decimal total = thisHeight + thatHeight;

                thisHeight -= delta;
                // Each height is clamped to [MinChartHeight, total − MinChartHeight], so neither
                // chart can disappear.
                if (thisHeight < MinChartHeight)
                    thisHeight = MinChartHeight;
                if (thisHeight > total - MinChartHeight)
                    thisHeight = total - MinChartHeight;
                thisChart.Height = thisHeight;
                charts[indexResizeHitRegion] = thisChart;

                thatHeight += delta;
                if (thatHeight < MinChartHeight)
                    thatHeight = MinChartHeight;
                if (thatHeight > total - MinChartHeight)
                    thatHeight = total - MinChartHeight;
                thatChart.Height = thatHeight;
                charts[indexThatChart] = thatChart;
                Invalidate();
            }
        }

        /// <summary>
        /// Slides the zoom window so that its midpoint follows the mouse, keeping its width.
        /// </summary>
        private void ScrollBarMove(MouseEventArgs e)
        {
            decimal W, X, Cc;

            W = (decimal)rectChartArea.Width;
            X = (decimal)((decimal)e.X - rectChartArea.X);
            if (X < 0)
                X = 0;
            Cc = (X / W) * 100;
            Cc = Math.Round(Cc, 1);
            // A mouse at or left of the strip's left edge gives 0 percent and is ignored.
            if (Cc == 0)
                return;

            decimal mid, diff;
            // For example, window 20..40 (midpoint 30) with the mouse at 50 percent shifts to
            // 40..60.
            mid = zoomStart + (zoomEnd - zoomStart) / 2;
            diff = mid - Cc;
            zoomStart -= diff;
            zoomEnd -= diff;

            // Any overshoot past either end is moved to the other side, so the width is kept. For
            // example, a window of 85..105 becomes 80..100.
            if (zoomStart < 0)
            {
                var negative = -zoomStart;
                zoomStart = 0;
                zoomEnd += negative;
            }

            if (zoomEnd > 100)
            {
                var positive = 100 - zoomEnd;
                zoomEnd = 100;
                zoomStart += positive;
            }

            Invalidate();
        }

        /// <summary>
        /// Sets the pointer shape using the same hit-test order as OnMouseDown. HSplit marks chart
        /// boundaries, VSplit marks the cursor lines and zoom edges, and Hand marks the scroll
        /// handle.
        /// </summary>
        private void CheckMouseCursor(MouseEventArgs e)
        {
            foreach (ChartData chart in charts)
            {
                Rectangle rectHitRegion = chart.RectangleResizeHitRegion;
                // Disabled charts need no check here because OnPaint gives them an empty resize
                // region.
                if (rectHitRegion.Contains(e.Location))
                    if (chart.Index < (charts.Count - 1))
                    {
                        Cursor = Cursors.HSplit;
                        return;
                    }
            }

            if (cursorChartHitArea.Contains(e.Location))
            {
                Cursor = Cursors.VSplit;
            }
            else if (cursorZoomHitArea.Contains(e.Location))
            {
                Cursor = Cursors.VSplit;
            }
            else if (zoomStartHitArea.Contains(e.Location))
            {
                Cursor = Cursors.VSplit;
            }
            else if (zoomEndHitArea.Contains(e.Location))
            {
                Cursor = Cursors.VSplit;
            }
            else if (scrollBarHitArea.Contains(e.Location))
            {
                Cursor = Cursors.Hand;
            }
            else
                Cursor = Cursors.Default;
        }

        /// <summary>
        /// Widens the zoom window by 20 percent, at least 0.01 on each side, and clamps it to
        /// 0..100.
        /// </summary>
        private void ZoomOut()
        {
            const decimal SAMPLE_RATE = .01M;
            decimal x;

            x = ((timeCurrent - timeMin) / (timeMax - timeMin)) * 100;

            // When the cursor is inside the window, each side grows by 20 percent of its distance
            // from the cursor, so the cursor keeps its relative position. For example, window
            // 20..60 with the cursor at 30 becomes 18..66.
            if (x >= zoomStart && x <= zoomEnd)
            {
                decimal a, b;
                a = x - zoomStart;
                b = zoomEnd - x;
                a *= .2M;
                if (a < SAMPLE_RATE)
                    a = SAMPLE_RATE;
                b *= .2M;
                if (b < SAMPLE_RATE)
                    b = SAMPLE_RATE;

                zoomStart -= a;
                zoomEnd += b;
                if (zoomStart < 0)
                    zoomStart = 0;
                if (zoomEnd > 100)
                    zoomEnd = 100;
            }
            else
            {
                // With the cursor outside the window, both sides grow by 20 percent of the window
                // width.
                decimal a;
                a = (zoomEnd - zoomStart);
                a *= .2M;
                if (a < SAMPLE_RATE)
                    a = SAMPLE_RATE;
                zoomStart -= a;
                zoomEnd += a;
                if (zoomStart < 0)
                    zoomStart = 0;
                if (zoomEnd > 100)
                    zoomEnd = 100;
            }

            if (zoomStart < 0)
                zoomStart = 0;
            if (zoomEnd > 100)
                zoomEnd = 100;

            Invalidate();
        }

        /// <summary>
        /// Narrows the zoom window by 20 percent toward the cursor, using the same arithmetic as
        /// ZoomOut. For example, window 20..60 with the cursor at 30 becomes 22..54.
        /// </summary>
        private void ZoomIn()
        {
            const decimal SAMPLE_RATE = .01M;
            decimal x;

            x = ((timeCurrent - timeMin) / (timeMax - timeMin)) * 100;
            if (x >= zoomStart && x <= zoomEnd)
            {
                decimal a, b;
                a = x - zoomStart;
                b = zoomEnd - x;
                a *= .2M;
                if (a < SAMPLE_RATE)
                    a = SAMPLE_RATE;
                b *= .2M;
                if (b < SAMPLE_RATE)
                    b = SAMPLE_RATE;

                zoomStart += a;
                zoomEnd -= b;
                if (zoomStart < 0)
                    zoomStart = 0;
                if (zoomEnd > 100)
                    zoomEnd = 100;
            }
            else
            {
                // With the cursor outside the window, both sides shrink by 20 percent of the
                // width. For example, 20..60 becomes 28..52.
                decimal a = (zoomEnd - zoomStart);
                a *= .2M;
                zoomStart += a;
                zoomEnd -= a;
            }

            if (zoomStart < 0)
                zoomStart = 0;
            if (zoomEnd > 100)
                zoomEnd = 100;
            // These checks keep start and end ordered after the shrink, with a gap of at least
            // 0.01.
            if (zoomStart > zoomEnd)
                zoomStart = zoomEnd - SAMPLE_RATE;
            if (zoomEnd < zoomStart)
                zoomEnd = zoomStart + SAMPLE_RATE;

            Invalidate();
        }
        #endregion

        #region Keyboard Events
        /// <summary>
        /// The key actions run here rather than in a key-down handler. Returning true marks arrows,
        /// Home, End and the other listed keys as input keys, so WinForms does not use them for
        /// focus navigation.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            Keys control = System.Windows.Forms.Control.ModifierKeys;
            Keys key;


            // The modifier state must be exactly Shift or exactly Control. Shift+Control together
            // falls through to the unmodified handling below.
            if (control == Keys.Shift)
            {
                key = keyData & Keys.KeyCode;
                switch (key)
                {
                    case Keys.Left:
                        // Shift+Left pans the zoom window one percentage point earlier. Near 0 it
                        // stops at 0 and keeps the window width.
                        if (zoomStart >= 1)
                        {
                            zoomStart -= 1;
                            zoomEnd -= 1;
                        }
                        else
                            if (zoomStart > 0)
                            {
                                zoomEnd -= zoomStart;
                                zoomStart = 0;
                            }
                        Invalidate();
                        return true;

                    case Keys.Right:
                        // Shift+Right pans one point later, stopping at 100 and keeping the window
                        // width.
                        if (zoomEnd <= 99)
                        {
                            zoomStart += 1;
                            zoomEnd += 1;
                        }
                        else
                            if (zoomEnd < 100)
                            {
                                zoomStart += 100 - zoomEnd;
                                zoomEnd = 100;
                            }
                        Invalidate();
                        return true;

                }
                return base.IsInputKey(keyData);
            }
            else if (control == Keys.Control)
            {
                key = keyData & Keys.KeyCode;
                switch (key)
                {
                    case Keys.Left:
                        // Control+arrow moves the cursor by one sample (0.01), clamped to the
                        // visible window.
                        timeCurrent -= timeDivisionMin;
                        if (timeCurrent < xScaleStartTime)
                            timeCurrent = xScaleStartTime;
                        Invalidate();
                        return true;

                    case Keys.Right:
                        timeCurrent += timeDivisionMin;
                        if (timeCurrent > xScaleEndTime)
                            timeCurrent = xScaleEndTime;
                        Invalidate();
                        return true;

                    // Up and Down are claimed as input keys but do nothing.
                    case Keys.Up:
                        return true;
                    case Keys.Down:
                        return true;
                }
                return base.IsInputKey(keyData);
            }


            key = keyData & Keys.KeyCode;
            switch (key)
            {
                // Return repaints. Escape, Up, Down, Page Up and Page Down are claimed as input
                // keys but do nothing.
                case Keys.Return:
                    Invalidate();
                    return true;
                case Keys.Escape:
                    return true;
                // An unmodified arrow moves the cursor by ten samples (0.1), clamped to the
                // visible window.
                case Keys.Left:
                    timeCurrent -= timeDivisionMin * 10;
                    if (timeCurrent < xScaleStartTime)
                        timeCurrent = xScaleStartTime;
                    Invalidate();
                    return true;
                case Keys.Right:
                    timeCurrent += timeDivisionMin * 10;
                    if (timeCurrent > xScaleEndTime)
                        timeCurrent = xScaleEndTime;
                    Invalidate();
                    return true;
                case Keys.Up:
                    return true;
                case Keys.Down:
                    return true;
                case Keys.Prior:
                    return true;
                case Keys.Next:
                    return true;
                case Keys.Home:
                    GoToRunStartPosition();
                    return true;
                case Keys.End:
                    GoToRunEndPosition();
                    return true;
                case Keys.G:
                    GroupAllCharts();
                    return true;
                case Keys.I:
                    ZoomIn();
                    return true;
                case Keys.O:
                    ZoomOut();
                    return true;

            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Puts the cursor on the run start, which is always time 0. If that is outside the window,
        /// only the nearer zoom edge is stretched to include it. For example, with 0 at 16.7
        /// percent and a window of 30..60, zoomStart becomes 16.7.
        /// </summary>
        private void GoToRunStartPosition()
        {
            timeCurrent = 0;
            decimal cc = ((timeCurrent - timeMin) / (timeMax - timeMin)) * 100;
            if (cc < zoomStart)
                zoomStart = cc;
            if (cc > zoomEnd)
                zoomEnd = cc;
            Invalidate();
        }

        private void GoToRunEndPosition()
        {
            // Does nothing until a run end has been set.
            if (timeRunEnd > 0)
            {
                timeCurrent = timeRunEnd;
                decimal cc = ((timeCurrent - timeMin) / (timeMax - timeMin)) * 100;
                if (cc < zoomStart)
                    zoomStart = cc;
                if (cc > zoomEnd)
                    zoomEnd = cc;
                Invalidate();
            }
        }

        private void GroupAllCharts()
        {
            if (groupAllCharts)
            {
                groupAllCharts = false;
                // Keeps the menu check mark in step with the mode.
                toolStripMenuItemGroupAllCharts.Checked = false;
            }
            else
            {
                groupAllCharts = true;
                toolStripMenuItemGroupAllCharts.Checked = true;
            }
            // Cancels any pending rubber band, because its rectangle was sized for the previous
            // layout.
            zoomSelectActive = false;
            Invalidate();
        }
        #endregion

        #region Context Menu Events
        private void toolStripMenuItemProperties_Click(object sender, EventArgs e)
        {
            // The dialog receives the live chart list, so its edits apply directly. The control
            // repaints once the modal dialog closes.
            DialogForm dialogForm = new DialogForm();
            dialogForm.Charts = charts;
            dialogForm.ShowDialog(this);
            Invalidate();
        }

        private void toolStripMenuItemSetZeroPoint_Click(object sender, EventArgs e)
        {
            SetRunStartPoint(timeCurrent);
        }

        /// <summary>
        /// Makes startPoint the new time 0 by shifting the full range left while keeping its span,
        /// then raises StartTimeChange.
        /// </summary>
        private void SetRunStartPoint(decimal startPoint)
        {
            // startPoint is run-relative, so adding the current offset gives the absolute data
            // time. For example, setting 3 after an earlier start of 5 gives 8.
            startPoint += timeRunStart;
            // First restores the range to start at 0, so the shift below is always measured from
            // the start of the data.
            ClearRunPoints();
            decimal t;
            t = (timeMax - timeMin);
            // For example, with range 0..30 and startPoint 5, the result is −5..25. The data index
            // (t − timeMin) × 100 still reaches the same samples.
            timeMin = (timeMin == 0) ? 0 - startPoint : timeMin - startPoint;
            timeMax = timeMin + t;
            timeRunStart = startPoint;
            timeCurrent = 0;
            timeRunEnd = 0;
            OnStartTimeChange();
            Invalidate();
        }

        private void toolStripMenuItemSetEndPoint_Click(object sender, EventArgs e)
        {
            SetRunEndPoint(timeCurrent);
        }

        private void SetRunEndPoint(decimal endPoint)
        {
            // Only positive end times are stored. A zero or negative value just repaints.
            if (endPoint > 0)
            {
                timeRunEnd = endPoint;
            }
            Invalidate();
        }

        //clear both start and the end point
        private void toolStripMenuItemClearRunPoints_Click(object sender, EventArgs e)
        {
            ClearRunPoints();
        }

        //clear both start and the end point
        private void ClearRunPoints()
        {
            decimal t;
            t = (timeMax - timeMin);
            timeMin = 0;
            timeMax = t;
            timeRunEnd = 0;
            timeRunStart = 0;
            timeCurrent = 0;
            Refresh();
        }

        private void toolStripMenuItemGoToStartPosition_Click(object sender, EventArgs e)
        {
            GoToRunStartPosition();
        }

        private void toolStripMenuItemGoToEndPosition_Click(object sender, EventArgs e)
        {
            GoToRunEndPosition();
        }


        private void toolStripMenuItemGroupAllCharts_Click(object sender, EventArgs e)
        {
            GroupAllCharts();
        }
        #endregion


        /// <summary>
        /// All three smoothing items act on the chart whose title was last selected by a click. The
        /// rates passed to SmoothData are .75 here, .5 for Medium and .25 for Aggressive.
        /// </summary>
        private void mildToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selected index can be out of range after the chart list has been replaced, so
            // the click is ignored in that case.
            if (indexSelectedTitle >= charts.Count)
                return;
            ChartData tempChart = (ChartData)charts[indexSelectedTitle];
            SmoothData(tempChart.DataArray, .75M);
            Invalidate();
        }

        private void mediumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (indexSelectedTitle >= charts.Count)
                return;
            ChartData tempChart = (ChartData)charts[indexSelectedTitle];
            SmoothData(tempChart.DataArray, .5M);
            Invalidate();
        }

        private void agressiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (indexSelectedTitle >= charts.Count)
                return;
            ChartData tempChart = (ChartData)charts[indexSelectedTitle];
            SmoothData(tempChart.DataArray, .25M);
            Invalidate();
        }

        #region Paint
        protected override void OnResize(EventArgs e)
        {
            // Every rectangle depends on the control's size, so any resize forces a full redraw.
            Invalidate();
            base.OnResize(e);
        }

        /// <summary>
        /// Lays out the header strip, y-scale column, chart area, x-scale strip and zoom strip, and
        /// stacks the enabled charts. It then derives the visible window and draws the scales,
        /// data, titles and cursor. The hit areas used by the mouse handlers are set as a side
        /// effect.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int heightYscale;
            bool indexSelectedTitleFound;

            base.OnPaint(e);

            Graphics gr = e.Graphics;
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

            // Measured only once because the scale font does not change after construction.
            if (sizeYscale.Width == 0)
            {
                sizeYscale = gr.MeasureString("000000", fontScale);
                widthYscale = (int)sizeYscale.Width + 8;
                heightXscale = (int)sizeYscale.Height + 8;
            }

            // Sizes and places the control from the Location percentages. For example, a 1000×600
            // parent gives position 0,0 and size 1000×540. A size change here raises OnResize and
            // so another paint.
            if (Dock != DockStyle.Fill)
            {
                decimal X, Y, X2, Y2;
                X = this.Parent.ClientSize.Width;
                Y = this.Parent.ClientSize.Height;
                X *= (LocationLeft / 100);
                Y *= (LocationTop / 100);
                this.Location = new Point((int)X, (int)Y);

                X2 = this.Parent.ClientSize.Width;
                Y2 = this.Parent.ClientSize.Height;
                X2 *= ((LocationRight - LocationLeft) / 100);
                if (X2 > this.Parent.ClientSize.Width)
                    X2 = this.Parent.ClientSize.Width;
                Y2 *= ((LocationBottom - LocationTop) / 100);
                if (Y2 > this.Parent.ClientSize.Height)
                    Y2 = this.Parent.ClientSize.Height;
                this.Size = new System.Drawing.Size((int)X2, (int)Y2);
            }

            Rectangle newClientRectangle = ClientRectangle;
            // Leaves room for the 2-pixel border pen on the right and bottom.
            newClientRectangle.Width -= borderWidth;
            newClientRectangle.Height -= borderWidth;
            gr.FillRectangle(brushBackground, newClientRectangle);
            gr.DrawRectangle(penBackground, newClientRectangle);

            // With no charts only a message is drawn, and every layout rectangle and hit area
            // keeps its previous value.
            if (charts.Count == 0)
            {
                DrawNoData(gr);
                return;
            }

            // Moves inside the border on all sides before laying out the strips.
            newClientRectangle.X += borderWidth;
            newClientRectangle.Y += borderWidth;
            newClientRectangle.Width -= borderWidth * 2;
            newClientRectangle.Height -= borderWidth * 2;

            heightYscale = newClientRectangle.Height;
            rectZoomArea = new Rectangle(newClientRectangle.X + widthYscale,
                                        newClientRectangle.Height - ZoomAreaHeight,
                                        newClientRectangle.Width - widthYscale, ZoomAreaHeight);

            // Subtracts 35 pixels, one more than ZoomAreaHeight, for the zoom strip.
            heightYscale -= 35;
            rectXscaleArea = new Rectangle(newClientRectangle.X,
                                        rectZoomArea.Y - heightXscale,
                                        newClientRectangle.Width, heightXscale);

            heightYscale -= rectXscaleArea.Height + 1;
            rectChartTop = new Rectangle(rectZoomArea.X, newClientRectangle.Y,
                                        rectZoomArea.Width, ChartTopHeight);

            heightYscale -= ChartTopHeight;
            Rectangle rectYscale = new Rectangle(rectXscaleArea.X, rectChartTop.Y + ChartTopHeight,
                                        widthYscale, heightYscale);
            rectYscaleArea = new Rectangle(rectYscale.Location, rectYscale.Size);

            // The chart area shares its X and Width with the header strip, which were taken from
            // the zoom strip. The zoom-strip handlers rely on this.
            Rectangle rectChart = new Rectangle(rectChartTop.X, rectYscale.Y,
                                        rectChartTop.Width, rectYscale.Height);
            Rectangle rectTmp;
            rectTmp = new Rectangle(rectChart.X, rectChart.Y, rectChart.Width, rectChart.Height);
            rectChartArea = new Rectangle(rectChart.Location, rectChart.Size);

            decimal Yh = 0;
            int indexForLast = 0;
            indexSelectedTitleFound = false;
            foreach (ChartData chart in charts)
            {
                if (chart.Enabled)
                {
                    // A chart is disabled only when the enabled heights above it already exceed
                    // 100 percent.
                    if (Yh > 100)
                    {
                        chart.Enabled = false;
                        continue;
                    }
                    Yh += chart.Height;
                    // Each chart takes its percentage of the area minus one pixel, and the next
                    // chart starts two pixels lower. For example, 33 percent of 400 pixels gives
                    // 131 pixels.
                    rectChart.Height = (int)((decimal)rectTmp.Height * (chart.Height / 100)) - 1;
                    chart.RectangleChart = rectChart;
                    rectYscale.Height = rectChart.Height;
                    chart.RectangleYscale = rectYscale;
                    rectChart.Y = rectChart.Y + rectChart.Height + 2;
                    rectYscale.Y = rectChart.Y;
                    // A 3-pixel strip straddling the gap below the chart serves as the drag region
                    // for that boundary. Grouped mode has no boundaries, so the strip is empty
                    // there.
                    Rectangle rectHitRegion = new Rectangle(rectChart.X, rectChart.Y - 2,
                                        rectChart.Width, 3);
                    if (groupAllCharts)
                        chart.RectangleResizeHitRegion = new Rectangle(0, 0, 0, 0);
                    else
                        chart.RectangleResizeHitRegion = rectHitRegion;
                    // Ends as the Index of the last enabled chart, or 0 when none is enabled.
                    indexForLast = chart.Index;
                    if (chart.Index == indexSelectedTitle)
                        indexSelectedTitleFound = true;
                }
                else
                {
                    chart.RectangleResizeHitRegion = new Rectangle(0, 0, 0, 0);
                }
            }
            if (!indexSelectedTitleFound)
                indexSelectedTitle = 0;

            ChartData lastChart = (ChartData)charts[indexForLast];
            // The last enabled chart has no enabled chart below it to trade height with.
            lastChart.RectangleResizeHitRegion = new Rectangle(0, 0, 0, 0);

            Rectangle lastRectChart = lastChart.RectangleChart;
            // Stretches the last chart to the bottom of the chart area, absorbing the pixels lost
            // to rounding and gaps.
            lastRectChart.Height = (rectTmp.Y + rectTmp.Height) - lastRectChart.Y;
            // Any shortfall below 100 percent is stored back into the last chart's Height, so the
            // stored heights add up to 100 again. With no chart enabled no height changes.
            if (Yh < 100 && lastChart.Enabled)
                lastChart.Height += (100 - Yh);
            lastChart.RectangleChart = lastRectChart;

            Rectangle lastrectYscale = lastChart.RectangleYscale;
            lastrectYscale.Height = (rectTmp.Y + rectTmp.Height) - lastrectYscale.Y;
            lastChart.RectangleYscale = lastrectYscale;
            charts[indexForLast] = lastChart;

            // Keeps the zoom window ordered before it is turned into times.
            if (zoomStart > zoomEnd)
                zoomStart = zoomEnd - .1M;
            // For example, range −5..25 with zoom 20..60 gives a visible window of 1..13. It is
            // rounded, and always at least 0.01 wide.
            xScaleStartTime = ((timeMax - timeMin) * (zoomStart / 100) + timeMin);
            xScaleEndTime = ((timeMax - timeMin) * (zoomEnd / 100) + timeMin);
            xScaleStartTime = Math.Round(xScaleStartTime, xScaleDecimalPlaces);
            xScaleEndTime = Math.Round(xScaleEndTime, xScaleDecimalPlaces);
            if (xScaleEndTime <= xScaleStartTime)
                xScaleEndTime = xScaleStartTime + .01M;

            // Has to run before DrawChartXscale, because it sets the tick spacing and lenghtScaleX
            // that the scale uses.
            CalcXscaleDimensions(gr);

            gr.FillRectangle(brushChartFrame, rectChartTop);
            gr.FillRectangle(brushChartFrame, rectXscaleArea);
            gr.FillRectangle(brushChartFrame, rectYscaleArea);
            // The zoom box and x-scale also paint the run band and rubber band, so they come
            // before the data lines and sit underneath them.
            DrawZoomBox(gr);
            DrawChartXscale(gr);

            // Grouped mode draws one frame and only the selected chart's y-scale. Each chart's
            // data then spans the whole area.
            if (groupAllCharts)
            {
                titlePosYscale = 0;

                rectTmp = new Rectangle(rectChartArea.Location, rectChartArea.Size);
                gr.DrawRectangle(penBlack, rectTmp);
                rectTmp = new Rectangle(rectYscaleArea.Location, rectYscaleArea.Size);
                gr.DrawRectangle(penRed, rectTmp);

                if (indexSelectedTitle >= 0 && indexSelectedTitle < charts.Count)
                {
                    ChartData chart = (ChartData)charts[indexSelectedTitle];
                    DrawChartYscaleGrouped(gr, chart);
                }
            }

            // Data lines are drawn without antialiasing.
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            foreach (ChartData chart in charts)
            {
                if (groupAllCharts)
                {
                    if (chart.Enabled)
                        DrawChartYscaleGroupedData(gr, chart);
                }
                else
                {
                    if (chart.Enabled)
                    {
                        rectTmp = new Rectangle(chart.RectangleChart.Location, chart.RectangleChart.Size);
                        gr.DrawRectangle(penBlack, rectTmp);
                        rectTmp = new Rectangle(chart.RectangleYscale.Location, chart.RectangleYscale.Size);
                        gr.DrawRectangle(penRed, rectTmp);
                        DrawChartYscale(gr, chart);
                    }
                }
            }

            // Titles are drawn after all data so that they sit on top of the lines.
            foreach (ChartData chart in charts)
            {
                if (groupAllCharts)
                {
                    if (chart.Enabled)
                    {
                        DrawChartTitleGrouped(gr, chart);
                    }
                }
                else
                {
                    if (chart.Enabled)
                    {
                        DrawChartTitle(gr, chart);
                    }
                }
            }
            // The cursor is drawn last so it stays visible. It also writes the current chart
            // values into the header through the titles drawn above.
            DrawCursor(gr);
        }

        /// <summary>
        /// Chooses the x tick spacing so that major ticks, ten minor steps apart, are at least 1.5
        /// label widths apart.
        /// </summary>
        private void CalcXscaleDimensions(Graphics gr)
        {
            System.Drawing.Font drawFont;
            SizeF drawTextSize;
            decimal drawMinJump;

            drawFont = new Font(Font.FontFamily, 6);
            drawTextSize = gr.MeasureString("00.00", drawFont);
            drawFont.Dispose();
            drawMinJump = (decimal)drawTextSize.Width * 1.5M;

            lenghtScaleX = (decimal)rectChartArea.Width;
            xValueIncMinor = .001M;
            xValueIncMagor = .01M;
            // Starts with minor ticks every 0.001 time units. For example, a 10-unit window on 500
            // pixels gives 10000 divisions and 0.05 pixels per minor tick.
            decimal divs = ((xScaleEndTime - xScaleStartTime) / xValueIncMinor);

            xIncMinor = lenghtScaleX / divs;
            int magorDivsFactor = 0;
            // Each pass applies the next factor. With a minimum jump of 30 pixels in that example,
            // the major spacing goes 0.1 (5 px), 0.5 (25 px), then 1 (50 px) and stops, giving 10
            // major divisions with minor ticks every 0.1.
            while ((xIncMinor * 10) < drawMinJump)
            {
                divs /= timeDivisionAdjust[magorDivsFactor];
                xValueIncMagor *= timeDivisionAdjust[magorDivsFactor];
                xIncMinor = lenghtScaleX / divs;
                magorDivsFactor++;
                // After all seven factors the spacing stays at 20 units, whatever the width.
                if (magorDivsFactor >= timeDivisionAdjust.Length)
                    break;
            }
            numberOfDivisionsMagor = (int)divs / 10;
            xIncMagor = xIncMinor * 10;
            numberOfDivisionsMinor = 10;
            xValueIncMinor = xValueIncMagor / 10;
        }

        /// <summary>
        /// Creates and disposes a temporary pen on each call.
        /// </summary>
        private void DrawRectangle(Graphics gr, Color c, decimal width, Rectangle rc)
        {
            Pen pen = new Pen(c, (float)width);
            gr.DrawRectangle(pen, rc);
            pen.Dispose();
        }

        private void DrawRectangleFill(Graphics gr, Color colorBorder, Color colorFill, decimal width, Rectangle rc)
        {
            SolidBrush myBrush = new SolidBrush(colorFill);
            System.Drawing.Pen myPen = new System.Drawing.Pen(colorBorder, (float)width);
            gr.FillRectangle(myBrush, rc);
            gr.DrawRectangle(myPen, rc);
            myBrush.Dispose();
            myPen.Dispose();
        }

        /// <summary>
        /// Builds a closed outline from four edges and four quarter-circle corners of the given
        /// radius, clockwise from the top-left. It fills the outline with the body colour and
        /// strokes it with the border colour.
        /// </summary>
        private void DrawRoundedRectange(Graphics gr, Color border, Color body, int lineWidth, Rectangle rect, int radius)
        {
            System.Drawing.Drawing2D.GraphicsPath rectanglePath = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Pen pen = new Pen(border, lineWidth);
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(body);

            int x = rect.X;
            int y = rect.Y;
            int width = rect.Width;
            int height = rect.Height;

            rectanglePath.AddLine(x + radius, y, x + width - (radius * 2), y);

            rectanglePath.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2,
                                                270, 90);
            rectanglePath.AddLine(x + width, y + radius, x + width, y + height - (radius * 2));

            rectanglePath.AddArc(x + width - (radius * 2), y + height - (radius * 2),
                                            radius * 2, radius * 2, 0, 90);

            rectanglePath.AddLine(x + width - (radius * 2), y + height,
                                            x + radius, y + height);

            rectanglePath.AddArc(x, y + height - (radius * 2),
                                 radius * 2, radius * 2, 90, 90);

            rectanglePath.AddLine(x, y + height - (radius * 2), x, y + radius);

            rectanglePath.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            rectanglePath.CloseFigure();

            gr.FillPath(brush, rectanglePath);
            gr.DrawPath(pen, rectanglePath);

            rectanglePath.Dispose();
            pen.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Draws the cursor in the zoom strip and in the chart area, the run start and run end
        /// lines, and the header text. It also sets both cursor grab areas.
        /// </summary>
        private void DrawCursor(Graphics gr)
        {
            Pen pen = new Pen(Color.Black, 1);
            SolidBrush brush = new SolidBrush(Color.Black);
            System.Drawing.Font Font2 = new Font(Font.FontFamily, 10);

            // The zoom-strip cursor is placed over the full range, so it stays visible even when
            // the cursor is outside the zoom window.
            decimal cc = (timeCurrent - timeMin) / (timeMax - timeMin);
            decimal w = (decimal)rectZoomArea.Width;
            decimal x = w * cc + rectZoomArea.X;
            int y = rectZoomArea.Y + 2;

            gr.FillRectangle(brushCursor, new Rectangle((int)x, y, CursorLineWidth, rectZoomArea.Height));

            cursorZoomHitArea = new Rectangle((int)x, y, CursorLineWidth, rectZoomArea.Height);
            // Inflate(2,2) widens the 1-pixel line's grab area by two pixels on each side, making
            // it 5 pixels wide.
            cursorZoomHitArea.Inflate(new System.Drawing.Size(2, 2));

            y = rectChartArea.Y;
            int height = rectChartArea.Height;

            // The run start line at time 0 is drawn only when 0 lies inside the visible window.
            if ((xScaleStartTime <= 0) && (xScaleEndTime > 0))
            {
                cc = (0 - xScaleStartTime) / (xScaleEndTime - xScaleStartTime);
                w = (decimal)rectChartArea.Width;
                x = w * cc + rectChartArea.X;
                gr.DrawLine(pen, (int)x, y, (int)x, y + height);
            }

            if (timeRunEnd >= xScaleStartTime && timeRunEnd < xScaleEndTime)
            {
                cc = (timeRunEnd - xScaleStartTime) / (xScaleEndTime - xScaleStartTime);
                w = (decimal)rectChartArea.Width;
                x = w * cc + rectChartArea.X;
                gr.DrawLine(pen, (int)x, y, (int)x, y + height);
            }

            if (timeCurrent >= xScaleStartTime && timeCurrent <= xScaleEndTime)
            {
                cc = (timeCurrent - xScaleStartTime) / (xScaleEndTime - xScaleStartTime);
                w = (decimal)rectChartArea.Width;
                x = w * cc + rectChartArea.X;

                gr.FillRectangle(brushCursor, new Rectangle((int)x, y, CursorLineWidth, height));

                cursorChartHitArea = new Rectangle((int)x, y, CursorLineWidth, height);
                cursorChartHitArea.Inflate(new System.Drawing.Size(2, 2));
            }
            else
            {
                // A cursor outside the window gets an empty grab area, so it cannot be dragged
                // from where it was last drawn.
                cursorChartHitArea = new Rectangle();
            }

            decimal tx, ty;
            tx = rectChartTop.X + 4;
            ty = rectChartTop.Y + 10;

            string drawString;
            drawString = "Current Time = ";
            drawString += timeCurrent.ToString("0.00");
            SizeF drawTextSize = gr.MeasureString(drawString, Font2);
            float xx = (float)(tx + (decimal)drawTextSize.Width) + 20;

            gr.DrawString(drawString, Font2, brush, (float)tx, (float)(ty - ((decimal)drawTextSize.Height * .5M)));

            if (timeRunEnd > 0)
            {
                drawString = "Run End Time = ";
                drawString += timeRunEnd.ToString("0.00");
                drawTextSize = gr.MeasureString(drawString, Font2);
                gr.DrawString(drawString, Font2, brush, (float)tx + xx, (float)(ty - ((decimal)drawTextSize.Height * .5M)));
            }

            pen.Dispose();
            brush.Dispose();
            Font2.Dispose();
        }

        /// <summary>
        /// Draws the run band, the zoom box with its edge grab areas, and the scroll handle. All of
        /// these rectangles are kept for hit-testing.
        /// </summary>
        private void DrawZoomBox(Graphics gr)
        {
            // Converts zoomStart and zoomEnd percentages to pixel positions across the zoom strip.
            int x1 = (int)((decimal)rectZoomArea.Width * (zoomStart / 100)) + rectZoomArea.X;
            int x2 = (int)((decimal)rectZoomArea.Width * (zoomEnd / 100)) + rectZoomArea.X - 2;
            int x = x1;
            int y = rectZoomArea.Y + 2;

            rectRunTimeHitArea = new Rectangle();
            if (timeRunEnd > 0)
            {
                decimal a;
                int tx1, tx2;

                a = (0 - timeMin) / (timeMax - timeMin);
                tx1 = (int)((decimal)rectZoomArea.Width * a) + rectZoomArea.X;
                a = (timeRunEnd - timeMin) / (timeMax - timeMin);
                tx2 = (int)((decimal)rectZoomArea.Width * a) + rectZoomArea.X;
                // The band runs from time 0 to the run end, both placed over the full range.
                rectRunTimeHitArea = new Rectangle((int)tx1, y + 2, tx2 - tx1, rectZoomArea.Height - 4);
                gr.FillRectangle(brushRunArea, rectRunTimeHitArea);
                gr.DrawRectangle(penBlack, rectRunTimeHitArea);
            }

            int width = x2 - x1;
            // A minimum width of 2 keeps the box and its grab areas present even at the tightest
            // zoom.
            if (width < 2)
                width = 2;

            int height = rectZoomArea.Height - 1;
            int nextZoomEndHitAreaX = x + width - 2;
            int nextZoomEndHitAreaY = y;

            DrawRectangle(gr, Color.LimeGreen, 2, new Rectangle(x, y, width, height));
            zoomStartHitArea = new Rectangle(x, y, ZoomBoxHitAreaWidth, height);
            // The end grab strip begins two pixels inside the box's right edge.
            zoomEndHitArea = new Rectangle(nextZoomEndHitAreaX, nextZoomEndHitAreaY, ZoomBoxHitAreaWidth, height);

            int cursorTranslationX = x + width / 2;
            int cursorX, cursorY, cursorWidth;
            cursorWidth = ScrollCursorWidth;
            // Half the handle width to the left centres the handle on the box.
            cursorX = cursorTranslationX - cursorWidth / 2;
            cursorY = rectXscaleArea.Y;

            scrollBarHitArea = new Rectangle(cursorX, cursorY, cursorWidth, rectXscaleArea.Height);
            DrawRoundedRectange(gr, Color.DarkGray, Color.White, 1, scrollBarHitArea, 3);

            cursorY = scrollBarHitArea.Y + scrollBarHitArea.Height / 2;
            // These lines outline a left-pointing triangle on the handle's left half. The lines
            // after them mirror it on the right half.
            gr.DrawLine(penScrollBarCursor, scrollBarHitArea.X, cursorY, cursorTranslationX - 4, scrollBarHitArea.Y);
            gr.DrawLine(penScrollBarCursor, scrollBarHitArea.X, cursorY, cursorTranslationX - 4, scrollBarHitArea.Y + scrollBarHitArea.Height);
            gr.DrawLine(penScrollBarCursor, cursorTranslationX - 4, scrollBarHitArea.Y, cursorTranslationX - 4, scrollBarHitArea.Y + scrollBarHitArea.Height);

            gr.DrawLine(penScrollBarCursor, scrollBarHitArea.X + scrollBarHitArea.Width, cursorY, cursorTranslationX + 4, scrollBarHitArea.Y);
            gr.DrawLine(penScrollBarCursor, scrollBarHitArea.X + scrollBarHitArea.Width, cursorY, cursorTranslationX + 4, scrollBarHitArea.Y + scrollBarHitArea.Height);
            gr.DrawLine(penScrollBarCursor, cursorTranslationX + 4, scrollBarHitArea.Y, cursorTranslationX + 4, scrollBarHitArea.Y + scrollBarHitArea.Height);

        }

        /// <summary>
        /// Draws the x-scale and the run band and rubber band beneath the data. When time 0 is
        /// visible, ticks are anchored at 0 so that 0 always gets a labelled tick.
        /// </summary>
        private void DrawChartXscale(Graphics gr)
        {
            int xScaleAreaWidth = rectChartArea.Width;
            int yy1 = rectXscaleArea.Y;
            int yy2 = rectChartArea.Y;
            decimal cc;
            decimal xx;

            decimal x = 0;
            decimal xValue = 0;

            gr.DrawLine(penHighlight, rectXscaleArea.X, rectXscaleArea.Y, rectXscaleArea.Width, rectXscaleArea.Y);

            decimal w1, w2;
            if (timeRunEnd > 0)
            {
                cc = (0 - xScaleStartTime) / (xScaleEndTime - xScaleStartTime);
                w1 = xScaleAreaWidth * cc + rectChartArea.X;
                if (w1 < (decimal)rectChartArea.X)
                    w1 = (decimal)rectChartArea.X;
                cc = (timeRunEnd - xScaleStartTime) / (xScaleEndTime - xScaleStartTime);
                w2 = xScaleAreaWidth * cc + rectChartArea.X;
                if (w2 > (rectChartArea.X + rectChartArea.Width))
                    w2 = (decimal)(rectChartArea.X + rectChartArea.Width);
                // The run band spans time 0 to the run end, clipped to the chart area's edges.
                gr.FillRectangle(brushRunArea, new Rectangle((int)w1, rectChartArea.Y, (int)(w2 - w1), rectChartArea.Height));
            }

            if (zoomSelectActive)
            {
                Rectangle r = new Rectangle(rectZoomSelectArea.Location, rectZoomSelectArea.Size);
                if (r.Width < 0)
                {
                    // Flips a band dragged leftwards so FillRectangle receives a positive width.
                    r.X += r.Width;
                    r.Width = -r.Width;
                }

                gr.FillRectangle(brushBlack, r);
            }

            cc = (0 - xScaleStartTime) / (xScaleEndTime - xScaleStartTime);
            decimal xx2 = lenghtScaleX * cc;
            int ii = 0;
            // Time 0 lies strictly inside the window, so ticks are stepped outward from 0. The
            // first loop walks left to the window start and the second walks right to the window
            // end.
            if (xx2 > 0 && xx2 < lenghtScaleX)
            {
                do
                {
                    cc = (x - xScaleStartTime) / (xScaleEndTime - xScaleStartTime);
                    xx = xScaleAreaWidth * cc + rectChartArea.X;
                    // Ticks that fall left of the chart area are skipped rather than drawn over
                    // the y-scale.
                    if (xx >= rectChartArea.X)
                    {
                        gr.DrawLine(penBlack, (int)xx, yy1, (int)xx, yy1 + 7);
                        gr.DrawLine(penGrid, (int)xx, yy1, (int)xx, yy2);
                        string drawString = x.ToString("0.00");
                        SizeF drawTextSize = gr.MeasureString(drawString, fontScale);
                        gr.DrawString(drawString, fontScale, brushBlack, (float)(int)(xx - ((decimal)drawTextSize.Width * .5M)), (float)(yy1 + 8));
                    }

                    // Minor increments
                    if (ii < numberOfDivisionsMagor)
                    {
                        xValue = x;
                        for (int jj = 0; jj < numberOfDivisionsMinor - 1; jj++)
                        {
                            xValue -= xValueIncMinor;
                            cc = (xValue - xScaleStartTime) / (xScaleEndTime - xScaleStartTime);
                            xx = xScaleAreaWidth * cc + rectChartArea.X;
                            if (xx >= rectChartArea.X)
                                gr.DrawLine(penBlack, (int)xx, yy1, (int)xx, yy1 + 4);
                        }
                    }

                    x -= xValueIncMagor;
                } while (xValue >= xScaleStartTime);


                x = 0;
                do
                {
                    cc = (x - xScaleStartTime) / (xScaleEndTime - xScaleStartTime);
                    xx = xScaleAreaWidth * cc + rectChartArea.X;
                    if (xx <= (rectChartArea.X + rectChartArea.Width))
                    {
                        gr.DrawLine(penBlack, (int)xx, yy1, (int)xx, yy1 + 7);
                        gr.DrawLine(penGrid, (int)xx, yy1, (int)xx, yy2);
                        string drawString = x.ToString("0.00");
                        SizeF drawTextSize = gr.MeasureString(drawString, fontScale);
                        gr.DrawString(drawString, fontScale, brushBlack, (float)(int)(xx - ((decimal)drawTextSize.Width * .5M)), (float)(yy1 + 8));
                    }

                    // Minor increments
                    if (ii < numberOfDivisionsMagor)
                    {
                        xValue = x;
                        for (int jj = 0; jj < numberOfDivisionsMinor - 1; jj++)
                        {
                            xValue += xValueIncMinor;
                            cc = (xValue - xScaleStartTime) / (xScaleEndTime - xScaleStartTime);
                            xx = xScaleAreaWidth * cc + rectChartArea.X;
                            if (xx <= (rectChartArea.X + rectChartArea.Width))
                                gr.DrawLine(penBlack, (int)xx, yy1, (int)xx, yy1 + 4);
                        }
                    }

                    x += xValueIncMagor;
                } while (xValue <= xScaleEndTime);
            }
            else
            {
                // Without time 0 in view, ticks start at the window start. For example, a window
                // of 2..12 with a major step of 1 is labelled 2.00 through 12.00.
                x = xScaleStartTime;
                for (ii = 0; ii <= numberOfDivisionsMagor; ii++)
                {
                    cc = (x - xScaleStartTime) / (xScaleEndTime - xScaleStartTime);
                    xx = xScaleAreaWidth * cc + rectChartArea.X;
                    // Magor divisions
                    gr.DrawLine(penBlack, (int)xx, yy1, (int)xx, yy1 + 7);
                    gr.DrawLine(penGrid, (int)xx, yy1, (int)xx, yy2);
                    string drawString = x.ToString("0.00");
                    SizeF drawTextSize = gr.MeasureString(drawString, fontScale);
                    gr.DrawString(drawString, fontScale, brushBlack, (float)(int)(xx - ((decimal)drawTextSize.Width * .5M)), (float)(yy1 + 8));


                    // Minor increments
                    if (ii < numberOfDivisionsMagor)
                    {
                        xValue = x;
                        for (int jj = 0; jj < numberOfDivisionsMinor - 1; jj++)
                        {
                            xValue += xValueIncMinor;
                            cc = (xValue - xScaleStartTime) / (xScaleEndTime - xScaleStartTime);
                            xx = xScaleAreaWidth * cc + rectChartArea.X;
                            gr.DrawLine(penBlack, (int)xx, yy1, (int)xx, yy1 + 4);
                        }
                    }

                    x += xValueIncMagor;
                }
            }
        }

        /// <summary>
        /// Draws one chart's y-scale labels and grid lines, then plots its samples across the
        /// visible window as connected line segments.
        /// </summary>
        private void DrawChartYscale(Graphics gr, ChartData chart)
        {
            Pen pen;

            int scaleIndex = 0;
            decimal ys = 0;
            int noScaleDivisions;


            pen = new Pen(chart.ColorData);
            scaleIndex = 0;

            decimal drawMinJump;

            // One division per ValueDivisor step, halved until the spacing clears 1.5 label
            // heights. For example, 0..100 with divisor 10 and 200 pixels gives 200/11 = 18
            // pixels, which passes an 18-pixel minimum.
            noScaleDivisions = (int)((chart.ValueMax - chart.ValueMin) / chart.ValueDivisor);

            SizeF drawTextSize = gr.MeasureString("00.00", fontScale);
            drawMinJump = (decimal)drawTextSize.Height * 1.5M;
            while (noScaleDivisions >= 1)
            {
                ys = (chart.RectangleChart.Height / (noScaleDivisions + 1));

                if (ys >= drawMinJump)
                {
                    break;
                }
                noScaleDivisions /= 2;
            }
            if (noScaleDivisions < 1)
                noScaleDivisions = 1;
            // yy1 is the usable plot height, with half a division of margin above ValueMax and
            // below ValueMin.
            decimal yy1 = chart.RectangleYscale.Height - ys;

            decimal yDrawAreaStart1, yStart, yIncrement;
            int yDrawAreaStart2, yEnd;

            yDrawAreaStart2 = chart.RectangleYscale.X + chart.RectangleYscale.Width;
            yEnd = chart.RectangleChart.X + chart.RectangleChart.Width;

            yStart = chart.ValueMin;
            yIncrement = (chart.ValueMax - chart.ValueMin) / (decimal)noScaleDivisions;
            decimal offset = 0;
            for (scaleIndex = 0; scaleIndex <= noScaleDivisions; scaleIndex++)
            {
                // Values are measured from ValueMin, so the ratio maps
                // ValueMin to the bottom and ValueMax to the top.
                offset = yStart - chart.ValueMin;

                decimal yRatio = offset / (chart.ValueMax - chart.ValueMin);
                yDrawAreaStart1 = yy1 - (yy1 * yRatio) + chart.RectangleChart.Y + ys / 2;

                gr.DrawLine(penBlack, new Point(yDrawAreaStart2, (int)yDrawAreaStart1), new Point(yDrawAreaStart2 - 8, (int)yDrawAreaStart1));
                gr.DrawLine(penGrid, new Point(yDrawAreaStart2, (int)yDrawAreaStart1), new Point(yEnd, (int)yDrawAreaStart1));

                string drawString;
                drawString = yStart.ToString(chart.FormatString);
                drawTextSize = gr.MeasureString(drawString, fontScale);
                gr.DrawString(drawString, fontScale, brushBlack, (float)(int)(yDrawAreaStart2 - 10 - (int)drawTextSize.Width), (float)(int)(yDrawAreaStart1 - (decimal)drawTextSize.Height * .5M));
                yStart += yIncrement;
            }

            // Get Time scale length.
            decimal xx;
            decimal W1, H1;
            decimal W2;
            decimal xValue, yy2;
            decimal yScaleAreaHeight;
            Boolean flag;
            int iEnd;
            decimal xStart;

            // W1 is the pixel width of one 0.01 sample step in the visible window.
            W1 = rectChartArea.Width;
            W1 /= ((xScaleEndTime - xScaleStartTime) / timeDivisionMin);
            W2 = (decimal)rectChartArea.X;
            H1 = yy1 / (chart.ValueMax - chart.ValueMin);
            yScaleAreaHeight = yy1 + chart.RectangleChart.Y + ys / 2;
            xx = 0;
            xValue = 0;
            yy2 = 0;
            flag = false;
            // Sample indices follow (t − timeMin) × 100. For example, range −5..25 with window
            // 1..13 reads samples 600 through 1800.
            iEnd = (int)((xScaleEndTime - timeMin) * 100);
            xStart = xScaleStartTime;
            for (int ii = (int)((xScaleStartTime - timeMin) * 100); ii <= iEnd; ii++)
            {
                decimal tempDecimal;
                // Samples outside the data array are plotted as 0.
                if (ii >= 0 && ii < chart.DataArray.Count)
                {
                    tempDecimal = (decimal)(float)chart.DataArray[ii];
                }
                else
                    tempDecimal = 0;
                // Equality with timeCurrent works because both are on the same 0.01 grid. The
                // cursor's sample becomes the value shown in the title, and it is left unchanged
                // when the cursor is out of view.
                if (xStart == timeCurrent)
                    chart.Value = tempDecimal;

                tempDecimal = tempDecimal - chart.ValueMin;
                xx = yScaleAreaHeight - (tempDecimal * H1);
                // The first sample only records a starting point. Each later sample draws a
                // segment from the previous one.
                if (flag)
                {
                    gr.DrawLine(pen, (int)xValue, (int)yy2, (int)W2, (int)xx);
                    xValue = W2;
                    yy2 = (int)xx;
                }
                else
                {
                    flag = true;
                    xValue = W2;
                    yy2 = (int)xx;
                }

                if (xStart == timeCurrent)
                    gr.DrawLine(penCursor, (int)(W2 - 4), (int)xx, (int)(W2 + 8), (int)xx);

                xStart += timeDivisionMin;
                W2 += W1;
            }
            pen.Dispose();
        }

        /// <summary>
        /// Draws the selected chart's y-scale over the whole shared chart area in grouped mode. It
        /// uses the same division choice as DrawChartYscale, but labels are whole numbers.
        /// </summary>
        private void DrawChartYscaleGrouped(Graphics gr, ChartData chart)
        {
            int scaleIndex = 0;
            decimal ys = 0;
            int noScaleDivisions;
            noScaleDivisions = (int)((chart.ValueMax - chart.ValueMin) / chart.ValueDivisor);
            SizeF drawTextSize = gr.MeasureString("00.00", fontScale);
            decimal drawMinJump;
            drawMinJump = (decimal)drawTextSize.Height * 1.5M;
            while (noScaleDivisions >= 1)
            {
                ys = (rectChartArea.Height / (noScaleDivisions + 1));
                if (ys >= drawMinJump)
                {
                    break;
                }
                noScaleDivisions /= 2;
            }
            if (noScaleDivisions < 1)
                noScaleDivisions = 1;
            decimal yy1 = rectChartArea.Height - ys;

            int yDrawAreaStart2, yEnd;
            yDrawAreaStart2 = rectYscaleArea.X + rectYscaleArea.Width;
            yEnd = rectChartArea.X + rectChartArea.Width;

            decimal yStart = chart.ValueMin;
            decimal yIncrement = (chart.ValueMax - chart.ValueMin) / (decimal)noScaleDivisions;
            decimal yDrawAreaStart1;
            decimal offset = 0;
            for (scaleIndex = 0; scaleIndex <= noScaleDivisions; scaleIndex++)
            {
                offset = yStart - chart.ValueMin;
                decimal yRatio = offset / (chart.ValueMax - chart.ValueMin);
                yDrawAreaStart1 = yy1 - yy1 * yRatio + rectChartArea.Y + ys / 2;
                gr.DrawLine(penBlack, new Point(yDrawAreaStart2, (int)yDrawAreaStart1), new Point(yDrawAreaStart2 - 8, (int)yDrawAreaStart1));
                gr.DrawLine(penGrid, new Point(yDrawAreaStart2, (int)yDrawAreaStart1), new Point(yEnd, (int)yDrawAreaStart1));

                string drawString = yStart.ToString("##0");
                drawTextSize = gr.MeasureString(drawString, fontScale);
                gr.DrawString(drawString, fontScale, brushBlack, (float)(int)(yDrawAreaStart2 - 10 - (int)drawTextSize.Width), (float)(int)(yDrawAreaStart1 - (decimal)drawTextSize.Height * .5M));
                yStart += yIncrement;
            }
        }

        /// <summary>
        /// Plots one chart across the whole shared area in grouped mode, scaled by that chart's own
        /// ValueMin and ValueMax, with the same sample indexing and cursor handling as
        /// DrawChartYscale.
        /// </summary>
        private void DrawChartYscaleGroupedData(Graphics gr, ChartData chart)
        {
            Pen pen = new Pen(chart.ColorData);
            decimal ys = 0;
            int noScaleDivisions = (int)((chart.ValueMax - chart.ValueMin) / chart.ValueDivisor);

            SizeF drawTextSize = gr.MeasureString("00.00", fontScale);
            decimal drawMinJump;
            drawMinJump = (decimal)drawTextSize.Height * 1.5M;
            while (noScaleDivisions >= 1)
            {
                ys = (rectChartArea.Height / (noScaleDivisions + 1));
                if (ys >= drawMinJump)
                {
                    break;
                }
                noScaleDivisions /= 2;
            }
            if (noScaleDivisions < 1)
                noScaleDivisions = 1;
            decimal yy1 = rectChartArea.Height - ys;

            decimal W1, H1;
            decimal W2;
            decimal xx;
            decimal xValue, yy2;
            decimal yDrawAreaStart1;
            Boolean flag;
            int iEnd;
            decimal xStart;

            W1 = rectChartArea.Width;
            W1 /= ((xScaleEndTime - xScaleStartTime) / timeDivisionMin);
            W2 = (decimal)rectChartArea.X;
            H1 = yy1 / (chart.ValueMax - chart.ValueMin);
            yDrawAreaStart1 = yy1 + rectChartArea.Y + ys / 2;
            xx = 0;
            xValue = 0;
            yy2 = 0;
            flag = false;
            iEnd = (int)((xScaleEndTime - timeMin) * 100);
            xStart = xScaleStartTime;
            for (int ii = (int)((xScaleStartTime - timeMin) * 100); ii <= iEnd; ii++)
            {
                decimal tempDecimal;
                if (ii >= 0 && ii < chart.DataArray.Count)
                {
                    tempDecimal = (decimal)(float)chart.DataArray[ii];
                }
                else
                    tempDecimal = 0;

                if (xStart == timeCurrent)
                    chart.Value = tempDecimal;

                tempDecimal = tempDecimal - chart.ValueMin;

                xx = yDrawAreaStart1 - (tempDecimal * H1);

                if (flag)
                {
                    gr.DrawLine(pen, (int)xValue, (int)yy2, (int)W2, (int)xx);
                    xValue = W2;
                    yy2 = (int)xx;
                }
                else
                {
                    flag = true;
                    xValue = W2;
                    yy2 = (int)xx;
                }


                if (xStart == timeCurrent)
                    gr.DrawLine(penCursor, (int)(W2 - 4), (int)xx, (int)(W2 + 8), (int)xx);

                xStart += timeDivisionMin;
                W2 += W1;
            }
            pen.Dispose();
        }

        /// <summary>
        /// Writes "title = value" at the chart's top-left corner. The text size sets the title hit
        /// region, and the selected chart is shown as white text on black.
        /// </summary>
        private void DrawChartTitle(Graphics gr, ChartData chart)
        {
            string drawString;

            decimal tempDecimal = chart.Value;
            drawString = tempDecimal.ToString(chart.FormatString);
            string s1 = chart.Title;
            s1 += " = " + drawString;
            SizeF drawTextSize = gr.MeasureString(s1, fontData);

            chart.RectangleTitleHitRegion = new Rectangle(chart.RectangleChart.X + 1, chart.RectangleChart.Y + 1,
                                      (int)drawTextSize.Width + 4, (int)drawTextSize.Height + 4);
            if (chart.Index == indexSelectedTitle)
            {
                DrawRectangleFill(gr, Color.Black, Color.Black, 1, chart.RectangleTitleHitRegion);
                SolidBrush myBrush = new System.Drawing.SolidBrush(Color.White);
                gr.DrawString(s1, fontData, myBrush, chart.RectangleChart.X + 2, chart.RectangleChart.Y + 2);
                myBrush.Dispose();
            }
            else
            {
                DrawRectangleFill(gr, Color.White, Color.White, 1, chart.RectangleTitleHitRegion);
                SolidBrush myBrush = new System.Drawing.SolidBrush(chart.ColorData);
                gr.DrawString(s1, fontData, myBrush, chart.RectangleChart.X + 2, chart.RectangleChart.Y + 2);
                myBrush.Dispose();
            }
        }

        /// <summary>
        /// Stacks the titles downward from the top of the shared area. Each one advances
        /// titlePosYscale by its text height plus 4 pixels, so the titles do not overlap.
        /// </summary>
        private void DrawChartTitleGrouped(Graphics gr, ChartData chart)
        {
            string drawString;

            decimal tempDecimal = chart.Value;
            drawString = tempDecimal.ToString(chart.FormatString);
            string s1 = chart.Title;
            s1 += " = " + drawString;
            SizeF drawTextSize = gr.MeasureString(s1, fontData);

            chart.RectangleTitleHitRegion = new Rectangle(chart.RectangleChart.X + 1, rectChartArea.Y + 1 + (int)titlePosYscale,
                                      (int)drawTextSize.Width + 4, (int)drawTextSize.Height + 4);
            titlePosYscale += (decimal)drawTextSize.Height + 4;
            if (chart.Index == indexSelectedTitle)
            {
                DrawRectangleFill(gr, Color.Black, Color.Black, 1, chart.RectangleTitleHitRegion);
                SolidBrush myBrush = new System.Drawing.SolidBrush(Color.White);
                gr.DrawString(s1, fontData, myBrush, chart.RectangleChart.X + 2, chart.RectangleTitleHitRegion.Y + 2);
                myBrush.Dispose();
            }
            else
            {
                DrawRectangleFill(gr, Color.White, Color.White, 1, chart.RectangleTitleHitRegion);
                SolidBrush myBrush = new System.Drawing.SolidBrush(chart.ColorData);
                gr.DrawString(s1, fontData, myBrush, chart.RectangleChart.X + 2, chart.RectangleTitleHitRegion.Y + 2);
                myBrush.Dispose();
            }
        }

        /// <summary>
        /// Centres a 12-point message in the control using its ForeColor. It is used only when
        /// there are no charts.
        /// </summary>
        private void DrawNoData(Graphics gr)
        {
            const string drawString = "No Data to Display.";
            SolidBrush myBrush = new System.Drawing.SolidBrush(ForeColor);
            System.Drawing.Font Font2 = new Font(Font.FontFamily, 12);
            Rectangle r = new Rectangle(0, 0, Width, Height);
            decimal x, y;
            x = r.Width;
            y = r.Height;
            x *= .5M;
            y *= .5M;

            PointF myPoint = new PointF((float)x, (float)y);
            SizeF drawTextSize = gr.MeasureString(drawString, Font2);
            gr.DrawString(drawString, Font2, myBrush, (float)(int)(myPoint.X - (float)drawTextSize.Width * .5F), (float)(int)(myPoint.Y - drawTextSize.Height * .5F));
            myBrush.Dispose();
            Font2.Dispose();
        }
        #endregion
    }
}
