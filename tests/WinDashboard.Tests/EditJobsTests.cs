/*
 * Drives the dashboard's edit mode the way a user would, and after each step checks both the
 * controls on the page panel and the page's model objects. Edit builds a form in edit mode with
 * rectangles and reaches private handlers by reflection. Where the code reads live keyboard or
 * mouse state, Edit sends real pointer and key events through the X server's XTest extension. Each
 * test opens a form inside a Ui.Boxes scope and ends with Edit.Reset, because the raster and mode
 * settings outlive the form. The tests cover selection, dragging on the raster, raster size input,
 * resizing, aligning, z-order, the ribbon's paste handlers, delete and property panel changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using WinDashboard.Dashboard;
using WinDashboard.PropertyForms.Enums;
using Xunit;

namespace WinDashboard.Tests
{
    /// <summary>
    /// Drives the edit mode's mouse, key, menu and ribbon handlers as their controls would.
    /// </summary>
    internal static class Edit
    {
        /// <summary>
        /// Switches the form into edit mode by setting the ribbon toggle's Pressed state first and
        /// then calling its click handler, the order a real click leaves them in. Each call of
        /// RibbonButton13_Click adds one rectangle to the active page, and with count 0 the array
        /// is empty.
        /// </summary>
        internal static UserControls.Rectangle[] EditModeWithRectangles(DashboardForm form, int count)
        {
            Ui.Field<RibbonToggleButton>(form, "ribbonToggleButton1").Pressed = true;
            Ui.Call(form, "RibbonToggleButton1_Click");
            for (int i = 0; i < count; i++)
                Ui.Call(form, "RibbonButton13_Click");
            // Sorted by Left so that r[0] is the leftmost element and the indexes stay the same
            // across runs; OrderBy is stable, so equal Left values keep the panel's control order.
            return Panel(form).Controls.OfType<UserControls.Rectangle>().OrderBy(r => r.Left).ToArray();
        }

        internal static UserControls.DBPanel Panel(DashboardForm form)
        {
            // Needs Global.ActivePage to be set, because the panel is looked up by the active
            // page's Id.
            return form.o.FindPanelofPage(Global.ActivePage.Id);
        }

        internal static DashObject Model(Control c)
        {
            // An element's Tag holds the id string of its model object, and the search covers the
            // active page only.
            return Functions.GetDashObjectbyId((string)c.Tag, Global.ActivePage);
        }

        internal static void Click(DashboardForm form, Control c)
        {
            // Down and up at (5, 5) inside the element with no modifier, given straight to the
            // handlers; a Ctrl+click has to go through CtrlClick instead.
            form.o.OnMouseDown(c, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            form.o.OnMouseUp(c, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        /// <summary>Calls a private handler with its sender.</summary>
        internal static void Call(object target, string handler, object sender, EventArgs e)
        {
            // GetMethod finds only instance methods that are not public, so a wrong name gives
            // null and then a NullReferenceException. An exception thrown inside the handler comes
            // out wrapped in a TargetInvocationException. DoEvents runs what the handler queued
            // before the caller asserts.
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new[] { sender, e });
            Application.DoEvents();
        }

        /// <summary>
        /// Right-clicks the element (or page) at the point and clicks the item of its menu (or of a
        /// sub menu) that has the tag.
        /// </summary>
        internal static void Menu(Control c, object tag, int x = 5, int y = 5)
        {
            // The menu is taken from the control before the right-click, which follows as X button
            // 3; the assert then checks that the click really opened it.
            ContextMenuStrip menu = c.ContextMenuStrip;
            Press(c, new Point(x, y), 3, false);
            Assert.True(menu.Visible);
            var items = menu.Items.OfType<ToolStripMenuItem>();
            // Searches the top items and one level of their sub menus. Equals(object, object)
            // compares the boxed tags by value, so an enum tag such as SidebarType.AlignLeft
            // matches. First throws when no item has the tag.
            items.Concat(items.SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>())).First(i => Equals(i.Tag, tag)).PerformClick();
            // Closed here in case the clicked item leaves the menu open, so that the next
            // right-click starts from a closed menu.
            menu.Close();
            Application.DoEvents();
        }

        /// <summary>
        /// Native calls into Xlib and its XTest extension, so the tests need a running X server;
        /// XOpenDisplay with a null name takes the display from the DISPLAY variable.
        /// </summary>
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr display, UIntPtr keysym);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, UIntPtr delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);
        [DllImport("libX11.so.6")] private static extern int XSync(IntPtr display, bool discard);
        [DllImport("libX11.so.6")] private static extern int XAutoRepeatOff(IntPtr display);

        /// <summary>
        /// A real Ctrl+click through the X server: the selection reads the keyboard and mouse
        /// state, not the event's arguments.
        /// </summary>
        internal static void CtrlClick(Control c)
        {
            // X button 1 is the left button, pressed at (5, 5) while Ctrl is held.
            Press(c, new Point(5, 5), 1, true);
        }

        /// <summary>
        /// Clicks the control and types the text through the X server: '\r' is Return, '\t' Tab,
        /// '^' before a key holds Ctrl for it.
        /// </summary>
        internal static void Type(Control c, string text)
        {
            // The click first gives the control the focus, so the keys that follow go to it.
            Press(c, new Point(5, 5), 1, false);
            Keys(text);
        }

        internal static void Keys(string text)
        {
            IntPtr d = XOpenDisplay(IntPtr.Zero);
            // Keysym 0xffe3 is the left Control key in X; its keycode is looked up once and used
            // for each '^'.
            uint ctrl = XKeysymToKeycode(d, (UIntPtr)0xffe3);
            // A slow pump must not let the X server repeat a held key (a second Ctrl+Y).
            XAutoRepeatOff(d);
            for (int i = 0; i < text.Length; i++)
            {
                // A '^' is skipped and applies to the next character, so it must be followed by
                // one; for example "^a20\r" sends Ctrl+A, then 2, 0 and Return.
                bool withCtrl = text[i] == '^';
                if (withCtrl) i++;
                // Other characters are sent as the keysym of their own code, so 'a' becomes 0x61;
                // no Shift is pressed with any key.
                uint sym = text[i] == '\r' ? 0xff0du : text[i] == '\t' ? 0xff09u : text[i];
                uint key = XKeysymToKeycode(d, (UIntPtr)sym);
                // Ctrl goes down before the key and up after it, with a pump between press and
                // release. This way the form sees the key while Ctrl is still held, and handles
                // each press before the next one.
                if (withCtrl) XTestFakeKeyEvent(d, ctrl, true, UIntPtr.Zero);
                XTestFakeKeyEvent(d, key, true, UIntPtr.Zero);
                Pump(d);
                XTestFakeKeyEvent(d, key, false, UIntPtr.Zero);
                if (withCtrl) XTestFakeKeyEvent(d, ctrl, false, UIntPtr.Zero);
                Pump(d);
            }
            XCloseDisplay(d);
        }

        /// <summary>
        /// Moves the pointer to the point, given in the control's client coordinates, then presses
        /// and releases the X button, pumping after each step; with ctrl set, Ctrl is held around
        /// both. The control must be shown, since PointToScreen needs its place on the screen.
        /// </summary>
        internal static void Press(Control c, Point at, uint button, bool ctrl)
        {
            IntPtr d = XOpenDisplay(IntPtr.Zero);
            uint key = XKeysymToKeycode(d, (UIntPtr)0xffe3);
            Point p = c.PointToScreen(at);
            // Screen -1 moves the pointer on the current screen.
            XTestFakeMotionEvent(d, -1, p.X, p.Y, UIntPtr.Zero);
            if (ctrl) XTestFakeKeyEvent(d, key, true, UIntPtr.Zero);
            Pump(d);
            XTestFakeButtonEvent(d, button, true, UIntPtr.Zero);
            Pump(d);
            XTestFakeButtonEvent(d, button, false, UIntPtr.Zero);
            if (ctrl) XTestFakeKeyEvent(d, key, false, UIntPtr.Zero);
            Pump(d);
            XCloseDisplay(d);
        }

        /// <summary>
        /// XSync sends the queued requests and waits until the server has handled them. The 20
        /// rounds of a 10 ms sleep plus DoEvents then give the form about 200 ms to receive and
        /// handle the events the server sends back.
        /// </summary>
        private static void Pump(IntPtr d)
        {
            XSync(d, false);
            for (int i = 0; i < 20; i++)
            {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();
            }
        }

        /// <summary>A rule of the page for the element's visibility, as the conditions dialog stores it.</summary>
        internal static void AddVisibleRule(Pages page, string name)
        {
            // Head and condition share Hid 1, which ties the condition to its head; both name the
            // element and its Visible property.
            page.ConditionHeads.Add(new ConditionHead { ControlName = name, Hid = 1, ControlProperty = "Visible" });
            page.Conditions.Add(new Condition { ControlName = name, Hid = 1, Cid = 1, Sign = "=", ControlProperty = "Visible" });
        }

        /// <summary>The raster and mode are program-wide: the next form starts without them.</summary>
        internal static void Reset()
        {
            // Called from each test's finally block, so it runs even when an assert fails.
            Global.RasterActive = Global.RasterVisible = false;
            Global.RasterPixel = 0;
            Global.IsEditMode = false;
        }
    }

    /// <summary>
    /// The tests judge by effects that can be seen: the control on the panel, its model object
    /// found through the Tag id, Global.SelectedControls and the property grid's SelectedObject.
    /// </summary>
    public class EditJobsTests
    {
        [Fact]
        public void ClickCtrlClickAndDrag_MovesTheGroupOnTheRaster_EscapePutsItBack()
        {
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.Yes))
                using (DashboardForm form = Ui.NewForm())
                {
                    var r = Edit.EditModeWithRectangles(form, 2);
                    // A raster size of 10 and the checkbox are both set before the drags, which
                    // then snap as the assert below shows.
                    Ui.Field<RibbonNumericBox>(form, "ribbonNumericBox1").Value = 10;
                    Ui.Field<RibbonCheckBox>(form, "ribbonCheckBox1").Checked = true;

                    // A plain click selects just r[0], and the property grid holds r[0]'s model
                    // object itself.
                    Edit.Click(form, r[0]);
                    Assert.Equal(new[] { r[0] }, Global.SelectedControls);
                    Assert.Same(Edit.Model(r[0]), form.userPropertyGrid.SelectedObject);
                    // The Ctrl+click adds r[1] to the selection instead of replacing it.
                    Edit.CtrlClick(r[1]);
                    Assert.Equal(2, Global.SelectedControls.Count);

                    Point a = r[0].Location, b = r[1].Location;
                    // Grabbed at (5, 5) and released at (18, 27); only r[0] gets the events, yet
                    // the whole selection moves.
                    form.o.OnMouseDown(r[0], new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    form.o.OnMouseMove(r[0], new MouseEventArgs(MouseButtons.Left, 0, 18, 27, 0));
                    form.o.OnMouseUp(r[0], new MouseEventArgs(MouseButtons.Left, 1, 18, 27, 0));
                    // Moved by (13, 22), snapped to the 10 pixel raster: (10, 20).
                    Assert.Equal(a + new Size(10, 20), r[0].Location);
                    // r[1] is checked through its model, so the move reaches the model objects of
                    // the group, not only the controls.
                    Assert.Equal(b + new Size(10, 20), Edit.Model(r[1]).Location);

                    // A second drag of (40, 40) on r[1], cut off by Escape before the button is
                    // released.
                    form.o.OnMouseDown(r[1], new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    form.o.OnMouseMove(r[1], new MouseEventArgs(MouseButtons.Left, 0, 45, 45, 0));
                    // The key handler is called with r[1] as the form's active control, as if it
                    // had the focus.
                    form.ActiveControl = r[1];
                    Edit.Call(form, "DashboardForm_KeyDown", form, new KeyEventArgs(Keys.Escape));
                    form.o.OnMouseUp(r[1], new MouseEventArgs(MouseButtons.Left, 1, 45, 45, 0));
                    // r[1] stays where the first drag left it, so Escape dropped the move in
                    // progress and the later mouse up did not apply it.
                    Assert.Equal(b + new Size(10, 20), r[1].Location);

                    // The group pasted from the ribbon is the new selection.
                    Ui.Call(form, "RibbonButton40_Click");
                    // After these two handlers, two new elements are selected and neither original
                    // is.
                    Ui.Call(form, "RibbonButton62_Click");
                    Assert.Equal(2, Global.SelectedControls.Count);
                    Assert.DoesNotContain(r[0], Global.SelectedControls);
                    Assert.DoesNotContain(r[1], Global.SelectedControls);

                    // A gauge joining the selection is framed as a member of it.
                    Ui.Call(form, "RibbonButton70_Click");
                    // The gauge just added is the first selected control; the cast throws if it is
                    // not a TransparentHost.
                    var gauge = (UserControls.TransparentHost)Global.SelectedControls[0];
                    Edit.Click(form, r[0]);
                    // Selecting r[0] and then Ctrl+clicking the gauge makes a two-member
                    // selection, which sets the gauge's GroupSelected flag.
                    Edit.CtrlClick(gauge);
                    Assert.True(gauge.GroupSelected);
                    Assert.Empty(boxes.Texts);
                }
            }
            finally { Edit.Reset(); }
        }

        [Fact]
        public void RasterSizeTypedIntoItsBox_DrawsTheRasterAndSnapsADrag_RefusesZeroAndLimitsTo900()
        {
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.Yes))
                using (DashboardForm form = Ui.NewForm())
                {
                    var r = Edit.EditModeWithRectangles(form, 1)[0];
                    var panel = Edit.Panel(form);
                    // Declared as null first so that the lambda can call itself; it lists every
                    // control below c, depth first.
                    Func<Control, IEnumerable<Control>> all = null;
                    all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                    // The raster size box is the only NumericUpDown whose parent is a ToolStrip;
                    // Single throws if there is none or several.
                    var box = all(form).OfType<System.Windows.Forms.NumericUpDown>().Single(b => b.Parent is ToolStrip);
                    // Its group lies past the window's right edge: scrolled into view, as the
                    // ribbon's scroll bar does.
                    ((ScrollableControl)box.Parent.Parent.Parent).ScrollControlIntoView(box.Parent.Parent);
                    // Lets the scroll and layout finish before Type turns the box's point into
                    // screen coordinates.
                    Application.DoEvents();

                    // Ctrl+A selects the old text so that 20 replaces it, and Return commits the
                    // value.
                    Edit.Type(box, "^a20\r");
                    Assert.Equal(20, Global.RasterPixel);
                    // The same Pressed-then-click order as in EditModeWithRectangles; afterwards
                    // the panel draws the raster, as the bitmap check shows.
                    Ui.Field<RibbonToggleButton>(form, "ribbonToggleButton2").Pressed = true;
                    Ui.Call(form, "RibbonToggleButton2_Click");
                    using (var bmp = new Bitmap(panel.Width, panel.Height))
                    {
                        // Both pixels lie on y 300, a multiple of 20. x 420 is a multiple of 20
                        // and differs from the back color, while x 410 is not and shows the
                        // panel's back color.
                        panel.DrawToBitmap(bmp, new System.Drawing.Rectangle(Point.Empty, panel.Size));
                        Assert.NotEqual(panel.BackColor.ToArgb(), bmp.GetPixel(420, 300).ToArgb());
                        Assert.Equal(panel.BackColor.ToArgb(), bmp.GetPixel(410, 300).ToArgb());
                    }
                    Ui.Field<RibbonCheckBox>(form, "ribbonCheckBox1").Checked = true;
                    // Traced: a location of (40, 40) plus the drag of (13, 22) gives (53, 62),
                    // which the 20 pixel raster turns into (40, 60) by dropping the remainders.
                    Point a = r.Location + new Size(13, 22);
                    form.o.OnMouseDown(r, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    form.o.OnMouseMove(r, new MouseEventArgs(MouseButtons.Left, 0, 18, 27, 0));
                    form.o.OnMouseUp(r, new MouseEventArgs(MouseButtons.Left, 1, 18, 27, 0));
                    Assert.Equal(new Point(a.X - a.X % 20, a.Y - a.Y % 20), r.Location);

                    // Both 0 and -5 are refused, and the size stays 20.
                    Edit.Type(box, "^a0\r");
                    Assert.Equal(20, Global.RasterPixel);
                    Edit.Type(box, "^a-5\r");
                    Assert.Equal(20, Global.RasterPixel);
                    // 950 is cut to the limit of 900, both in the global and in the box's text.
                    Edit.Type(box, "^a950\r");
                    Assert.Equal(900, Global.RasterPixel);
                    Assert.Equal("900", box.Text);
                    Assert.Empty(boxes.Texts);
                }
            }
            finally { Edit.Reset(); }
        }

        [Fact]
        public void HandleResize_MenuAlignAndZOrder_ChangeElementAndModel()
        {
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.Yes))
                using (DashboardForm form = Ui.NewForm())
                {
                    var r = Edit.EditModeWithRectangles(form, 2);
                    var panel = Edit.Panel(form);
                    // Selecting r[0] puts its resize frame on the panel as Label handles, one of
                    // them named "Label RightBottom".
                    Edit.Click(form, r[0]);
                    var handle = panel.Controls.OfType<System.Windows.Forms.Label>().First(l => l.Name == "Label RightBottom");
                    // The pointer is moved along with each event so that the pointer and the
                    // event's coordinates agree; the handle is grabbed at (3, 3) and let go at
                    // (33, 23), a move of (30, 20).
                    Cursor.Position = handle.PointToScreen(new Point(3, 3));
                    Edit.Call(panel, "ResizeFrameMouseDown", handle, new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
                    Cursor.Position = handle.PointToScreen(new Point(33, 23));
                    Edit.Call(panel, "MouseOverResizeFrame", handle, new MouseEventArgs(MouseButtons.Left, 0, 33, 23, 0));
                    Edit.Call(panel, "ResizeFrameMouseUp", handle, new MouseEventArgs(MouseButtons.Left, 1, 33, 23, 0));
                    // The corner follows the pointer.
                    Point corner = panel.PointToClient(Cursor.Position);
                    // The new size reaches from the element's top left corner to the pointer: with
                    // Left 40 and the pointer at x 150, the width is 110.
                    Assert.Equal(new Size(corner.X - r[0].Left, corner.Y - r[0].Top), r[0].Size);
                    Assert.Equal(r[0].Size, Edit.Model(r[0]).Size);

                    Edit.CtrlClick(r[1]);
                    // With both selected, Align Left from r[1]'s menu moves r[1] to r[0]'s left
                    // edge, in both the control and the model.
                    Edit.Menu(r[1], SidebarType.AlignLeft);
                    Assert.Equal(r[0].Left, r[1].Left);
                    Assert.Equal(r[0].Left, Edit.Model(r[1]).Location.X);
                    // A value set for the selection goes to each element, and back as one undo step.
                    float width = r[0].LineWidth;
                    // Set through the property grid with both selected. Both widths change, r[0]'s
                    // size still matches its model, and the two sizes still differ, so the shared
                    // value does not copy one element's size onto the other.
                    Ui.SetProperty(form, "LineWidth", width + 3);
                    Assert.Equal(new[] { width + 3, width + 3 }, r.Select(x => x.LineWidth));
                    Assert.Equal(Edit.Model(r[0]).Size, r[0].Size);
                    Assert.NotEqual(r[1].Size, r[0].Size);
                    // RibbonButton49_Click is called once, and both models get the old width
                    // again.
                    Ui.Call(form, "RibbonButton49_Click");
                    Assert.Equal(new[] { width, width }, r.Select(x => ((DrawObject)Edit.Model(x)).LineWidth));
                    // A shared height of 10 to 19, which the single element takes too, goes to each one.
                    Ui.SetProperty(form, "Size", new Size(80, 15));
                    Assert.Equal(new[] { 15, 15 }, r.Select(x => x.Height));
                    Assert.Equal(new[] { 15, 15 }, r.Select(x => Edit.Model(x).Size.Height));
                    Ui.Call(form, "RibbonButton49_Click");

                    // The larger rectangle is right-clicked where the other does not cover it.
                    Edit.Click(form, panel);
                    // At (120, 5) inside r[0], which the resize made larger, the other rectangle
                    // does not cover the point, so r[0] is the element right-clicked.
                    Edit.Menu(r[0], SidebarType.SendToBack, 120, 5);
                    Assert.Equal(new[] { r[0] }, Global.SelectedControls);
                    // In WinForms the last child index is the back of the z-order. ZOrderDisplay
                    // lists the back first, so sending to back puts r[0]'s id first and bringing
                    // to front puts it last.
                    Assert.Equal(panel.Controls.Count - 1, panel.Controls.GetChildIndex(r[0]));
                    Assert.Equal(r[0].Tag, Global.ActivePage.ZOrderDisplay.First());
                    Edit.Menu(r[0], SidebarType.BringToFront, 120, 5);
                    Assert.Equal(r[0].Tag, Global.ActivePage.ZOrderDisplay.Last());
                    Assert.Empty(boxes.Texts);
                }
            }
            finally { Edit.Reset(); }
        }

        [Fact]
        public void RibbonCopyCutPaste_AndPasteWithConditions_AndDelete()
        {
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.Yes))
                using (DashboardForm form = Ui.NewForm())
                {
                    var r = Edit.EditModeWithRectangles(form, 1);
                    Pages page = Global.ActivePage;
                    string name = Edit.Model(r[0]).ControlName;
                    // One rectangle with a visibility rule on the page, so the paste that keeps
                    // conditions has a rule to copy.
                    Edit.AddVisibleRule(page, name);

                    Edit.Click(form, r[0]);
                    // Handler 40 enables ribbonButton62. Handlers 62 and 63 each add a rectangle,
                    // and the one from 63 lands 20 pixels right of and below r[0].
                    Ui.Call(form, "RibbonButton40_Click");
                    Assert.True(Ui.Field<RibbonButton>(form, "ribbonButton62").Enabled);
                    Ui.Call(form, "RibbonButton62_Click");
                    Ui.Call(form, "RibbonButton63_Click");
                    Assert.Equal(3, page.Rectangles.Count);
                    Assert.Equal(r[0].Location + new Size(20, 20), page.Rectangles[2].Location);
                    // Every pasted element gets its own ControlName.
                    Assert.Equal(3, page.Rectangles.Select(x => x.ControlName).Distinct().Count());
                    // Only the copy pasted with its conditions has them.
                    Assert.Equal(new[] { name, page.Rectangles[2].ControlName }, page.ConditionHeads.Select(h => h.ControlName));
                    // Each head's Hid lines up with a condition's, in the same order, so each head
                    // keeps its condition.
                    Assert.Equal(page.ConditionHeads.Select(h => h.Hid), page.Conditions.Select(c => c.Hid));

                    // Handler 41 removes the selected rectangle from both the model and the panel
                    // and keeps it for pasting: the page's menu at (600, 400) brings the count
                    // back to 3.
                    Ui.Call(form, "RibbonButton41_Click");
                    Assert.Equal(2, page.Rectangles.Count);
                    Assert.Equal(2, Edit.Panel(form).Controls.OfType<UserControls.Rectangle>().Count());
                    Edit.Menu(Edit.Panel(form), SidebarType.PasteControl, 600, 400);
                    Assert.Equal(3, page.Rectangles.Count);

                    Edit.Click(form, r[0]);
                    form.ActiveControl = r[0];
                    // The delete goes through the form's key handler, with r[0] as the active
                    // control.
                    Edit.Call(form, "DashboardForm_KeyDown", form, new KeyEventArgs(Keys.Delete));
                    // Exactly one box text is recorded, language entry 1644, and the element is
                    // still deleted.
                    Assert.Equal(new[] { Global.sLanguage[1644] }, boxes.Texts);
                    Assert.DoesNotContain(page.Rectangles, x => x.ControlName == name);
                    // The element is gone from the model, off the panel and out of the condition
                    // heads, so deleting also drops its rules.
                    Assert.Null(r[0].Parent);
                    Assert.DoesNotContain(page.ConditionHeads, h => h.ControlName == name);
                }
            }
            finally { Edit.Reset(); }
        }

        [Fact]
        public void PropertyPanelChange_ColorsAndMovesTheElement()
        {
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.Yes))
                using (DashboardForm form = Ui.NewForm())
                {
                    var r = Edit.EditModeWithRectangles(form, 1);
                    Edit.Click(form, r[0]);
                    PropertyGrid grid = form.userPropertyGrid.propertyGrid1;
                    // The grid holds the model object itself, so each property set through it is
                    // checked on both the control and the model.
                    Assert.Same(Edit.Model(r[0]), grid.SelectedObject);
                    Ui.SetProperty(form, "FillColor", Color.Red);
                    Assert.Equal(Color.Red, r[0].FillColor);
                    Assert.Equal(Color.Red, ((DrawObject)Edit.Model(r[0])).FillColor);
                    Ui.SetProperty(form, "Location", new Point(200, 150));
                    Assert.Equal(new Point(200, 150), r[0].Location);
                    Assert.Equal(new Point(200, 150), Edit.Model(r[0]).Location);
                    Assert.Empty(boxes.Texts);
                }
            }
            finally { Edit.Reset(); }
        }
    }
}
