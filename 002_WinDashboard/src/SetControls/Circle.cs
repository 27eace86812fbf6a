/*
 * Fits circles into ElementFactory with page.Circles, ObjectType.Circle and the menu title. It
 * keeps the base search mask of 1 and the Standart priority. A new circle is a black outline over
 * a transparent fill and background. Besides the context menu, it hooks only the helper's mouse
 * and focus handlers, with no event that writes a parameter.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using WinDashboard.Dashboard;
using WinDashboard.Properties;

namespace WinDashboard.SetControls
{
    /// <summary>
    /// Builds, pastes, restores and deletes circles (UserControls.Circle with Dashboard.Circle),
    /// like the rectangles and rhombuses.
    /// </summary>
    internal class Circle : ElementFactory<Dashboard.Circle, UserControls.Circle>
    {
        protected override ObjectType Kind
        {
            get { return ObjectType.Circle; }
        }

        protected override string MenuTitle
        {
            get { return Resources.Circle; }
        }

        protected override Collection<Dashboard.Circle> Models(Pages page)
        {
            return page.Circles;
        }

        internal UserControls.Circle GetCircle(Dashboard.Circle b, Helper o)
        {
            return Get(b, o);
        }

        internal static void Delete(UserControls.Circle obj, Helper o)
        {
            DeleteFrom(obj, o, p => p.Circles);
        }

        protected override UserControls.Circle NewControl(Helper o)
        {
            // Width and height both come from Constants.LineStandardWidth, so a new circle starts
            // out square.
            var circle = new UserControls.Circle
            {
                Tag = Guid.NewGuid().ToString(),
                LineColor = Color.Black,
                FillColor = Color.Transparent,
                BackColor = Color.Transparent,
                LineWidth = Constants.LineStandardLineWidth,
                Size = new Size(Constants.LineStandardWidth, Constants.LineStandardWidth)
            };
            AddMouseHandlers(circle, o);
            circle.ContextMenuStrip = CreateContextMenuStrip(o);
            return circle;
        }

        protected override Dashboard.Circle NewModel(UserControls.Circle control)
        {
            // The line and fill settings are read from the control just built. A freshly created
            // circle's model therefore matches its control without Fill being called.
            return new Dashboard.Circle
            {
                Location = control.Location,
                Size = control.Size,
                LineColor = control.LineColor,
                LineWidth = control.LineWidth,
                FillColor = control.FillColor
            };
        }

        protected override void Fill(UserControls.Circle control, Dashboard.Circle model, Helper o)
        {
            // Nothing beyond model.Update is applied. There is no enabled rule here, as there is
            // for the check box and the list.
            model.Update(control);
        }

        protected override void CopySettings(Dashboard.Circle source, Dashboard.Circle target)
        {
            // Copy takes a DrawObject by ref, and a ref argument must be a variable of exactly
            // that type, so target goes through this local.
            DrawObject copy = target;
            source.Copy(ref copy);
        }
    }
}
