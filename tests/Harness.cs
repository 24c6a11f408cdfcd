/*
 * Helpers let tests drive the chart and graph controls as a host and a user would. OnForm seats a
 * control on a form that is never shown and paints it once. The subclasses at the end open the
 * protected mouse, wheel and IsInputKey members, and the menu, dialog and pixel helpers act on the
 * result or read it back. Press writes modifier state into a static key table shared by every
 * control, so tests must not run side by side, as the assembly attribute ensures. WhenShown must
 * be armed before the call that opens a modal dialog.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives the controls as a host and a user do: on a Form, through the protected mouse and key
    /// members, the context menu and DrawToBitmap.
    /// </summary>
    static class Host
    {
        public static T OnForm<T>(T control, int width = 1000, int height = 600) where T : Control
        {
            Form form = new Form();
            form.ClientSize = new Size(width, height);
            form.Controls.Add(control);
            // The first paint places and sizes the control.
            Paint(control);
            return control;
        }

        public static Bitmap Paint(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        public static ToolStripMenuItem Item(Control control, string text)
        {
            // Searches the context menu depth first, submenus included, and takes the first match;
            // a text that matches nothing makes First throw.
            return Items(control.ContextMenuStrip.Items).First(i => i.Text == text);
        }

        static System.Collections.Generic.IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            // OfType skips separators and other non-menu items, so any sub-items under them are
            // not searched.
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem sub in Items(item.DropDownItems))
                    yield return sub;
            }
        }

        public static void Menu(Control control, string text)
        {
            Item(control, text).PerformClick();
        }

        /// <summary>
        /// Holds Shift or Control down for Control.ModifierKeys, which both controls read in
        /// IsInputKey. Mono keeps that state in its X11 keyboard's key table.
        /// </summary>
        static void Hold(Keys modifiers)
        {
            // Reaches the X11 driver's static Keyboard field and its key_state_table by
            // reflection, through non-public members looked up by name.
            Type driverType = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            object keyboard = driverType.GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            byte[] table = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
            // The Shift and Control entries get 0x80 when held and 0 otherwise, so Hold(Keys.None)
            // releases both.
            table[0x10] = (byte)((modifiers & Keys.Shift) != 0 ? 0x80 : 0);
            table[0x11] = (byte)((modifiers & Keys.Control) != 0 ? 0x80 : 0);
        }

        /// <summary>Presses a key with the modifiers held, through the control's IsInputKey.</summary>
        public static bool Press(Func<Keys, bool> isInputKey, Keys key, Keys modifiers)
        {
            Hold(modifiers);
            // The finally releases the modifiers even if isInputKey throws, so a held Shift never
            // leaks into the next test.
            try { return isInputKey(key | modifiers); }
            finally { Hold(Keys.None); }
        }

        /// <summary>Acts on a modal form of type T once it shows, as a user would.</summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            // Tick runs on the message loop, which keeps pumping inside ShowDialog, so this must
            // be called just before opening the dialog.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form != null && form.Visible)
                {
                    // Stops before acting so a later tick cannot act on the same form again while
                    // act runs or closes it.
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
        }

        public static T Find<T>(Control parent, string text = null) where T : Control
        {
            // Searches direct children only; a null text takes the first child of type T.
            return parent.Controls.OfType<T>().First(c => text == null || c.Text == text);
        }

        /// <summary>Rows inside rect where the colour appears.</summary>
        public static int[] Rows(Bitmap bitmap, Color color, Rectangle rect)
        {
            // Compares ARGB values, so a named Color matches pixels of equal value; rect must lie
            // inside the bitmap or GetPixel throws.
            return Enumerable.Range(rect.Top, rect.Height).Where(y =>
                Enumerable.Range(rect.Left, rect.Width).Any(x => bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())).ToArray();
        }

        /// <summary>Centres of the groups of pixels of a colour, left to right.</summary>
        public static Point[] Dots(Bitmap bitmap, Color color)
        {
            // Scans column by column, so the pixels come ordered by x and then by y.
            var pixels = (from x in Enumerable.Range(0, bitmap.Width)
                          from y in Enumerable.Range(0, bitmap.Height)
                          where bitmap.GetPixel(x, y).ToArgb() == color.ToArgb()
                          select new Point(x, y)).ToList();
            var dots = new System.Collections.Generic.List<Point>();
            int start = 0;
            // Closes a group where x jumps by more than two, so pixels within two columns join one
            // group whatever their rows. Pixels at x 10, 11, 12 on row 5 and x 20, 21, 22 on row 8
            // yield (11, 5) and (21, 8). With no pixels the loop never runs and the array is
            // empty.
            for (int i = 1; i <= pixels.Count; i++)
                if (i == pixels.Count || pixels[i].X - pixels[i - 1].X > 2)
                {
                    var group = pixels.Skip(start).Take(i - start).ToList();
                    dots.Add(new Point((int)Math.Round(group.Average(p => p.X)), (int)Math.Round(group.Average(p => p.Y))));
                    start = i;
                }
            return dots.ToArray();
        }

        public static ArrayList Samples(int count, Func<int, float> f)
        {
            // Boxes f(0) through f(count - 1) in order; a count of zero gives an empty list.
            ArrayList list = new ArrayList();
            for (int i = 0; i < count; i++)
                list.Add(f(i));
            return list;
        }
    }

    /// <summary>
    /// Exposes the chart's protected handlers so tests raise left-button events directly, skipping
    /// the window message path.
    /// </summary>
    public class TestChart : ChartControl.ChartControl
    {
        public void Down(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        public void MoveTo(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0)); }
        public void Up(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        public void ClickAt(int x, int y) { Down(x, y); Up(x, y); }
        public void Drag(int x1, int y1, int x2, int y2) { Down(x1, y1); MoveTo(x2, y2); Up(x2, y2); }
        /// <summary>
        /// A double click is a single event with click count two, with no down or up before it.
        /// </summary>
        public void DoubleClickAt(int x, int y) { OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, x, y, 0)); }
        /// <summary>
        /// Wheel events always land at (10, 10) with no button.
        /// </summary>
        public void Wheel(int delta) { OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 10, 10, delta)); }
        public bool Key(Keys key, Keys modifiers = Keys.None) { return Host.Press(IsInputKey, key, modifiers); }
    }

    public class TestGraph : GraphControl.GraphControl
    {
        public void Down(int x, int y, MouseButtons button = MouseButtons.Left) { OnMouseDown(new MouseEventArgs(button, 1, x, y, 0)); }
        public void MoveTo(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0)); }
        public void Up(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        public void Drag(int x1, int y1, int x2, int y2) { Down(x1, y1); MoveTo(x2, y2); Up(x2, y2); }
        /// <summary>
        /// Unlike the chart, a graph double click sends down and up at the point, then the
        /// DoubleClick event, which carries no coordinates.
        /// </summary>
        public void DoubleClickAt(int x, int y) { Down(x, y); Up(x, y); OnDoubleClick(EventArgs.Empty); }
        /// <summary>
        /// Raises MouseEnter before the wheel event, so the graph sees the pointer arrive first.
        /// </summary>
        public void Wheel(int delta) { OnMouseEnter(EventArgs.Empty); OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 10, 10, delta)); }
        public bool Key(Keys key, Keys modifiers = Keys.None) { return Host.Press(IsInputKey, key, modifiers); }
    }
}
