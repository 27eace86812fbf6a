/*
 * Exercises undo and redo of edit-mode changes to rectangles on the active page. The changes are
 * mouse moves, resizes through the frame handle, property panel edits, deletes, pastes carrying
 * visibility conditions, and renames of elements, pages and groups. Each test builds a form, makes
 * a chain of changes, then steps back and forth with the ribbon buttons or the Ctrl+Z and Ctrl+Y
 * keys. After a step it checks the shown control and, where it matters, its model object, since a
 * step must restore both. Edit.Reset runs in finally, whether or not the test passed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using WinDashboard.Dashboard;
using Xunit;

namespace WinDashboard.Tests
{
    public class UndoRedoTests
    {
        [Fact]
        public void RibbonUndoRedo_OfInsertMoveResizePropertyAndDelete()
        {
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.Yes))
                using (DashboardForm form = Ui.NewForm())
                {
                    var undo = Ui.Field<RibbonButton>(form, "ribbonButton49");
                    var redo = Ui.Field<RibbonButton>(form, "ribbonButton50");
                    // The undo button is already enabled after the rectangle is made, so its
                    // insertion is itself the first step that can be undone.
                    var r = Edit.EditModeWithRectangles(form, 1)[0];
                    Pages page = Global.ActivePage;
                    var panel = Edit.Panel(form);
                    Point start = r.Location;
                    float width = r.LineWidth;
                    Assert.True(undo.Enabled);

                    // Press at (5, 5), drag to (35, 25) and release: a move of 30 by 20, which the
                    // redo later checks as start plus (30, 20).
                    form.o.OnMouseDown(r, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    form.o.OnMouseMove(r, new MouseEventArgs(MouseButtons.Left, 0, 35, 25, 0));
                    form.o.OnMouseUp(r, new MouseEventArgs(MouseButtons.Left, 1, 35, 25, 0));
                    var handle = panel.Controls.OfType<System.Windows.Forms.Label>().First(l => l.Name == "Label RightBottom");
                    // The real cursor is set to the same point as each event's coordinates;
                    // handle-local (3, 3) to (23, 43) drags the corner by 20 by 40.
                    Cursor.Position = handle.PointToScreen(new Point(3, 3));
                    Edit.Call(panel, "ResizeFrameMouseDown", handle, new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
                    Cursor.Position = handle.PointToScreen(new Point(23, 43));
                    Edit.Call(panel, "MouseOverResizeFrame", handle, new MouseEventArgs(MouseButtons.Left, 0, 23, 43, 0));
                    Edit.Call(panel, "ResizeFrameMouseUp", handle, new MouseEventArgs(MouseButtons.Left, 1, 23, 43, 0));
                    Size size = r.Size;
                    // The new rectangle starts at 100 by 100, so a different size shows the resize
                    // took effect.
                    Assert.NotEqual(new Size(100, 100), size);
                    // Setting the value through the property panel goes the way a user's edit
                    // does, so it becomes an undo step.
                    Ui.SetProperty(form, "LineWidth", width + 2);
                    // Deleting is the fifth step after insert, move, resize and line width.
                    form.o.DeleteAll();
                    Assert.Empty(page.Rectangles);

                    // Undo walks back in reverse order; r is fetched again from the panel, since
                    // the delete removed the old control from it.
                    Ui.Call(form, "RibbonButton49_Click");
                    r = panel.Controls.OfType<UserControls.Rectangle>().Single();
                    Assert.Equal(width + 2, r.LineWidth);
                    Ui.Call(form, "RibbonButton49_Click");
                    Assert.Equal(width, r.LineWidth);
                    // Edit.Model gives the model object behind the control; checking it as well
                    // catches an undo that changes only the control.
                    Assert.Equal(width, ((DrawObject)Edit.Model(r)).LineWidth);
                    Ui.Call(form, "RibbonButton49_Click");
                    Assert.Equal(new Size(100, 100), r.Size);
                    Ui.Call(form, "RibbonButton49_Click");
                    Assert.Equal(start, r.Location);
                    Assert.Equal(start, Edit.Model(r).Location);
                    Ui.Call(form, "RibbonButton49_Click");
                    Assert.Empty(page.Rectangles);
                    Assert.Empty(panel.Controls.OfType<UserControls.Rectangle>());
                    // After the fifth undo nothing is left to undo, and the button is disabled.
                    Assert.False(undo.Enabled);

                    // Redo replays the same five steps forward; the first one recreates the
                    // rectangle, so r is fetched again.
                    Ui.Call(form, "RibbonButton50_Click");
                    r = panel.Controls.OfType<UserControls.Rectangle>().Single();
                    Ui.Call(form, "RibbonButton50_Click");
                    // The redone move lands at start plus the 30 by 20 drag.
                    Assert.Equal(start + new Size(30, 20), Edit.Model(r).Location);
                    Ui.Call(form, "RibbonButton50_Click");
                    Assert.Equal(size, Edit.Model(r).Size);
                    Ui.Call(form, "RibbonButton50_Click");
                    Assert.Equal(width + 2, r.LineWidth);
                    Ui.Call(form, "RibbonButton50_Click");
                    Assert.Empty(page.Rectangles);
                    // The last redo deletes the rectangle again, leaving nothing to redo.
                    Assert.False(redo.Enabled);
                    Assert.Empty(boxes.Texts);
                }
            }
            finally { Edit.Reset(); }
        }

        [Fact]
        public void UndoRedoKeys_KeepWorkingAfterAnUndoRemovesTheFocusedElement()
        {
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.Yes))
                using (DashboardForm form = Ui.NewForm())
                {
                    var r = Edit.EditModeWithRectangles(form, 1)[0];
                    Pages page = Global.ActivePage;
                    var panel = Edit.Panel(form);
                    Point start = r.Location;
                    form.o.OnMouseDown(r, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    form.o.OnMouseMove(r, new MouseEventArgs(MouseButtons.Left, 0, 35, 25, 0));
                    form.o.OnMouseUp(r, new MouseEventArgs(MouseButtons.Left, 1, 35, 25, 0));
                    Point moved = r.Location;

                    // Keys go to the focused rectangle, and the second Ctrl+Z undoes its
                    // insertion, removing the very control that had focus.
                    Edit.Type(r, "^z^z");
                    Assert.Empty(page.Rectangles);
                    // With r gone, later keys are sent without a target control, and the shortcuts
                    // must still take effect.
                    Edit.Keys("^y");
                    r = panel.Controls.OfType<UserControls.Rectangle>().Single();
                    Assert.Equal(start, r.Location);
                    // Redo mirrors undo: first the insertion at start, then the move.
                    Edit.Keys("^y");
                    Assert.Equal(moved, r.Location);
                    Edit.Keys("^z^z");
                    Assert.Empty(panel.Controls.OfType<UserControls.Rectangle>());
                    Edit.Keys("^y^y");
                    Assert.Equal(moved, panel.Controls.OfType<UserControls.Rectangle>().Single().Location);
                    Assert.Empty(boxes.Texts);
                }
            }
            finally { Edit.Reset(); }
        }

        [Fact]
        public void PropertyPanelChanges_KnowTheValueTheyReplace_ForUndoAndForRenamesOfGroupsAndElements()
        {
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.OK))
                using (DashboardForm form = Ui.NewForm())
                {
                    var r = Edit.EditModeWithRectangles(form, 1)[0];
                    Pages page = Global.ActivePage;
                    var panel = Edit.Panel(form);
                    // The original colour is kept to compare after undoing back to it.
                    Color color = r.LineColor;
                    Edit.Click(form, r);
                    Ui.SetProperty(form, "LineColor", Color.Blue);
                    // Inserting a label adds an undo step between the colour change and the
                    // caption change.
                    Ui.Call(form, "RibbonButton10_Click");
                    var label = panel.Controls.OfType<UserControls.Label>().Single();
                    string caption = label.TextUC;
                    Ui.SetProperty(form, "English", "Hello");
                    Assert.Equal("Hello", label.TextUC);
                    // Clicking the panel selects the page itself, so the English property now
                    // renames the page tab.
                    Edit.Click(form, panel);
                    Ui.SetProperty(form, "English", "Main");
                    var tab = (C1.Win.C1Command.C1DockingTabPage)panel.Parent;
                    Assert.Equal("Main", tab.Text);
                    // The first undo puts back the page caption it replaced.
                    Ui.Call(form, "RibbonButton49_Click");
                    Assert.Equal("Page1", tab.Text);
                    // The second undo gives the label its earlier caption, which shows the step
                    // kept the value it replaced.
                    Ui.Call(form, "RibbonButton49_Click");
                    Assert.Equal(caption, label.TextUC);
                    // Undo order is page caption, label caption, label insertion, colour, so these
                    // two calls undo the insertion and then the colour.
                    Ui.Call(form, "RibbonButton49_Click");
                    Ui.Call(form, "RibbonButton49_Click");
                    Assert.Equal(color, r.LineColor);
                    Assert.Equal(color, ((DrawObject)Edit.Model(r)).LineColor);
                    // A single redo reapplies only the colour change.
                    Ui.Call(form, "RibbonButton50_Click");
                    Assert.Equal(Color.Blue, r.LineColor);

                    // A renamed element keeps its conditions.
                    string name = Edit.Model(r).ControlName;
                    // A visibility rule is tied to the rectangle's control name before the rename,
                    // so the rename must carry it along.
                    Edit.AddVisibleRule(page, name);
                    Edit.Click(form, r);
                    Ui.SetProperty(form, "ControlName", "Pump1");
                    Assert.Equal("Pump1", page.ConditionHeads.Single().ControlName);
                    Assert.Equal("Pump1", page.Conditions.Single().ControlName);
                    Assert.Contains("Pump1", page.ControlNames);
                    Assert.DoesNotContain(name, page.ControlNames);

                    // Groups: a name another group has is refused; a new name takes the pages along.
                    Ui.Call(form, "toolStripButton3_Click");
                    // Two groups are added in front of the default group; selecting row 1 shows
                    // the second one in the property panel.
                    Ui.Call(form, "toolStripButton3_Click");
                    Group first = Global.MainDashboard.TabGroups[0], second = Global.MainDashboard.TabGroups[1];
                    form.c1FlexGrid1.Row = 1;
                    Application.DoEvents();
                    Assert.Same(second, form.userPropertyGrid.SelectedObject);
                    string secondName = second.ControlName;
                    // Giving the second group the first group's name is refused: its name is
                    // unchanged and Boxes records the warning.
                    Ui.SetProperty(form, "ControlName", first.ControlName);
                    Assert.Equal(secondName, second.ControlName);
                    Assert.Contains(boxes.Texts, t => t.Contains("already exists"));
                    // Row 2 is selected before the panel is clicked, then the page is moved into
                    // the second group through its GroupName.
                    form.c1FlexGrid1.Row = 2;
                    Application.DoEvents();
                    Edit.Click(form, panel);
                    Ui.SetProperty(form, "GroupName", secondName);
                    form.c1FlexGrid1.Row = 1;
                    Application.DoEvents();
                    // Renaming the group that now owns the page updates the page's GroupName as
                    // well.
                    Ui.SetProperty(form, "ControlName", "PumpGrp");
                    Assert.Equal("PumpGrp", page.GroupName);
                    // Switching away and back checks that the renamed group still shows the page's
                    // tab.
                    form.c1FlexGrid1.Row = 0;
                    Application.DoEvents();
                    form.c1FlexGrid1.Row = 1;
                    Application.DoEvents();
                    Assert.True(tab.TabVisible);
                }
            }
            finally { Edit.Reset(); }
        }

        [Fact]
        public void UndoRedoOfPasteWithConditions_AndOfDelete_TakeTheConditionsAlong()
        {
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.Yes))
                using (DashboardForm form = Ui.NewForm())
                {
                    var r = Edit.EditModeWithRectangles(form, 1)[0];
                    Pages page = Global.ActivePage;
                    string name = Edit.Model(r).ControlName;
                    Edit.AddVisibleRule(page, name);
                    Edit.Click(form, r);
                    // These two ribbon handlers produce the pasted rectangle, which is read next
                    // as the page's second rectangle.
                    Ui.Call(form, "RibbonButton40_Click");
                    Ui.Call(form, "RibbonButton63_Click");
                    string pasted = page.Rectangles[1].ControlName;
                    // The owners of the page's heads and conditions, in order.
                    Func<string[]> owners = () => page.ConditionHeads.Select(h => h.ControlName).Concat(page.Conditions.Select(c => c.ControlName)).OrderBy(n => n).ToArray();
                    // Each rectangle owns one head and one condition, so each name appears twice.
                    string[] both = new[] { name, name, pasted, pasted }.OrderBy(n => n).ToArray();
                    Assert.Equal(both, owners());

                    // Undoing the paste also drops the copy's head and condition.
                    Ui.Call(form, "RibbonButton49_Click");
                    Assert.Equal(new[] { name, name }, owners());
                    Ui.Call(form, "RibbonButton50_Click");
                    // Redo brings the copy back under the same name, so its conditions still match
                    // it.
                    Assert.Equal(pasted, page.Rectangles[1].ControlName);
                    Assert.Equal(both, owners());

                    Edit.Click(form, r);
                    // Deleting the original removes its two entries, and the undo that follows
                    // restores them.
                    form.o.DeleteAll();
                    Assert.Equal(new[] { pasted, pasted }, owners());
                    Ui.Call(form, "RibbonButton49_Click");
                    Assert.Equal(both, owners());
                    Assert.Empty(boxes.Texts);
                }
            }
            finally { Edit.Reset(); }
        }

        [Fact]
        public void ResizeUndoRedoOnAScrolledPage_KeepsTheElementWhereItIsShown()
        {
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.Yes))
                using (DashboardForm form = Ui.NewForm())
                {
                    // The second rectangle is pushed down to 3000 so the page is tall enough to
                    // scroll.
                    var rects = Edit.EditModeWithRectangles(form, 2);
                    UserControls.Rectangle r = rects[0];
                    var panel = Edit.Panel(form);
                    rects[1].Top = 3000;
                    r.Top = 500;
                    Functions.SetDashObject(r, 0);
                    // If the panel scrolls the full 400, the first rectangle's Top of 500 is shown
                    // at 100 and AutoScrollPosition reads (0, -400).
                    panel.AutoScrollPosition = new Point(0, 400);
                    Application.DoEvents();
                    Assert.NotEqual(0, panel.AutoScrollPosition.Y);
                    Edit.Click(form, r);
                    Point shown = r.Location;

                    var handle = panel.Controls.OfType<System.Windows.Forms.Label>().First(l => l.Name == "Label RightBottom");
                    Cursor.Position = handle.PointToScreen(new Point(3, 3));
                    Edit.Call(panel, "ResizeFrameMouseDown", handle, new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
                    Cursor.Position = handle.PointToScreen(new Point(23, 43));
                    Edit.Call(panel, "MouseOverResizeFrame", handle, new MouseEventArgs(MouseButtons.Left, 0, 23, 43, 0));
                    Edit.Call(panel, "ResizeFrameMouseUp", handle, new MouseEventArgs(MouseButtons.Left, 1, 23, 43, 0));
                    Size size = r.Size;
                    // The bottom-right handle changes only the size, so the shown position must
                    // stay the same.
                    Assert.Equal(shown, r.Location);

                    Ui.Call(form, "RibbonButton49_Click");
                    Assert.Equal(shown, r.Location);
                    // The model keeps unscrolled coordinates: the shown point minus a negative
                    // offset, for example 100 - (-400) = 500.
                    Assert.Equal(shown - new Size(panel.AutoScrollPosition), Edit.Model(r).Location);
                    Ui.Call(form, "RibbonButton50_Click");
                    Assert.Equal(size, r.Size);
                    Assert.Equal(shown, r.Location);
                    Assert.Equal(shown - new Size(panel.AutoScrollPosition), Edit.Model(r).Location);
                    Assert.Empty(boxes.Texts);
                }
            }
            finally { Edit.Reset(); }
        }
    }
}
