/*
 * Holds one snapshot of two indices and a list of points; the copying constructor clones every
 * PointDecimal, so later edits to the source points leave the snapshot unchanged.
 */
using System;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace GraphControl
{
public class GraphUndo
{
  public int editPtr;
  public int highlightPtr;
  public ArrayList arrayUndoData;

  public GraphUndo ()
  {
    editPtr = -1;
    highlightPtr = -1;
    arrayUndoData = new ArrayList ();
  } // GraphUndo.GraphUndo ()

  public void Dispose ()
  {
    GC.SuppressFinalize (this);
  } // GraphUndo.Dispose ()

  public GraphUndo (int editPtrOld, int highlightPtrOld, ArrayList arrayDataOld)
  {

    editPtr = editPtrOld;
    highlightPtr = highlightPtrOld;
    arrayUndoData = new ArrayList ();
    for (int loop = 0; loop < arrayDataOld.Count; loop++)
    {
      // Each element must be a PointDecimal, or the cast throws InvalidCastException.
      arrayUndoData.Add (new PointDecimal ((PointDecimal)arrayDataOld[loop]));
    }

  } // GraphUndo.GraphUndo (int, int, ArrayList)

} // GraphUndo

} // GraphControl
