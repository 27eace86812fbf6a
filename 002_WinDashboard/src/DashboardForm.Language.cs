/*
 * Applies the current user-interface language to the dashboard form. SetLanguageForm fills the
 * window title and the fixed ribbon, docking-tab and application-menu texts from the
 * Global.sLanguage string table by numeric index. SetLanguageControls refreshes the runtime
 * dashboard content: the tab-group grid, plus the pages hosted in c1DockingTab1 and c1DockingTab2,
 * with captions and tooltips taken from Translation. Each control is paired with its model object
 * by comparing the control's Tag text with the object's Id. Both methods wrap all their work in
 * one try block, so the first exception stops the remaining updates and is shown through
 * Global.ErrorMessageBox instead of propagating.
 */
using C1.Win.C1Ribbon;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using WinDashboard.Dashboard;
using WinDashboard.UserControls;
using Font = System.Drawing.Font;

namespace WinDashboard
{
	public partial class DashboardForm : Form
	{
		/// <summary>
		/// Sets only static texts whose string-table index is fixed in code; captions that depend
		/// on the loaded dashboard are left to SetLanguageControls.
		/// </summary>
		private void SetLanguageForm()
		{
			try
			{
                // With a file loaded, the title gets the bare file name, so "folder/plant.xml"
                // gives "<text 1561> - plant.xml". CurrentFile must not be null: reading Length on
                // null throws, and the catch then skips every later text in this method.
                if (Global.CurrentFile.Length != 0)
                { Text = Global.sLanguage[1561] + " - " + Path.GetFileName(Global.CurrentFile); }
                else
                { Text = Global.sLanguage[1561]; }

				ribbonGroup1.Text = Global.sLanguage[153];

				ribbonTab1.Text = Global.sLanguage[546];
				ribbonButton2.Text = Global.sLanguage[851];
				ribbonButton3.Text = Global.sLanguage[172];
				ribbonButton29.Text = Global.sLanguage[1576];
				ribbonButton38.Text = Global.sLanguage[1623];

				// Several indexes are reused on purpose across controls, such as 851 for
				// ribbonButton2 and ribbonButton5, so those controls always show identical text.
				ribbonButton4.Text = Global.sLanguage[1623];
				ribbonButton5.Text = Global.sLanguage[851];
				ribbonButton14.Text = Global.sLanguage[172];
				ribbonButton48.Text = Global.sLanguage[1576];
				c1DockingTabPage2.CaptionText = Global.sLanguage[273];
                c1DockingTabPage2.Text = Global.sLanguage[273];
                c1DockingTabPage5.CaptionText = Global.sLanguage[1815];
                c1DockingTabPage5.Text = Global.sLanguage[1815];
                // Language index 4 is the only case that flips the vertical tab text to
                // VerticalRight; every other index uses VerticalLeft.
                if (Global.MainParameters.wLanguageIndex == 4)
                {
                    c1DockingTab3.TextDirection = C1.Win.C1Command.TabTextDirectionEnum.VerticalRight;
                }
                else
                {
                    c1DockingTab3.TextDirection = C1.Win.C1Command.TabTextDirectionEnum.VerticalLeft;
                }

                // The page-caption and side-panel texts are only refreshed while the form shows
                // its control box; otherwise they keep whatever text they had.
                if (ControlBox)
				{
                    // The grid selection reached through o.CurrentForm.c1FlexGrid1.RowSel is used
                    // directly as an index into TabGroups, so it must be a valid index or the
                    // exception aborts the rest of this method. The " - Edit Mode" suffix is a
                    // literal and is not translated.
                    if (Global.IsEditMode)
					{ c1DockingTabPage1.CaptionText = Global.sLanguage[1561] + " - " + Translation.GetCaption(Global.MainDashboard.TabGroups[o.CurrentForm.c1FlexGrid1.RowSel], 0) + " - Edit Mode"; }
					else
					{
						// The default tab group shows only the base title, without its own caption
						// appended.
						if (Global.MainDashboard.TabGroups[o.CurrentForm.c1FlexGrid1.RowSel].IsDefault)
						{ c1DockingTabPage1.CaptionText = Global.sLanguage[1561]; }
						else
                        { c1DockingTabPage1.CaptionText = Global.sLanguage[1561] + " - " + Translation.GetCaption(Global.MainDashboard.TabGroups[o.CurrentForm.c1FlexGrid1.RowSel], 0); }
					}

                    c1DockingTabPage4.Text = Global.sLanguage[1566];
                    c1DockingTabPage3.Text = Global.sLanguage[1750];
				}

				ribbonGroup4.Text = Global.sLanguage[1575];
				ribbonButton6.Text = Global.sLanguage[1564];
				ribbonButton7.Text = Global.sLanguage[232];
				ribbonButton8.Text = Global.sLanguage[847];

				ribbonGroup5.Text = Global.sLanguage[1579];
                ribbonToggleButton1.Text = Global.sLanguage[1580];

				ribbonTab3.Text = Global.sLanguage[1581];
				ribbonGroup6.Text = Global.sLanguage[1582];
				ribbonButton9.Text = Global.sLanguage[1583];
				ribbonButton10.Text = Global.sLanguage[1584];
				ribbonButton33.Text = Global.sLanguage[1585];

				ribbonGroup7.Text = Global.sLanguage[1586];
				ribbonButton11.Text = Global.sLanguage[1587];
				ribbonButton12.Text = Global.sLanguage[1588];
				ribbonButton13.Text = Global.sLanguage[1589];
				ribbonButton15.Text = Global.sLanguage[1590];

				ribbonGroup8.Text = Global.sLanguage[1591];
				ribbonButton68.Text = Global.sLanguage[1606];
				ribbonSplitButton7.Text = Global.sLanguage[1593];

				ribbonButton70.Text = Global.sLanguage[1593];
				ribbonButton71.Text = Global.sLanguage[1911];

				// Each split button carries the same text as its first child button, so the two
				// stay in step when the language changes.
				ribbonSplitButton1.Text = Global.sLanguage[1661];
				ribbonButton42.Text = Global.sLanguage[1661];
				ribbonButton43.Text = Global.sLanguage[1594];

				ribbonSplitButton2.Text = Global.sLanguage[1596];
				ribbonButton44.Text = Global.sLanguage[1596];
				ribbonButton45.Text = Global.sLanguage[1592];

				ribbonButton20.Text = Global.sLanguage[1569];
				ribbonButton22.Text = Global.sLanguage[1597];

				ribbonGroup9.Text = Global.sLanguage[1598];
				ribbonButton23.Text = Global.sLanguage[1599];
				ribbonButton24.Text = Global.sLanguage[1600];
				ribbonButton25.Text = Global.sLanguage[1573];
				ribbonButton26.Text = Global.sLanguage[1602];
				ribbonButton27.Text = Global.sLanguage[1603];

				ribbonGroup10.Text = Global.sLanguage[1577];

				ribbonGroup13.Text = Global.sLanguage[1562];
                ribbonToggleButton2.Text = Global.sLanguage[1604];
                ribbonCheckBox1.Text = Global.sLanguage[1814];

                ribbonGroup11.Text = Global.sLanguage[1605];
				ribbonNumericBox1.Label = Global.sLanguage[1607];
                ribbonToggleButton7.Text = Global.sLanguage[1566];
                ribbonButton34.Text = Global.sLanguage[1611];

				ribbonButton16.Text = Global.sLanguage[2015];
				ribbonButton36.Text = Global.sLanguage[1622];
                ribbonToggleButton8.Text = Global.sLanguage[1521];
				ribbonButton35.Text = Global.sLanguage[1628];

				ribbonButton39.Text = Global.sLanguage[858];
				ribbonSplitButton6.Text = Global.sLanguage[858];
				ribbonButton62.Text = Global.sLanguage[858];
				ribbonButton63.Text = Global.sLanguage[1854];
				ribbonButton40.Text = Global.sLanguage[860];
				ribbonButton41.Text = Global.sLanguage[859];

				ribbonButton46.Text = Global.sLanguage[1665];
				ribbonButton47.Text = Global.sLanguage[1666];

				ribbonButton49.Text = Global.sLanguage[570];
				ribbonButton50.Text = Global.sLanguage[1682];
                ribbonToggleButton4.Text = Global.sLanguage[1750];
                ribbonButton56.Text = Global.sLanguage[210];

				ribbonSplitButton3.Text = Global.sLanguage[1595];
				ribbonButton53.Text = Global.sLanguage[1595];
				ribbonButton54.Text = Global.sLanguage[1777];
				ribbonButton55.Text = Global.sLanguage[1778];
				ribbonButton52.Text = Global.sLanguage[1779];

				ribbonSplitButton4.Text = Global.sLanguage[1587];
				ribbonButton17.Text = Global.sLanguage[1587];
				ribbonButton18.Text = Global.sLanguage[1588];

				ribbonApplicationMenu1.Text = Global.sLanguage[186];
				ribbonButton51.Text = Global.sLanguage[1780];
				ribbonButton57.Text = Global.sLanguage[1798];
				ribbonButton58.Text = Global.sLanguage[1781];

				ribbonButton73.Text = Global.sLanguage[1916];
				ribbonButton75.Text = Global.sLanguage[1912];
				ribbonButton74.Text = Global.sLanguage[1913];
				ribbonButton72.Text = Global.sLanguage[1914];
				ribbonButton76.Text = Global.sLanguage[1915];
				ribbonSplitButton5.Text = Global.sLanguage[1577];
				ribbonButton60.Text = Global.sLanguage[272];
				ribbonButton61.Text = Global.sLanguage[1815];
				ribbonButton59.Text = Global.sLanguage[1566];
				ribbonButton37.Text = Global.sLanguage[1750];
				ribbonButton69.Text = Global.sLanguage[1871];

                // The cast assumes the first right-pane item is a RibbonListItem whose first item
                // is a RibbonLabel; any other layout throws and is reported by the catch. An empty
                // right pane is simply skipped.
                if (c1Ribbon1.ApplicationMenu.RightPaneItems.Count != 0)
                {
                    ((RibbonLabel) ((RibbonListItem) c1Ribbon1.ApplicationMenu.RightPaneItems[0]).Items[0]).Text = Global.sLanguage[1767];
                }
            }
			catch (Exception ex) { Global.ErrorMessageBox(ex); }
		}

