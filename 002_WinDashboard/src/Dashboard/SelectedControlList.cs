/*
 * Maintains Global.SelectedControls, the controls currently selected on the dashboard, alongside
 * Global.genObject, which is replaced with a fresh GeneralObject when the selection is rebuilt.
 * GeneralObject.Create is called for each DashObject that joins. Create starts a new single
 * selection or appends when pasting, Update adds to it, and Delete removes one control and
 * rebuilds from the rest. findBorderPoint returns the selection's outermost edge for alignment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.UserControls;
using WinDashboard.Dashboard;
using Label = WinDashboard.UserControls.Label;
using C1.Win.C1Command;
using ListView = WinDashboard.UserControls.ListView;
using ParameterTextBox = WinDashboard.UserControls.ParameterTextBox;
using WinDashboard.HelperControls.Enums;

namespace WinDashboard.Dashboard
{
	internal class SelectedControlList
	{
		/// <summary>
		/// Without paste, a control not yet selected replaces the whole selection. One already
		/// selected changes nothing. When pasting, n is appended without clearing the list or
		/// setting d.Selected.
		/// </summary>
		internal static void Create(Control n, DashObject d, bool bPaste = false)
		{

			if (bPaste)
			{
				Global.SelectedControls.Add(n);
				GeneralObject.Create(d);
			}
			else
			{

				if (!Global.SelectedControls.Contains(n))
				{
					Global.genObject = new GeneralObject();
					Global.SelectedControls.Clear();
					Global.SelectedControls.Add(n);


					GeneralObject.Create(d);

					d.Selected = true;
				}
			}
		}

		internal static void Update(Control n, DashObject d, bool bPaste = false)
		{


			// The Contains check keeps duplicates out of the list.
			if (!Global.SelectedControls.Contains(n))
			{

				d.Selected = true;
				Global.SelectedControls.Add(n);
				GeneralObject.Create(d);
			}
		}

		internal static void Clear()
		{
			Global.SelectedControls.Clear();
			Global.genObject.Clear();
		}

		/// <summary>
		/// After removing n, genObject starts fresh. With two or more controls left, the first
		/// one's object seeds it through CreateDefault. ShowProperties and Create then run for
		/// every remaining control, the first included.
		/// </summary>
		internal static void Delete(Control n, DashObject d, bool bPaste = false)
		{
			if (Global.SelectedControls.Contains(n))
			{
				Global.SelectedControls.Remove(n);
				d.Selected = false;
				Global.genObject = new GeneralObject();

				if (Global.SelectedControls.Count != 0)
				{
					if (Global.SelectedControls.Count > 1)
					{
						DashObject d2 = Functions.GetDashObjectbyId(Global.SelectedControls[0].Tag.ToString(), Functions.FindPageOfControl(Global.SelectedControls[0]));
						Functions.ShowProperties(d2);
						GeneralObject.CreateDefault(d2);
					}

					foreach (Control n2 in Global.SelectedControls)
					{
						DashObject d3 = Functions.GetDashObjectbyId(n2.Tag.ToString(), Functions.FindPageOfControl(n2));
						Functions.ShowProperties(d3);
						GeneralObject.Create(d3);
					}
				}
			}
		}

		/// <summary>
		/// Starts from the first control and scans all selected controls for the smallest Left or
		/// Top, or the largest right or bottom edge. Controls at Left 30 width 50 and Left 10 width
		/// 40 give 10 for Left and 80 for Right. Any exception is shown through
		/// Global.ErrorMessageBox and 0 is returned.
		/// </summary>
		internal static int findBorderPoint(AlignType alignType)
		{
			try
			{
				int returnValue = 0;

				switch (alignType)
				{
					case AlignType.Left:
						returnValue = Global.SelectedControls[0].Left;
						break;
					case AlignType.Right:
						returnValue = Global.SelectedControls[0].Left + Global.SelectedControls[0].Width;
						break;
					case AlignType.Top:
						returnValue = Global.SelectedControls[0].Top;
						break;
					case AlignType.Bottom:
						returnValue = Global.SelectedControls[0].Top + Global.SelectedControls[0].Height;
						break;
				}

				for (int i = 0; i < Global.SelectedControls.Count; i++)
				{
					switch (alignType)
					{
						case AlignType.Left:

							if (Global.SelectedControls[i].Left < returnValue)
							{
								returnValue = Global.SelectedControls[i].Left;
							}
							break;
						case AlignType.Right:
							if (Global.SelectedControls[i].Left + Global.SelectedControls[i].Width > returnValue)
							{
								returnValue = Global.SelectedControls[i].Left + Global.SelectedControls[i].Width;
							}
							break;
						case AlignType.Top:

							if (Global.SelectedControls[i].Top < returnValue)
							{
								returnValue = Global.SelectedControls[i].Top;
							}
							break;
						case AlignType.Bottom:

							if (Global.SelectedControls[i].Top + Global.SelectedControls[i].Height > returnValue)
							{
								returnValue = Global.SelectedControls[i].Top + Global.SelectedControls[i].Height;
							}
							break;
					}


				}

				return returnValue;
			}
			catch (Exception ex)
			{
				Global.ErrorMessageBox(ex);
				return 0;
			}
		}

	}
}
