/*
 * Checks the dashboard's file workflow: saving, starting a new document, opening from the recent
 * list and closing. The unsaved-changes check is read through the form's private IsEqualFiles
 * method by reflection. The tests work on program-wide state in Global, so each sets what it needs
 * at the start and puts it back in a finally block for later tests in the same process. A second
 * test checks that edits, a parameter replace answered by a timer, and a failing save all act on
 * the dashboard's current pages after a save.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using Xunit;

namespace WinDashboard.Tests
{
    public class FileJobsTests
    {
        // The condition of the unsaved-changes question that New, Open, the recent list and
        // closing ask (a dashboard never saved first gets its id): the question comes only when
        // this is false.
        private static bool Unchanged(DashboardForm form)
        {
            // The id is set only when missing, so repeated calls keep the same one.
            if (Global.MainDashboard.FileId == null)
                Global.MainDashboard.FileId = Guid.NewGuid().ToString();
            // Invoked with no arguments; if the method is renamed, GetMethod returns null.
            return (bool)typeof(DashboardForm).GetMethod("IsEqualFiles", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, null);
        }

        [Fact]
        public void Save_New_OpenZipFromRecentList_PutsTheElementsBackOnTheirPagePanel()
        {
            // A folder unique to this run; the "N" format gives 32 hex digits without dashes.
            string dir = Path.Combine(Path.GetTempPath(), "dsh_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Saving to a.dsh writes a.zip beside it, as the assert after the save checks.
            string dsh = Path.Combine(dir, "a.dsh"), zip = Path.Combine(dir, "a.zip");
            // A fresh start, as Program.Main has it: view mode, a new work folder and document.
            Global.IsEditMode = false;
            Global.TempFolder = "";
            Global.MainDashboard = new Main();
            Global.CurrentFile = "";
            try
            {
                using (DashboardForm form = Ui.NewForm())
                {
                    Assert.True(Unchanged(form));
                    // Adding one rectangle makes the document differ from its saved state.
                    Ui.Call(form, "RibbonButton13_Click");
                    string id = Global.ActivePage.Rectangles.Single().Id;
                    Assert.False(Unchanged(form));

                    // With the file name set, Save writes without asking for a path.
                    Global.CurrentFile = dsh;
                    Ui.Call(form, "RibbonButton3_Click");
                    Assert.True(File.Exists(zip));
                    Assert.True(Unchanged(form));

                    // Handler 38 empties the page and clears the file name, which leaves a
                    // document with nothing unsaved.
                    Ui.Call(form, "RibbonButton38_Click");
                    Assert.Empty(Global.ActivePage.Rectangles);
                    Assert.Equal("", Global.CurrentFile);
                    Assert.True(Unchanged(form));

                    form.r.recentDocumentslist.Update(zip);
                    // Opening the zip from the recent list sets the file name to the .dsh path,
                    // not the zip. It also puts the saved rectangle back on the first Standard
                    // page and on that page's panel.
                    form.r.LoadRecentDocument(zip);
                    Assert.Equal(dsh, Global.CurrentFile);
                    Pages page = Global.MainDashboard.PageList.First(p => p.PageType == Dashboard.Enums.PageType.Standard);
                    Assert.Equal(id, page.Rectangles.Single().Id);
                    Assert.Contains(form.o.FindPanelofPage(page.Id).Controls.Cast<Control>(), c => (string)c.Tag == id);
                    Assert.True(Unchanged(form));

                    // A later save is the new saved state.
                    Ui.Call(form, "RibbonButton13_Click");
                    Assert.False(Unchanged(form));
                    Ui.Call(form, "RibbonButton3_Click");
                    Assert.True(Unchanged(form));
                    // The saved zip is now at the top of the recent list.
                    Assert.Equal(zip, form.RecentDocuments.First());

                    // Nothing unsaved: closing asks nothing and removes the work folder.
                    string work = Global.TempFolder;
                    form.Close();
                    Assert.False(Directory.Exists(work));
                }
            }
            finally
            {
                // The process goes on after the close: the next test's form is a new start.
                Global.isFormClosing = false;
                Global.CurrentFile = "";
                // Deletes the test folder with its files. The work folder is removed only if it
                // still exists, because in a passing run Close has already deleted it.
                Directory.Delete(dir, true);
                if (Directory.Exists(Global.TempFolder))
                    Directory.Delete(Global.TempFolder, true);
                Global.TempFolder = "";
            }
        }

        [Fact]
        public void AfterSave_EditsAndPageCommandsActOnTheDashboardsCurrentPages()
        {
            string dsh = Path.Combine(Path.GetTempPath(), "dsh_" + Guid.NewGuid().ToString("N") + ".dsh");
            // Kept so the finally block can restore it after the host setup below.
            HwParameters.Parameters before = Global.MainParameters;
            HostStandIn.Host.Setup(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parameters.txt"));
            // The replace dialog, as the user fills it in: parameter 101 becomes 102.
            var replace = new Timer { Interval = 100 };
            replace.Tick += delegate
            {
                // ToList copies the open forms first, because clicking OK closes a dialog and
                // would change Application.OpenForms during the loop.
                foreach (PropertyForms.FrmParameterReplce dialog in Application.OpenForms.OfType<PropertyForms.FrmParameterReplce>().ToList())
                {
                    Ui.Field<System.Windows.Forms.NumericUpDown>(dialog, "numericUpDown1").Value = 101;
                    Ui.Field<System.Windows.Forms.NumericUpDown>(dialog, "numericUpDown2").Value = 102;
                    Ui.Field<System.Windows.Forms.Button>(dialog, "cmdOk").PerformClick();
                }
            };
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.OK))
                using (DashboardForm form = Ui.NewForm())
                {
                    Ui.SetEditMode(form, true);
                    // Handler 10 adds the one label that the page holds later; its ParameterNumber
                    // is set to 101 before the save.
                    Ui.Call(form, "RibbonButton10_Click");
                    Ui.SetProperty(form, "ParameterNumber", "101");
                    Global.CurrentFile = dsh;
                    Ui.Call(form, "RibbonButton3_Click");

                    Pages page = Global.MainDashboard.PageList.First(p => p.PageType == Dashboard.Enums.PageType.Standard);
                    var label = form.o.FindPanelofPage(page.Id).Controls.OfType<UserControls.Label>().Single();
                    // Set after the save, the text reaches both the label control and the page's
                    // label model.
                    Ui.SetProperty(form, "English", "Speed");
                    Assert.Equal("Speed", label.TextUC);
                    Assert.Equal("Speed", page.Labels.Single().English);

                    // Started just before handler 69 opens the dialog; afterwards the label's
                    // parameter number reads 102.
                    replace.Start();
                    Ui.Call(form, "RibbonButton69_Click");
                    Assert.Equal(102, page.Labels.Single().Parameter.lNumber);
                    Assert.Empty(boxes.Texts);

                    // A save that fails shows its error and leaves the links to the host in place.
                    Global.CurrentFile = Path.Combine(dsh + "_gone", "b.dsh");
                    // The folder in this path does not exist, so the save fails with exactly one
                    // box text.
                    Ui.Call(form, "RibbonButton3_Click");
                    Assert.Single(boxes.Texts);
                    Assert.NotNull(Global.MainParameters.ParameterToHost);
                }
            }
            finally
            {
                replace.Dispose();
                Global.MainParameters = before;
                Global.CurrentFile = "";
                Global.IsEditMode = false;
                // File.Delete does nothing when a file is missing, so a run that never wrote the
                // zip does not throw here.
                foreach (string file in new[] { dsh, Path.ChangeExtension(dsh, "zip") })
                    File.Delete(file);
            }
        }
    }
}
