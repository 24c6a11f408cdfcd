/*
 * Implements a Windows Forms control that draws an editable line graph of decimal points, with
 * mouse, keyboard and menu editing, zoom, pan and undo. OnPaint places the control inside its
 * parent and rebuilds per-paint tables: pixel coordinates and values for each X and Y edit step,
 * one hit rectangle per point, and hit rectangles for the interpolated steps between points. Input
 * handlers read those tables, so they act on the last paint's layout. They then change arrayData,
 * the highlight and anchor indices or the zoom, and call Invalidate. GraphNormal keeps free
 * points. GraphEditEnhanced keeps one point per X edit step and fills straight lines between the
 * anchor and the highlighted point.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace GraphControl
{
	public class GraphControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Container that owns the context menu; Dispose releases it through this container.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// ZoomEnable and AllowNewDataPoints reach menu entries by position (3, 4, 5 for zoom, 7, 8
		/// for insert and delete), so the order passed to AddRange in InitializeComponent must not
		/// change without updating those indices.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuStripGraph;
		private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoom11ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem insertPointToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deletePointToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClearEditPoint;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUndo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem dataOverlayToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShowCursor;
		private System.Windows.Forms.ToolStripMenuItem smoothDataOverlayToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mildToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mediumToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem agressiveToolStripMenuItem;

		//Data Members
		//Graph styles

		public enum GraphStyle
		{
			/// <summary>
			/// Free-form points: double-click inserts a point on the line, the menu can delete
			/// interior points, and ResetToDefault builds a two-point line.
			/// </summary>
			GraphNormal=0,
			/// <summary>
			/// One point per X edit increment: double-click sets an anchor, and Y edits on the
			/// highlighted point refill the points between anchor and highlight on a straight line.
			/// </summary>
			GraphEditEnhanced=1,
		}
		/// <summary>
		/// Handlers receive no arguments, so they must read the new state back through members such
		/// as GetDataPoint or GetShortDataArray.
		/// </summary>
		public delegate void SubmitGraphEditChange();
		public delegate void SubmitDataOverlayRequest();

		#region "Graph Control Properties"

      	#region "Launch Data"
      	/// <summary>
      	/// When true and LaunchValue matches one of the Y edit-step values, OnPaint draws a short
      	/// line at that row and the caption text followed by the value in the Y label format.
      	/// </summary>
      	protected bool boolShowLaunchData = false;
 			protected decimal launchValue = 0;
      	protected Color colorLaunchValue = Color.Blue;
      	protected Font fontLaunchValue = new Font("Arial",10f);
      	protected string stringLaunchMessage = "Launch PSI = ";
      	#endregion
      	
      	#region "Graph Style"
      	/// <summary>
      	/// Checked by ResetToDefault, the single-array loaders, the double-click handler and the
      	/// key handler to choose between the two editing modes.
      	/// </summary>
      	protected GraphStyle styleGraph=GraphStyle.GraphNormal;
			/// <summary>
			/// Pen colour and width for the anchor marker; DecimalEditPointSize is how far the
			/// marker box is inflated around the point rectangle before its crossing lines are
			/// drawn.
			/// </summary>
			protected Color colorEditPoint=Color.Black;
			protected decimal DecimalEditPointWidth=2;
			protected decimal DecimalEditPointSize=12;
			/// <summary>
			/// intPrecisionAxisY is the number of decimals that mouse drags and plain Up/Down edits
			/// round Y to, while Control+Up/Down round to intDecimalPlaceY instead.
			/// </summary>
			protected int intPrecisionAxisX=0;
			/// <summary>
			/// Plain Left/Right keys move X by the edit increment times this value, and OnPaint
			/// records every this-many X edit steps as a minor tick position.
			/// </summary>
			protected int intEditMultiplierAxisX=10;
			protected int intPrecisionAxisY=0;
			/// <summary>
			/// Plain Up/Down keys and the mouse fallback step Y by the edit increment times this
			/// value; OnPaint also places a minor Y tick every this-many edit steps.
			/// </summary>
			protected int intEditMultiplierAxisY=10;
			/// <summary>
			/// Side length, in unzoomed pixels, of the square hit areas OnPaint builds around
			/// points; the rectangles are multiplied by the zoom factors when stored.
			/// </summary>
			protected decimal DecimalHitAreaRadius=5;
			/// <summary>
			/// Points with an index below this cannot be picked by the mouse or Enter, are loaded
			/// with Y 0 by the enhanced loaders, and get no dot when drawn.
			/// </summary>
			protected int intMinimumEditXPoint=0;
			/// <summary>
			/// With the flag enabled in GraphEditEnhanced style, an edited point is raised to the
			/// ghost point's Y minus this limit and never lowered below MinY by that rule. Example:
			/// ghost 60, limit 10, edit to 45 gives 50.
			/// </summary>
			protected decimal DecimalGhostEditLimit=0;
			protected bool boolGhostEditLimitEnable=false;
			protected Color colorGhostLine=Color.LightBlue;
			protected Color colorOverlayLine=Color.Red;
      	#endregion

      	#region "Graph Y-Axis"
			/// <summary>
			/// Left edge of the control as a percentage of the parent's client width; OnPaint moves
			/// the control there on every paint.
			/// </summary>
			protected decimal DecimalLeft=0;
			protected bool boolShowDataHighLight=false;
			/// <summary>
			/// Y range. MinY and MaxY setters round to intDecimalPlaceY and pull existing points
			/// inside; AddDataPoint, InsertDataPoint and the key edits clamp to it as well.
			/// </summary>
			protected decimal DecimalMinY=0;
			/// <summary>
			/// Decimal places for Y rounding and for the "0.00"-style label format; the
			/// DecimalPlaceY setter keeps it between 0 and 4.
			/// </summary>
			protected int intDecimalPlaceY=0;
      	protected decimal DecimalMaxY=100;
			/// <summary>
			/// X range start. OnPaint subtracts it from every X before dividing by the edit
			/// increment to find the coordinate index.
			/// </summary>
			protected decimal DecimalMinX=0;
			/// <summary>
			/// X editing is off by default; when off, mouse drags and arrow keys change only Y.
			/// </summary>
			protected bool boolAxisEditableX=false;
			protected int intDecimalPlaceX=0;
			/// <summary>
			/// Start point used by ResetToDefault in GraphNormal style; ResetToDefault raises it to
			/// MinX if it lies below.
			/// </summary>
			protected decimal DecimalDefaultFirstX=0;
      	
      	protected string stringCaptionY="Y-Axis";
      	protected bool boolShowCaptionY=true;
			protected Color colorCaptionY=Color.Black;
			protected Font fontCaptionY=new Font("Arial",10f);
      	protected Font fontAxisY=new Font("Arial",8f);
			protected Color colorTextY=Color.Black;
			protected Color colorAxisY=Color.Blue;
			protected decimal DecimalAxisWidthY=2;
			protected bool boolAxisEditableY=true;
			protected int intPadLeftAxisY=2;
			protected int intPadRightAxisY=2;
			protected int intPadTopAxisY=2;
			protected int intPadBottomAxisY=2;
			/// <summary>
			/// Number of major Y divisions, not a value step: OnPaint computes the major spacing as
			/// (MaxY-MinY)/this. Example: 0..100 with 10 gives a label every 10. It is a divisor,
			/// so it must be nonzero.
			/// </summary>
			protected decimal DecimalAxisMagorStepY=10;
			/// <summary>
			/// Y value of one edit step. OnPaint makes (major spacing / this) rows per major step,
			/// and every point's Y is mapped to a pixel row by dividing its offset from MinY by
			/// this value.
			/// </summary>
			protected decimal DecimalAxisEditIncrementY=1;
			protected Color colorAxisMagorStepY=Color.Black;
			protected decimal DecimalMagorWidthY=1;
			/// <summary>
			/// Dash pattern lengths for the major grid lines, given to Pen.DashPattern as dash then
			/// space.
			/// </summary>
			protected int intMagorDashLengthY=4;
			protected int intMagorDashSpaceY=4;
			protected Color colorAxisMinorStepY=Color.LightGray;
			protected decimal DecimalMinorWidthY=1;
			protected int intMinorDashLengthY=1;
			protected int intMinorMinSpaceY=2;
			/// <summary>
			/// Both minor visibility flags gate the small crosses drawn at minor X and Y tick
			/// intersections.
			/// </summary>
			protected bool boolMinorVisibleY=true;
      	#endregion

      	#region "Graph X-Axis"
      	protected string stringCaptionX="X-Axis";
      	protected bool boolShowCaptionX=true;
			protected Color colorCaptionX=Color.Black;
			protected Font fontCaptionX=new Font("Arial",10f);
			/// <summary>
			/// X range end. The MaxX setter trims or stretches the point list to it, and
			/// ResetToDefault and LoadSingleArray derive the point count from it.
			/// </summary>
			protected decimal DecimalMaxX=100;
			protected Font fontAxisX=new Font("Arial",8f);
			protected Color colorTextX=Color.Black;
			protected Color colorAxisX=Color.Blue;
			/// <summary>
			/// Pen width of the X axis line, kept between 1 and 6 by AxisWidthX.
			/// </summary>
			protected int DecimalAxisWidthX=2;
			protected int intPadLeftAxisX=2;
			protected int intPadRightAxisX=2;
			protected int intPadTopAxisX=2;
			protected int intPadBottomAxisX=2;
			/// <summary>
			/// Number of major X divisions; OnPaint divides (MaxX-MinX) by it, so it must be
			/// nonzero.
			/// </summary>
			protected decimal DecimalAxisMagorStepX=5;
			/// <summary>
			/// X value of one edit step; used for interpolation between points, index lookups and
			/// the minimum gap kept between neighbouring points during X edits.
			/// </summary>
			protected decimal DecimalAxisEditIncrementX=1;
			protected Color colorAxisMagorStepX=Color.Black;
			protected decimal DecimalMagorWidthX=1;
			protected int intMagorDashLengthX=4;
			protected int intMagorDashSpaceX=4;
			protected Color colorAxisMinorStepX=Color.LightGray;
			protected decimal DecimalMinorWidthX=1;
			protected int intMinorDashLengthX=1;
			protected int intMinorMinSpaceX=2;
			protected bool boolMinorVisibleX=true;
      	#endregion

      	#region "Graph Caption"
      	protected string stringCaption="Graph Caption";
      	protected bool boolShowCaption=true;
			protected Color colorCaption=Color.Black;
			protected Font fontCaption=new Font("Arial",10f);
      	#endregion

      	#region "Graph Layout"
      	/// <summary>
      	/// Top, bottom and right edges as percentages of the parent's client area; OnPaint derives
      	/// the control's position and size from these and DecimalLeft.
      	/// </summary>
      	protected decimal DecimalTop=1;
			protected decimal DecimalBottom=60;
			protected decimal DecimalRight=100;
			protected Color colorBackGround=Color.White;
			/// <summary>
			/// Border colour and width; a width of 0 skips the border and draws the data info line
			/// in the other branch at the end of OnPaint.
			/// </summary>
			protected Color colorBorder=Color.Red;
			protected decimal DecimalBorderWidth=2;
			/// <summary>
			/// Colour and width of the main data line; the width is also used for the ghost and
			/// overlay pens.
			/// </summary>
			protected Color colorReferanceLine=Color.Black;
			protected decimal DecimalReferanceLineWidth=2;
			protected Color colorDataPoint=Color.Red;
			protected Color colorDataPointBorder=Color.Blue;
			protected decimal DecimalDataPointBorderWidth=2;
			/// <summary>
			/// Diameter of the drawn point dots, in unzoomed pixels.
			/// </summary>
			protected decimal DecimalDataPointRadius=4;
      	#endregion

      	#region "Graph Data Info"
		/// <summary>
		/// Colour and font for the small value text drawn beside the highlighted point when
		/// ShowDataHighLight is on.
		/// </summary>
		protected Color colorDataHighLight=Color.Black;
		protected Font fontDataHighLight=new Font("Arial",8f);
		protected Color colorDataInfo=Color.Black;
		protected Font fontDataInfo=new Font("Arial",10.2f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		protected string stringDataCaptionY="Y-Axis = ";
		protected string stringDataCaptionX="X-Axis = ";
		/// <summary>
		/// Controls the "caption value, caption value" line at the bottom; OnPaint reserves extra
		/// height for it when its font is taller than the X caption.
		/// </summary>
		protected bool boolShowDataInfo=true;
		#endregion
		
		#region "Graph Zoom"
		/// <summary>
		/// Rubber-band rectangle colour and width, drawn while a left drag on empty space selects a
		/// zoom area.
		/// </summary>
		protected Color colorZoomSelect=Color.Red;
		protected int intZoomSelectWidth=1;
		protected bool boolZoomEnable=true;
		#endregion
      	
      	#region "Dataponit Control"
      	/// <summary>
      	/// End points for ResetToDefault in GraphNormal style; ResetToDefault clamps them into
      	/// range first.
      	/// </summary>
      	protected decimal DecimalDefaultFirstY=50;
      	protected decimal DecimalDefaultLastX=100;
      	protected decimal DecimalDefaultLastY=50;
      	/// <summary>
      	/// The edited points, stored in order of increasing X; positions in this list are what
      	/// intHighLightIndex, intEditPointIndex and arrayHitTest refer to.
      	/// </summary>
      	protected ArrayList arrayData=new ArrayList();
      	/// <summary>
      	/// Fixed stack of twenty snapshots. SaveUndo pushes, and once full it shifts the older
      	/// entries down to make room; undoIndex points at the newest.
      	/// </summary>
      	protected GraphUndo[] arrayUndo=new GraphUndo[20];
      	/// <summary>
      	/// Newest undo slot, or -1 when there is nothing to undo; the right-click handler uses this
      	/// to enable or disable the Undo menu entry.
      	/// </summary>
      	protected int undoIndex=-1;
      	/// <summary>
      	/// Reference series drawn in colorGhostLine behind the data and, with the edit limit
      	/// enabled, used as the lower bound for edits at the same index.
      	/// </summary>
      	protected ArrayList arrayGhostData=new ArrayList();
		/// <summary>
		/// Series drawn in colorSetupOverlay on the main Y scale; loaded by
		/// LoadSingleSetupOverlaytArray and cleared by ClearSetupOverlayData.
		/// </summary>
		protected ArrayList arraySetupOverlayData=new ArrayList();
		protected Color colorSetupOverlay=Color.Red;
		/// <summary>
		/// Series drawn on its own Y scale between OverlayMinY and OverlayMaxY, with labels in the
		/// overlay colour; the smoothing menu entries work on this list.
		/// </summary>
		protected ArrayList arrayOverlayData=new ArrayList();
		protected decimal OverlayMinY=0;
		protected decimal OverlayMaxY=100;
		/// <summary>
		/// Value step between overlay scale labels before OnPaint halves the label count to fit.
		/// </summary>
		protected decimal OverlayYscaleDivisions=1;
		/// <summary>
		/// When not empty and the main caption is shown, OnPaint draws this text near the right of
		/// the caption row in the overlay colour.
		/// </summary>
		protected string OverlayDataCaption;
		/// <summary>
		/// Format string passed to decimal.ToString for the overlay scale labels.
		/// </summary>
		protected string OverlayFormatString;
      	/// <summary>
      	/// Cap checked by AddDataPoint, InsertDataPoint and the menu insert; also the length of the
      	/// array GetDataPointFArray returns. ResetToDefault and LoadSingleArray overwrite it.
      	/// </summary>
      	protected int intMaxDataPoints=101;
      	/// <summary>
      	/// When false, double-click in GraphNormal style inserts nothing and the Insert/Delete menu
      	/// entries are disabled.
      	/// </summary>
      	protected bool boolAllowNewDataPoint=true;
      	/// <summary>
      	/// When false, the point at index 0 cannot be moved in Y, LoadSingleArray reads one value
      	/// fewer, and the table exports omit the first point.
      	/// </summary>
      	protected bool boolAllowEditDataPointZero=true;
      	/// <summary>
      	/// Toggled from the menu; when on and data info is shown, OnPaint draws horizontal and
      	/// vertical lines through the highlighted point.
      	/// </summary>
      	protected bool boolShowCursor=false;
      	/// <summary>
      	/// Rebuilt by OnPaint in step with arrayDataXaxis: an empty (0,0,0,0) rectangle for each
      	/// real point and a hit rectangle for each interpolated edit step between points.
      	/// </summary>
      	protected ArrayList arrayNewPointHitTest=new ArrayList();
      	/// <summary>
      	/// Interpolated points matching arrayNewPointHitTest entry for entry; InsertDataPoint takes
      	/// the point to insert from here.
      	/// </summary>
      	protected ArrayList arrayDataXaxis=new ArrayList();
      	#endregion

      	#endregion

      	#region "Computed Class Members"
      	#region "Working Coordinates"
      	/// <summary>
      	/// One hit rectangle per data point after a complete paint, in zoomed but unpanned pixels;
      	/// callers add the pan offsets to the pointer before testing.
      	/// </summary>
      	private ArrayList arrayHitTest=new ArrayList();
      	/// <summary>
      	/// Index of the selected point in arrayData, or -1 for none.
      	/// </summary>
      	private int intHighLightIndex=-1;
      	/// <summary>
      	/// Anchor index for the enhanced straight-line fill, or -1 for none.
      	/// </summary>
      	private int intEditPointIndex=-1;
      	/// <summary>
      	/// Per-paint X tables: arrayCoordX holds the pixel for every X edit step from MinX upward,
      	/// arrayValueX the value at the same index, and arrayMinorX the pixels where minor ticks
      	/// go.
      	/// </summary>
      	private ArrayList arrayCoordX=new ArrayList();
      	private ArrayList arrayMinorX=new ArrayList();
      	private ArrayList arrayValueX=new ArrayList();
      	/// <summary>
      	/// Per-paint Y tables like the X ones, except that the pixel rows decrease as values rise,
      	/// because screen Y grows downward.
      	/// </summary>
      	private ArrayList arrayCoordY=new ArrayList();
      	private ArrayList arrayMinorY=new ArrayList();
      	private ArrayList arrayValueY=new ArrayList();
      	#endregion
      	
      	#region "Mouse Control Members"
      	/// <summary>
      	/// Index of the point found under the pointer at the last left mouse down; MouseMove edits
      	/// this point while boolMouseHit is set.
      	/// </summary>
      	private int intHitIndex=0;
      	/// <summary>
      	/// Pan offsets in zoomed pixels; OnPaint translates the drawing by their negatives, and hit
      	/// tests add them to the pointer position.
      	/// </summary>
      	private decimal DecimalPanX=0;
      	private decimal DecimalPanY=0;
      	/// <summary>
      	/// Fraction of the control's width and height where zooming centres; ZoomIn and ZoomOut
      	/// multiply the extra scaled size by it to get the pan.
      	/// </summary>
      	private decimal DecimalPercentX=0;
      	private decimal DecimalPercentY=0;
      	/// <summary>
      	/// Extra scaled size, width*zoom minus width, which is the largest useful pan at the
      	/// current zoom.
      	/// </summary>
      	private decimal DecimalScaleWidthMax=0;
      	private decimal DecimalScaleHeightMax=0;

      	/// <summary>
      	/// Set by MouseEnter and cleared by MouseLeave; the wheel zooms only while it is set.
      	/// </summary>
      	private bool boolMouseOnGraph=false;
      	/// <summary>
      	/// Left drag on empty space while zoomed pans the view.
      	/// </summary>
      	private bool boolMouseDrag=false;
      	/// <summary>
      	/// Left press landed on an editable point, so MouseMove edits that point.
      	/// </summary>
      	private bool boolMouseHit=false;
      	/// <summary>
      	/// When set, the next MouseMove only records the pointer position and then clears this
      	/// flag.
      	/// </summary>
      	private bool boolIgnoreMouseMove=false;

      	/// <summary>
      	/// Left drag on empty space at zoom 1 draws a rubber band; MouseUp turns it into a zoom.
      	/// </summary>
      	private bool boolMouseZoomSelect=false;

      	/// <summary>
      	/// Pointer position from the previous mouse event; MouseMove subtracts the new position
      	/// from it, so positive distances mean the pointer moved up or left.
      	/// </summary>
      	private decimal DecimalStartX=0;
      	private decimal DecimalStartY=0;
      	private decimal DecimalDistanceX=0;
      	private decimal DecimalDistanceY=0;

      	/// <summary>
      	/// Position of the last mouse down and the size of the rubber band dragged from it; the
      	/// size is negative when dragged up or left.
      	/// </summary>
      	private decimal DecimalMouseZoomX=0;
      	private decimal DecimalMouseZoomY=0;
      	private decimal DecimalZoomSelectX=0;
      	private decimal DecimalZoomSelectY=0;

      	/// <summary>
      	/// Position of the last mouse down, kept because double-click and menu clicks carry no
      	/// coordinates; InsertDataPoint and SetEnhancedEditPoint hit-test at it.
      	/// </summary>
      	private decimal DecimalInsertPointX=0;
      	private decimal DecimalInsertPointY=0;
      	#endregion
      	
      	#region "Zoom Control Members"
   		/// <summary>
   		/// Zoom factors; the menu and wheel keep them between 1 and 4 by doubling and halving,
   		/// while a rubber-band selection may set up to 6.
   		/// </summary>
   		private decimal DecimalZoomX=1;
      	private decimal DecimalZoomY=1;
      	#endregion
      	#endregion

      	
      	public GraphControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region "Events"
		[System.ComponentModel.Category("Action"),
		Description("Fires when the User edits the graph.")]
		public event SubmitGraphEditChange GraphEditChange;

		[System.ComponentModel.Category("Action"),
		Description("Fires when the User selects data overlay.")]
		public event SubmitDataOverlayRequest DataOverlayRequest;
		#endregion

		#region "Event Routines"
		/// <summary>
		/// Raises GraphEditChange synchronously when a handler is attached; during a mouse drag it
		/// runs once per MouseMove that changes a point.
		/// </summary>
		protected virtual void OnGraphEditChage()
		{
			if(GraphEditChange != null)
			{
				GraphEditChange();
			}
		}

		/// <summary>
		/// Raised by the Data Overlay menu entry; the control loads nothing itself, so a handler is
		/// expected to call LoadSingleOverlayArray.
		/// </summary>
		protected virtual void OnDataOverlayRequest()
		{
			if(DataOverlayRequest != null)
			{
				DataOverlayRequest();
			}
		}
		#endregion

		#region "Graph Components Disposal"
		/// <summary>
		/// Disposes the designer container, which holds the context menu, when called from
		/// Dispose().
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region "Designer generated code"
		/// <summary>
		/// Builds the context menu in a fixed order that the properties index into, turns on double
		/// buffering and wires the mouse, load, double-click and leave handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStripGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemShowCursor = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoom11ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.insertPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deletePointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemClearEditPoint = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.dataOverlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.smoothDataOverlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mildToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mediumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.agressiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripGraph.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStripGraph
			// 
			this.contextMenuStripGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemUndo,
			this.toolStripMenuItemShowCursor,
			this.toolStripSeparator3,
			this.zoomInToolStripMenuItem,
			this.zoomOutToolStripMenuItem,
			this.zoom11ToolStripMenuItem,
			this.toolStripSeparator1,
			this.insertPointToolStripMenuItem,
			this.deletePointToolStripMenuItem,
			this.toolStripSeparator2,
			this.toolStripMenuItemClearEditPoint,
			this.toolStripSeparator4,
			this.dataOverlayToolStripMenuItem,
			this.smoothDataOverlayToolStripMenuItem});
			this.contextMenuStripGraph.Name = "contextMenuStripGraph";
			this.contextMenuStripGraph.Size = new System.Drawing.Size(187, 270);
			// 
			// toolStripMenuItemUndo
			// 
			this.toolStripMenuItemUndo.Name = "toolStripMenuItemUndo";
			this.toolStripMenuItemUndo.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemUndo.Text = "Undo";
			this.toolStripMenuItemUndo.Click += new System.EventHandler(this.toolStripMenuItemUndo_Click);
			// 
			// toolStripMenuItemShowCursor
			// 
			this.toolStripMenuItemShowCursor.Name = "toolStripMenuItemShowCursor";
			this.toolStripMenuItemShowCursor.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemShowCursor.Text = "Show Cursor";
			this.toolStripMenuItemShowCursor.Click += new System.EventHandler(this.toolStripMenuItemShowCursor_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(183, 6);
			// 
			// zoomInToolStripMenuItem
			// 
			this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
			this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.zoomInToolStripMenuItem.Text = "Zoom In";
			this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
			// 
			// zoomOutToolStripMenuItem
			// 
			this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
			this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.zoomOutToolStripMenuItem.Text = "Zoom Out";
			this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
			// 
			// zoom11ToolStripMenuItem
			// 
			this.zoom11ToolStripMenuItem.Name = "zoom11ToolStripMenuItem";
			this.zoom11ToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.zoom11ToolStripMenuItem.Text = "Zoom Normal";
			this.zoom11ToolStripMenuItem.Click += new System.EventHandler(this.zoom11ToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(183, 6);
			// 
			// insertPointToolStripMenuItem
			// 
			this.insertPointToolStripMenuItem.Name = "insertPointToolStripMenuItem";
			this.insertPointToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.insertPointToolStripMenuItem.Text = "Insert Point";
			this.insertPointToolStripMenuItem.Click += new System.EventHandler(this.insertPointToolStripMenuItem_Click);
			// 
			// deletePointToolStripMenuItem
			// 
			this.deletePointToolStripMenuItem.Name = "deletePointToolStripMenuItem";
			this.deletePointToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.deletePointToolStripMenuItem.Text = "Delete Point";
			this.deletePointToolStripMenuItem.Click += new System.EventHandler(this.deletePointToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(183, 6);
			// 
			// toolStripMenuItemClearEditPoint
			// 
			this.toolStripMenuItemClearEditPoint.Name = "toolStripMenuItemClearEditPoint";
			this.toolStripMenuItemClearEditPoint.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemClearEditPoint.Text = "Clear Anchor Point";
			this.toolStripMenuItemClearEditPoint.Click += new System.EventHandler(this.toolStripMenuItemClearEditPoint_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(183, 6);
			this.toolStripSeparator4.Visible = false;
			// 
			// dataOverlayToolStripMenuItem
			// 
			this.dataOverlayToolStripMenuItem.Name = "dataOverlayToolStripMenuItem";
			this.dataOverlayToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.dataOverlayToolStripMenuItem.Text = "Data Overlay";
			this.dataOverlayToolStripMenuItem.Visible = false;
			this.dataOverlayToolStripMenuItem.Click += new System.EventHandler(this.dataOverlayToolStripMenuItem_Click);
			// 
			// smoothDataOverlayToolStripMenuItem
			// 
			this.smoothDataOverlayToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mildToolStripMenuItem,
			this.mediumToolStripMenuItem,
			this.agressiveToolStripMenuItem});
			this.smoothDataOverlayToolStripMenuItem.Name = "smoothDataOverlayToolStripMenuItem";
			this.smoothDataOverlayToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.smoothDataOverlayToolStripMenuItem.Text = "Smooth Data Overlay";
			this.smoothDataOverlayToolStripMenuItem.Visible = false;
			// 
			// mildToolStripMenuItem
			// 
			this.mildToolStripMenuItem.Name = "mildToolStripMenuItem";
			this.mildToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.mildToolStripMenuItem.Text = "Mild";
			this.mildToolStripMenuItem.Click += new System.EventHandler(this.mildToolStripMenuItem_Click);
			// 
			// mediumToolStripMenuItem
			// 
			this.mediumToolStripMenuItem.Name = "mediumToolStripMenuItem";
			this.mediumToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.mediumToolStripMenuItem.Text = "Medium";
			this.mediumToolStripMenuItem.Click += new System.EventHandler(this.mediumToolStripMenuItem_Click);
			// 
			// agressiveToolStripMenuItem
			// 
			this.agressiveToolStripMenuItem.Name = "agressiveToolStripMenuItem";
			this.agressiveToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.agressiveToolStripMenuItem.Text = "Agressive";
			this.agressiveToolStripMenuItem.Click += new System.EventHandler(this.agressiveToolStripMenuItem_Click);
			// 
			// GraphControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ContextMenuStrip = this.contextMenuStripGraph;
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "GraphControl";
			this.Size = new System.Drawing.Size(353, 174);
			this.Load += new System.EventHandler(this.GraphControl_Load);
			this.DoubleClick += new System.EventHandler(this.GraphControl_DoubleClick);
			this.Leave += new System.EventHandler(this.GraphControl_Leave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphControl_MouseDown);
			this.MouseEnter += new System.EventHandler(this.GraphControl_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.GraphControl_MouseLeave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GraphControl_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GraphControl_MouseUp);
			this.contextMenuStripGraph.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

      #region "Graph Control Variables"
      #region "Launch Data"
      	
      	[System.ComponentModel.Category("Launch Data"),
		System.ComponentModel.Description("Show laucnh data flag")]
		public bool ShowLaunchData
		{
			get
			{
				return boolShowLaunchData;
			}
			set
			{
				boolShowLaunchData=value;
				Invalidate();
			}
		}
							
							
		[System.ComponentModel.Category("Launch Data"),
		System.ComponentModel.Description("Launch data value")]
		public decimal LaunchValue
		{
			get
			{
				return launchValue;
			}
			set
			{
				launchValue=value;
				Invalidate();
			}						
		}
		
		[System.ComponentModel.Category("Launch Data"),
		System.ComponentModel.Description("Launch data color")]
		public Color LaunchDataColor
		{
			get
			{
				return colorLaunchValue;
			}
			set
			{
				colorLaunchValue=value;
				Invalidate();
			}						
		}

		[System.ComponentModel.Category("Launch Data"),
		System.ComponentModel.Description("Launch data font")]
		public Font LaunchDataFont
		{
			get
			{
				return fontLaunchValue;
			}
			set
			{
				fontLaunchValue=value;
				Invalidate();
			}						
		}
		
		[System.ComponentModel.Category("Launch Data"),
		System.ComponentModel.Description("Launch data caption")]
		public string LaunchDataCaption
		{
			get
			{
				return stringLaunchMessage;
			}
			set
			{
				stringLaunchMessage=value;
				Invalidate();
			}						
		}
		
		#endregion

      #region "Graph Style"
         	/// <summary>
         	/// Changing the style does not rebuild the points; ResetToDefault or one of the loaders
         	/// must be called for the new mode's layout.
         	/// </summary>
         	[System.ComponentModel.Category("Graph Style"),
		System.ComponentModel.Description("Graph edit enhanced")]
		public GraphStyle StyleGraph
		{
			get
			{
				return styleGraph;
			}
			set
			{
				styleGraph=value;
				Invalidate();
			}
		}
		
      	[System.ComponentModel.Category("Graph Style"),
		System.ComponentModel.Description("X-Axis minor precision")]
		public int PrecisionAxisX
		{
			get
			{
				return intPrecisionAxisX;
			}
			set
			{
				intPrecisionAxisX=value;
			}
      }

		/// <summary>
		/// Stored without repainting; the new multiplier changes minor X tick placement and the
		/// Left/Right key step from the next paint and key press.
		/// </summary>
		[System.ComponentModel.Category("Graph Style"),
		System.ComponentModel.Description("X-Axis edit value multilplier")]
		public int EditMultiplierAxisX
		{
			get
			{
				return intEditMultiplierAxisX;
			}
			set
			{
				intEditMultiplierAxisX=value;
			}
		}

		/// <summary>
		/// Example: increment 0.5 with precision 0 rounds a drag result of 12.5 to 12, because
		/// decimal Math.Round uses round-half-to-even by default.
		/// </summary>
		[System.ComponentModel.Category("Graph Style"),
		System.ComponentModel.Description("Y-Axis minor precision")]
		public int PrecisionAxisY
		{
			get
			{
				return intPrecisionAxisY;
			}
			set
			{
				intPrecisionAxisY=value;
			}
		}

		/// <summary>
		/// Example: increment 1 and multiplier 10 make a plain Up press move a point from 42 to 52
		/// and mark every tenth Y edit row with a minor tick.
		/// </summary>
		[System.ComponentModel.Category("Graph Style"),
		System.ComponentModel.Description("Y-Axis edit value multilplier")]
		public int EditMultiplierAxisY
		{
			get
			{
				return intEditMultiplierAxisY;
			}
			set
			{
				intEditMultiplierAxisY=value;
			}
		}

      	/// <summary>
      	/// Takes effect at the next paint, when the hit rectangles are rebuilt.
      	/// </summary>
      	[System.ComponentModel.Category("Graph Style"),
		System.ComponentModel.Description("Data point hit area radius")]
		public decimal HitAreaRadius
		{
			get
			{
				return DecimalHitAreaRadius;
			}
			set
			{
				DecimalHitAreaRadius=value;
			}
		}

		/// <summary>
		/// Also acts as a floor for Shift+Left, Control+Left/Right and plain Left/Right, which need
		/// the highlight index above it.
		/// </summary>
		[System.ComponentModel.Category("Graph Style"),
		System.ComponentModel.Description("X-Axis minimum edit point")]
		public int MinimumEditXPoint
		{
			get
			{
				return intMinimumEditXPoint;
			}
			set
			{
				intMinimumEditXPoint=value;
			}
      }
			
		/// <summary>
		/// Only read when GhostEditLimitEnable is true and the style is GraphEditEnhanced.
		/// </summary>
		[System.ComponentModel.Category("Graph Style"),
		System.ComponentModel.Description("X-Axis minimum edit point")]
		public decimal GhostEditLimit
		{
			get
			{
				return DecimalGhostEditLimit;
			}
			set
			{
				DecimalGhostEditLimit=value;
			}
      }

		/// <summary>
		/// Besides limiting edits, LoadSingleGhostArray applies the limit to the current data
		/// immediately when this is on.
		/// </summary>
		[System.ComponentModel.Category("Graph Style"),
		System.ComponentModel.Description("Flag to enable edit limiting to ghost data values")]
		public bool GhostEditLimitEnable
		{
			get
			{
				return boolGhostEditLimitEnable;
			}
			set
			{
				boolGhostEditLimitEnable=value;
			}
		}


		[System.ComponentModel.Category("Graph Style"),
		System.ComponentModel.Description("Ghost referance line color")]
		public Color GhostLineColor
		{
			get
			{
				return colorGhostLine;
			}
			set
			{
				colorGhostLine=value;
				Invalidate();
			}
		}
      #endregion
      #region "Graph Y-Axis"
		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("Graph y-axis caption text")]
		public string CaptionAxisY
		{
			get
			{
				return stringCaptionY;
			}
			set
			{
				stringCaptionY=value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("true = show y-axis caption")]
		public bool ShowCaptionY
		{
			get
			{
				return boolShowCaptionY;
			}
			set
			{
				boolShowCaptionY=value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("Graph y-axis caption text color")]
		public Color CaptionColorY
		{
			get
			{
				return colorCaptionY;
			}
			set
			{
				colorCaptionY=value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("Graph y-axis caption font")]
		public Font CaptionFontY
		{
			get
			{
				return fontCaptionY;
			}
			set
			{
				fontCaptionY=value;
				Invalidate();
			}
		}

      	/// <summary>
      	/// Rounds the new minimum to intDecimalPlaceY places, so DecimalPlaceY should be set before
      	/// MinY. Points below it are raised to it, in place.
      	/// </summary>
      	[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("y-axis minimum value")]
		public decimal MinY
		{
			get
			{
				return DecimalMinY;
			}
			set
			{
				DecimalMinY=value;
				DecimalMinY=Math.Round(DecimalMinY,intDecimalPlaceY);
				foreach(PointDecimal pointData in arrayData)
				{
					if(pointData.Y<DecimalMinY)
					{
						pointData.Y=DecimalMinY;
					}
				}
				// A ghost series that existed is rebuilt from the clamped data, so the old ghost
				// shape is lost.
				if(arrayGhostData.Count>0)
				{
					arrayGhostData.Clear();
					foreach(PointDecimal pointData in arrayData)
					{
						arrayGhostData.Add(new PointDecimal(pointData));
					}
				}
				// The overlay and its caption are cleared, and the undo history is dropped, so
				// Control+Z cannot return to values from before the range change.
				arrayOverlayData.Clear();
				OverlayDataCaption="";
				ClearUndo();			
				Invalidate();
			}
		}
		
		/// <summary>
		/// Mirror of MinY: rounds, lowers points above the new maximum, rebuilds any ghost series
		/// from the data, clears the overlay and drops the undo history.
		/// </summary>
		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("y-axis maxium value")]
		public decimal MaxY
		{
			get
			{
				return DecimalMaxY;
			}
			set
			{
				DecimalMaxY=value;
				DecimalMaxY=Math.Round(DecimalMaxY,intDecimalPlaceY);
				foreach(PointDecimal pointData in arrayData)
				{
					if(pointData.Y>DecimalMaxY)
					{
						pointData.Y=DecimalMaxY;
					}
				}
				if(arrayGhostData.Count>0)
				{
					arrayGhostData.Clear();
					foreach(PointDecimal pointData in arrayData)
					{
						arrayGhostData.Add(new PointDecimal(pointData));
					}
				}
				arrayOverlayData.Clear();
				OverlayDataCaption="";
				ClearUndo();
				Invalidate();
			}
		}

      	[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("y-axis font")]
		public Font FontAxisY
		{
			get
			{
				return fontAxisY;
			}
			set
			{
				fontAxisY=value;
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("y-axis text color")]
		public Color ColorTextY
		{
			get
			{
				return colorTextY;
			}
			set
			{
				colorTextY=value;
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("y-axis font color")]
		public Color ColorAxisY
		{
			get
			{
				return colorAxisY;
			}
			set
			{
				colorAxisY=value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Kept between 1 and 6; OnPaint divides it by the zoom factor so the line keeps its
		/// on-screen width under the scale transform.
		/// </summary>
		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("y-axis width")]
		public decimal AxisWidthY
		{
			get
			{
				return DecimalAxisWidthY;
			}
			set
			{
				DecimalAxisWidthY=value;
				if(DecimalAxisWidthY<1)
				{
					DecimalAxisWidthY=1;
				}
				if(DecimalAxisWidthY>6)
				{
					DecimalAxisWidthY=6;
				}
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("y-axis editable = true")]
		public bool AxisEditableY
		{
			get
			{
				return boolAxisEditableY;
			}
			set
			{
				boolAxisEditableY=value;
			}
		}

		/// <summary>
		/// Kept between 0 and 4. Existing points are not re-rounded; the new value applies to later
		/// clamps, edits and the label format.
		/// </summary>
		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("decimal places y-axis")]
		public int DecimalPlaceY
		{
			get
			{
				return intDecimalPlaceY;
			}
			set
			{
				intDecimalPlaceY=value;
				if(intDecimalPlaceY<0)
				{
					intDecimalPlaceY=0;
				}
				if(intDecimalPlaceY>4)
				{
					intDecimalPlaceY=4;
				}
			}
		}

		/// <summary>
		/// Padding values on both axes are kept between 0 and 20 and shift the labels, grid and
		/// caption placement in OnPaint.
		/// </summary>
		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("y-axis pad left")]
		public int AxisPadLeftY
		{
			get
			{
				return intPadLeftAxisY;
			}
			set
			{
				intPadLeftAxisY=value;
				if(intPadLeftAxisY<0)
				{
					intPadLeftAxisY=0;
				}
				if(intPadLeftAxisY>20)
				{
					intPadLeftAxisY=20;
				}
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("y-axis pad right")]
		public int AxisPadRightY
		{
			get
			{
				return intPadRightAxisY;
			}
			set
			{
				intPadRightAxisY=value;
				if(intPadRightAxisY<0)
				{
					intPadRightAxisY=0;
				}
				if(intPadRightAxisY>20)
				{
					intPadRightAxisY=20;
				}
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("y-axis pad top")]
		public int AxisPadTopY
		{
			get
			{
				return intPadTopAxisY;
			}
			set
			{
				intPadTopAxisY=value;
				if(intPadTopAxisY<0)
				{
					intPadTopAxisY=0;
				}
				if(intPadTopAxisY>20)
				{
					intPadTopAxisY=20;
				}
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph Y-Axis"),
		System.ComponentModel.Description("y-axis pad bottom")]
		public int AxisPadBottomY
		{
			get
			{
				return intPadBottomAxisY;
			}
			set
			{
				intPadBottomAxisY=value;
				if(intPadBottomAxisY<0)
				{
					intPadBottomAxisY=0;
				}
				if(intPadBottomAxisY>20)
				{
					intPadBottomAxisY=20;
				}
				Invalidate();
			}
		}
      #endregion
      #region "Grid Y-Axis"
		/// <summary>
		/// Stored without repainting; OnPaint uses it as the divisor for both major spacing and
		/// pixels per major step.
		/// </summary>
		[System.ComponentModel.Category("Grid Y-Axis"),
		System.ComponentModel.Description("y-axis magor grid step value")]
		public decimal AxisMagorStepY
		{
			get
			{
				return DecimalAxisMagorStepY;
			}
			set
			{
				DecimalAxisMagorStepY=value;
			}
		}

		/// <summary>
		/// Example: 0..100 with 10 major divisions and an increment of 2 gives 5 edit rows per
		/// major step, and Y 42 maps to coordinate index 21.
		/// </summary>
		[System.ComponentModel.Category("Grid Y-Axis"),
		System.ComponentModel.Description("y-axis edit step (minor step value)")]
		public decimal AxisEditIncrementY
		{
			get
			{
				return DecimalAxisEditIncrementY;
			}
			set
			{
				DecimalAxisEditIncrementY=value;
			}
		}
		
		[System.ComponentModel.Category("Grid Y-Axis"),
		System.ComponentModel.Description("y-axis magor step color")]
		public Color ColorAxisMagorStepY
		{
			get
			{
				return colorAxisMagorStepY;
			}
			set
			{
				colorAxisMagorStepY=value;
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Grid Y-Axis"),
		System.ComponentModel.Description("y-axis magor grid width")]
		public decimal GridMagorWidthY
		{
			get
			{
				return DecimalMagorWidthY;
			}
			set
			{
				DecimalMagorWidthY=value;
				Invalidate();
			}
		}

		/// <summary>
		/// Dash and space lengths on both axes are kept between 1 and 20.
		/// </summary>
		[System.ComponentModel.Category("Grid Y-Axis"),
		System.ComponentModel.Description("y-axis magor grid dash length")]
		public int GridMagorDashLengthY
		{
			get
			{
				return intMagorDashLengthY;
			}
			set
			{
				intMagorDashLengthY=value;
				if(intMagorDashLengthY<1)
				{
					intMagorDashLengthY=1;
				}
				if(intMagorDashLengthY>20)
				{
					intMagorDashLengthY=20;
				}
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Grid Y-Axis"),
		System.ComponentModel.Description("y-axis magor grid dash space")]
		public int GridMagorDashSpaceY
		{
			get
			{
				return intMagorDashSpaceY;
			}
			set
			{
				intMagorDashSpaceY=value;
				if(intMagorDashSpaceY<1)
				{
					intMagorDashSpaceY=1;
				}
				if(intMagorDashSpaceY>20)
				{
					intMagorDashSpaceY=20;
				}
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Grid Y-Axis"),
		System.ComponentModel.Description("y-axis minor step color")]
		public Color ColorAxisMinorStepY
		{
			get
			{
				return colorAxisMinorStepY;
			}
			set
			{
				colorAxisMinorStepY=value;
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Grid Y-Axis"),
		System.ComponentModel.Description("y-axis minor grid width")]
		public decimal GridMinorWidthY
		{
			get
			{
				return DecimalMinorWidthY;
			}
			set
			{
				DecimalMinorWidthY=value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Grid Y-Axis"),
		System.ComponentModel.Description("y-axis minor grid dash length")]
		public int GridMinorDashLengthY
		{
			get
			{
				return intMinorDashLengthY;
			}
			set
			{
				intMinorDashLengthY=value;
				if(intMinorDashLengthY<1)
				{
					intMinorDashLengthY=1;
				}
				if(intMinorDashLengthY>20)
				{
					intMinorDashLengthY=20;
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Kept between 2 and 20 and triggers a repaint.
		/// </summary>
		[System.ComponentModel.Category("Grid Y-Axis"),
		System.ComponentModel.Description("y-axis minor grid minimum spacing")]
		public int GridMinorSpaceY
		{
			get
			{
				return intMinorMinSpaceY;
			}
			set
			{
				intMinorMinSpaceY=value;
				if(intMinorMinSpaceY<2)
				{
					intMinorMinSpaceY=2;
				}
				if(intMinorMinSpaceY>20)
				{
					intMinorMinSpaceY=20;
				}
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Grid Y-Axis"),
		System.ComponentModel.Description("y-axis minor grid visible")]
		public bool GridMinorVisibleY
		{
			get
			{
				return boolMinorVisibleY;
			}
			set
			{
				boolMinorVisibleY=value;
				Invalidate();
			}
		}
      #endregion
      #region "Graph X-Axis"
		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("Graph x-axis caption text")]
		public string CaptionAxisX
		{
			get
			{
				return stringCaptionX;
			}
			set
			{
				stringCaptionX=value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("true = show x-axis caption")]
		public bool ShowCaptionX
		{
			get
			{
				return boolShowCaptionX;
			}
			set
			{
				boolShowCaptionX=value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("Graph x-axis caption text color")]
		public Color CaptionColorX
		{
			get
			{
				return colorCaptionX;
			}
			set
			{
				colorCaptionX=value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("Graph x-axis caption font")]
		public Font CaptionFontX
		{
			get
			{
				return fontCaptionX;
			}
			set
			{
				fontCaptionX=value;
				Invalidate();
			}
		}

		/// <summary>
		/// Only rounds to intDecimalPlaceX; unlike MaxX, existing points are not moved, and there
		/// is no repaint.
		/// </summary>
		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("x-axis minimum value")]
		public decimal MinX
		{
			get
			{
				return DecimalMinX;
			}
			set
			{
				DecimalMinX=value;
				DecimalMinX=Math.Round(DecimalMinX,intDecimalPlaceX);
			}
		}
		
		/// <summary>
		/// Rounds the new maximum, then fits the point list to it. Points are edited in place,
		/// ghost data is rebuilt if present, undo is cleared, and no repaint is requested.
		/// </summary>
		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("x-axis maxium value")]
		public decimal MaxX
		{
			get
			{
				return DecimalMaxX;
			}
			set
			{
				DecimalMaxX=value;
				DecimalMaxX=Math.Round(DecimalMaxX,intDecimalPlaceX);

				PointDecimal pointData=null;
				ArrayList newArray=new ArrayList();
				// With fewer than two points the new maximum is stored and nothing else changes.
				if(arrayData.Count<2)
				{
					return;
				}
				// A two-point line just moves its end point to the new maximum.
				if(arrayData.Count==2)
				{
					pointData=(PointDecimal)arrayData[1];
					pointData.X=DecimalMaxX;
				}
				else
				{
					// Keeps points up to the first one at or past the maximum, pins that one to
					// the maximum and drops the rest. Example: X 0, 40, 80, 120 with MaxX 100
					// gives 0, 40, 80, 100.
					for(int i=0;i<arrayData.Count;i++)
					{
						pointData=(PointDecimal)arrayData[i];
						if(pointData.X<DecimalMaxX)
						{
							// If no point reaches the maximum, the last point is stretched to it.
							// Example: X 0, 40, 60 with MaxX 100 gives 0, 40, 100.
							if(i==arrayData.Count-1)
							{
								pointData.X=DecimalMaxX;
							}
							newArray.Add(pointData);
						}else
						{
							pointData.X=DecimalMaxX;
							newArray.Add(pointData);
							break;
						}
					}
					arrayData.Clear();
					foreach(PointDecimal newData in newArray)
					{
						arrayData.Add(newData);
					}
				}
				// A ghost series that existed is rebuilt to match the fitted data.
				if(arrayGhostData.Count>0)
				{
					arrayGhostData.Clear();
					for(int p=0;p<arrayData.Count;p++)
					{
						arrayGhostData.Add(new PointDecimal((PointDecimal)arrayData[p]));
					}
				}
				ClearUndo();
			}
		}

      	[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("x-axis font")]
		public Font FontAxisX
		{
			get
			{
				return fontAxisX;
			}
			set
			{
				fontAxisX=value;
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("x-axis text color")]
		public Color ColorTextX
		{
			get
			{
				return colorTextX;
			}
			set
			{
				colorTextX=value;
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("x-axis color")]
		public Color ColorAxisX
		{
			get
			{
				return colorAxisX;
			}
			set
			{
				colorAxisX=value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Kept between 1 and 6 and divided by the zoom factor when drawn.
		/// </summary>
		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("x-axis width")]
		public int AxisWidthX
		{
			get
			{
				return DecimalAxisWidthX;
			}
			set
			{
				DecimalAxisWidthX=value;
				if(DecimalAxisWidthX<1)
				{
					DecimalAxisWidthX=1;
				}
				if(DecimalAxisWidthX>6)
				{
					DecimalAxisWidthX=6;
				}
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("x-axis editable = true")]
		public bool AxisEditableX
		{
			get
			{
				return boolAxisEditableX;
			}
			set
			{
				boolAxisEditableX=value;
			}
		}

		/// <summary>
		/// Kept between 0 and 4; sets the X label format and the rounding used when points are
		/// clamped and interpolated.
		/// </summary>
		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("decimal places x-axis")]
		public int DecimalPlaceX
		{
			get
			{
				return intDecimalPlaceX;
			}
			set
			{
				intDecimalPlaceX=value;
				if(intDecimalPlaceX<0)
				{
					intDecimalPlaceX=0;
				}
				if(intDecimalPlaceX>4)
				{
					intDecimalPlaceX=4;
				}
			}
		}
		
		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("x-axis pad left")]
		public int AxisPadLeftX
		{
			get
			{
				return intPadLeftAxisX;
			}
			set
			{
				intPadLeftAxisX=value;
				if(intPadLeftAxisX<0)
				{
					intPadLeftAxisX=0;
				}
				if(intPadLeftAxisX>20)
				{
					intPadLeftAxisX=20;
				}
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("x-axis pad right")]
		public int AxisPadRightX
		{
			get
			{
				return intPadRightAxisX;
			}
			set
			{
				intPadRightAxisX=value;
				if(intPadRightAxisX<0)
				{
					intPadRightAxisX=0;
				}
				if(intPadRightAxisX>20)
				{
					intPadRightAxisX=20;
				}
				Invalidate();
			}
		}


		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("y-axis pad top")]
		public int AxisPadTopX
		{
			get
			{
				return intPadTopAxisX;
			}
			set
			{
				intPadTopAxisX=value;
				if(intPadTopAxisX<0)
				{
					intPadTopAxisX=0;
				}
				if(intPadTopAxisX>20)
				{
					intPadTopAxisX=20;
				}
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph X-Axis"),
		System.ComponentModel.Description("x-axis pad bottom")]
		public int AxisPadBottomX
		{
			get
			{
				return intPadBottomAxisX;
			}
			set
			{
				intPadBottomAxisX=value;
				if(intPadBottomAxisX<0)
				{
					intPadBottomAxisX=0;
				}
				if(intPadBottomAxisX>20)
				{
					intPadBottomAxisX=20;
				}
				Invalidate();
			}
		}
      #endregion
      #region "Grid X-Axis"
		/// <summary>
		/// Stored without repainting; the next paint lays out the X labels from it.
		/// </summary>
		[System.ComponentModel.Category("Grid X-Axis"),
		System.ComponentModel.Description("x-axis magor grid step value")]
		public decimal AxisMagorStepX
		{
			get
			{
				return DecimalAxisMagorStepX;
			}
			set
			{
				DecimalAxisMagorStepX=value;
			}
		}

		/// <summary>
		/// Also the minimum gap X edits keep between a point and its neighbours.
		/// </summary>
		[System.ComponentModel.Category("Grid X-Axis"),
		System.ComponentModel.Description("x-axis edit step (minor step value)")]
		public decimal AxisEditIncrementX
		{
			get
			{
				return DecimalAxisEditIncrementX;
			}
			set
			{
				DecimalAxisEditIncrementX=value;
			}
		}
		
		[System.ComponentModel.Category("Grid X-Axis"),
		System.ComponentModel.Description("x-axis magor grid color")]
		public Color ColorAxisMagorStepX
		{
			get
			{
				return colorAxisMagorStepX;
			}
			set
			{
				colorAxisMagorStepX=value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Kept between 1 and 4 before the repaint.
		/// </summary>
		[System.ComponentModel.Category("Grid X-Axis"),
		System.ComponentModel.Description("x-axis magor grid width")]
		public decimal GridMagorWidthX
		{
			get
			{
				return DecimalMagorWidthX;
			}
			set
			{
				DecimalMagorWidthX=value;
				if(DecimalMagorWidthX<1)
				{
				DecimalMagorWidthX=1;
				}
				if(DecimalMagorWidthX>4)
				{
				DecimalMagorWidthX=4;
				}
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Grid X-Axis"),
		System.ComponentModel.Description("x-axis magor grid dash length")]
		public int GridMagorDashLengthX
		{
			get
			{
				return intMagorDashLengthX;
			}
			set
			{
				intMagorDashLengthX=value;
				if(intMagorDashLengthX<1)
				{
					intMagorDashLengthX=1;
				}
				if(intMagorDashLengthX>20)
				{
					intMagorDashLengthX=20;
				}
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Grid X-Axis"),
		System.ComponentModel.Description("x-axis magor grid dash space")]
		public int GridMagorDashSpaceX
		{
			get
			{
				return intMagorDashSpaceX;
			}
			set
			{
				intMagorDashSpaceX=value;
				if(intMagorDashSpaceX<1)
				{
					intMagorDashSpaceX=1;
				}
				if(intMagorDashSpaceX>20)
				{
					intMagorDashSpaceX=20;
				}
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Grid X-Axis"),
		System.ComponentModel.Description("x-axis minor step color")]
		public Color ColorAxisMinorStepX
		{
			get
			{
				return colorAxisMinorStepX;
			}
			set
			{
				colorAxisMinorStepX=value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Grid X-Axis"),
		System.ComponentModel.Description("x-axis minor grid width")]
		public decimal GridMinorWidthX
		{
			get
			{
				return DecimalMinorWidthX;
			}
			set
			{
				DecimalMinorWidthX=value;
				if(DecimalMinorWidthX<1)
				{
					DecimalMinorWidthX=1;
				}
				if(DecimalMinorWidthX>4)
				{
					DecimalMinorWidthX=4;
				}
			}
		}

		[System.ComponentModel.Category("Grid X-Axis"),
		System.ComponentModel.Description("x-axis minor grid dash length")]
		public int GridMinorDashLengthX
		{
			get
			{
				return intMinorDashLengthX;
			}
			set
			{
				intMinorDashLengthX=value;
				if(intMinorDashLengthX<1)
				{
					intMinorDashLengthX=1;
				}
				if(intMinorDashLengthX>20)
				{
					intMinorDashLengthX=20;
				}
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Grid X-Axis"),
		System.ComponentModel.Description("x-axis minor grid minimum spacing")]
		public int GridMinorSpaceX
		{
			get
			{
				return intMinorMinSpaceX;
			}
			set
			{
				intMinorMinSpaceX=value;
				if(intMinorMinSpaceX<2)
				{
					intMinorMinSpaceX=2;
				}
				if(intMinorMinSpaceX>20)
				{
					intMinorMinSpaceX=20;
				}
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Grid X-Axis"),
		System.ComponentModel.Description("x-axis minor grid visible")]
		public bool GridMinorVisibleX
		{
			get
			{
				return boolMinorVisibleX;
			}
			set
			{
				boolMinorVisibleX=value;
				Invalidate();
			}
		}
      #endregion
      #region "Graph Caption"
		[System.ComponentModel.Category("Graph Caption"),
		System.ComponentModel.Description("Graph caption text")]
		public string Caption
		{
			get
			{
				return stringCaption;
			}
			set
			{
				stringCaption=value;
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph Caption"),
		System.ComponentModel.Description("true = show caption")]
		public bool ShowCaption
		{
			get
			{
				return boolShowCaption;
			}
			set
			{
				boolShowCaption=value;
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph Caption"),
		System.ComponentModel.Description("Graph caption text color")]
		public Color CaptionColor
		{
			get
			{
				return colorCaption;
			}
			set
			{
				colorCaption=value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Graph Caption"),
		System.ComponentModel.Description("Graph caption font")]
		public Font CaptionFont
		{
			get
			{
				return fontCaption;
			}
			set
			{
				fontCaption=value;
				Invalidate();
			}
		}
      #endregion
      #region "Graph Layout"
		/// <summary>
		/// Each layout edge is clamped (Top and Left to 0..90, Bottom to 10..100, Right to 5..100)
		/// and the next paint moves and resizes the control from it.
		/// </summary>
		[System.ComponentModel.Category("Graph Layout"),
		System.ComponentModel.Description("top position as percentage of parent client area")]
		public decimal GraphTop
		{
			get
			{
				return DecimalTop;
			}
			set
			{
				DecimalTop=value;
				if(DecimalTop<0)
				{
					DecimalTop=0;
				}
				if(DecimalTop>90)
				{
					DecimalTop=90;
				}
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph Layout"),
		System.ComponentModel.Description("left position as percentage of parent client area")]
		public decimal GraphLeft
		{
			get
			{
				return DecimalLeft;
			}
			set
			{
				DecimalLeft=value;
				if(DecimalLeft<0)
				{
					DecimalLeft=0;
				}
				if(DecimalLeft>90)
				{
					DecimalLeft=90;
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Example: parent height 400, Top 1 and Bottom 60 give a control 236 pixels high placed 4
		/// pixels down.
		/// </summary>
		[System.ComponentModel.Category("Graph Layout"),
		System.ComponentModel.Description("bottom as percentage of parent client area")]
		public decimal GraphBottom
		{
			get
			{
				return DecimalBottom;
			}
			set
			{
				DecimalBottom=value;
				if(DecimalBottom<10)
				{
					DecimalBottom=10;
				}
				if(DecimalBottom>100)
				{
					DecimalBottom=100;
				}
				Invalidate();
			}
		}
		
		/// <summary>
		/// Example: parent width 800, Left 10 and Right 60 place the control at x 80 with width
		/// 400.
		/// </summary>
		[System.ComponentModel.Category("Graph Layout"),
		System.ComponentModel.Description("right as percentage of parent client area")]
		public decimal GraphRight
		{
			get
			{
				return DecimalRight;
			}
			set
			{
				DecimalRight=value;
				if(DecimalRight<5)
				{
					DecimalRight=5;
				}
				if(DecimalRight>100)
				{
					DecimalRight=100;
				}
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph Layout"),
		System.ComponentModel.Description("background color")]
		public Color BackGroundColor
		{
			get
			{
				return colorBackGround;
			}
			set
			{
				colorBackGround=value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Graph Layout"),
		System.ComponentModel.Description("border color")]
		public Color BorderColor
		{
			get
			{
				return colorBorder;
			}
			set
			{
				colorBorder=value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Kept between 0 and 4; at 0 OnPaint skips the border and keeps the zoom transform for the
		/// info text.
		/// </summary>
		[System.ComponentModel.Category("Graph Layout"),
		System.ComponentModel.Description("boarder width")]
		public decimal BorderWidth
		{
			get
			{
				return DecimalBorderWidth;
			}
			set
			{
				DecimalBorderWidth=value;
				if(DecimalBorderWidth<0)
				{
					DecimalBorderWidth=0;
				}
				if(DecimalBorderWidth>4)
				{
					DecimalBorderWidth=4;
				}
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph Layout"),
		System.ComponentModel.Description("referance line color")]
		public Color ReferanceLineColor
		{
			get
			{
				return colorReferanceLine;
			}
			set
			{
				colorReferanceLine=value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Kept between 1 and 8; also used as the width of the ghost and overlay lines.
		/// </summary>
		[System.ComponentModel.Category("Graph Layout"),
		System.ComponentModel.Description("referance line width")]
		public decimal ReferanceLineWidth
		{
			get
			{
				return DecimalReferanceLineWidth;
			}
			set
			{
				DecimalReferanceLineWidth=value;
				if(DecimalReferanceLineWidth<1)
				{
					DecimalReferanceLineWidth=1;
				}
				if(DecimalReferanceLineWidth>8)
				{
					DecimalReferanceLineWidth=8;
				}
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph Layout"),
		System.ComponentModel.Description("data point color")]
		public Color DataPointColor
		{
			get
			{
				return colorDataPoint;
			}
			set
			{
				colorDataPoint=value;
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph Layout"),
		System.ComponentModel.Description("data point border color")]
		public Color DataPointBorderColor
		{
			get
			{
				return colorDataPointBorder;
			}
			set
			{
				colorDataPointBorder=value;
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph Layout"),
		System.ComponentModel.Description("data point border width")]
		public decimal DataPointBorderWidth
		{
			get
			{
				return DecimalDataPointBorderWidth;
			}
			set
			{
				DecimalDataPointBorderWidth=value;
				if(DecimalDataPointBorderWidth<1)
				{
					DecimalDataPointBorderWidth=1;
				}
				if(DecimalDataPointBorderWidth>8)
				{
					DecimalDataPointBorderWidth=8;
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Kept between 1 and 10 pixels.
		/// </summary>
		[System.ComponentModel.Category("Graph Layout"),
		System.ComponentModel.Description("data point radius")]
		public decimal DataPointRadius
		{
			get
			{
				return DecimalDataPointRadius;
			}
			set
			{
				DecimalDataPointRadius=value;
				if(DecimalDataPointRadius<1)
				{
					DecimalDataPointRadius=1;
				}
				if(DecimalDataPointRadius>10)
				{
					DecimalDataPointRadius=10;
				}
				Invalidate();
			}
		}

      #endregion
      #region "Graph Data"

      #region "Graph Data Info"

		/// <summary>
		/// The highlight text shows the highlighted point as "Y, X" in the axis label formats.
		/// </summary>
		[System.ComponentModel.Category("Graph Data"),
		System.ComponentModel.Description("Graph data high light text color")]
		public Color DataHighLightColor
		{
			get
			{
				return colorDataHighLight;
			}
			set
			{
				colorDataHighLight=value;
				Invalidate();
			}
		}
				
		[System.ComponentModel.Category("Graph Data"),
		System.ComponentModel.Description("Graph data high light font")]
		public Font DataHighLightFont
		{
			get
			{
				return fontDataHighLight;
			}
			set
			{
				fontDataHighLight=value;
				Invalidate();
			}
		}


		[System.ComponentModel.Category("Graph Data"),
		System.ComponentModel.Description("Graph data info color")]
		public Color DataInfoColor
		{
			get
			{
				return colorDataInfo;
			}
			set
			{
				colorDataInfo=value;
				Invalidate();
			}
		}


		[System.ComponentModel.Category("Graph Data"),
		System.ComponentModel.Description("Graph data font")]
		public Font DataInfoFont
		{
			get
			{
				return fontDataInfo;
			}
			set
			{
				fontDataInfo=value;
				Invalidate();
			}
		}


		[System.ComponentModel.Category("Graph Data"),
		System.ComponentModel.Description("Graph data y-axis caption text")]
		public string DataCaptionY
		{
			get
			{
				return stringDataCaptionY;
			}
			set
			{
				stringDataCaptionY=value;
				Invalidate();
			}
		}


		[System.ComponentModel.Category("Graph Data"),
		System.ComponentModel.Description("Graph data x-axis caption text")]
		public string DataCaptionX
		{
			get
			{
				return stringDataCaptionX;
			}
			set
			{
				stringDataCaptionX=value;
				Invalidate();
			}
		}


		/// <summary>
		/// When on, OnPaint reserves bottom space and writes the captions with the highlighted
		/// point's values there, filling the text area with the background first.
		/// </summary>
		[System.ComponentModel.Category("Graph Data"),
		System.ComponentModel.Description("show graph data info")]
		public bool ShowDataInfo
		{
			get
			{
				return boolShowDataInfo;
			}
			set
			{
				boolShowDataInfo=value;
				Invalidate();
			}
		}
		
		[System.ComponentModel.Category("Graph Data"),
		System.ComponentModel.Description("show graph data high light")]
		public bool ShowDataHighLight
		{
			get
			{
				return boolShowDataHighLight;
			}
			set
			{
				boolShowDataHighLight=value;
				Invalidate();
			}
		}
      #endregion

	#region "Graph Zoom"
      	[System.ComponentModel.Category("Graph Zoom"),
		System.ComponentModel.Description("zoom select border color")]
		public Color ZoomSelectColor
		{
			get
			{
				return colorZoomSelect;
			}
			set
			{
				colorZoomSelect=value;
				Invalidate();
			}
		}

		[System.ComponentModel.Category("Graph Zoom"),
		System.ComponentModel.Description("zoom select border width")]
		public int ZoomSelectWidth
		{
			get
			{
				return intZoomSelectWidth;
			}
			set
			{
				intZoomSelectWidth=value;
				if(intZoomSelectWidth<1)
				{
					intZoomSelectWidth=1;
				}
				if(intZoomSelectWidth>4)
				{
					intZoomSelectWidth=4;
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Turning zoom off resets zoom and pan to normal and disables the three zoom menu entries
		/// by position.
		/// </summary>
		[System.ComponentModel.Category("Graph Zoom"),
		System.ComponentModel.Description("zoom enable")]
		public bool ZoomEnable
		{
			get
			{
				return boolZoomEnable;
			}
			set
			{
				boolZoomEnable=value;
				if(boolZoomEnable==false)
				{
					ZoomNormal();
					contextMenuStripGraph.Items[3].Enabled=false; // zoom in
					contextMenuStripGraph.Items[4].Enabled=false; //zoom out
					contextMenuStripGraph.Items[5].Enabled=false; //normal
				}else
				{
					contextMenuStripGraph.Items[3].Enabled=true; // zoom in
					contextMenuStripGraph.Items[4].Enabled=true; //zoom out
					contextMenuStripGraph.Items[5].Enabled=true; //normal
				}
				Invalidate();
			}
		}
      #endregion

      #region "Dataponit Control"

		/// <summary>
		/// Floor of 2. ResetToDefault and LoadSingleArray overwrite this value in enhanced style.
		/// </summary>
		[System.ComponentModel.Category("Graph Datapoint"),
		System.ComponentModel.Description("maximum data paoints allowed")]
		public int MaximumDataPoints
		{
			get
			{
				return intMaxDataPoints;
			}
			set
			{
				intMaxDataPoints=value;
				if(intMaxDataPoints<2)
				{
					intMaxDataPoints=2;
				}
			}
		}
		
		/// <summary>
		/// Enables or disables the Insert Point and Delete Point menu entries by position.
		/// </summary>
		[System.ComponentModel.Category("Graph Datapoint"),
		System.ComponentModel.Description("allow new data points")]
		public bool AllowNewDataPoints
		{
			get
			{
				return boolAllowNewDataPoint;
			}
			set
			{
				boolAllowNewDataPoint=value;
				if(boolAllowNewDataPoint==false)
				{
					contextMenuStripGraph.Items[7].Enabled=false;//Insert Point
					contextMenuStripGraph.Items[8].Enabled=false;//Delete Point
				}else
				{
					contextMenuStripGraph.Items[7].Enabled=true; //Insert Point
					contextMenuStripGraph.Items[8].Enabled=true; //Delete Point
				}
				Invalidate();
			}
		}
		
		/// <summary>
		/// Only stored; read at edit and export time.
		/// </summary>
		[System.ComponentModel.Category("Graph Datapoint"),
		System.ComponentModel.Description("allow x-axis data point zero editing")]
		public bool AllowEditDataPointZero
		{
			get
			{
				return boolAllowEditDataPointZero;
			}
			set
			{
				boolAllowEditDataPointZero=value;
			}
		}

		/// <summary>
		/// The four default-point properties are only read by ResetToDefault.
		/// </summary>
		[System.ComponentModel.Category("Graph Reset"),
		System.ComponentModel.Description("Graph reset, first point X-axis")]
		public decimal DefaultFirstPointX
		{
			get
			{
				return DecimalDefaultFirstX;
			}
			set
			{
				DecimalDefaultFirstX=value;
			}
		}

		[System.ComponentModel.Category("Graph Reset"),
		System.ComponentModel.Description("Graph reset, first point Y-axis")]
		public decimal DefaultFirstPointY
		{
			get
			{
				return DecimalDefaultFirstY;
			}
			set
			{
				DecimalDefaultFirstY=value;
			}
		}

		[System.ComponentModel.Category("Graph Reset"),
		System.ComponentModel.Description("Graph reset, last point X-axis")]
		public decimal DefaultLastPointX
		{
			get
			{
				return DecimalDefaultLastX;
			}
			set
			{
				DecimalDefaultLastX=value;
			}
		}

		[System.ComponentModel.Category("Graph Reset"),
		System.ComponentModel.Description("Graph reset, last point Y-axis")]
		public decimal DefaultLastPointY
		{
			get
			{
				return DecimalDefaultLastY;
			}
			set
			{
				DecimalDefaultLastY=value;
			}
		}
      #endregion
   #endregion
		/// <summary>
		/// Shows the Data Overlay entry, its separator and the smoothing submenu;
		/// TurnOffDataOverlay hides them again.
		/// </summary>
		public void TurnOnDataOverlay()
		{
			dataOverlayToolStripMenuItem.Visible=true;
			smoothDataOverlayToolStripMenuItem.Visible=true;
			toolStripSeparator4.Visible=true;
		}

		public void TurnOffDataOverlay()
		{
			dataOverlayToolStripMenuItem.Visible=false;
			smoothDataOverlayToolStripMenuItem.Visible=false;
			toolStripSeparator4.Visible=false;
		}

        /// <summary>
        /// Static, so one image is shared by every instance of this control in the process; OnPaint
        /// stretches it over the grid area.
        /// </summary>
        private static Bitmap bkgdImage;
		/// <summary>
		/// A null argument is ignored, so the shared image cannot be cleared through this method.
		/// </summary>
		public void SetBackgroundImage(Bitmap newImage)
		{
			if(newImage!=null)
			{
				bkgdImage=newImage;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Loads row tablePtr of a two-dimensional Point table, dividing X and Y by the given
		/// divisors. Example: (250, 1200) with divisors 10 and 100 becomes (25, 12) before clamping
		/// and rounding.
		/// </summary>
		public void LoadDataPointInt16MultiArray(Point[,] dataPointArray,Int32 tablePtr, Int32 numberOfDataPoints, decimal DivisorX, decimal DivisorY, bool showGhost)
		{
			if(dataPointArray==null)
			{
				return;
			}
			if(dataPointArray.Length==0)
			{
				return;
			}
			// Needs at least two points and no more than the row length; tablePtr must be a valid
			// row index for the array access.
			if(numberOfDataPoints<2||numberOfDataPoints>dataPointArray.GetLength(1))
			{
				return;
			}
			// Clears the data, ghost and overlay series and the selection before loading, so a
			// rejected call leaves everything as it was.
			arrayData.Clear();
			arrayGhostData.Clear();
			arrayOverlayData.Clear();
			OverlayDataCaption="";
			intEditPointIndex=-1;
			intHighLightIndex=-1;
			for(Int32 i=0;i<numberOfDataPoints;i++)
			{
				PointDecimal pointData=new PointDecimal((PointF)dataPointArray[tablePtr,i]);
				pointData.X/=DivisorX;
				pointData.Y/=DivisorY;
				// Each point goes through AddDataPoint, which clamps, rounds, appends and raises
				// GraphEditChange once per point; points beyond intMaxDataPoints are dropped.
				AddDataPoint(pointData);
				if(showGhost)
				{
					// The ghost point is built from the data point after AddDataPoint has clamped
					// and rounded it.
					AddGhostDataPoint(new PointDecimal(pointData));
				}
			}
			Invalidate();
		}
		
		/// <summary>
		/// Writes the first numberOfDataPoints points back into row tablePtr, multiplying by the
		/// divisors and truncating toward zero. Example: (25.37, 12) with divisors 10 and 100
		/// becomes (253, 1200).
		/// </summary>
		public void GetDataPointInt16MultiArray(Point[,] dataPointArray,Int32 tablePtr, Int32 numberOfDataPoints, decimal DivisorX, decimal DivisorY)
		{
			if(dataPointArray==null)
			{
				return;
			}
			if(dataPointArray.Length==0)
			{
				return;
			}
			if(numberOfDataPoints<2||numberOfDataPoints>dataPointArray.GetLength(1))
			{
				return;
			}
			// Returns without writing anything if the graph holds fewer points than requested.
			if(numberOfDataPoints>arrayData.Count)
			{
				return;
			}
			for(Int32 i=0;i<numberOfDataPoints;i++)
			{
				PointDecimal pointData=(PointDecimal)arrayData[i];
				decimal newX=pointData.X*DivisorX;
				decimal newY=pointData.Y*DivisorY;
				// The explicit decimal-to-Int16 conversion throws OverflowException for values
				// outside -32768..32767.
				dataPointArray[tablePtr,i].X=(Int16)newX;
				dataPointArray[tablePtr,i].Y=(Int16)newY;
			}
			Invalidate();
		}

		/// <summary>
		/// Like LoadDataPointInt16MultiArray without scaling or a ghost series; needs 2 to
		/// dataPointArray.Length points.
		/// </summary>
		public void LoadDataPointArray(PointF[] dataPointArray, Int32 numberOfDataPoints)
		{
			if(dataPointArray==null)
			{
				return;
			}
			if(dataPointArray.Length==0)
			{
				return;
			}
			if(numberOfDataPoints<2||numberOfDataPoints>dataPointArray.Length)
			{
				return;
			}
			arrayData.Clear();
			arrayGhostData.Clear();
			arrayOverlayData.Clear();
			OverlayDataCaption="";
			intEditPointIndex=-1;
			intHighLightIndex=-1;
			for(Int32 i=0;i<numberOfDataPoints;i++)
			{
				PointDecimal pointData=new PointDecimal(dataPointArray[i]);
				AddDataPoint(pointData);
			}
			Invalidate();
		}


		/// <summary>
		/// Appends the point, so callers must add points in increasing X order. The passed object
		/// is clamped and rounded in place. Returns false once intMaxDataPoints is reached.
		/// </summary>
		public bool AddDataPoint(PointDecimal pointData)
		{
			if(arrayData.Count<intMaxDataPoints)
			{
				if(pointData.X<DecimalMinX)
				{
					pointData.X=DecimalMinX;
				}else if(pointData.X>DecimalMaxX)
				{
					pointData.X=DecimalMaxX;
				}
				if(pointData.Y<DecimalMinY)
				{
					pointData.Y=DecimalMinY;
				}else if(pointData.Y>DecimalMaxY)
				{
					pointData.Y=DecimalMaxY;
				}
				// Rounding uses decimal Math.Round, which rounds half to even. Example: X 101.6
				// with MaxX 100 becomes 100, and 2.5 at 0 places becomes 2.
				pointData.X=Math.Round(pointData.X,intDecimalPlaceX);
				pointData.Y=Math.Round(pointData.Y,intDecimalPlaceY);
				arrayData.Add(pointData);
				// Raised per point, so bulk loads through this method notify once for every point
				// added.
				OnGraphEditChage();
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Same clamping, rounding and cap as AddDataPoint, but for the ghost list and without
		/// raising GraphEditChange.
		/// </summary>
		public bool AddGhostDataPoint(PointDecimal pointData)
		{
			if(arrayGhostData.Count<intMaxDataPoints)
			{
				if(pointData.X<DecimalMinX)
				{
					pointData.X=DecimalMinX;
				}else if(pointData.X>DecimalMaxX)
				{
					pointData.X=DecimalMaxX;
				}
				if(pointData.Y<DecimalMinY)
				{
					pointData.Y=DecimalMinY;
				}else if(pointData.Y>DecimalMaxY)
				{
					pointData.Y=DecimalMaxY;
				}
				pointData.X=Math.Round(pointData.X,intDecimalPlaceX);
				pointData.Y=Math.Round(pointData.Y,intDecimalPlaceY);
				arrayGhostData.Add(pointData);
				return true;
			}
			return false;
		}


		/// <summary>
		/// Clamps the passed point even when the index is then rejected. Index must name an
		/// existing point, so this cannot append at the end.
		/// </summary>
		public bool InsertDataPoint(Int32 Index, PointDecimal pointData)
		{
			if(arrayData.Count<intMaxDataPoints)
			{
				if(pointData.X<DecimalMinX)
				{
					pointData.X=DecimalMinX;
				}else if(pointData.X>DecimalMaxX)
				{
					pointData.X=DecimalMaxX;
				}
				if(pointData.Y<DecimalMinY)
				{
					pointData.Y=DecimalMinY;
				}else if(pointData.Y>DecimalMaxY)
				{
					pointData.Y=DecimalMaxY;
				}
				if(Index>=0&&Index<arrayData.Count&&arrayData.Count>0)
				{
					pointData.X=Math.Round(pointData.X,intDecimalPlaceX);
					pointData.Y=Math.Round(pointData.Y,intDecimalPlaceY);
					arrayData.Insert(Index,pointData);
					OnGraphEditChage();
				}else
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Removes any valid index, including the end points; the highlight and anchor indices are
		/// not adjusted.
		/// </summary>
		public bool RemoveDataPoint(Int32 Index)
		{
			if(Index>=0&&Index<arrayData.Count&&arrayData.Count>0)
			{
				arrayData.RemoveAt(Index);
				OnGraphEditChage();
			}else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Does not reset the selection indices or repaint.
		/// </summary>
		public void ClearDataPoints()
		{
			arrayData.Clear();
			OnGraphEditChage();
		}

		/// <summary>
		/// Equal limits are reported, and MaxX or MaxY is set one above the minimum. Default
		/// endpoints are pulled inside the limits. GraphNormal gets a two-point line.
		/// GraphEditEnhanced gets MaxX/increment + 1 points, one per X edit increment from MinX,
		/// and overwrites MaximumDataPoints with that count. Points below MinimumEditXPoint get Y
		/// 0. Example: MaxX 100 with increment 1 gives 101 points. Counts outside 1..1000 leave
		/// the points as they are.
		/// </summary>
		public void ResetToDefault()
		{
			if(DecimalMinX==DecimalMaxX)
			{
				System.Windows.Forms.MessageBox.Show("Min and Max values cannot be the Same!","Error",MessageBoxButtons.OK);
				DecimalMaxX=DecimalMinX+1;
			}
			if(DecimalMinY==DecimalMaxY)
			{
				System.Windows.Forms.MessageBox.Show("Min and Max values cannot be the Same!","Error",MessageBoxButtons.OK);
				DecimalMaxY=DecimalMinY+1;
			}
			if(DecimalDefaultFirstX<DecimalMinX)
			{
				DecimalDefaultFirstX=DecimalMinX;
			}
			if(DecimalDefaultLastX>DecimalMaxX)
			{
				DecimalDefaultLastX=DecimalMaxX;
			}
			if(DecimalDefaultFirstY<DecimalMinY)
			{
				DecimalDefaultFirstY=DecimalMinY;
			}
			if(DecimalDefaultLastY>DecimalMaxY)
			{
				DecimalDefaultLastY=DecimalMaxY;
			}
			switch(styleGraph)
			{
				case GraphStyle.GraphNormal:
					arrayData.Clear();
					arrayData.Add(new PointDecimal(DecimalDefaultFirstX,DecimalDefaultFirstY));
					arrayData.Add(new PointDecimal(DecimalDefaultLastX,DecimalDefaultLastY));
					break;
				case GraphStyle.GraphEditEnhanced:
					decimal defaultY;
					// Example: MinY 0 and MaxY 100 give 50; MinY -50 and MaxY 50 give 0; MinY 20
					// and MaxY 100 give 40.
					if(DecimalMinY<0)
					{
						defaultY=DecimalMinY+DecimalMaxY;
					}else
					{
						defaultY=DecimalMaxY-DecimalMinY;
					}
					defaultY=defaultY/2;
					// Uses MaxX alone. Example: MaxX 100 with increment 5 gives 21 points starting
					// at MinX.
					intMaxDataPoints=(Int32)(DecimalMaxX/DecimalAxisEditIncrementX)+1;
					decimal defaultX=DecimalMinX;

					if(intMaxDataPoints>0&&intMaxDataPoints<=1000)
					{
						arrayData.Clear();
						for(Int32 i=0;i<intMaxDataPoints;i++)
						{
							// Points before the minimum edit index start at Y 0 so they sit flat
							// below the editable range.
							if(i<intMinimumEditXPoint)
							{
								arrayData.Add(new PointDecimal(defaultX,0));
							}else
							{
								arrayData.Add(new PointDecimal(defaultX,defaultY));
							}
							defaultX+=DecimalAxisEditIncrementX;
						}
					}
					break;
			}
			// Raised even when the enhanced count fell outside 1..1000 and the points were left
			// unchanged. No repaint is requested here.
			OnGraphEditChage();
		}

		/// <summary>
		/// Returns the stored object, so changes made through it alter the graph without an event.
		/// An out-of-range index returns a new (0,0) point, which looks the same as a real point at
		/// the origin.
		/// </summary>
		public PointDecimal GetDataPoint(Int32 Index)
		{
			if(Index>=0&&Index<arrayData.Count&&arrayData.Count>0)
			{
				return (PointDecimal)arrayData[Index];
			}
			return new PointDecimal(0,0);
		}

		/// <summary>
		/// The replacement is stored as given, with no clamping, rounding or order check.
		/// </summary>
		public bool ReplaceDataPoint(Int32 Index, PointDecimal pointData)
		{
			if(Index>=0&&Index<arrayData.Count&&arrayData.Count>0)
			{
				arrayData[Index]=pointData;
				OnGraphEditChage();
				return true;
			}
			return false;
		}
		
		public int GetNumberOfDataPoints()
		{
			return arrayData.Count;
		}

		/// <summary>
		/// Fills newArray only when there are at least two points; otherwise it is left untouched.
		/// The stored objects are added, not new ones.
		/// </summary>
		public void GetDataPointArray(ArrayList newArray)
		{
			if(arrayData.Count>1)
			{
				newArray.Clear();
				foreach(PointDecimal pointData in arrayData)
				{
					newArray.Add(pointData);
				}
			}
		}

		/// <summary>
		/// Always intMaxDataPoints long; slots past the last point are (0,0). Values are converted
		/// from decimal to float.
		/// </summary>
		public PointF[] GetDataPointFArray()
		{
			PointF[] pointArray=new PointF[intMaxDataPoints];
			for(Int32 i=0;i<pointArray.Length;i++)
			{
				if(i<arrayData.Count)
				{
					PointDecimal pointData=(PointDecimal)arrayData[i];
					pointArray[i]=new PointF((float)pointData.X,(float)pointData.Y);
				}
				else
				{
					pointArray[i]=new PointF(0,0);
				}
			}
			return pointArray;
		}

		/// <summary>
		/// Enhanced style only. Rebuilds the grid from one value per X edit step, with X starting
		/// at 0 and Y equal to the value times the Y edit increment. Example: 25 with increment 0.5
		/// gives 12.5.
		/// </summary>
		public void LoadSingleArray(Int16[] arrayNewData)
		{
			if(styleGraph!=GraphStyle.GraphEditEnhanced)
			{
				return;
			}
			if(arrayNewData.Length<=0)
			{
				return;
			}
			arrayData.Clear();
			arrayGhostData.Clear();
			arrayOverlayData.Clear();
			OverlayDataCaption="";

			intEditPointIndex=-1;
			intHighLightIndex=-1;
			// X starts at 0, not at MinX.
			decimal defaultX=0;
			decimal increment=Math.Round(DecimalAxisEditIncrementX,intDecimalPlaceX);
			// Overwrites the point cap. Example: MaxX 100 with increment 1 gives 100, or 101 when
			// point zero is editable; the input must have at least that many entries or indexing
			// throws.
			intMaxDataPoints=(Int32)(DecimalMaxX/DecimalAxisEditIncrementX);
			if(boolAllowEditDataPointZero==true)
			{
				intMaxDataPoints++;
			}
			for(Int32 i=0;i<intMaxDataPoints;i++)
			{
				PointDecimal pointData=new PointDecimal(defaultX,arrayNewData[i]);
				// Loaded values are not clamped to the Y range.
				pointData.Y*=DecimalAxisEditIncrementY;
				if(i<intMinimumEditXPoint)
				{
					pointData.Y=0;
				}
				arrayData.Add(pointData);
				defaultX+=increment;
			}
			OnGraphEditChage();
			Invalidate();
		}

		/// <summary>
		/// Enhanced style only, otherwise null. Each Y is divided by the Y edit increment and
		/// truncated. Example: 12.7 with increment 0.5 gives 25.4, which becomes 25.
		/// </summary>
		public Int16[] GetSingleArray()
		{
			if(styleGraph!=GraphStyle.GraphEditEnhanced)
			{
				return null;
			}
			Int32 max=arrayData.Count;
			Int16[] outputArray=new Int16[max];
			for(Int32 i=0;i<outputArray.Length;i++)
			{
				PointDecimal pointData=new PointDecimal((PointDecimal)arrayData[i]);
				outputArray[i]=(Int16)(pointData.Y/=DecimalAxisEditIncrementY);
			}
			return outputArray;
		}
		
		/// <summary>
		/// Reads intMaxDataPoints values, so LoadSingleArray should run first to set the count; the
		/// input must be at least that long.
		/// </summary>
		public void LoadSingleGhostArray(Int16[] arrayNewData)
		{
			if(styleGraph!=GraphStyle.GraphEditEnhanced)
			{
				return;
			}
			if(arrayNewData.Length<=0)
			{
				return;
			}
			arrayGhostData.Clear();

			decimal defaultX=0;
			decimal increment=Math.Round(DecimalAxisEditIncrementX,intDecimalPlaceX);
			for(Int32 i=0;i<intMaxDataPoints;i++)
			{
				PointDecimal pointData=new PointDecimal(defaultX,arrayNewData[i]);
				pointData.Y*=DecimalAxisEditIncrementY;
				if(i<intMinimumEditXPoint)
				{
					pointData.Y=0;
				}
				arrayGhostData.Add(pointData);
				// With the edit limit on, data points already below ghost minus limit are raised
				// immediately, floored at MinY.
				if(boolGhostEditLimitEnable==true)
				{
					if(i<arrayData.Count)
					{
						PointDecimal originalData=(PointDecimal)arrayData[i];
						if(originalData.Y<pointData.Y-DecimalGhostEditLimit)
						{
							originalData.Y=pointData.Y-DecimalGhostEditLimit;
							if(originalData.Y<DecimalMinY)
							{
								originalData.Y=DecimalMinY;
							}
						}
					}
				}
				defaultX+=increment;
			}
			Invalidate();
		}
		
		/// <summary>
		/// Same grid layout as the ghost loader, stored in the setup-overlay list with no edit
		/// limit.
		/// </summary>
		public void LoadSingleSetupOverlaytArray(Int16[] arrayNewData)
		{
			if(styleGraph!=GraphStyle.GraphEditEnhanced)
			{
				return;
			}
			if(arrayNewData.Length<=0)
			{
				return;
			}
			arraySetupOverlayData.Clear();

			decimal defaultX=0;
			decimal increment=Math.Round(DecimalAxisEditIncrementX,intDecimalPlaceX);
			for(Int32 i=0;i<intMaxDataPoints;i++)
			{
				PointDecimal pointData=new PointDecimal(defaultX,arrayNewData[i]);
				pointData.Y*=DecimalAxisEditIncrementY;
				if(i<intMinimumEditXPoint)
				{
					pointData.Y=0;
				}
				arraySetupOverlayData.Add(pointData);
				defaultX+=increment;
			}
			Invalidate();
		}

		public void ClearSetupOverlayData()
		{
			arraySetupOverlayData.Clear();
			Invalidate();
		}
		
		/// <summary>
		/// Loads one overlay value per X edit step from MinX to MaxX inclusive, reading from
		/// startIndex onward and padding with 0 past the end. Example: 0..100 with increment 1
		/// yields 101 points.
		/// </summary>
		public void LoadSingleOverlayArray(Int16[] arrayNewData, int startIndex, string caption, decimal minY, decimal maxY, decimal yscaleDivisions, string format, bool useDefaultScale)
		{
			if(arrayNewData.Length<=0)
			{
				return;
			}
			OverlayYscaleDivisions=yscaleDivisions;
			OverlayDataCaption=caption;
			OverlayFormatString=format;
			// With useDefaultScale the overlay shares the main Y range and values are multiplied
			// by the Y edit increment; otherwise minY..maxY are used and the values are left
			// unscaled.
			if(useDefaultScale==true)
			{
				OverlayMinY=DecimalMinY;
				OverlayMaxY=DecimalMaxY;
			}else
			{
				OverlayMinY=minY;
				OverlayMaxY=maxY;
			}
			arrayOverlayData.Clear();

			decimal defaultX=0;
			decimal increment=Math.Round(DecimalAxisEditIncrementX,intDecimalPlaceX);
			Int32 i=startIndex;
			PointDecimal pointData;
			// The loop variable only counts steps; stored X values start at 0 and grow by the
			// rounded increment.
			for(decimal x=DecimalMinX;x<=DecimalMaxX;x+=increment)
			{
				if(i<arrayNewData.Length)
				{
					pointData=new PointDecimal(defaultX,arrayNewData[i++]);
				}else
				{
					pointData=new PointDecimal(defaultX,0);
				}
				if(useDefaultScale==true)
				{
					pointData.Y*=DecimalAxisEditIncrementY;
				}
				arrayOverlayData.Add(pointData);
				defaultX+=increment;
			}
			Invalidate();
		}

		public void ClearOverlayData()
		{
			arrayOverlayData.Clear();
			OverlayDataCaption="";
			Invalidate();
		}
		/// <summary>
		/// Expands the points into one value per X edit step by straight-line interpolation,
		/// truncated to Int16. Example: points (0,0) and (4,8) with increment 1 give 0, 2, 4, 6, 8.
		/// </summary>
		public Int16[] GetShortDataArray()
		{
			ArrayList arrayNew=new ArrayList();
			PointDecimal startPoint=new PointDecimal(0,0);
			PointDecimal endPoint=new PointDecimal(0,0);
			if(arrayData.Count>0)
			{
				startPoint=(PointDecimal)arrayData[0];
			}
			// With point zero not editable, the first point's value is left out of the output.
			if(boolAllowEditDataPointZero==true)
			{
				arrayNew.Add(startPoint);
			}
			decimal calcX=0;
			decimal calcY=0;
			decimal stepY=0;
			// X values are rounded to intDecimalPlaceX before stepping, so each step lands on the
			// same grid the points use.
			decimal xIncrement=Math.Round(DecimalAxisEditIncrementX,intDecimalPlaceX);
			decimal endX=0;
			decimal endY=0;

			decimal startX=Math.Round(startPoint.X,intDecimalPlaceX);
			decimal startY=Math.Round(startPoint.Y,intDecimalPlaceY);
			decimal absoluteX=0;
			PointDecimal calcPoint=new PointDecimal(0,0);
			if(arrayData.Count>1)
			{
				for(int i=1;i<arrayData.Count;i++)
				{
					endPoint=(PointDecimal)arrayData[i];
					endX=Math.Round(endPoint.X,intDecimalPlaceX);
					endY=Math.Round(endPoint.Y,intDecimalPlaceY);
					absoluteX=endX-startX;
					// Y change per edit step on this segment: the Y difference divided by the
					// number of steps. Example: 0 to 8 over 4 steps adds 2 per step.
					stepY=((endY-startY)/(absoluteX/xIncrement));
					calcY=startY;
					calcX=startX+xIncrement;
					// Interior steps only; the segment's end point is appended once afterward, so
					// shared end points are not repeated.
					while(calcX<endX)
					{
						calcY+=stepY;
						calcPoint=new PointDecimal(Math.Round(calcX,intDecimalPlaceX),Math.Round(calcY,intDecimalPlaceY));
						arrayNew.Add(calcPoint);
						calcX+=xIncrement;
					}
					arrayNew.Add(endPoint);
					startPoint=endPoint;
					startX=Math.Round(startPoint.X,intDecimalPlaceX);
					startY=Math.Round(startPoint.Y,intDecimalPlaceY);
				}
			}
			Int16[] dataArray=new Int16[arrayNew.Count];
			for(int i=0;i<dataArray.Length;i++)
			{
				PointDecimal pointData=(PointDecimal)arrayNew[i];
				// The conversion truncates toward zero and throws OverflowException outside the
				// Int16 range.
				dataArray[i]=(Int16)pointData.Y;
			}
			return dataArray;
		}

		/// <summary>
		/// Same interpolation as GetShortDataArray but returns points, with the stored end-point
		/// objects mixed among new interpolated points.
		/// </summary>
		public ArrayList GetDataTable()
		{
			ArrayList arrayNew=new ArrayList();
			PointDecimal startPoint=new PointDecimal(0,0);
			PointDecimal endPoint=new PointDecimal(0,0);
			if(arrayData.Count>0)
			{
				startPoint=(PointDecimal)arrayData[0];
			}
			if(boolAllowEditDataPointZero==true)
			{
				arrayNew.Add(startPoint);
			}
			decimal calcX=0;
			decimal calcY=0;
			decimal stepY=0;
			decimal xIncrement=Math.Round(DecimalAxisEditIncrementX,intDecimalPlaceX);
			decimal endX=0;
			decimal endY=0;

			decimal startX=Math.Round(startPoint.X,intDecimalPlaceX);
			decimal startY=Math.Round(startPoint.Y,intDecimalPlaceY);
			decimal absoluteX=0;
			PointDecimal calcPoint=new PointDecimal(0,0);
			if(arrayData.Count>1)
			{
				for(int i=1;i<arrayData.Count;i++)
				{
					endPoint=(PointDecimal)arrayData[i];
					endX=Math.Round(endPoint.X,intDecimalPlaceX);
					endY=Math.Round(endPoint.Y,intDecimalPlaceY);
					absoluteX=endX-startX;
					stepY=((endY-startY)/(absoluteX/xIncrement));
					calcY=startY;
					calcX=startX+xIncrement;
					while(calcX<endX)
					{
						calcY+=stepY;
						calcPoint=new PointDecimal(Math.Round(calcX,intDecimalPlaceX),Math.Round(calcY,intDecimalPlaceY));
						arrayNew.Add(calcPoint);
						calcX+=xIncrement;
					}
					arrayNew.Add(endPoint);
					startPoint=endPoint;
					startX=Math.Round(startPoint.X,intDecimalPlaceX);
					startY=Math.Round(startPoint.Y,intDecimalPlaceY);
				}
			}
			return arrayNew;
		}

		/// <summary>
		/// Reverses GetDataTable by keeping only the first point, the last point and interior
		/// points where the Y direction changes. Example: Y 0,2,4,6,3,3,3,5 keeps indices
		/// 0,3,4,6,7, giving 0,6,3,3,5.
		/// </summary>
		public void LoadDataTable(ArrayList arrayNewData)
		{
			if(arrayNewData!=null)
			{
				if(arrayNewData.Count>1)
				{
					arrayData.Clear();
					// The incoming objects themselves are stored, and no GraphEditChange or
					// repaint follows; a list of one point or fewer leaves the data untouched.
					arrayData.Add((PointDecimal)arrayNewData[0]);
					int prevDir=0;
					PointDecimal prevPoint=(PointDecimal)arrayNewData[0];
					PointDecimal nextPoint;
					decimal prevY=prevPoint.Y;
					// prevDir records whether the point rose, fell or stayed level coming in from
					// the one before it.
					for(int i=1;i<arrayNewData.Count-1;i++)
					{
						prevPoint=(PointDecimal)arrayNewData[i];
						if(prevPoint.Y<prevY)
						{
							prevDir=-1;
						}else if(prevPoint.Y>prevY)
						{
							prevDir=1;
						}else
						{
							prevDir=0;
						}
						nextPoint=(PointDecimal)arrayNewData[i+1];
						prevY=prevPoint.Y;
						// A rising point is kept only if it ended a fall or a flat run, so points
						// in the middle of a straight rise are dropped.
						if(prevPoint.Y<nextPoint.Y)
						{
							if(prevDir<=0)
							{
								arrayData.Add(prevPoint);
							}
						}else if(prevPoint.Y>nextPoint.Y)
						{
							if(prevDir>=0)
							{
								arrayData.Add(prevPoint);
							}
						}else
						{
							// At the start of a flat run the first level point is kept, and the
							// points inside the run are dropped.
							if(prevDir!=0)
							{
								arrayData.Add(prevPoint);
							}
						}
					}
					
					int j=arrayNewData.Count-1;
					prevPoint=(PointDecimal)arrayNewData[j];
					arrayData.Add(prevPoint);
				}
			}
		}
		
		/// <summary>
		/// Sets point 0 to startY and the point at endX/AxisEditIncrementX to endY, fills between
		/// them on a straight line, then holds endY flat to the last point. Example: endX 20 with
		/// increment 1, startY 0 and endY 40 rises 2 per point up to index 20. The anchor and
		/// highlight indices are used as scratch and are cleared at the end. Does nothing outside
		/// GraphEditEnhanced style or when the end index is 0 or past the data.
		/// </summary>
		public void AutoBuildEnhancedGraph(decimal startY,decimal endY, decimal endX)
		{
			if(styleGraph!=GraphStyle.GraphEditEnhanced)
			{
				return;
			}
			// Truncates toward zero. Example: endX 20.7 with increment 1 gives index 20.
			Int32 endIndex=(Int32)(endX/DecimalAxisEditIncrementX);
			if(endIndex<1||endIndex>=arrayData.Count)
			{
				return;
			}
			// The anchor and highlight fields hold the segment ends while the fill runs.
			intEditPointIndex=0;
			intHighLightIndex=endIndex;
			PointDecimal startPoint,endPoint;
			startPoint=(PointDecimal)arrayData[intEditPointIndex];
			endPoint=(PointDecimal)arrayData[intHighLightIndex];
			startPoint.Y=startY;
			endPoint.Y=endY;
			decimal count=intHighLightIndex-intEditPointIndex;
			decimal diffY=endPoint.Y-startPoint.Y;
			decimal avgY=diffY/count;
			decimal newY=startPoint.Y;
			for(int i=intEditPointIndex+1;i<intHighLightIndex;i++)
			{
				newY=newY+avgY;
				startPoint=(PointDecimal)arrayData[i];
				startPoint.Y=newY;
				startPoint.Y=Math.Round(startPoint.Y,intDecimalPlaceY);
			}
			// The second pass has equal start and end Y, so its step is 0 and every point after
			// endIndex is set to endY.
			if(intHighLightIndex<arrayData.Count-1)
			{
				intEditPointIndex=intHighLightIndex;
				intHighLightIndex=arrayData.Count-1;

				startPoint=(PointDecimal)arrayData[intEditPointIndex];
				endPoint=(PointDecimal)arrayData[intHighLightIndex];
				startPoint.Y=endY;
				endPoint.Y=endY;
				count=intHighLightIndex-intEditPointIndex;
				diffY=endPoint.Y-startPoint.Y;
				avgY=diffY/count;
				newY=startPoint.Y;
				for(int i=intEditPointIndex+1;i<intHighLightIndex;i++)
				{
					newY=newY+avgY;
					startPoint=(PointDecimal)arrayData[i];
					startPoint.Y=newY;
					startPoint.Y=Math.Round(startPoint.Y,intDecimalPlaceY);
				}
			}
			intEditPointIndex=-1;
			intHighLightIndex=-1;
			Invalidate();
		}


	   /// <summary>
	   /// Wheel zoom centres on the pointer, given as a fraction of the control's size.
	   /// </summary>
	   protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel (e);
			if(boolZoomEnable==false)
			{
				return;
			}
			DecimalPercentX=(decimal)e.X/this.Size.Width;
			DecimalPercentY=(decimal)e.Y/this.Size.Height;

			// Clearing the mouse-down position makes ZoomIn keep the wheel fraction instead of
			// switching to the last click position.
			DecimalMouseZoomX=0;
			DecimalMouseZoomY=0;

			if(boolMouseOnGraph==true)
			{
				// One standard wheel notch reports 120, so a single notch passes the ±100
				// threshold and smaller deltas are ignored.
				if(e.Delta>100)
				{
					ZoomIn();
				}else if(e.Delta<-100)
				{
					ZoomOut();
				}
			}
		}

		/// <summary>
		/// Doubles both zoom factors up to 4 and sets the pan to keep the centre fraction in place.
		/// Example: width 400, zoom 1 to 2, fraction 0.25 gives a pan of 100.
		/// </summary>
		private void ZoomIn()
		{
			if(boolZoomEnable==false)
			{
				return;
			}
			// Only from zoom 1, a recorded mouse-down position (such as the right-click that
			// opened the menu) becomes the centre fraction.
			if(DecimalZoomX==1&&DecimalMouseZoomX>0)
			{
				DecimalPercentX=DecimalMouseZoomX/this.Size.Width;
			}
			if(DecimalZoomY==1&&DecimalMouseZoomY>0)
			{
				DecimalPercentY=DecimalMouseZoomY/this.Size.Height;
			}

			if(DecimalZoomX<4)
			{
				DecimalZoomX=DecimalZoomX*2;
				if(DecimalZoomX>4)
				{
					DecimalZoomX=4;
				}
				// Extra width at this zoom, from which the pan is taken as the stored fraction.
				DecimalScaleWidthMax=this.Size.Width*DecimalZoomX-this.Size.Width;
				DecimalPanX=DecimalScaleWidthMax*DecimalPercentX;
				if(DecimalPanX>DecimalScaleWidthMax)
				{
					DecimalPanX=DecimalScaleWidthMax;
					DecimalPercentX=100;
				}
			}
			if(DecimalZoomY<4)
			{
				DecimalZoomY=DecimalZoomY*2;
				if(DecimalZoomY>4)
				{
					DecimalZoomY=4;
				}
				DecimalScaleHeightMax=this.Size.Height*DecimalZoomY-this.Size.Height;
				DecimalPanY=DecimalScaleHeightMax*DecimalPercentY;
				if(DecimalPanY>DecimalScaleHeightMax)
				{
					DecimalPanY=DecimalScaleHeightMax;
					DecimalPercentY=100;
				}
			}
			Invalidate();
		}

		/// <summary>
		/// Halves both zoom factors down to 1. The pan is recomputed from the stored fraction, and
		/// at zoom 1 the pan is reset to 0.
		/// </summary>
		private void ZoomOut()
		{
			if(boolZoomEnable==false)
			{
				return;
			}
			if(DecimalZoomX>1)
			{
				DecimalZoomX=DecimalZoomX/2;
				if(DecimalZoomX<1)
				{
					DecimalZoomX=1;
				}
				if(DecimalZoomX==1)
				{
					DecimalPanX=0;
				}else
				{
					DecimalScaleWidthMax=this.Size.Width*DecimalZoomX-this.Size.Width;
					DecimalPanX=DecimalScaleWidthMax*DecimalPercentX;
				}
			}else
			{
				DecimalZoomX=1;
				DecimalPanX=0;
			}
			if(DecimalZoomY>1)
			{
				DecimalZoomY=DecimalZoomY/2;
				if(DecimalZoomY<1)
				{
					DecimalZoomY=1;
				}
				if(DecimalZoomY==1)
				{
					DecimalPanY=0;
				}else
				{
					DecimalScaleHeightMax=this.Size.Height*DecimalZoomY-this.Size.Height;
					DecimalPanY=DecimalScaleHeightMax*DecimalPercentY;
				}
			}else
			{
				DecimalZoomY=1;
				DecimalPanY=0;
			}
			Invalidate();
		}

		/// <summary>
		/// Called from the menu and when zoom is disabled; the centre fractions are kept for the
		/// next zoom in.
		/// </summary>
		private void ZoomNormal()
		{
			DecimalZoomX=1;
			DecimalZoomY=1;
			DecimalPanX=0;
			DecimalPanY=0;
			Invalidate();
		}

		/// <summary>
		/// Records the pointer for dragging, zoom centring and later insert or anchor hit tests
		/// before acting on the button.
		/// </summary>
		private void GraphControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DecimalStartX=e.X;
			DecimalStartY=e.Y;
			DecimalMouseZoomX=e.X;
			DecimalMouseZoomY=e.Y;
			DecimalInsertPointX=e.X;
			DecimalInsertPointY=e.Y;
			// Right-click opens the context menu, so Undo is enabled here only when a snapshot
			// exists.
			if(e.Button==System.Windows.Forms.MouseButtons.Right)
			{
				if(undoIndex==-1)
				{
					toolStripMenuItemUndo.Enabled=false;
				}else
				{
					toolStripMenuItemUndo.Enabled=true;
				}
			}
			if(e.Button==System.Windows.Forms.MouseButtons.Left)
			{
			    // The hit rectangles are stored unpanned, so the pan offsets are added to the
			    // pointer before testing.
			    decimal mx=e.X+DecimalPanX;
			    decimal my=e.Y+DecimalPanY;
			    intHitIndex=0;
			    foreach(RectangleDecimal hitArea in arrayHitTest)
			    {
				    if(mx>=hitArea.X&&mx<=hitArea.X+hitArea.Width&&my>=hitArea.Y&&my<=hitArea.Y+hitArea.Height)
				    {
					    // Hits on points below the minimum edit index are passed over, and the
					    // search continues with later rectangles.
					    if(intHitIndex>=intMinimumEditXPoint)
					    {
						    // The snapshot is taken before the highlight or anchor changes, so
						    // undo returns to the state before this click.
						    SaveUndo();
						    boolMouseHit=true;
						    intHighLightIndex=intHitIndex;
						    // Clicking the anchor point clears the anchor; otherwise an anchor
						    // that exists triggers a fill between it and the clicked point.
						    if(intEditPointIndex==intHitIndex)
						    {
							    intEditPointIndex=-1;
						    }
						    if(intEditPointIndex!=-1)
						    {
							    EnhancedEditFill();
						    }
						    Invalidate();
						    break;
					    }
				    }
				    intHitIndex++;
			    }
			    // A miss clears the highlight. When zoomed, it starts a hand-cursor pan; at zoom 1
			    // with zoom enabled, it starts a rubber band.
			    if(boolMouseHit==false)
			    {
				    if(DecimalZoomX>1||DecimalZoomY>1)
				    {
						boolMouseDrag=true;
					    this.Cursor=Cursors.Hand;
				    }else if(boolZoomEnable==true)
				    {
					    boolMouseZoomSelect=true;
					    DecimalZoomSelectX=0;
					    DecimalZoomSelectY=0;
				    }
				    intHighLightIndex=-1;
				    Invalidate();
			    }
		    }
		}

		/// <summary>
		/// Clears drag and hit state, then on a left release turns a rubber band into a zoom.
		/// </summary>
		private void GraphControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DecimalStartX=0;
			DecimalStartY=0;
			boolMouseDrag=false;
			boolMouseHit=false;
			if(this.Cursor!=Cursors.Default)
			{
				this.Cursor=Cursors.Default;
			}
			if(boolMouseDrag)
			{
				return;
			}
			if(e.Button==MouseButtons.Right)
			{
				return;
			}
			if(boolZoomEnable==true)
			{
				if(boolMouseZoomSelect==true)
				{
					boolMouseZoomSelect=false;
					// A band 10 pixels wide or narrower, including any band dragged to the left,
					// only ends the selection and repaints.
					if(DecimalZoomSelectX>10)
					{
						// Zoom is the control width over the band width, capped at 6. Example:
						// width 400 and band 100 give 4, and a band of 50 gives 8, which becomes
						// 6.
						DecimalZoomX=this.Size.Width/DecimalZoomSelectX;
						if(DecimalZoomX>6)
						{
							DecimalZoomX=6;
						}
						// The centre of the band, as a fraction of the control size, sets the pan
						// for the new zoom.
						DecimalPercentX=(DecimalMouseZoomX+DecimalZoomSelectX/2)/this.Size.Width;
						DecimalScaleWidthMax=this.Size.Width*DecimalZoomX-this.Size.Width;
						DecimalPanX=DecimalScaleWidthMax*DecimalPercentX;

						DecimalZoomY=this.Size.Width/DecimalZoomSelectX;
						if(DecimalZoomY>6)
						{
							DecimalZoomY=6;
						}
						DecimalPercentY=(DecimalMouseZoomY+DecimalZoomSelectY/2)/this.Size.Height;
						DecimalScaleHeightMax=this.Size.Height*DecimalZoomY-this.Size.Height;
						DecimalPanY=DecimalScaleHeightMax*DecimalPercentY;
					}
					Invalidate();
				}
			}
		}
		
		private void SaveUndo()
		{
			// When the newest slot is the last one, every snapshot shifts down one slot, dropping
			// the oldest, and the new snapshot goes in the last slot.
			if(undoIndex>=arrayUndo.Length-1)
			{
				for(int i=0; i<arrayUndo.Length-1; i++)
				{
					arrayUndo[i]=arrayUndo[i+1];
				}
				undoIndex=arrayUndo.Length-1;
			}else
			{
				undoIndex++;
			}
			if(undoIndex>=0&&undoIndex<arrayUndo.Length)
			{
				// Stores the current anchor and highlight indices together with the point list.
				GraphUndo newUndo=new GraphUndo(intEditPointIndex,intHighLightIndex,arrayData);
				arrayUndo[undoIndex]=newUndo;
			}
		}
		
		/// <summary>
		/// Replaces the points with new objects built from the newest snapshot, restores its
		/// indices and pops it; no GraphEditChange is raised.
		/// </summary>
		private void RestoreUndo()
		{
			if(undoIndex>=0&&undoIndex<arrayUndo.Length)
			{
				intEditPointIndex=arrayUndo[undoIndex].editPtr;
				intHighLightIndex=arrayUndo[undoIndex].highlightPtr;
				arrayData.Clear();
				for(int i=0;i<arrayUndo[undoIndex].arrayUndoData.Count;i++)
				{
					PointDecimal newPoint=new PointDecimal((PointDecimal)arrayUndo[undoIndex].arrayUndoData[i]);
					arrayData.Add(newPoint);
				}
				// When the stack empties, the Undo menu entry is disabled.
				undoIndex--;
				if(undoIndex<0)
				{
					toolStripMenuItemUndo.Enabled=false;
				}
				Invalidate();
			}
		}
		
		/// <summary>
		/// Walks from the newest slot down to slot 1 disposing each non-null snapshot, then marks
		/// the stack empty; later saves overwrite those slots.
		/// </summary>
		private void ClearUndo()
		{
			for(Int32 i=undoIndex;i>0;i--)
			{
				GraphUndo tempUndo=arrayUndo[i];
				if(tempUndo!=null)
				{
					tempUndo.Dispose();
				}
			}
			undoIndex=-1;
		}
		/// <summary>
		/// Searches a Y coordinate table, where pixels fall as index rises when Direction is false.
		/// Returns the exact index, otherwise the first entry smaller than Value, or -1 when Value
		/// is below every entry in that order.
		/// </summary>
		private Int32 BinarySearch32(ArrayList arrayLookup, decimal Value, bool Direction)
		{
			if(arrayLookup==null||arrayLookup.Count==0)
			{
				return -1; //zero is a valid index
			}
			Int32 count=arrayLookup.Count;
			Int32 min=0;
			Int32 max=count-1; 
			Int32 median=0;
			
			Int32 notFound=-1;
			// A pointer above the topmost row snaps to the last index. Example: rows 300, 290,
			// 280, 270 with Value 260 return 3, and with Value 285 return 2.
			if(Value<(decimal)arrayLookup[arrayLookup.Count-1])
			{
				return arrayLookup.Count-1;
			}

			while ( min <= max )
			{
				median = ( min + max ) >> 1;
				if(Direction)
				{
					if(Value<(decimal)arrayLookup[median])
					{
						max=median-1;
						notFound=median;
					}else if(Value>(decimal)arrayLookup[median])
					{
						min=median+1;
					}else
					{
						return median;
					}
				}else
				{
					if(Value>(decimal)arrayLookup[median])
					{
						max=median-1;
						notFound=median;
					}else if(Value<(decimal)arrayLookup[median])
					{
						min=median+1;
					}else
					{
						return median;
					}
				}
			}
			return notFound;
		} //end BinarySearch32
		
		/// <summary>
		/// The X version for rising coordinates when Direction is true: returns the exact index,
		/// else the first entry greater than Value, or -1 past the end. Example: 100, 110, 120 with
		/// Value 105 returns 1.
		/// </summary>
		private Int32 BinarySearch32X(ArrayList arrayLookup, decimal Value, bool Direction)
		{
			if(arrayLookup==null||arrayLookup.Count==0)
			{
				return -1; //zero is a valid index
			}
			Int32 count=arrayLookup.Count;
			Int32 min=0;
			Int32 max=count-1; 
			Int32 median=0;
			
			Int32 notFound=-1;

			while ( min <= max )
			{
				median = ( min + max ) >> 1;
				if(Direction)
				{
					if(Value<(decimal)arrayLookup[median])
					{
						max=median-1;
						notFound=median;
					}else if(Value>(decimal)arrayLookup[median])
					{
						min=median+1;
					}else
					{
						return median;
					}
				}else
				{
					if(Value>(decimal)arrayLookup[median])
					{
						max=median-1;
						notFound=median;
					}else if(Value<(decimal)arrayLookup[median])
					{
						min=median+1;
					}else
					{
						return median;
					}
				}
			}
			return notFound;
		} //end BinarySearch32X
		
		private void GraphControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Distances are previous minus current, so a positive Y distance means the pointer
			// moved up and a positive X distance means it moved left.
			DecimalDistanceX=DecimalStartX-e.X;
			DecimalDistanceY=DecimalStartY-e.Y;
			DecimalStartX=e.X;
			DecimalStartY=e.Y;
			if(boolIgnoreMouseMove)
			{
				boolIgnoreMouseMove=false;
				return;
			}

			if(boolZoomEnable)
			{
				// While a rubber band is active, movement only resizes it; point editing and
				// panning are skipped.
				if(boolMouseZoomSelect==true)
				{
					DecimalZoomSelectX=e.X-DecimalMouseZoomX;
					DecimalZoomSelectY=e.Y-DecimalMouseZoomY;
					Invalidate();
					return;
				}
			}

			if(boolMouseHit)
			{
			    if(intHitIndex>=0&&intHitIndex<arrayData.Count)
				{
					// Pointer moved down: the grabbed point's Y is lowered, but only while it is
					// above MinY.
					if(DecimalDistanceY<0)
					{
						// With point zero locked, a drag on index 0 changes nothing.
						if(boolAllowEditDataPointZero==false)
						{
							if(intHitIndex==0)
							{
								return;
							}
						}
						if(boolAxisEditableY)
						{
							PointDecimal pointData=(PointDecimal)arrayData[intHitIndex];
							if(pointData.Y>DecimalMinY)
							{
								// The pan-adjusted pointer divided by the zoom factor is looked up
								// among the Y rows, so the point jumps to the value under the
								// pointer.
								decimal newY=(e.Y+DecimalPanY)/DecimalZoomX;
								bool direction=false;
								int indexY=BinarySearch32(arrayCoordY,newY,direction);
								// With no row found, the point steps by the increment times the
								// multiplier instead.
								if(indexY!=-1)
								{
									pointData.Y=(decimal)arrayValueY[indexY];
								}else
								{
									pointData.Y-=DecimalAxisEditIncrementY*intEditMultiplierAxisY;
								}
								pointData.Y=Math.Round(pointData.Y,intPrecisionAxisY);
								// The ghost lower bound applies after rounding, in enhanced style
								// with the limit on.
								if(boolGhostEditLimitEnable==true && styleGraph==GraphStyle.GraphEditEnhanced)
								{
									if(intHitIndex<arrayGhostData.Count)
									{
										PointDecimal ghostPoint=(PointDecimal)arrayGhostData[intHitIndex];
										if(pointData.Y<ghostPoint.Y-DecimalGhostEditLimit)
										{
											pointData.Y=ghostPoint.Y-DecimalGhostEditLimit;
											if(pointData.Y<DecimalMinY)
											{
												pointData.Y=DecimalMinY;
											}
										}
									}
								}
								OnGraphEditChage();
								// When the pointer passes the control's Bottom value, the pan
								// grows by the overshoot plus one dot diameter, up to the largest
								// pan for the zoom.
								if(DecimalStartY>this.Bottom)
								{
									DecimalPanY+=DecimalStartY-this.Bottom+DecimalDataPointRadius*2;
									if(DecimalPanY>this.Size.Height*DecimalZoomY-this.Size.Height)
									{
										DecimalPanY=this.Size.Height*DecimalZoomY-this.Size.Height;
									}
								}
								// In enhanced style each step refills the straight line between
								// the anchor and this point.
								if(styleGraph==GraphStyle.GraphEditEnhanced)
								{
									EnhancedEditFill();
								}
								Invalidate();
							}
						}
					}else if(DecimalDistanceY>0)
					{
						// Pointer moved up: the same lookup raises Y while it is below MaxY, still
						// bounded below by the ghost limit.
						if(boolAxisEditableY)
						{
							//moving up
							if(boolAllowEditDataPointZero==false)
							{
								if(intHitIndex==0)
								{
									return;
								}
							}
							if(intHitIndex<arrayData.Count)
							{
								PointDecimal pointData=(PointDecimal)arrayData[intHitIndex];
								// The guard stops edits once Y reaches MaxY.
								if(pointData.Y<DecimalMaxY)
								{
									decimal newY=(e.Y+DecimalPanY)/DecimalZoomX;
									bool direction=false;
									int indexY=BinarySearch32(arrayCoordY,newY,direction);
									if(indexY!=-1)
									{
										pointData.Y=(decimal)arrayValueY[indexY];
									}else
									{
										pointData.Y+=DecimalAxisEditIncrementY*intEditMultiplierAxisY;
									}
									pointData.Y=Math.Round(pointData.Y,intPrecisionAxisY);
									if(boolGhostEditLimitEnable==true && styleGraph==GraphStyle.GraphEditEnhanced)
									{
										if(intHitIndex<arrayGhostData.Count)
										{
											PointDecimal ghostPoint=(PointDecimal)arrayGhostData[intHitIndex];
											if(pointData.Y<ghostPoint.Y-DecimalGhostEditLimit)
											{
												pointData.Y=ghostPoint.Y-DecimalGhostEditLimit;
												if(pointData.Y<DecimalMinY)
												{
													pointData.Y=DecimalMinY;
												}
											}
										}
									}
									OnGraphEditChage();
									if(DecimalStartY<this.Top)
									{
										DecimalPanY-=this.Top-DecimalStartY;
										if(DecimalPanY<0)
										{
											DecimalPanY=0;
										}
									}
									if(styleGraph==GraphStyle.GraphEditEnhanced)
									{
										EnhancedEditFill();
									}
									Invalidate();
								}
							}
						}
					}

					// X edits apply only to interior points, whose first and last neighbours fix
					// the ends of the line.
					if(DecimalDistanceX>0)
					{
						//moving left
						if(boolAxisEditableX)
						{
							//only move x-axis editable if target is in the edit range
							if(intHitIndex>0&&intHitIndex<arrayData.Count-1)
							{
								//not the first or the last
								PointDecimal pointData=(PointDecimal)arrayData[intHitIndex];
								// Neighbours bound the move so the point stays at least one X
								// increment from each. Example: neighbours at 10 and 20 with
								// increment 1 allow 11 to 19.
								PointDecimal prevPoint=(PointDecimal)arrayData[intHitIndex-1];
								PointDecimal nextPoint=(PointDecimal)arrayData[intHitIndex+1];
								if(pointData.X>=nextPoint.X)
								{
									pointData.X=nextPoint.X-DecimalAxisEditIncrementX;
								}
								// Moves left only while there is still room of more than one
								// increment above the previous point.
								if(pointData.X-DecimalAxisEditIncrementX>prevPoint.X)
								{
									decimal newX=(e.X+DecimalPanX)/DecimalZoomX;
									bool direction=true;
									int indexX=BinarySearch32X(arrayCoordX,newX,direction);
									if(indexX!=-1)
									{
										pointData.X=(decimal)arrayValueX[indexX];
										if(pointData.X>=nextPoint.X)
										{
											pointData.X=nextPoint.X-DecimalAxisEditIncrementX;
										}
										if(pointData.X<=prevPoint.X)
										{
											pointData.X=prevPoint.X+DecimalAxisEditIncrementX;
										}
									}else
									{
										pointData.X-=DecimalAxisEditIncrementX;
									}
									// After the table lookup or the single step, the point is
									// pushed back to one increment past the previous point if it
									// reached it.
									if(pointData.X<=prevPoint.X)
									{
										pointData.X=prevPoint.X+DecimalAxisEditIncrementX;
									}
									OnGraphEditChage();
									if(DecimalStartX<this.Left)
									{
										DecimalPanX-=this.Left-DecimalStartX;
										if(DecimalPanX<0)
										{
											DecimalPanX=0;
										}
									}
									Invalidate();
								}
							}
						}
					}else if(DecimalDistanceX<0)
					{
						//moving right
						if(boolAxisEditableX)
						{
							//only move x-axis editable if target is in the edit range
							if(intHitIndex>0&&intHitIndex<arrayData.Count-1)
							{
								//not the first or the last
								PointDecimal pointData=(PointDecimal)arrayData[intHitIndex];
								PointDecimal prevPoint=(PointDecimal)arrayData[intHitIndex-1];
								PointDecimal nextPoint=(PointDecimal)arrayData[intHitIndex+1];
								// Moves right only while one increment still fits before the next
								// point.
								if(pointData.X+DecimalAxisEditIncrementX<nextPoint.X)
								{
									decimal newX=(e.X+DecimalPanX)/DecimalZoomX;
									bool direction=true;
									int indexX=BinarySearch32X(arrayCoordX,newX,direction);
									if(indexX!=-1)
									{
										pointData.X=(decimal)arrayValueX[indexX];
										if(pointData.X>=nextPoint.X)
										{
											pointData.X=nextPoint.X-DecimalAxisEditIncrementX;
										}
										if(pointData.X<=prevPoint.X)
										{
											pointData.X=prevPoint.X+DecimalAxisEditIncrementX;
										}
									}else
									{
										pointData.X+=DecimalAxisEditIncrementX;
									}
									OnGraphEditChage();
									if(DecimalStartX>this.Right)
									{
										DecimalPanX+=DecimalStartX-this.Right+DecimalDataPointRadius*2;
										if(DecimalPanX>this.Size.Width*DecimalZoomX-this.Size.Width)
										{
											DecimalPanX=this.Size.Width*DecimalZoomX-this.Size.Width;
										}
									}
									Invalidate();
								}
							}
						}
					}
				}
			}
			
			// Panning drag: the movement is added to the pan so the content follows the pointer.
			// At either edge the pan is clamped and the centre fraction is set to 0 or 1.
			if(boolMouseDrag)
			{
				decimal maxX=this.Size.Width*DecimalZoomX-this.Size.Width;
				decimal maxY=this.Size.Height*DecimalZoomY-this.Size.Height;

				if(DecimalZoomX>1)
				{
			        DecimalPanX+=DecimalDistanceX;
			        if(DecimalPanX<0)
			        {	
				        DecimalPanX=0;
				        DecimalPercentX=0;
			        }else if(DecimalPanX>maxX)
			        {
				        DecimalPanX=maxX;
				        DecimalPercentX=1;
				    }
				    Invalidate();
			    }
			    if(DecimalZoomY>1)
			    {
			        DecimalPanY+=DecimalDistanceY;
			        if(DecimalPanY<0)
			        {	
				        DecimalPanY=0;
				        DecimalPercentY=0;
			        }else if(DecimalPanY>maxY)
			        {
				        DecimalPanY=maxY;
				        DecimalPercentY=1;
				    }
				    Invalidate();
				}
			}
}

		private void GraphControl_MouseEnter(object sender, System.EventArgs e)
		{
			boolMouseOnGraph=true;
		}

		private void GraphControl_MouseLeave(object sender, System.EventArgs e)
		{
			boolMouseOnGraph=false;
		}
		
		
		/// <summary>
		/// The position comes from the mouse down recorded before the double-click.
		/// </summary>
		private void GraphControl_DoubleClick(object sender, System.EventArgs e)
		{
		    if(styleGraph==GraphStyle.GraphNormal)
		    {
			    if(boolAllowNewDataPoint==true)
			    {
				    InsertDataPoint();
			    }
		    }else
		    {
			    SetEnhancedEditPoint();
		    }
		}
				
		/// <summary>
		/// Refills the points strictly between the anchor and the highlight on a straight line.
		/// Example: anchor 2 at Y 10, highlight 6 at Y 30 give 15, 20, 25 at indices 3 to 5.
		/// </summary>
		private void EnhancedEditFill()
		{
			if(intEditPointIndex>=0&&intHighLightIndex>=0&&arrayData.Count>0)
			{
				int temp=0;
				// The indices are swapped so the loop walks upward, and swapped back after the
				// fill.
				if(intEditPointIndex>intHighLightIndex)
				{
					temp=intEditPointIndex;
					intEditPointIndex=intHighLightIndex;
					intHighLightIndex=temp;
				}
				if(intEditPointIndex==intHighLightIndex)
				{
					return;
				}
				if(intEditPointIndex>=arrayData.Count||intHighLightIndex>=arrayData.Count)
				{
					return;
				}
				PointDecimal startPoint=(PointDecimal)arrayData[intEditPointIndex];
				PointDecimal endPoint=(PointDecimal)arrayData[intHighLightIndex];
				// Step per index is the Y difference over the index distance; each filled value is
				// rounded to intDecimalPlaceY.
				decimal count=intHighLightIndex-intEditPointIndex;
				decimal diffY=endPoint.Y-startPoint.Y;
				decimal avgY=diffY/count;
				decimal newY=startPoint.Y;
				for(int i=intEditPointIndex+1;i<intHighLightIndex;i++)
				{
					newY=newY+avgY;
					startPoint=(PointDecimal)arrayData[i];
					startPoint.Y=newY;
					startPoint.Y=Math.Round(startPoint.Y,intDecimalPlaceY);
				}
				if(temp!=0)
				{
					intHighLightIndex=intEditPointIndex;
					intEditPointIndex=temp;
				}
				// With the ghost limit on, every point in the series is checked against it, not
				// only the filled range.
				if(boolGhostEditLimitEnable==true && styleGraph==GraphStyle.GraphEditEnhanced)
				{
					for(int i=0;i<arrayData.Count;i++)
					{
						if(i<arrayGhostData.Count)
						{
							PointDecimal originalPoint=(PointDecimal)arrayData[i];
							PointDecimal ghostPoint=(PointDecimal)arrayGhostData[i];
							if(originalPoint.Y<ghostPoint.Y-DecimalGhostEditLimit)
							{
								originalPoint.Y=ghostPoint.Y-DecimalGhostEditLimit;
								if(originalPoint.Y<DecimalMinY)
								{
									originalPoint.Y=DecimalMinY;
								}
							}
						}
					}
				}
				OnGraphEditChage();
			}
		}
		


		/// <summary>
		/// Works only when the point count equals intMaxDataPoints, which is the full grid
		/// ResetToDefault and LoadSingleArray build.
		/// </summary>
		private void SetEnhancedEditPoint()
		{
			if(arrayData.Count==intMaxDataPoints)
			{
				decimal mx=DecimalInsertPointX+DecimalPanX;
				decimal my=DecimalInsertPointY+DecimalPanY;
				intHitIndex=0;
				foreach(RectangleDecimal hitArea in arrayHitTest)
				{
					if(mx>=hitArea.X&&mx<=hitArea.X+hitArea.Width&&my>=hitArea.Y&&my<=hitArea.Y+hitArea.Height)
					{
						if(intHitIndex>=intMinimumEditXPoint)
						{
							intEditPointIndex=intHitIndex;
							// If the new anchor is the highlighted point, the highlight is cleared
							// so the two are never the same index.
							if(intHighLightIndex==intHitIndex)
							{
								intHighLightIndex=-1;
							}
							Invalidate();
							return;
						}
					}
					intHitIndex++;
				}
				// Double-clicking away from any editable point clears the anchor.
				intEditPointIndex=-1;
			}
		}
		
		/// <summary>
		/// All key actions run here, when WinForms asks during key preprocessing whether the
		/// control wants the key, not in a KeyDown handler. Handled keys return true.
		/// </summary>
		protected override Boolean IsInputKey(Keys keyData)
		{
			Keys modKeys=Control.ModifierKeys;
			// Modifiers are compared for equality, so Shift or Control combined with another
			// modifier falls through to the plain-key handling.
			if(modKeys==Keys.Shift)
			{
				Keys keyCode=keyData&Keys.KeyCode;
				switch(keyCode)
				{
					// Shift+Left/Right move the highlight between points, keeping it above the
					// minimum edit index and within the list.
					case Keys.Left:
						if(intHighLightIndex>intMinimumEditXPoint)
						{
							SaveUndo();
							intHighLightIndex--;
							Invalidate();
						}
						return true;
					case Keys.Right:
						if(intHighLightIndex<arrayData.Count-1)
						{
							SaveUndo();
							intHighLightIndex++;
							Invalidate();
						}
						return true;
					default:
						return base.IsInputKey(keyData);
				}
			}else if(modKeys==Keys.Control)
			{
				Keys keyCode=keyData&Keys.KeyCode;
				switch(keyCode)
				{
					// Control+Left/Right move X by a single increment, never by the multiplier,
					// and only for interior points.
					case Keys.Left:
						if(boolAxisEditableX)
						{
							if(intHighLightIndex>intMinimumEditXPoint)
							{
								if(intHighLightIndex<arrayData.Count-1)
								{
									PointDecimal pointData=(PointDecimal)arrayData[intHighLightIndex];
									PointDecimal prevPoint=(PointDecimal)arrayData[intHighLightIndex-1];
									if(pointData.X-DecimalAxisEditIncrementX>prevPoint.X)
									{
										SaveUndo();
										pointData.X-=DecimalAxisEditIncrementX;
										OnGraphEditChage();
										Invalidate();
									}
								}
							}
						}
						return true;
					case Keys.Right:
						if(boolAxisEditableX)
						{
							if(intHighLightIndex>intMinimumEditXPoint)
							{
								if(intHighLightIndex<arrayData.Count-1)
								{
									PointDecimal pointData=(PointDecimal)arrayData[intHighLightIndex];
									PointDecimal nextPoint=(PointDecimal)arrayData[intHighLightIndex+1];
									if(pointData.X+DecimalAxisEditIncrementX<nextPoint.X)
									{
										SaveUndo();
										pointData.X+=DecimalAxisEditIncrementX;
										OnGraphEditChage();
										Invalidate();
									}
								}
							}
						}
						return true;
					// Control+Up/Down change Y by a single increment, rounded to intDecimalPlaceY.
					// Example: increment 1 turns 42 into 43.
					case Keys.Up:
						if(intHighLightIndex>=0)
						{
							if(boolAxisEditableY)
							{
								if(intHighLightIndex<arrayData.Count)
								{
									if(boolAllowEditDataPointZero==false)
									{
										if(intHighLightIndex==0)
										{
											return true;
										}
									}
									PointDecimal pointData=(PointDecimal)arrayData[intHighLightIndex];
									if(pointData.Y<DecimalMaxY)
									{
										SaveUndo();
										pointData.Y+=DecimalAxisEditIncrementY;
										pointData.Y=Math.Round(pointData.Y,intDecimalPlaceY);
										if(pointData.Y>DecimalMaxY)
										{
											pointData.Y=DecimalMaxY;
										}
										if(boolGhostEditLimitEnable==true && styleGraph==GraphStyle.GraphEditEnhanced)
										{
											if(intHighLightIndex<arrayGhostData.Count)
											{
												PointDecimal ghostPoint=(PointDecimal)arrayGhostData[intHighLightIndex];
												if(pointData.Y<ghostPoint.Y-DecimalGhostEditLimit)
												{
													pointData.Y=ghostPoint.Y-DecimalGhostEditLimit;
													if(pointData.Y<DecimalMinY)
													{
														pointData.Y=DecimalMinY;
													}
												}
											}
										}
										OnGraphEditChage();
										if(styleGraph==GraphStyle.GraphEditEnhanced)
										{
											EnhancedEditFill();
										}
										Invalidate();
									}
								}
							}
						}
						return true;
					case Keys.Down:
						if(intHighLightIndex>=0&&intHighLightIndex<arrayData.Count)
						{
							if(boolAxisEditableY)
							{
								if(boolAllowEditDataPointZero==false)
								{
									if(intHighLightIndex==0)
									{
										return true;
									}
								}
								PointDecimal pointData=(PointDecimal)arrayData[intHighLightIndex];
								if(pointData.Y>DecimalMinY)
								{
									SaveUndo();
									pointData.Y-=DecimalAxisEditIncrementY;
									pointData.Y=Math.Round(pointData.Y,intDecimalPlaceY);
									if(pointData.Y<DecimalMinY)
									{
										pointData.Y=DecimalMinY;
									}
									if(boolGhostEditLimitEnable==true && styleGraph==GraphStyle.GraphEditEnhanced)
									{
										if(intHighLightIndex<arrayGhostData.Count)
										{
											PointDecimal ghostPoint=(PointDecimal)arrayGhostData[intHighLightIndex];
											if(pointData.Y<ghostPoint.Y-DecimalGhostEditLimit)
											{
												pointData.Y=ghostPoint.Y-DecimalGhostEditLimit;
												if(pointData.Y<DecimalMinY)
												{
													pointData.Y=DecimalMinY;
												}
											}
										}
									}
									OnGraphEditChage();
									if(styleGraph==GraphStyle.GraphEditEnhanced)
									{
										EnhancedEditFill();
									}
									Invalidate();
								}
							}
						}
						return true;
					// Control+Z restores the newest undo snapshot, the same action as the Undo
					// menu entry.
					case Keys.Z:
						RestoreUndo();
						return true;
					default:
						return base.IsInputKey(keyData);				
				}
			}
			Keys keyCode2=keyData&Keys.KeyCode;
			switch(keyCode2)
			{
				case Keys.Escape:
					intHighLightIndex=-1;
					intEditPointIndex=-1;
					Invalidate();
					return true;
				// Enter makes the highlighted point the anchor and moves the highlight to a
				// neighbour, so the next edit fills between them.
				case Keys.Enter:
					if(styleGraph==GraphStyle.GraphEditEnhanced)
					{
						if(intHighLightIndex>=intMinimumEditXPoint)
						{
							SaveUndo();
							if(intEditPointIndex<=intHighLightIndex)
							{
								intEditPointIndex=intHighLightIndex;
								// Example: with 101 points, highlight 50 makes anchor 50 and
								// highlight 51, while highlight 99 makes anchor 99 and highlight
								// 98.
								if(intEditPointIndex<intMaxDataPoints-2)
								{
									intHighLightIndex=intEditPointIndex+1;
								}else
								{
									intHighLightIndex=intEditPointIndex-1;
								}
							}else
							{
								// An anchor above the highlight makes the highlight the anchor and
								// moves the highlight down one, or up one at index 0.
								intEditPointIndex=intHighLightIndex;
								if(intEditPointIndex>0)
								{
									intHighLightIndex=intEditPointIndex-1;
								}else
								{
									intHighLightIndex=intEditPointIndex+1;
								}
							}
						}
						Invalidate();
					}
					return true;
				// Plain Up/Down step Y by the increment times the multiplier, rounded to
				// intPrecisionAxisY. Example: increment 1 and multiplier 10 turn 42 into 52 with
				// Up.
				case Keys.Up:
					if(intHighLightIndex>=intMinimumEditXPoint)
					{
						if(boolAxisEditableY)
						{
							if(intHighLightIndex<arrayData.Count)
							{
								if(boolAllowEditDataPointZero==false)
								{
									if(intHighLightIndex==0)
									{
										return true;
									}
								}
								PointDecimal pointData=(PointDecimal)arrayData[intHighLightIndex];
								if(pointData.Y<DecimalMaxY)
								{
									SaveUndo();
									pointData.Y+=DecimalAxisEditIncrementY*intEditMultiplierAxisY;
									pointData.Y=Math.Round(pointData.Y,intPrecisionAxisY);
									if(pointData.Y>DecimalMaxY)
									{
										pointData.Y=DecimalMaxY;
									}
									if(boolGhostEditLimitEnable==true && styleGraph==GraphStyle.GraphEditEnhanced)
									{
										if(intHighLightIndex<arrayGhostData.Count)
										{
											PointDecimal ghostPoint=(PointDecimal)arrayGhostData[intHighLightIndex];
											if(pointData.Y<ghostPoint.Y-DecimalGhostEditLimit)
											{
												pointData.Y=ghostPoint.Y-DecimalGhostEditLimit;
												if(pointData.Y<DecimalMinY)
												{
													pointData.Y=DecimalMinY;
												}
											}
										}
									}
									OnGraphEditChage();
									if(styleGraph==GraphStyle.GraphEditEnhanced)
									{
										EnhancedEditFill();
									}
									Invalidate();
								}
							}
						}
					}
					return true;
				case Keys.Down:
					if(intHighLightIndex>=intMinimumEditXPoint&&intHighLightIndex<arrayData.Count)
					{
						if(boolAxisEditableY)
						{
							if(boolAllowEditDataPointZero==false)
							{
								if(intHighLightIndex==0)
								{
									return true;
								}
							}
							PointDecimal pointData=(PointDecimal)arrayData[intHighLightIndex];
							if(pointData.Y>DecimalMinY)
							{
								SaveUndo();
								pointData.Y-=DecimalAxisEditIncrementY*intEditMultiplierAxisY;
								pointData.Y=Math.Round(pointData.Y,intPrecisionAxisY);
								if(pointData.Y<DecimalMinY)
								{
									pointData.Y=DecimalMinY;
								}
								if(boolGhostEditLimitEnable==true && styleGraph==GraphStyle.GraphEditEnhanced)
								{
									if(intHighLightIndex<arrayGhostData.Count)
									{
										PointDecimal ghostPoint=(PointDecimal)arrayGhostData[intHighLightIndex];
										if(pointData.Y<ghostPoint.Y-DecimalGhostEditLimit)
										{
											pointData.Y=ghostPoint.Y-DecimalGhostEditLimit;
											if(pointData.Y<DecimalMinY)
											{
												pointData.Y=DecimalMinY;
											}
										}
									}
								}
								OnGraphEditChage();
								if(styleGraph==GraphStyle.GraphEditEnhanced)
								{
									EnhancedEditFill();
								}
								Invalidate();
							}
						}
					}
					return true;
				// Plain Left/Right step X by the increment times the multiplier, but only when the
				// point still clears its neighbour by more than that amount.
				case Keys.Right:
					if(boolAxisEditableX)
					{
						if(intHighLightIndex>intMinimumEditXPoint)
						{
							if(intHighLightIndex<arrayData.Count-1)
							{
								PointDecimal pointData=(PointDecimal)arrayData[intHighLightIndex];
								PointDecimal nextPoint=(PointDecimal)arrayData[intHighLightIndex+1];
								if(pointData.X+DecimalAxisEditIncrementX*intEditMultiplierAxisX<nextPoint.X)
								{
									SaveUndo();
									pointData.X+=DecimalAxisEditIncrementX*intEditMultiplierAxisX;
									OnGraphEditChage();
									Invalidate();
								}
							}
						}
					}
					return true;
				case Keys.Left:
					if(boolAxisEditableX)
					{
						if(intHighLightIndex>intMinimumEditXPoint)
						{
							if(intHighLightIndex<arrayData.Count-1)
							{
								PointDecimal pointData=(PointDecimal)arrayData[intHighLightIndex];
								PointDecimal prevPoint=(PointDecimal)arrayData[intHighLightIndex-1];
								if(pointData.X-DecimalAxisEditIncrementX*intEditMultiplierAxisX>prevPoint.X)
								{
									SaveUndo();
									pointData.X-=DecimalAxisEditIncrementX*intEditMultiplierAxisX;
									OnGraphEditChage();
									Invalidate();
								}
							}
						}
					}
					return true;
				default:
					return base.IsInputKey(keyData);
			}
		}

		private void toolStripMenuItemUndo_Click(object sender, System.EventArgs e)
		{
			RestoreUndo();
		}

		private void zoomInToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ZoomIn();
		}

		private void zoomOutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ZoomOut();
		}

		private void zoom11ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ZoomNormal();
		}

		private void insertPointToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			InsertDataPoint();
		}
		
		/// <summary>
		/// Inserts a point on the drawn line at the last mouse-down position, using the
		/// interpolated step hit rectangles from the last paint.
		/// </summary>
		private void InsertDataPoint()
		{
			intEditPointIndex=-1;
			if(arrayData.Count<intMaxDataPoints)
			{
				// Pan is added because the stored rectangles are unpanned.
				decimal mx=DecimalInsertPointX+DecimalPanX;
				decimal my=DecimalInsertPointY+DecimalPanY;
				Int32 i=0;
				Int32 j=0;
				bool found=false;
				foreach(RectangleDecimal hitArea in arrayNewPointHitTest)
				{
					// Empty rectangles stand for real points, so j counts the points before the
					// hit step, which is where the new point goes.
					if(hitArea.X==0&&hitArea.Y==0&&hitArea.Width==0&&hitArea.Height==0)
					{
						j++;
					}
					if(mx>=hitArea.X&&mx<=hitArea.X+hitArea.Width&&my>=hitArea.Y&&my<=hitArea.Y+hitArea.Height)
					{
						found=true;
						break;
					}
					i++;
				}
				// Example: points at X 0 and 10 with increment 1; a hit on step 3 gives i 3 and j
				// 1, inserting (3, interpolated Y) at index 1.
				if(found&&i>0&&i<arrayDataXaxis.Count)
				{
					PointDecimal newPoint=(PointDecimal)arrayDataXaxis[i];
					
					// Only between existing points; the first and last places are excluded.
					if(j>0&&j<arrayData.Count)
					{
						SaveUndo();
						arrayData.Insert(j,newPoint);
						intHighLightIndex=j;
						OnGraphEditChage();
						Invalidate();
					}
				}
			}
		}

		private void deletePointToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Only interior points can be deleted, after a Yes/No confirmation.
			if(intHighLightIndex>0 && intHighLightIndex< arrayData.Count-1)
			{
				 DialogResult Answer=MessageBox.Show("Delete selected Data Point?","Verify Delete.",MessageBoxButtons.YesNo);
				 if(Answer==System.Windows.Forms.DialogResult.Yes)
				 {
					SaveUndo();
					arrayData.RemoveAt(intHighLightIndex);
					intHighLightIndex=-1;
					OnGraphEditChage();
					Invalidate();
				 }
			}
		}

		private void toolStripMenuItemClearEditPoint_Click(object sender, System.EventArgs e)
		{
			intEditPointIndex=-1;
			intHighLightIndex=-1;
			Invalidate();
		}

		private void dataOverlayToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			OnDataOverlayRequest();
		}

		/// <summary>
		/// Also flips the menu text between Show Cursor and Hide Cursor.
		/// </summary>
		private void toolStripMenuItemShowCursor_Click(object sender, System.EventArgs e)
		{
 			if(boolShowCursor)
			{
				boolShowCursor=false;
				toolStripMenuItemShowCursor.Text="Show Cursor";
			}else
			{
				boolShowCursor=true;
				toolStripMenuItemShowCursor.Text="Hide Cursor";
			}
			Invalidate();
		}

		/// <summary>
		/// Lower rates smooth more; Mild keeps 75 percent of each new value, Aggressive 25 percent.
		/// Each click smooths the already smoothed overlay again.
		/// </summary>
		private void mildToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(arrayOverlayData.Count>2)
			{
				SmoothData(arrayOverlayData,0.75m);
				Invalidate();
			}
		}

		private void mediumToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(arrayOverlayData.Count>2)
			{
				SmoothData(arrayOverlayData,0.5m);
				Invalidate();
			}
		}

		private void agressiveToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(arrayOverlayData.Count>2)
			{
				SmoothData(arrayOverlayData,0.25m);
				Invalidate();
			}
		}
		
	   /// <summary>
	   /// Exponential smoothing in place: each Y becomes rate times its own value plus (1-rate)
	   /// times the previous smoothed Y. Example: 0, 10, 10 at 0.5 give 0, 5, 7.5.
	   /// </summary>
	   private void SmoothData(ArrayList data,decimal rate)
	   {
			if(data.Count<=0)
			{
				return;
			}
		   PointDecimal[] pointData=new PointDecimal[data.Count];
		   PointDecimal[] smoothData=new PointDecimal[data.Count];
		   // Rates outside the open interval 0..1 fall back to 0.5.
		   if(rate<=0||rate>=1)
		   {
			   rate=0.5m;
		   }
		   for(int i=0;i<data.Count;i++)
		   {
			   pointData[i]=(PointDecimal)data[i];
		   }
		   data.Clear();
		   // The first point keeps its value and starts the running average.
		   smoothData[0]=new PointDecimal(pointData[0]);
		   data.Add(smoothData[0]);
		   for(int i=1;i<pointData.Length;i++)
		   {
			   smoothData[i]=new PointDecimal(pointData[i].X,rate*pointData[i].Y+(1.0m-rate)*smoothData[i-1].Y);
			   data.Add(smoothData[i]);
		   }
	   }
		/// <summary>
		/// Lays out the control, draws captions, grid, reference series and data, and rebuilds
		/// every hit and coordinate table the input handlers use.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The catch is empty, so any exception stops drawing at that point and the rest of the
			// frame, and the rest of the rebuilt tables, are left out.
			try
			{
				Graphics graph=e.Graphics;
				// The tables are emptied first; until this paint completes they describe only what
				// has been drawn so far.
				arrayDataXaxis.Clear();
				arrayNewPointHitTest.Clear();
				//initialize hit test
				arrayHitTest.Clear();
				//initialize coordinates
				arrayCoordX.Clear();
				arrayMinorX.Clear();
				arrayValueX.Clear();
				arrayCoordY.Clear();
				arrayMinorY.Clear();
				arrayValueY.Clear();
				// Scales by the zoom factors and shifts by the negative pan, so everything below
				// is drawn in unzoomed coordinates.
				Matrix transform=new Matrix((float)DecimalZoomX,0,0,(float)DecimalZoomY,(float)(-DecimalPanX),(float)(-DecimalPanY));
				graph.Transform=transform;


				// Requires a parent. Example: parent 600x400 with Left 0 and Top 1 places the
				// control at (0, 4).
				decimal formWidth=this.Parent.ClientSize.Width;
				decimal formHeight=this.Parent.ClientSize.Height;
				formWidth=formWidth*DecimalLeft/100;
				formHeight=formHeight*DecimalTop/100;
				this.Location=new Point((int)formWidth,(int)formHeight);
				
				// Width comes from Right minus Left and height from Bottom minus Top, both capped
				// at the parent's client size.
				formWidth=this.Parent.ClientSize.Width;
				formHeight=this.Parent.ClientSize.Height;
				formWidth=formWidth*(DecimalRight-DecimalLeft)/100;
				if(formWidth>this.Parent.ClientSize.Width)
				{
					formWidth=this.Parent.ClientSize.Width;
				}
				formHeight=formHeight*(DecimalBottom-DecimalTop)/100;
				if(formHeight>this.Parent.ClientSize.Height)
				{
					formHeight=this.Parent.ClientSize.Height;
				}
				this.Size=new Size((int)formWidth,(int)formHeight);

				// axisDim starts as the whole control and shrinks as each caption and padding is
				// taken; orgDim keeps the full size for bottom-anchored text.
				RectangleDecimal axisDim=new RectangleDecimal(new PointDecimal(0,0), new Size((int)formWidth,(int)formHeight));
				RectangleDecimal orgDim=new RectangleDecimal(axisDim);

                SolidBrush WindowBrush;
                // A disabled control gets a WhiteSmoke background, and painting stops after the
                // grid.
                if (this.Enabled == true)
                {
                    WindowBrush = new SolidBrush(colorBackGround);
                }
                else
                {
                    WindowBrush = new SolidBrush(Color.WhiteSmoke);
                }
				graph.FillRectangle(WindowBrush,0,0,(int)formWidth,(int)formHeight);
				// The border width is removed from every side of the drawing area.
				decimal border=DecimalBorderWidth;
				if(border>0)
				{
					axisDim.X+=border;
					axisDim.Y+=border;
					axisDim.Width-=border*2;
					axisDim.Height-=border*2;
				}

				//caption
				if(boolShowCaption==true)
				{
					SolidBrush ifontBrush=new SolidBrush(colorCaption);
					SizeF captionSize=new SizeF(0,0);
					captionSize=graph.MeasureString(stringCaption,fontCaption,(int)axisDim.Width);
					// The caption is centred on the area's width and drawn two pixels below its
					// top.
					PointDecimal captionPoint=new PointDecimal(axisDim.Width/2 - (decimal)(captionSize.Width/2), axisDim.Y+2);
					graph.DrawString(stringCaption,fontCaption,ifontBrush,(float)captionPoint.X,(float)captionPoint.Y);
					if(OverlayDataCaption!="")
					{
						ifontBrush=new SolidBrush(colorOverlayLine);
						SizeF overlayCaptionSize=graph.MeasureString(OverlayDataCaption,fontCaption,(int)axisDim.Width);
						PointDecimal overlayCaptionPoint=new PointDecimal(axisDim.Width - (decimal)(overlayCaptionSize.Width) - (decimal)(overlayCaptionSize.Width/2), axisDim.Y+2);
						graph.DrawString(OverlayDataCaption,fontCaption,ifontBrush,(float)overlayCaptionPoint.X,(float)overlayCaptionPoint.Y);
					}
					// The caption's height plus two pixels is taken off the top of the area.
					axisDim.Y+=(decimal)captionSize.Height+2;
					axisDim.Height -= (decimal)captionSize.Height+2;
					ifontBrush.Dispose();
				}

				//y-axis caption
				if(boolShowCaptionY==true)
				{
					SolidBrush shiftCaptionBrush=new SolidBrush(colorCaptionY);
					StringFormat tf=new StringFormat( StringFormatFlags.DirectionVertical);
					SizeF yCaptionSize=new SizeF(0,0);
					// The Y caption is drawn vertically, so its measured height is the horizontal
					// space taken from the left.
					yCaptionSize=graph.MeasureString(stringCaptionY,fontCaptionY,(int)axisDim.Height);
					PointDecimal yCaptionPoint=new PointDecimal(axisDim.X,axisDim.Height/2-(decimal)yCaptionSize.Width/2);
					graph.DrawString(stringCaptionY,fontCaptionY,shiftCaptionBrush,(float)yCaptionPoint.X,(float)yCaptionPoint.Y,tf);
					axisDim.X+=(decimal)yCaptionSize.Height+intPadLeftAxisY;
					axisDim.Width-=(decimal)yCaptionSize.Height+intPadLeftAxisY;
					shiftCaptionBrush.Dispose();
				}

				//x-axis caption
				SizeF xCaptionSize=new SizeF(0,0);
				if(boolShowCaptionX==true)
				{
					SolidBrush xfontBrush=new SolidBrush(colorCaptionX);
					// The X caption sits at the bottom of the full control; its height and the
					// bottom padding come off the area.
					xCaptionSize=graph.MeasureString(stringCaptionX,fontCaptionX,(int)axisDim.Width);
					axisDim.Height-=(decimal)xCaptionSize.Height;
					PointDecimal xCaptionPoint=new PointDecimal(axisDim.Width/2-(decimal)xCaptionSize.Width/2,orgDim.Height-(decimal)xCaptionSize.Height);
					graph.DrawString(stringCaptionX,fontCaptionX,xfontBrush,(float)xCaptionPoint.X,(float)xCaptionPoint.Y);
					axisDim.Height-=intPadBottomAxisX;
					xfontBrush.Dispose();
				}
				
				SizeF dataCaptionSize=new SizeF(0,0);
				// When the info font is taller than the X caption, the difference and the padding
				// are also reserved at the bottom.
				if(boolShowDataInfo==true)
				{
					dataCaptionSize=graph.MeasureString(stringDataCaptionY+"0", fontDataInfo,(int)axisDim.Width);
					if(dataCaptionSize.Height>xCaptionSize.Height)
					{
						axisDim.Height-=(decimal)(dataCaptionSize.Height-xCaptionSize.Height)+intPadBottomAxisX;
						if(boolShowCaptionX==false)
						{
							axisDim.Height-=intPadBottomAxisX;
						}
					}
				}


				SolidBrush yfontBrush=new SolidBrush(colorTextY);
				SolidBrush xfontBrush2=new SolidBrush(colorTextX);
				SolidBrush dataFontBrush=new SolidBrush(colorDataInfo);
				SizeF yDim=new SizeF(0,0);
				SizeF xDim=new SizeF(0,0);

				decimal yCaptionH=0;
				decimal yFontH=0;
				decimal xCaptionH=0;
				decimal xFontH=0;
				decimal tempY, tempX;

				// Major value spacing per axis. Example: Y 0..100 with 10 divisions gives 10.
				decimal spacingY=(DecimalMaxY-DecimalMinY)/DecimalAxisMagorStepY;
				decimal spacingX=(DecimalMaxX-DecimalMinX)/DecimalAxisMagorStepX;

				// Builds a "0." pattern followed by one zero per decimal place; with 2 places Y
				// labels read like 5.00.
				string fmtY="0.";
				fmtY=fmtY.PadRight(fmtY.Length+intDecimalPlaceY,'0');

				string fmtX="0.";
				fmtX=fmtX.PadRight(fmtX.Length+intDecimalPlaceX, '0');
				
				// yFontH ends as the widest Y label's width and yCaptionH as the tallest label's
				// height; the X loop does the same for X labels.
				for(tempY=DecimalMinY;tempY<=DecimalMaxY;tempY+=spacingY)
				{
					string yCaptionText=tempY.ToString(fmtY);
					yDim=graph.MeasureString(yCaptionText,fontAxisY,100);
					if((decimal)yDim.Width>yFontH)
					{
						yFontH=(decimal)yDim.Width;
					}
					if((decimal)yDim.Height>yCaptionH)
					{
						yCaptionH=(decimal)yDim.Height;
					}
				}
				for(tempX=DecimalMinX;tempX<=DecimalMaxX;tempX+=spacingX)
				{
					string xCaptionText=tempX.ToString(fmtX);
					xDim=graph.MeasureString(xCaptionText, fontAxisX,100);
					if((decimal)xDim.Width>xFontH)
					{
						xFontH=(decimal)xDim.Width;
					}
					if((decimal)xDim.Height>xCaptionH)
					{
						xCaptionH=(decimal)xDim.Height;
					}
				}
				PointDecimal yStartCaption=new PointDecimal(0,0);
				decimal defaultY=0;
				// Top of the lowest Y label: above the area bottom by the X label height and half
				// a Y label, then raised by the bottom padding.
				defaultY=axisDim.Height-xCaptionH-(yCaptionH/2);		
				yStartCaption=new PointDecimal(axisDim.X, defaultY);
				yStartCaption.X+=intPadLeftAxisY;
				yStartCaption.Y-=intPadBottomAxisY;
				// Pixels per major Y step. Example: lowest label at 200, area top 20 and padding 2
				// with 10 divisions give 17.8.
				decimal yaxisStep=(yStartCaption.Y-axisDim.Y-intPadTopAxisY)/DecimalAxisMagorStepY;
				// Edit rows per major step and pixels per row. Example: spacing 10 and increment 1
				// give 10 rows of 1.78 pixels.
				decimal editStepRatio=spacingY/DecimalAxisEditIncrementY;
				decimal editYStep=yaxisStep/editStepRatio;

				StringFormat xaxisSf=new StringFormat(StringFormatFlags.DirectionRightToLeft);

				PointDecimal xStartCaption=new PointDecimal(0,0);
				decimal defaultX=0;
				defaultX=axisDim.X + yFontH;
				xStartCaption=new PointDecimal(defaultX,axisDim.Height);
				xStartCaption.X+=intPadLeftAxisX;
				xStartCaption.Y-=intPadBottomAxisX;
				// Pixels per major X step, reserving room for the right padding and two label
				// widths at the right edge.
				decimal xaxisStep=(axisDim.Width-xStartCaption.X-intPadRightAxisX-xFontH*2)/DecimalAxisMagorStepX;
				decimal editStepRatioX=spacingX/DecimalAxisEditIncrementX;
				decimal editXStep=xaxisStep/editStepRatioX;
				
				// Width and Height of this rectangle are used as the right and bottom pixel
				// coordinates of the grid, not as sizes.
				RectangleDecimal gridDimension=new RectangleDecimal(yStartCaption.X+yFontH+intPadRightAxisY,axisDim.Y+intPadTopAxisY,axisDim.Width,xStartCaption.Y-intPadTopAxisX);
				// Pen widths are divided by the zoom factor so lines keep their on-screen width
				// under the scale transform.
				Pen yAxisPen=new Pen(colorAxisY,(float)(DecimalAxisWidthY/DecimalZoomX));
				graph.DrawLine(yAxisPen,(float)gridDimension.X,(float)(axisDim.Y+border),(float)gridDimension.X,(float)gridDimension.Height);
				Pen xAxisPen=new Pen(colorAxisX,(float)(DecimalAxisWidthX/DecimalZoomX));
				graph.DrawLine(xAxisPen,(float)gridDimension.X,(float)gridDimension.Height,(float)gridDimension.Width,(float)gridDimension.Height);
				xAxisPen.Dispose();
				yAxisPen.Dispose();
				
				float[] yMagorPattern={(float)intMagorDashLengthY,(float)intMagorDashSpaceY};
				Pen gridMagorYpen=new Pen(colorAxisMagorStepY,(float)(DecimalMagorWidthY/DecimalZoomY));
				gridMagorYpen.DashPattern=yMagorPattern;
				Pen gridMinorYpen=new Pen(colorAxisMinorStepY,(float)(DecimalMinorWidthY/DecimalZoomY));

				float[] xMagorPattern={(float)intMagorDashLengthX,(float)intMagorDashSpaceX};
				Pen gridMagorXpen=new Pen(colorAxisMagorStepX,(float)(DecimalMagorWidthX/DecimalZoomX));
				gridMagorXpen.DashPattern=xMagorPattern;
				Pen gridMinorXpen=new Pen(colorAxisMinorStepX,(float)(DecimalMinorWidthX/DecimalZoomX));

				SolidBrush launchBrush=new SolidBrush(colorLaunchValue);
				Pen launchPen=new Pen(colorLaunchValue,1);

				// The shared background image is stretched over the grid, sized by subtracting the
				// left and top coordinates from the right and bottom.
				if(bkgdImage!=null)
				{
					graph.DrawImage(bkgdImage,new RectangleF((float)gridDimension.X,(float)gridDimension.Y,(float)gridDimension.Width-(float)gridDimension.X,(float)gridDimension.Height-(float)gridDimension.Y));
				}

				decimal bottomLabelY=yStartCaption.Y;

				// For each major value: store value and pixel, draw the label and a dashed line
				// through the label's middle, then add each edit row up to the next major value.
				for(tempY=DecimalMinY;tempY<=DecimalMaxY;tempY+=spacingY)
				{
					arrayValueY.Add(tempY);
					graph.DrawString(tempY.ToString(fmtY),fontAxisY,yfontBrush,(float)yStartCaption.X,(float)yStartCaption.Y);
					decimal tempCoordY=yStartCaption.Y+yCaptionH/2;
                    graph.DrawLine(gridMagorYpen, (float)gridDimension.X, (float)tempCoordY, (float)gridDimension.Width, (float)tempCoordY);
					arrayCoordY.Add(tempCoordY);
					// Rows between labels are stored with their values, so arrayValueY[k] is MinY
					// + k*increment when the spacing divides evenly. Example: 0..100 with
					// increment 1 gives 101 entries.
					tempCoordY-=editYStep;
					if(tempY<DecimalMaxY)
					{
						decimal tempValueY=tempY;
						int tempMinor=1;
						for(decimal subHash=1;subHash<editStepRatio;subHash++)
						{
							tempValueY+=DecimalAxisEditIncrementY;
							arrayValueY.Add(tempValueY);
							arrayCoordY.Add(tempCoordY);
							// Every multiplier-th edit row is recorded as a minor tick row.
							if(tempMinor==intEditMultiplierAxisY)
							{
								arrayMinorY.Add(tempCoordY);
								tempMinor=1;
							}else
							{
								tempMinor++;
							}
							tempCoordY-=editYStep;
						}
					}
					yStartCaption.Y-=yaxisStep;
				}
				// Undoes the last step so topLabelY is the top label's position; the overlay scale
				// spans from here to bottomLabelY.
				decimal topLabelY=yStartCaption.Y+=yaxisStep;
				// The launch line and caption are drawn where an edit-step value equals LaunchValue
				// exactly; a value that falls between steps draws nothing.
				int launchIndex=arrayValueY.IndexOf(launchValue);
				if(boolShowLaunchData==true&&launchIndex>=0)
				{
					decimal launchCoordY=(decimal)arrayCoordY[launchIndex];
					graph.DrawLine(launchPen,(float)gridDimension.X,(float)launchCoordY,(float)defaultX+16,(float)launchCoordY);
					string laText=stringLaunchMessage+launchValue.ToString(fmtY);
					graph.DrawString(laText,fontLaunchValue,launchBrush,(float)defaultX+20,(float)(launchCoordY-yCaptionH));
				}


				decimal firstLabelX=xStartCaption.X;
				// Same table build for X with pixels increasing; arrayValueX[k] is MinX +
				// k*increment, which lets points find their column by index.
				for(tempX=DecimalMinX;tempX<=DecimalMaxX;tempX+=spacingX)
				{
					arrayValueX.Add(tempX);
					decimal tempCoordX=xStartCaption.X+xFontH/2;
					graph.DrawString(tempX.ToString(fmtX),fontAxisX,xfontBrush2,(float)xStartCaption.X,(float)xStartCaption.Y);
                    graph.DrawLine(gridMagorXpen, (float)tempCoordX, (float)gridDimension.Y, (float)tempCoordX, (float)gridDimension.Height);
					arrayCoordX.Add(tempCoordX);
					tempCoordX+=editXStep;
					if(tempX<DecimalMaxX)
					{
						decimal tempValueX=tempX;
						int tempMinor=1;
						for(decimal subHash=1;subHash<editStepRatioX;subHash++)
						{
							tempValueX+=DecimalAxisEditIncrementX;
							arrayValueX.Add(tempValueX);
							arrayCoordX.Add(tempCoordX);
							if(tempMinor==intEditMultiplierAxisX)
							{
								arrayMinorX.Add(tempCoordX);
								tempMinor=1;
							}else
							{
								tempMinor++;
							}
							tempCoordX+=editXStep;
						}
					}
					xStartCaption.X+=xaxisStep;
				}
				xStartCaption.X-=xaxisStep;

				// Small crosses are drawn at each intersection of minor X and minor Y tick
				// positions.
				for(int j=0;j<arrayMinorY.Count;j++)
				{
					for(int i=0;i<arrayMinorX.Count;i++)
					{
						if(boolMinorVisibleX)
						{
							decimal mX=(decimal)arrayMinorX[i];
							decimal mY=(decimal)arrayMinorY[j];
							graph.DrawLine(gridMinorYpen,(float)mX,(float)mY-intMinorDashLengthY,(float)mX,(float)mY+intMinorDashLengthY);
						}
						if(boolMinorVisibleY)
						{
							decimal mX=(decimal)arrayMinorX[i];
							decimal mY=(decimal)arrayMinorY[j];
							graph.DrawLine(gridMinorXpen, (float)mX-intMinorDashLengthX,(float)mY,(float)mX+intMinorDashLengthX,(float)mY);
						}
					}
				}
				// The disabled look ends here, with no data, border, info text or rubber band.
				if(this.Enabled==false)
				{
					return;
				}
				SolidBrush highLightBrush=new SolidBrush(colorDataHighLight);
				string newInfoData="";


				if(arrayOverlayData.Count>0)
				{
					SolidBrush overlayBrush=new SolidBrush(Color.Red);
					decimal ypos=0;
					decimal yStepSize=0;
					// Number of overlay label steps, truncated. Example: range 0..100 with
					// divisions 5 gives 20.
					int StepCount=(int)((OverlayMaxY-OverlayMinY)/OverlayYscaleDivisions);
					SizeF fontSize=graph.MeasureString("00.00",fontAxisY);
					decimal minYSpace=(decimal)fontSize.Height*1.5M;
					// totalHeight spans from the bottom major label to the top one.
					decimal totalHeight=bottomLabelY-topLabelY;
					// Halves the step count until labels are at least 1.5 font heights apart.
					// Example: height 180 with 18-pixel spacing goes 20, 10, 5 for 6 labels.
					while(StepCount>=1)
					{
						yStepSize=totalHeight/(StepCount+1);
						if(yStepSize>=minYSpace)
						{
							break;
						}
						StepCount=StepCount/2;
					}
					if(StepCount<1)
					{
						StepCount=1;
					}
					decimal xpos=xStartCaption.X+firstLabelX;
					decimal yShare=OverlayMinY;
					decimal yDelta=(OverlayMaxY-OverlayMinY)/StepCount;
					decimal shareInt=0;
					
					// Places StepCount+1 labels from OverlayMinY upward, each right-aligned at
					// xpos and positioned by its share of the overlay range.
					for(ypos=0;ypos<=StepCount;ypos++)
					{
						shareInt=yShare-OverlayMinY;
						decimal percentY=shareInt/(OverlayMaxY-OverlayMinY);
						decimal newPosY=totalHeight-(totalHeight*percentY)+topLabelY;
						string caption=yShare.ToString(OverlayFormatString);
						fontSize=graph.MeasureString(caption,fontAxisY);
						graph.DrawString(caption,fontAxisY,overlayBrush,(int)xpos-(int)fontSize.Width,(int)newPosY);
						yShare+=yDelta;
					}
					Pen overlayDataPen=new Pen(colorOverlayLine,(float)(DecimalReferanceLineWidth/DecimalZoomX));
					// The first overlay point is clamped to the overlay range before it is mapped.
					PointDecimal overlayData=new PointDecimal((PointDecimal)arrayOverlayData[0]);
					if(overlayData.Y<OverlayMinY)
					{
						overlayData.Y=OverlayMinY;
					}
					if(overlayData.Y>OverlayMaxY)
					{
						overlayData.Y=OverlayMaxY;
					}
					
					// Both branches give X minus MinX, the offset from the axis start that becomes
					// the column index.
					if(DecimalMinX<0)
					{
						overlayData.X=(-DecimalMinX)+overlayData.X;
					}else
					{
						overlayData.X=overlayData.X-DecimalMinX;
					}
					if(OverlayMinY<0)
					{
						overlayData.Y=(-OverlayMinY)+overlayData.Y;
					}else
					{
						overlayData.Y=overlayData.Y-OverlayMinY;
					}
					// Column index is the offset over the X increment. Example: MinX 0 and
					// increment 0.5 put X 3 at column 6.
					decimal ofirstIndexX=overlayData.X/DecimalAxisEditIncrementX;
					decimal oprevCoordX=(decimal)arrayCoordX[(int)ofirstIndexX];
					decimal ocoordX=0;
					// Overlay Y is placed by its fraction of OverlayMinY..OverlayMaxY over the
					// label span, shifted by half a label so it lines up with the grid rows.
					decimal percentOY=overlayData.Y/(OverlayMaxY-OverlayMinY);
					decimal oypos=totalHeight-(totalHeight*percentOY)+topLabelY+yCaptionH/2;
					decimal nuypos=0;
					for(int h=1;h<arrayOverlayData.Count;h++)
					{
						overlayData=new PointDecimal((PointDecimal)arrayOverlayData[h]);
						if(overlayData.Y<OverlayMinY)
						{
							overlayData.Y=OverlayMinY;
						}
						if(overlayData.Y>OverlayMaxY)
						{
							overlayData.Y=OverlayMaxY;
						}
						if(DecimalMinX<0)
						{
							overlayData.X=(-DecimalMinX)+overlayData.X;
						}else
						{
							overlayData.X=overlayData.X-DecimalMinX;
						}
						if(OverlayMinY<0)
						{
							overlayData.Y=(-OverlayMinY)+overlayData.Y;
						}else
						{
							overlayData.Y=overlayData.Y-OverlayMinY;
						}
						
						// Rounded column indices outside the table keep the previous pixel, so an
						// out-of-range point repeats the last position.
						decimal oindexX=overlayData.X/DecimalAxisEditIncrementX;
						oindexX=Math.Round(oindexX,intDecimalPlaceX);
						if((int)oindexX>=0 && oindexX<arrayCoordX.Count)
						{
							ocoordX=(decimal)arrayCoordX[(int)oindexX];
						}
						percentOY=overlayData.Y/(OverlayMaxY-OverlayMinY);
						nuypos=totalHeight-(totalHeight*percentOY)+topLabelY+yCaptionH/2;
						graph.DrawLine(overlayDataPen,(float)oprevCoordX,(float)oypos,(float)ocoordX,(float)nuypos);
						oprevCoordX=ocoordX;
						oypos=nuypos;
					}
					overlayBrush.Dispose();
					overlayDataPen.Dispose();
				}


				// The setup overlay uses the main scale: both its coordinates are turned into
				// edit-step indices and looked up in the pixel tables.
				if(arraySetupOverlayData.Count>0)
				{
					Pen overlayDataPen=new Pen(colorSetupOverlay,(float)(DecimalReferanceLineWidth/DecimalZoomX));
					PointDecimal overlayData=new PointDecimal((PointDecimal)arraySetupOverlayData[0]);
					if(DecimalMinX<0)
					{
						overlayData.X=(-DecimalMinX)+overlayData.X;
					}else
					{
						overlayData.X=overlayData.X-DecimalMinX;
					}
					if(DecimalMinY<0)
					{
						overlayData.Y=(-DecimalMinY)+overlayData.Y;
					}else
					{
						overlayData.Y=overlayData.Y-DecimalMinY;
					}
					decimal oindexX=overlayData.X/DecimalAxisEditIncrementX;
					decimal oindexY=overlayData.Y/DecimalAxisEditIncrementY;
					decimal ocoordX=(decimal)arrayCoordX[(int)oindexX];
					decimal ocoordY=(decimal)arrayCoordY[(int)oindexY];
					decimal onuxpos=0;
					decimal onuypos=0;
					for(int h=1;h<arraySetupOverlayData.Count;h++)
					{
						overlayData=new PointDecimal((PointDecimal)arraySetupOverlayData[h]);
						if(DecimalMinX<0)
						{
							overlayData.X=(-DecimalMinX)+overlayData.X;
						}else
						{
							overlayData.X=overlayData.X-DecimalMinX;
						}
						if(DecimalMinY<0)
						{
							overlayData.Y=(-DecimalMinY)+overlayData.Y;
						}else
						{
							overlayData.Y=overlayData.Y-DecimalMinY;
						}
						oindexX=overlayData.X/DecimalAxisEditIncrementX;
						oindexY=overlayData.Y/DecimalAxisEditIncrementY;
						oindexX=Math.Round(oindexX,intDecimalPlaceX);
						oindexY=Math.Round(oindexY,intDecimalPlaceY);
						if((int)oindexX>=0 && oindexX<arrayCoordX.Count)
						{
							onuxpos=(decimal)arrayCoordX[(int)oindexX];
						}
						if((int)oindexY>=0 && oindexY<arrayCoordY.Count)
						{
							onuypos=(decimal)arrayCoordY[(int)oindexY];
						}
						graph.DrawLine(overlayDataPen,(float)ocoordX,(float)ocoordY,(float)onuxpos,(float)onuypos);
						ocoordX=onuxpos;
						ocoordY=onuypos;
					}
					overlayDataPen.Dispose();
				}

				// The ghost series is mapped like the setup overlay and drawn with the ghost
				// colour and the data line width.
				if(arrayGhostData.Count>0)
				{
					Pen ghostDataPen=new Pen(colorGhostLine,(float)(DecimalReferanceLineWidth/DecimalZoomX));
					PointDecimal ghostData=new PointDecimal((PointDecimal)arrayGhostData[0]);
					if(DecimalMinX<0)
					{
						ghostData.X=(-DecimalMinX)+ghostData.X;
					}else
					{
						ghostData.X=ghostData.X-DecimalMinX;
					}
					if(DecimalMinY<0)
					{
						ghostData.Y=(-DecimalMinY)+ghostData.Y;
					}else
					{
						ghostData.Y=ghostData.Y-DecimalMinY;
					}
					decimal gindexX=ghostData.X/DecimalAxisEditIncrementX;
					decimal gindexY=ghostData.Y/DecimalAxisEditIncrementY;
					decimal gcoordX=(decimal)arrayCoordX[(int)gindexX];
					decimal gcoordY=(decimal)arrayCoordY[(int)gindexY];
					decimal gnuxpos=0;
					decimal gnuypos=0;
					for(int h=1;h<arrayGhostData.Count;h++)
					{
						ghostData=new PointDecimal((PointDecimal)arrayGhostData[h]);
						if(DecimalMinX<0)
						{
							ghostData.X=(-DecimalMinX)+ghostData.X;
						}else
						{
							ghostData.X=ghostData.X-DecimalMinX;
						}
						if(DecimalMinY<0)
						{
							ghostData.Y=(-DecimalMinY)+ghostData.Y;
						}else
						{
							ghostData.Y=ghostData.Y-DecimalMinY;
						}
						gindexX=ghostData.X/DecimalAxisEditIncrementX;
						gindexY=ghostData.Y/DecimalAxisEditIncrementY;
						gindexX=Math.Round(gindexX,intDecimalPlaceX);
						gindexY=Math.Round(gindexY,intDecimalPlaceY);
						if((int)gindexX>=0 && gindexX<arrayCoordX.Count)
						{
							gnuxpos=(decimal)arrayCoordX[(int)gindexX];
						}
						if((int)gindexY>=0 && gindexY<arrayCoordY.Count)
						{
							gnuypos=(decimal)arrayCoordY[(int)gindexY];
						}
						graph.DrawLine(ghostDataPen,(float)gcoordX,(float)gcoordY,(float)gnuxpos,(float)gnuypos);
						gcoordX=gnuxpos;
						gcoordY=gnuypos;
					}
					ghostDataPen.Dispose();
				}
				
				if(arrayData.Count>0)
				{
					Pen dataPen=new Pen(colorReferanceLine,(float)(DecimalReferanceLineWidth/DecimalZoomX));
					Pen dataInfoPen=new Pen(Color.Blue,(float)(DecimalReferanceLineWidth/DecimalZoomX));
					Pen pointBorderPen=new Pen(colorDataPointBorder,(float)(DecimalDataPointBorderWidth/DecimalZoomX));
					Pen selectPen=new Pen(colorEditPoint,(float)(DecimalEditPointWidth/DecimalZoomX));
					SolidBrush pointBrush=new SolidBrush(colorDataPoint);
					// The first point is mapped to its pixel by its X and Y edit-step indices;
					// later points reuse the same mapping.
					PointDecimal pointData=new PointDecimal((PointDecimal)arrayData[0]);
					if(DecimalMinX<0)
					{
						pointData.X=(-DecimalMinX)+pointData.X;
					}else
					{
						pointData.X=pointData.X-DecimalMinX;
					}
					if(DecimalMinY<0)
					{
						pointData.Y=(-DecimalMinY)+pointData.Y;
					}else
					{
						pointData.Y=pointData.Y-DecimalMinY;
					}
					decimal xIndex=pointData.X/DecimalAxisEditIncrementX;
					decimal yIndex=pointData.Y/DecimalAxisEditIncrementY;
					decimal lastX=(decimal)arrayCoordX[(int)xIndex];
					decimal lastY=(decimal)arrayCoordY[(int)yIndex];
					decimal nuX=0;
					decimal nuY=0;
					// pointRect is the dot of the previous point and lags one point behind the
					// loop; pointHit is its hit rectangle scaled by the zoom.
					RectangleDecimal pointRect=new RectangleDecimal(lastX-DecimalDataPointRadius/2,lastY-DecimalDataPointRadius/2,DecimalDataPointRadius,DecimalDataPointRadius);
					RectangleDecimal pointHit=new RectangleDecimal(lastX*DecimalZoomX - DecimalDataPointRadius*DecimalZoomX/2, lastY*DecimalZoomY-DecimalDataPointRadius*DecimalZoomY/2,DecimalDataPointRadius*DecimalZoomX,DecimalDataPointRadius*DecimalZoomY);


					decimal stepY=0;
					decimal absoluteX=0;
					decimal calcX=0;
					decimal calcY=0;
					// Column of the first interpolated step after the first point; it advances by
					// one per step and per real point.
					int coordIndexX=(int)xIndex+1;
					int coordIndexY=1;
					decimal calcCoordX=0;
					decimal calcCoordY=0;
					decimal offsetY=0;
					decimal offsetIndexY=0;
					PointDecimal nuPoint=new PointDecimal(0,0);
					PointDecimal calcPoint=new PointDecimal(0,0);
					RectangleDecimal hitArea=new RectangleDecimal(0,0,0,0);
					PointDecimal prevPoint=new PointDecimal(0,0);
					if(arrayData.Count>0)
					{
						prevPoint=(PointDecimal)arrayData[0];
					}
					// Both per-paint insert lists start with the first real point and its empty
					// rectangle marker.
					arrayDataXaxis.Add(prevPoint);
					arrayNewPointHitTest.Add(hitArea);
					if(arrayData.Count>1)
					{
						for(int tempDP=1;tempDP<arrayData.Count;tempDP++)
						{
							pointData=new PointDecimal((PointDecimal)arrayData[tempDP]);
							if(DecimalMinX<0)
							{
								pointData.X=(-DecimalMinX)+pointData.X;
							}else
							{
								pointData.X=pointData.X-DecimalMinX;
							}
							if(DecimalMinY<0)
							{
								pointData.Y=(-DecimalMinY)+pointData.Y;
							}else
							{
								pointData.Y=pointData.Y-DecimalMinY;
							}
							
							xIndex=pointData.X/DecimalAxisEditIncrementX;
							yIndex=pointData.Y/DecimalAxisEditIncrementY;
							xIndex=Math.Round(xIndex,intDecimalPlaceX);
							yIndex=Math.Round(yIndex,intDecimalPlaceY);
							if((int)xIndex>=0 && xIndex<arrayCoordX.Count)
							{
								nuX=(decimal)arrayCoordX[(int)xIndex];
							}
							if((int)yIndex>=0 && yIndex<arrayCoordY.Count)
							{
								nuY=(decimal)arrayCoordY[(int)yIndex];
							}
							// Draws the segment from the previous point's pixel to this point's
							// pixel.
							graph.DrawLine(dataPen,(float)lastX,(float)lastY,(float)nuX,(float)nuY);
							// The previous point's dot is drawn only when its index is at least
							// the minimum edit index.
							if(tempDP>intMinimumEditXPoint)
							{
								graph.FillEllipse(pointBrush,new RectangleF((float)pointRect.X,(float)pointRect.Y,(float)pointRect.Width,(float)pointRect.Height));
								graph.DrawEllipse(pointBorderPen,new RectangleF((float)pointRect.X,(float)pointRect.Y,(float)pointRect.Width,(float)pointRect.Height));
							}
							
							nuPoint=(PointDecimal)arrayData[tempDP];
							absoluteX=nuPoint.X - prevPoint.X;
                            // Interpolation uses the stored values, not the offset copies, and
                            // adds one entry per edit step strictly between the two points to both
                            // insert lists.
                            stepY = (nuPoint.Y - prevPoint.Y) / (absoluteX / DecimalAxisEditIncrementX);
							
							calcY=prevPoint.Y;
							calcX=prevPoint.X+DecimalAxisEditIncrementX;
							while(calcX<nuPoint.X)
							{
								calcY+=stepY;
								calcPoint=new PointDecimal(calcX,Math.Round(calcY,intDecimalPlaceY));
								arrayDataXaxis.Add(calcPoint);
								if(coordIndexX>=0 && coordIndexX<arrayCoordX.Count)
								{
									calcCoordX=(decimal)arrayCoordX[coordIndexX];
								}
								offsetY=calcY;
								if(DecimalMinY<0)
								{
									offsetY=-DecimalMinY+offsetY;
								}else
								{
									offsetY=offsetY-DecimalMinY;
								}
								offsetIndexY=offsetY/DecimalAxisEditIncrementY;
								coordIndexY=(int)offsetIndexY;
								if(coordIndexY>=0 && coordIndexY<arrayCoordY.Count)
								{
									calcCoordY=(decimal)arrayCoordY[coordIndexY];
								}
								// Step hit area: one hit radius wide and two radii tall around the
								// interpolated pixel, scaled by the zoom.
								hitArea=new RectangleDecimal(calcCoordX*DecimalZoomX - DecimalHitAreaRadius*DecimalZoomX/2, calcCoordY*DecimalZoomY-DecimalHitAreaRadius*DecimalZoomY/1,DecimalHitAreaRadius*DecimalZoomX,DecimalHitAreaRadius*DecimalZoomY*2);
								arrayNewPointHitTest.Add(hitArea);
								coordIndexX++;
								calcX+=DecimalAxisEditIncrementX;
							}
							coordIndexX++;
							arrayDataXaxis.Add(nuPoint);
							// An empty rectangle marks the real point so InsertDataPoint can count
							// the points before a hit.
							arrayNewPointHitTest.Add(new RectangleDecimal(0,0,0,0));
							prevPoint=nuPoint;
							//draw highlight
							if(intHighLightIndex==0&&tempDP==1)
							{
								// A highlight on index 0 is drawn while the first segment is
								// processed, because the loop starts at index 1.
								PointDecimal highPoint=new PointDecimal(0,0);
								if(intHighLightIndex>=0&&intHighLightIndex<arrayData.Count)
								{
									highPoint=(PointDecimal)arrayData[intHighLightIndex];
								}
								if(boolShowDataHighLight)
								{
									PointDecimal highLightTextPoint=new PointDecimal(lastX,lastY);
									highLightTextPoint.X+=DecimalHitAreaRadius*2;
									string diStats=highPoint.Y.ToString(fmtY);
									diStats+=", ";
									diStats+=highPoint.X.ToString(fmtX);
									graph.DrawString(diStats,fontDataHighLight,highLightBrush,(float)highLightTextPoint.X,(float)highLightTextPoint.Y);
								}
								if(boolShowDataInfo)
								{
									newInfoData=stringDataCaptionY+highPoint.Y.ToString(fmtY)+", ";
									newInfoData=newInfoData+stringDataCaptionX+highPoint.X.ToString(fmtX);
									RectangleDecimal ihiRect=new RectangleDecimal(pointRect);
									ihiRect.Inflate(DecimalHitAreaRadius/4,DecimalHitAreaRadius/4);
									graph.DrawRectangle(pointBorderPen,(float)ihiRect.X,(float)ihiRect.Y,(float)ihiRect.Width,(float)ihiRect.Height);
									if(boolShowCursor==true)
									{
										graph.DrawLine(dataInfoPen,(float)(pointRect.X+DecimalDataPointRadius/2),(float)gridDimension.Y,(float)(pointRect.X+DecimalDataPointRadius/2),(float)(gridDimension.Y+gridDimension.Height));
										graph.DrawLine(dataInfoPen, (float)gridDimension.X,(float)(pointRect.Y+DecimalDataPointRadius/2),(float)(gridDimension.X+gridDimension.Width),(float)(pointRect.Y+DecimalDataPointRadius/2));
									}
								}
							}else if(intHighLightIndex==tempDP)
							{
								PointDecimal highPoint=(PointDecimal)arrayData[tempDP];
								if(boolShowDataHighLight)
								{
									PointDecimal highLightTextPoint=new PointDecimal(nuX,nuY);
									highLightTextPoint.X+=DecimalHitAreaRadius*2;
									string diStats=highPoint.Y.ToString(fmtY);
									diStats+=", ";
									diStats+=highPoint.X.ToString(fmtX);
									graph.DrawString(diStats,fontDataHighLight,highLightBrush,(float)highLightTextPoint.X,(float)highLightTextPoint.Y);
								}
								if(boolShowDataInfo)
								{
									newInfoData=stringDataCaptionY+highPoint.Y.ToString(fmtY)+", ";
									newInfoData=newInfoData+stringDataCaptionX+highPoint.X.ToString(fmtX);
									RectangleDecimal hiRect=new RectangleDecimal(nuX-DecimalHitAreaRadius/2,nuY-DecimalHitAreaRadius/2,DecimalHitAreaRadius,DecimalHitAreaRadius);
									hiRect.Inflate(DecimalHitAreaRadius/4,DecimalHitAreaRadius/4);
									graph.DrawRectangle(pointBorderPen,(float)hiRect.X,(float)hiRect.Y,(float)hiRect.Width,(float)hiRect.Height);
									if(boolShowCursor==true)
									{
										graph.DrawLine(dataInfoPen,(float)nuX,(float)gridDimension.Y,(float)nuX,(float)(gridDimension.Y+gridDimension.Height));
										graph.DrawLine(dataInfoPen,(float)gridDimension.X,(float)nuY,(float)(gridDimension.X+gridDimension.Width),(float)nuY);
									}
								}
							}

							//start of special edit identifier
							
							if(intEditPointIndex==0&&tempDP==1)
							{
								// Anchor marker: two diagonals and a vertical line across the
								// point rectangle inflated by the edit point size.
								RectangleDecimal editDot=new RectangleDecimal(pointRect);
								editDot.Inflate(DecimalEditPointSize,DecimalEditPointSize);
								graph.DrawLine(selectPen,(float)editDot.X,(float)editDot.Y,(float)editDot.X+(float)editDot.Width,(float)editDot.Y+(float)editDot.Height);
								graph.DrawLine(selectPen,(float)editDot.X,(float)editDot.Y+(float)editDot.Height,(float)editDot.X+(float)editDot.Width,(float)editDot.Y);
								graph.DrawLine(selectPen,(float)editDot.X+(float)(editDot.Width/2),(float)editDot.Y,(float)editDot.X+(float)(editDot.Width/2),(float)editDot.Y+(float)editDot.Height);
							}else if(intEditPointIndex==tempDP)
							{
								RectangleDecimal editDot=new RectangleDecimal(nuX-DecimalDataPointRadius/2,nuY-DecimalDataPointRadius/2,DecimalDataPointRadius,DecimalDataPointRadius);
								editDot.Inflate(DecimalEditPointSize,DecimalEditPointSize);
								graph.DrawLine(selectPen,(float)editDot.X,(float)editDot.Y,(float)editDot.X+(float)editDot.Width,(float)editDot.Y+(float)editDot.Height);
								graph.DrawLine(selectPen,(float)editDot.X,(float)editDot.Y+(float)editDot.Height,(float)editDot.X+(float)editDot.Width,(float)editDot.Y);
								graph.DrawLine(selectPen,(float)editDot.X+(float)(editDot.Width/2),(float)editDot.Y,(float)editDot.X+(float)(editDot.Width/2),(float)editDot.Y+(float)editDot.Height);
							}
							//end of special edit identifier


							pointHit=new RectangleDecimal(lastX*DecimalZoomX - DecimalHitAreaRadius*DecimalZoomX/2, lastY*DecimalZoomY-DecimalHitAreaRadius*DecimalZoomY/2, DecimalHitAreaRadius*DecimalZoomX,DecimalHitAreaRadius*DecimalZoomY);
							// Adds the previous point's hit rectangle, so after the loop the list
							// holds one rectangle per point in arrayData order.
							arrayHitTest.Add(pointHit);
							pointRect=new RectangleDecimal(nuX - DecimalDataPointRadius/2, nuY - DecimalDataPointRadius/2, DecimalDataPointRadius,DecimalDataPointRadius);
							lastX=nuX;
							lastY=nuY;
						}
						// The last point gets its dot and hit rectangle here, outside the loop.
						graph.FillEllipse(pointBrush,new RectangleF((float)pointRect.X,(float)pointRect.Y,(float)pointRect.Width,(float)pointRect.Height));
						graph.DrawEllipse(pointBorderPen,new RectangleF((float)pointRect.X,(float)pointRect.Y,(float)pointRect.Width,(float)pointRect.Height));
						pointHit=new RectangleDecimal(nuX*DecimalZoomX - DecimalHitAreaRadius*DecimalZoomX/2, nuY*DecimalZoomY-DecimalHitAreaRadius*DecimalZoomY/2,DecimalHitAreaRadius*DecimalZoomX,DecimalHitAreaRadius*DecimalZoomY);
						arrayHitTest.Add(pointHit);
					}else
					{
					    graph.FillEllipse(pointBrush,new RectangleF((float)pointRect.X,(float)pointRect.Y,(float)pointRect.Width,(float)pointRect.Height));
						graph.DrawEllipse(pointBorderPen,new RectangleF((float)pointRect.X,(float)pointRect.Y,(float)pointRect.Width,(float)pointRect.Height));
						// A single point gets only its dot and hit rectangle.
						arrayHitTest.Add(pointHit);
					}
					dataPen.Dispose();
					dataInfoPen.Dispose();
					pointBorderPen.Dispose();
					selectPen.Dispose();
					pointBrush.Dispose();
				}

				//restore matrix for border
				if(border >0)
				{
					// The identity transform makes the border and info text ignore zoom and pan.
					transform=new Matrix(1,0,0,1,0,0);
					graph.Transform=transform;
					Pen borderPen=new Pen(colorBorder,(float)border);
					axisDim=new RectangleDecimal(new PointDecimal(0,0),this.ClientSize);
					axisDim.X+=border/2;
					axisDim.Y+=border/2;
					axisDim.Width-=border;
					axisDim.Height-=border;
					graph.DrawRectangle(borderPen,(float)axisDim.X,(float)axisDim.Y,(float)axisDim.Width,(float)axisDim.Height);
					// The info area is filled with the background first so text from the last
					// frame does not show through.
					if(boolShowDataInfo==true)
					{
						SizeF newInfoSize=new SizeF(0,0);
						newInfoSize=graph.MeasureString(newInfoData,fontDataInfo,this.Size.Width);
						RectangleDecimal rectDraw=new RectangleDecimal(axisDim.X+border+intPadLeftAxisY, orgDim.Height - (decimal)dataCaptionSize.Height-border*2,(decimal)newInfoSize.Width, (decimal)newInfoSize.Height);
						graph.FillRectangle(WindowBrush,new RectangleF((float)rectDraw.X,(float)rectDraw.Y,(float)rectDraw.Width,(float)rectDraw.Height));
						graph.DrawString(newInfoData,fontDataInfo,dataFontBrush,(float)(axisDim.X+border)+intPadLeftAxisY,(float)(orgDim.Height)-dataCaptionSize.Height);
					}
					borderPen.Dispose();
				}else
				{
					// Without a border the zoom transform is still active while the info text is
					// drawn.
					if(boolShowDataInfo==true)
					{
						SizeF newInfoSize=new SizeF(0,0);
						newInfoSize=graph.MeasureString(newInfoData,fontDataInfo,this.Size.Width);
						RectangleDecimal rectDraw=new RectangleDecimal(axisDim.X+intPadLeftAxisY, orgDim.Height - (decimal)dataCaptionSize.Height,(decimal)newInfoSize.Width, (decimal)newInfoSize.Height);
						graph.FillRectangle(WindowBrush,new RectangleF((float)rectDraw.X,(float)rectDraw.Y,(float)rectDraw.Width,(float)rectDraw.Height));
						graph.DrawString(newInfoData,fontDataInfo,dataFontBrush,(float)intPadLeftAxisY,(float)formHeight-dataCaptionSize.Height);
					}
				}

				// The rubber band is drawn from the mouse-down position with the dragged width and
				// height.
				if(boolMouseZoomSelect==true)
				{
					Pen selectBoxPen=new Pen(colorZoomSelect,(float)intZoomSelectWidth);
					RectangleDecimal selectRegion=new RectangleDecimal(DecimalMouseZoomX,DecimalMouseZoomY,DecimalZoomSelectX,DecimalZoomSelectY);
					graph.DrawRectangle(selectBoxPen,(float)selectRegion.X,(float)selectRegion.Y,(float)selectRegion.Width,(float)selectRegion.Height);
					selectBoxPen.Dispose();
				}
				//destructors
				launchBrush.Dispose();
				launchPen.Dispose();
				highLightBrush.Dispose();
				WindowBrush.Dispose();
				yfontBrush.Dispose();
				xfontBrush2.Dispose();
				dataFontBrush.Dispose();
				xaxisSf.Dispose();
				xAxisPen.Dispose();
				yAxisPen.Dispose();
				
				gridMagorYpen.Dispose();
				gridMinorYpen.Dispose();
				gridMagorXpen.Dispose();
				gridMinorXpen.Dispose();
				
				transform.Dispose();
			}catch
			{
			}
		}

		#endregion

		private void GraphControl_Load(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Leaving focus clears the highlight and anchor; the markers disappear at the next
		/// repaint.
		/// </summary>
		private void GraphControl_Leave(object sender, System.EventArgs e)
		{
			intEditPointIndex=-1;
			intHighLightIndex=-1;
		}
	}
}
