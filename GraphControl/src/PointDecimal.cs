/*
 * Decimal-valued point and rectangle types with copy constructors and conversions from int, float,
 * PointF and Size; Inflate grows a rectangle about its centre.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace GraphControl
{
public class PointDecimal
{
  public decimal X;
  public decimal Y;

  public PointDecimal ()
  {
  } // PointDecimal.PointDecimal ()

  public PointDecimal (PointDecimal newPoint)
  {
    X = newPoint.X;
    Y = newPoint.Y;
  } // PointDecimal.PointDecimal (PointDecimal)

  public PointDecimal (int newX, int newY)
  {
    X = newX;
    Y = newY;
  } // PointDecimal.PointDecimal (int, int)

  public PointDecimal (float newX, float newY)
  {
    // The decimal cast throws OverflowException for NaN, infinity or magnitudes beyond decimal
    // range, and keeps only about seven significant digits of the float.
    X = (decimal)newX;
    Y = (decimal)newY;
  } // PointDecimal.PointDecimal (float, float)

  public PointDecimal (PointF newPoint)
  {
    // The same overflow and precision rules as the float constructor apply to each PointF
    // coordinate.
    X = (decimal)newPoint.X;
    Y = (decimal)newPoint.Y;
  } // PointDecimal.PointDecimal (PointF)

  public PointDecimal (decimal newX, decimal newY)
  {
    X = newX;
    Y = newY;
  } // PointDecimal.PointDecimal (decimal, decimal)

} // PointDecimal


public class RectangleDecimal
{
  public decimal X;
  public decimal Y;
  public decimal Width;
  public decimal Height;

  public RectangleDecimal ()
  {
  } // RectangleDecimal.RectangleDecimal ()

  public RectangleDecimal (RectangleDecimal newRect)
  {
    X = newRect.X;
    Y = newRect.Y;
    Width = newRect.Width;
    Height = newRect.Height;
  } // RectangleDecimal.RectangleDecimal (RectangleDecimal)

  public RectangleDecimal (decimal newX, decimal newY, decimal newWidth,
                           decimal newHeight)
  {
    X = newX;
    Y = newY;
    Width = newWidth;
    Height = newHeight;
  } // RectangleDecimal.RectangleDecimal
           //  (decimal, decimal, decimal, decimal)

  public RectangleDecimal (PointDecimal newPoint, Size newSize)
  {
    X = newPoint.X;
    Y = newPoint.Y;
    // Size holds ints, so width and height convert to decimal without loss.
    Width = newSize.Width;
    Height = newSize.Height;
  } // RectangleDecimal.RectangleDecimal (PointDecimal, Size)

  public void Inflate (decimal inflateWidth, decimal inflateHeight)
  {
    // Half of each amount moves the origin, so the centre stays put: X=10, Width=4, Inflate(2,0)
    // gives X=9, Width=6, centre still 12.
    X -= inflateWidth / 2;
    Width += inflateWidth;
    Y -= inflateHeight / 2;
    Height += inflateHeight;
  } // RectangleDecimal.Inflate (decimal, decimal)

} // RectangleDecimal
} // GraphControl
