using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Helpers for the grids (group list, condition editor).
    /// </summary>
    internal static class FGFunctions
    {
        /// <summary>
        /// The first visible row from startRow on; -1 when there is none.
        /// </summary>
        internal static int getFirstVibleRow(C1FlexGrid grid, int startRow)
        {
            for (int r = System.Math.Max(startRow, grid.Rows.Fixed); r < grid.Rows.Count; r++)
                if (grid.Rows[r].Visible)
                    return r;
            return -1;
        }

        internal static bool isEmptyCell(object cell)
        {
            return cell == null || cell.ToString() == string.Empty;
        }

        /// <summary>
        /// Empties the row (values, user data, style), so it becomes the blank entry row.
        /// </summary>
        internal static void setEmptyRow(int row, C1FlexGrid grid)
        {
            grid.Rows[row].Clear(ClearFlags.All);
        }

        /// <summary>
        /// Up is enabled when a visible row lies above the selected one, down when one lies below.
        /// </summary>
        internal static void setUpDownEnabled(C1FlexGrid grid, ToolStripButton up, ToolStripButton down)
        {
            int row = grid.RowSel;
            bool above = false, below = false;
            for (int r = grid.Rows.Fixed; r < grid.Rows.Count && row >= grid.Rows.Fixed; r++)
            {
                if (!grid.Rows[r].Visible || r == row)
                    continue;
                if (r < row) above = true;
                else below = true;
            }
            up.Enabled = above;
            down.Enabled = below;
        }
    }
}
