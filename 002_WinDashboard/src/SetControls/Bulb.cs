/*
 * Creates, rebuilds and deletes bulb indicators on a dashboard page, keeping a WinForms control
 * and its dashboard model object in step. The control's Tag holds a new GUID string that becomes
 * the model's Id, and Delete later uses that same Tag to find the model again. Create builds a
 * control with default settings, copies them into a selected model object, registers both with the
 * active page and panel, and shows the model in the property grid. GetBulb goes the other way,
 * building a control from a stored model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using WinDashboard.Dashboard;

using UserControl = WinDashboard.UserControls;
using DB = WinDashboard.Dashboard;

namespace WinDashboard.SetControls
{
    class Bulb
    {
        internal DB.Bulb Create(DashboardForm form)
        {
            Helper h = new Helper
            {
                CurrentForm = form
            };
            UserControl.Bulb newBulb = setupBulb(h);
            DB.Bulb bulb = setupObject(newBulb);

            // Both helper lookups return lists, and the same standard index picks the active panel
            // and its matching page.
            UserControl.DBPanel activePanel = h.FindActivePanel()[Global.StandardPanelListIndex];
            DB.Pages activePage = h.FindActivePage()[Global.StandardPanelListIndex];
            // Naming runs before the page lists are filled because bulb.ControlName is read two
            // lines below.
            Functions.SetDashObjName(activePage, bulb);
            activePage.Bulbs.Add(bulb);
            activePage.ZOrderDisplay.Add(bulb.Id);
            activePage.ControlNames.Add(bulb.ControlName);

            SelectedControlList.Create(newBulb, bulb, false);
            activePanel.Controls.Add(newBulb);
            newBulb.BringToFront();
            newBulb.GroupSelected = true;

            // The panel is repainted before scrolling, so the new bulb at its default spot of (50,
            // 50) is drawn and then brought into view.
            activePanel.Update(); 
            activePanel.ScrollControlIntoView(newBulb);
            h.CurrentForm.userPropertyGrid.SetObject(bulb, newBulb);

            return bulb;
        }

        private ContextMenuStrip createContextMenuStrip(DashboardForm form)
        {
            return null;
        }

        internal void Delete(UserControl.Bulb obj, DashboardForm form)
        {
            Helper rh = new Helper();
            // If the control is not on any dashboard panel, nothing is removed.
            UserControl.DBPanel activePanel = Functions.FindPanelOfControl(obj);
            if (activePanel == null)
                return;
            // The panel's Tag holds its page Id and the control's Tag holds the model Id; these
            // two strings link control, panel, page and model.
            DB.Pages activePage = Global.MainDashboard.PageList.Where(n => n.Id == activePanel.Tag.ToString()).FirstOrDefault();
            DB.Bulb bulb = activePage.Bulbs.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();
            activePanel.Controls.Remove(obj);

            activePage.Bulbs.Remove(bulb);
            // Only the Bulbs entry is removed here; the page's other lists are left to
            // RemoveAllReferences.
            rh.RemoveAllReferences(bulb, activePanel, activePage);
        }

        private DB.Bulb setupObject(UserControl.Bulb newBulb)
        {
            // The model is marked selected because Create shows it as the current group selection
            // right away.
            DB.Bulb bulb = new DB.Bulb
            {
                Id = newBulb.Tag.ToString(),
                Type = ObjectType.Bulb,
                On = newBulb.On,
                BulbColor = newBulb.BulbColor,
                BulbColor2 = newBulb.BulbColor2,
                DarkColor = newBulb.DarkColor,
                DarkColor2 = newBulb.DarkColor2,
                PosX = newBulb.Left,
                PosY = newBulb.Top,
                Width = newBulb.Width,
                Height = newBulb.Height,
                Selected = true
            };
            return bulb;
        }

        internal UserControl.Bulb GetBulb(DB.Bulb b, Helper o)
        {
            UserControl.Bulb mBulb = setupBulb(o);
            // The fresh GUID from setupBulb is replaced by the stored Id, so the rebuilt control
            // maps back to its saved model.
            mBulb.Tag = b.Id;
            mBulb.Top = b.PosY;
            mBulb.Left = b.PosX;
            mBulb.Width = b.Width;
            mBulb.Height = b.Height;
            mBulb.BulbColor = b.BulbColor;
            mBulb.BulbColor2 = b.BulbColor2;
            mBulb.DarkColor = b.DarkColor;
            mBulb.DarkColor2 = b.DarkColor2;
            mBulb.On = b.On;
            mBulb.GroupSelected = b.Selected;
            return mBulb;
        }

        private UserControl.Bulb setupBulb(Helper o)
        {
            // Every bulb starts at (50, 50), 32 by 32 and switched on, in yellow-green and yellow,
            // with black and light gray as its dark colors.
            UserControl.Bulb mBulb = new UserControl.Bulb
            {
                Tag = Guid.NewGuid().ToString(),
                Top = 50,
                Left = 50,
                Width = 32,
                BulbColor = System.Drawing.Color.YellowGreen,
                BulbColor2 = System.Drawing.Color.Yellow,
                DarkColor =  System.Drawing.Color.Black,
                DarkColor2 = System.Drawing.Color.LightGray,
                On = true,
                Height = 32
            };

            mBulb.MouseMove += new MouseEventHandler(o.OnMouseMove);
            mBulb.MouseDown += new MouseEventHandler(o.OnMouseDown);
            mBulb.MouseUp += new MouseEventHandler(o.OnMouseUp);
            mBulb.GotFocus += new EventHandler(o.GotFocus);
            // The context menu is only attached in edit mode.
            if (Global.IsEditMode)
                mBulb.ContextMenuStrip = createContextMenuStrip(o.CurrentForm);
            return mBulb;
        }
    }
}
