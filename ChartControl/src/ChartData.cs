/*
 * Holds the settings and layout state of one chart data series: title, value range, scale divisor,
 * number format, visibility, height share, color, data list and the rectangles where it is drawn
 * and hit-tested. Each new series takes the next color from a static eight-color palette, wrapping
 * back to the start, and a creation number from a static counter shared by all instances. The
 * small struct alongside carries a serializable title, enabled flag and height for one series.
 */
using System;
using System.Collections;
using System.Drawing;

namespace ChartControl
{
	#region DataViewAttributes struct

	[Serializable]
	public struct DataViewAttributes
	{
		public string title;
		public bool enabled;
		public decimal height;

		public DataViewAttributes(string title, bool enabled, decimal height)
		{
			this.title = title;
			this.enabled = enabled;
			this.height = height;
		}
	}

	# endregion

	public class ChartData
	{
		#region Constructor

		public ChartData()
		{
			// Wraps the shared palette position: with eight colors, the ninth series finds
			// colorIndex at 8, resets it to 0 and gets Red again.
			if (colorIndex >= colorList.Length)
				colorIndex = 0;
			dataColor = colorList[colorIndex];
			colorIndex++;
			// Both numbers start at the creation order. AddChart sets Index to the position in its
			// list and the dialog rewrites it when series are reordered, while LoadIndex keeps this
			// first value. The counter is never reset, so later series keep getting higher numbers
			// even after earlier ones are gone.
			index = chartCount;
			loadIndex = chartCount;
			chartCount++;
		}

		/// <summary>
		/// Takes the color and creation number the same way as the parameterless constructor, then
		/// stores the arguments; the ArrayList is kept by reference, so later changes the caller
		/// makes to it show in this series.
		/// </summary>
		public ChartData(string title, ArrayList data, decimal minValue, decimal maxValue, decimal divisor, string format, decimal height, bool enable)
		{
			if (colorIndex >= colorList.Length)
				colorIndex = 0;
			this.dataColor = colorList[colorIndex];
			colorIndex++;
			this.index = chartCount;
			this.loadIndex = chartCount;
			chartCount++;

			this.chartTitle = title;
			this.dataArray = data;
			this.valueMin = minValue;
			this.valueMax = maxValue;
			this.valueDivisor = divisor;
			this.formatString = format;
			this.chartHeight = height;
			this.enabled = enable;
		}

		#endregion

		#region Property Accessors

		[NonSerialized()] private int  index;
		[NonSerialized()] private int  loadIndex;
		/// <summary>
		/// These initializers run before either constructor body, so a series from the
		/// parameterless constructor gets a 0 to 100 range, divisor 10 and format ##0.
		/// </summary>
		[NonSerialized()] private string chartTitle   = "Data";
		[NonSerialized()] private decimal value       = 0;
		[NonSerialized()] private decimal valueMin    = 0;
		[NonSerialized()] private decimal valueMax    = 100;
		[NonSerialized()] private decimal valueDivisor= 10;
		[NonSerialized()] private string formatString = "##0";
		[NonSerialized()] private bool   enabled      = true;
		[NonSerialized()] private decimal chartHeight = 0;

		/// <summary>
		/// Both constructors replace this with a palette color, so Color.Empty only returns if
		/// assigned through ColorData.
		/// </summary>
		[NonSerialized()] private Color dataColor = Color.Empty;
		/// <summary>
		/// Layout results stored and returned as given; nothing in this class computes them.
		/// </summary>
		[NonSerialized()] private Rectangle rectChart;
		[NonSerialized()] private Rectangle rectYscale;
		[NonSerialized()] private Rectangle rectResizeHitRegion;
		[NonSerialized()] private Rectangle rectTitleHitRegion;
		[NonSerialized()] private ArrayList dataArray = null;

		/// <summary>
		/// Static, so the palette position advances across every series created in the process, not
		/// per chart.
		/// </summary>
		[NonSerialized()] private static int colorIndex = 0;
		[NonSerialized()] private static Color[] colorList = {Color.Red, Color.Blue, Color.Green,
																 Color.Orange, Color.LimeGreen, Color.Purple,
																 Color.DarkTurquoise, Color.Brown};

		[NonSerialized()] private static int chartCount = 0;

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public int Index
		{
			get {return index;}
			set {index = value;}
		}

		public int LoadIndex
		{
			get {return loadIndex;}
			set {loadIndex = value;}
		}

		public string Title
		{
			get {return chartTitle;}
			set {chartTitle = value;}
		}

		public Color ColorData
		{
			set {dataColor = value;}
			get {return dataColor;}
		}

		/// <summary>
		/// Neither constructor sets this, so it stays 0 until assigned.
		/// </summary>
		public decimal Value
		{
			set {this.value = value;}
			get {return this.value;}
		}

		public decimal ValueMin
		{
			set {valueMin = value;}
			get {return valueMin;}
		}

		public decimal ValueMax
		{
			set {valueMax = value;}
			get {return valueMax;}
		}

		public decimal ValueDivisor
		{
			set {valueDivisor = value;}
			get {return valueDivisor;}
		}

		public string FormatString
		{
			set {formatString = value;}
			get {return formatString;}
		}

		/// <summary>
		/// DialogForm's Ok handler rewrites this for enabled series as an equal share of 100.
		/// </summary>
		public decimal Height
		{
			set {chartHeight = value;}
			get {return chartHeight;}
		}

		public Rectangle RectangleChart
		{
			set {rectChart = value;}
			get {return rectChart;}
		}

		public Rectangle RectangleYscale
		{
			set {rectYscale = value;}
			get {return rectYscale;}
		}

		public Rectangle RectangleResizeHitRegion
		{
			set {rectResizeHitRegion = value;}
			get {return rectResizeHitRegion;}
		}

		public Rectangle RectangleTitleHitRegion
		{
			set {rectTitleHitRegion = value;}
			get {return rectTitleHitRegion;}
		}

		public ArrayList DataArray
		{
			set {dataArray = value;}
			get {return dataArray;}
		}

		#endregion
	}
}