		/*
		 This method is for changing all translated caption and tooltips.
		 */
		private void SetLanguageControls()
		{
			// Ribbon texts are not touched here; only dashboard objects loaded into
			// Global.MainDashboard are translated.
			try
			{
				//TABGROUP
				for (int i = 0; i < c1FlexGrid1.Rows.Count; i++)
				{
				    // Grid row i is paired with TabGroups[i], so the grid must not have more rows
				    // than there are tab groups. In edit mode the control name is appended, so
				    // caption "Boiler" with ControlName "tg1" shows "Boiler [tg1]".
				    if (Global.IsEditMode)
                    { c1FlexGrid1[i, 0] = Translation.GetCaption(Global.MainDashboard.TabGroups[i], 0) + " [" + Global.MainDashboard.TabGroups[i].ControlName + "]"; }
				    else
                    { c1FlexGrid1[i, 0] = Translation.GetCaption(Global.MainDashboard.TabGroups[i], 0); }
					// The tooltip text is stored as the cell's user data rather than as visible
					// text.
					c1FlexGrid1.SetUserData( i , 0, Translation.GetTooltipText(Global.MainDashboard.TabGroups[i]));
					rowIndex = -1;
				}
				

				//TAB AND PAGES
				foreach (C1.Win.C1Command.C1DockingTabPage tp in c1DockingTab1.TabPages)
				{
					// This is a break, not a continue: the first page without a Tag ends
					// processing of all remaining pages in this docking tab.
					if (tp.Tag == null) break;
					// Pages are matched by Id against the tab page's Tag text, and only the first
					// match is used.
					Pages f = Global.MainDashboard.PageList.Where(n => n.Id == tp.Tag.ToString()).FirstOrDefault();
					// Only the first child control is treated as the page panel; if it is not a
					// DBPanel, the cast throws.
					DBPanel p = tp.Controls.Count == 0 ? null : (DBPanel) tp.Controls[0];

					// Pages that have no model entry or no panel are skipped silently.
					if (f == null) continue;
					if( p == null) continue;

					tp.Text = Translation.GetCaption(f, 0);
					// The tree node is looked up by the page Name, not by its Id, and is renamed
					// only if such a node exists.
					if (treeView1.Nodes.ContainsKey(f.Name)) treeView1.Nodes[f.Name].Text = Translation.GetCaption(f, 0);


				    foreach (Control ctr in p.Controls)
				    {
                        // The exact-type comparison excludes only plain WinForms Labels, not
                        // subclasses. Every other control needs a non-null Tag that names an
                        // object on this page, because the lookup result is used without a null
                        // check.
                        if (ctr.GetType() != typeof (System.Windows.Forms.Label))
                        { Functions.GetDashObjectbyId(ctr.Tag.ToString(), f).SetTooltip(ctr,this); }
				    }
				    

					//Labels
					foreach (Dashboard.Label frm in f.Labels)
					{
					    // Controls are matched by Tag equal to the model Id; if several match,
					    // only the first gets the caption.
					    var label = p.Controls.OfType<UserControls.Label>().Where(u => u.Tag.ToString() == frm.Id).FirstOrDefault();
					    if (label == null) continue;
						// Only Freetext labels get a translated caption; labels in other display
						// modes keep their current text.
						if (frm.ParameterDisplay == Dashboard.Enums.ParameterDisplay.Freetext) label.TextUC = Translation.GetCaption(frm, 0);
					}

					//Buttons
					if (f.Buttons != null)
					{
					    // Buttons, LNL, LTL and FlowLayout collections are null-checked, but
					    // Labels and Checkboxes are iterated directly, so a null list there
					    // throws.
					    foreach (Dashboard.Button frm in f.Buttons)
					    {
					        UserControls.Button button = p.Controls.OfType<UserControls.Button>().Where(u => u.Tag.ToString() == frm.Id).FirstOrDefault();
					        if (button == null) continue;
					        button.Text = Translation.GetCaption(frm, 0);
					    }
					}

				    //Checkox
				    foreach (Dashboard.Checkbox frm in f.Checkboxes)
				    {
				        // Checkbox models are matched only against C1CheckBox controls on the
				        // panel.
				        var checkBox = p.Controls.OfType<C1.Win.C1Input.C1CheckBox>().Where(u => u.Tag.ToString() == frm.Id).FirstOrDefault();
				        if (checkBox == null) continue;
				        checkBox.Text = Translation.GetCaption(frm, 0);
				    }


				    //LNL Containers
			        if (f.LNLcontainers != null)
			        {
			            foreach (Dashboard.LNLcontainer frm in f.LNLcontainers)
			            {
			                // For container controls the translation goes into NameCaption rather
			                // than Text.
			                UserControls.LNLcontainer lnl = p.Controls.OfType<UserControls.LNLcontainer>().Where(u => u.Tag.ToString() == frm.Id).FirstOrDefault();
			                if (lnl == null) continue;
			                lnl.NameCaption = Translation.GetCaption(frm, 0);
			            }
			        }

                    //LTL Containers
                    if (f.LTLcontainers != null)
                    {
                        foreach (Dashboard.LTLcontainer frm in f.LTLcontainers)
                        {
                            UserControls.LTLcontainer lnl = p.Controls.OfType<UserControls.LTLcontainer>().Where(u => u.Tag.ToString() == frm.Id).FirstOrDefault();
                            if (lnl == null) continue;
                            lnl.NameCaption = Translation.GetCaption(frm, 0);
                        }
                    }

                    //FlowLayout Panel
                    if (f.FlowLayoutPanels != null)
                    {
                        // Each FlowLayout panel takes two captions, from translation slots 0 and
                        // 1.
                        foreach (Dashboard.FlowLayoutPanel frm in f.FlowLayoutPanels)
                        {
                            UserControls.FlowLayoutPanel led = p.Controls.OfType<UserControls.FlowLayoutPanel>().Where(u => u.Tag.ToString() == frm.Id).FirstOrDefault();
                            if (led == null) continue;
                            led.Caption0 = Translation.GetCaption(frm, 0);
                            led.Caption1 = Translation.GetCaption(frm, 1);
                        }
                    }
                }

			    // The second docking tab goes through the same steps as the first, including the
			    // break on the first untagged page.
			    foreach (C1.Win.C1Command.C1DockingTabPage tp in c1DockingTab2.TabPages)
			    {
			        if (tp.Tag == null) break;
			        Pages fl = Global.MainDashboard.PageList.Where(n => n.Id == tp.Tag.ToString()).FirstOrDefault();
			        DBPanel p = tp.Controls.Count == 0 ? null : (DBPanel)tp.Controls[0];

			        if (fl == null) continue;
			        if (p == null) continue;

			        tp.Text = Translation.GetCaption(fl, 0);
			        if (treeView1.Nodes.ContainsKey(fl.Name)) treeView1.Nodes[fl.Name].Text = Translation.GetCaption(fl, 0);

			        foreach (Control gr in p.Controls)
			        {
			            // As with the first tab, this needs a Tag on every non-Label control and a
			            // matching object on the page.
			            if (gr.GetType() != typeof (System.Windows.Forms.Label))
			            { Functions.GetDashObjectbyId(gr.Tag.ToString(), fl).SetTooltip(gr,this); }
			        }

			        //Labels
			        foreach (Dashboard.Label l in fl.Labels)
			        {
			            var label = p.Controls.OfType<UserControls.Label>().Where(u => u.Tag.ToString() == l.Id).FirstOrDefault();
			            if (label == null) continue;
						// Only Freetext labels get a translated caption here; labels in other
						// display modes keep their current text.
						if (l.ParameterDisplay == Dashboard.Enums.ParameterDisplay.Freetext) label.TextUC = Translation.GetCaption(l, 0);
			        }

			        //Buttons
					if (fl.Buttons != null)
					{
					    foreach (Dashboard.Button l in fl.Buttons)
					    {
					        var button = p.Controls.OfType<UserControls.Button>().Where(u => u.Tag.ToString() == l.Id).FirstOrDefault();
					        if (button == null) continue;
					        button.Text = Translation.GetCaption(l, 0);
					    }
					}

			        //Checkbox
			        foreach (Dashboard.Checkbox l in fl.Checkboxes)
			        {
			            var checkBox = p.Controls.OfType<C1.Win.C1Input.C1CheckBox>().Where(u => u.Tag.ToString() == l.Id).FirstOrDefault();
			            if (checkBox == null) continue;
			            checkBox.Text = Translation.GetCaption(l, 0);
			        }

			        //LNL Containers
			        if (fl.LNLcontainers != null)
			        {
			            foreach (Dashboard.LNLcontainer l in fl.LNLcontainers)
			            {
			                UserControls.LNLcontainer lnl = p.Controls.OfType<UserControls.LNLcontainer>().Where(u => u.Tag.ToString() == l.Id).FirstOrDefault();
			                if (lnl == null) continue;
			                lnl.NameCaption = Translation.GetCaption(l, 0);
			            }
			        }

			        //LTL Containers
			        if (fl.LTLcontainers != null)
			        {
			            foreach (Dashboard.LTLcontainer l in fl.LTLcontainers)
			            {
			                UserControls.LTLcontainer lnl = p.Controls.OfType<UserControls.LTLcontainer>().Where(u => u.Tag.ToString() == l.Id).FirstOrDefault();
			                if (lnl == null) continue;
			                lnl.NameCaption = Translation.GetCaption(l, 0);
			            }
			        }

			        //FlowLayout Panels
			        if (fl.FlowLayoutPanels != null)
			        {
			            foreach (Dashboard.FlowLayoutPanel l in fl.FlowLayoutPanels)
			            {
			                UserControls.FlowLayoutPanel led = p.Controls.OfType<UserControls.FlowLayoutPanel>().Where(u => u.Tag.ToString() == l.Id).FirstOrDefault();
			                if (led == null) continue;
			                led.Caption0 = Translation.GetCaption(l, 0);
			                led.Caption1 = Translation.GetCaption(l, 1);
			            }
			        }
			    }

			    // The property grid is refreshed last and is reached only if every earlier step
			    // finished without an exception.
			    userPropertyGrid.RefreshPG();
			}
			catch (Exception ex) { Global.ErrorMessageBox(ex); }
		}
	}
}
