using System;
using System.Security;
using System.Media;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using C1.Win.C1Chart;
using static WinDashboard.Dashboard.GlobalMethods;
using HwParameters;

namespace WinDashboard
{
    public partial class DashboardForm : Form
    {
        private bool CompareDsh()
        {
            Main DshStartup = new Main();
            Main DshTemp = new Main();
            ConfigPackager parasFile = new ConfigPackager();
            const BindingFlags scanAllInstances = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            bool res = true;
            object str = null;
            object str1 = null;

            try
            {
                // No DSH file: start from an empty dashboard.
                if ((dshFile.Length == 0) && (Global.MainDashboard.FileId != null))
                {
                    DshStartup = CreateEmptyMain();
                }
                // Deserialize the saved configuration
                if (File.Exists(Path.Combine(Global.TempFolder, dshFile)))
                {
                    DshStartup = Global.MainDashboard.Load(Path.Combine(Global.TempFolder, dshFile),
                        false);
                    // Get the parameters persisted in the Registry and update DSH information.
                    object defaultValue = null;

                    // Update the Left panel size in the DSH.
                    str1 = Global.MainParameters.GetRegistry(@"DashBoard\" + Global.MainDashboard.FileId, "LPanelSize", ref defaultValue);
                    if (str1 != null)
                    {
                        DshStartup.Configuration.LeftPanelWidth = Convert.ToInt16(str1);
                    }
                }
                else if (File.Exists(Global.CurrentFile))
                {
                    DshStartup = Global.MainDashboard.Load(Global.CurrentFile, false);
                }

                DshTemp = Global.MainDashboard;
                if (DshStartup.PageList.Count == 0)
                {
                    return true;
                }
                // Are pgelist count same
                if (DshStartup.PageList.Count != DshTemp.PageList.Count)
                {
                    return false;
                }

                // check config file changes
                if (File.Exists(Path.Combine(Global.TempFolder, "config.ini")))
                {
                    parasFile = ConfigPackager.LoadConfigFile(Path.Combine(Global.TempFolder, "config.ini"));
                    for (int i = 0; i < 3; i++)
                    {
                        if (parasFile.AllowTypeComm[i] != Global.VersionDB.AllowTypeComm[i])
                        {
#if DEBUG

                            Console.WriteLine(" AllowTypeComm - " + parasFile.AllowTypeComm[i].ToString() + " -- " + Global.VersionDB.AllowTypeComm[i].ToString());

#endif
                            return false;
                        }
                    }
                    if (parasFile.DBFileName != Global.VersionDB.DBFileName)
                    {
#if DEBUG
                        Console.WriteLine(" DBFileName - " + parasFile.DBFileName + " = " + Global.VersionDB.DBFileName);
#endif
                        return false;
                    }
                    if (parasFile.Title != Global.VersionDB.Title)
                    {
#if DEBUG
                        Console.WriteLine(" Title - " + parasFile.Title + " = " + Global.VersionDB.Title);
#endif
                        return false;
                    }
                    if (parasFile.DongleId != Global.VersionDB.DongleId)
                    {
#if DEBUG
                        Console.WriteLine(" DongleId - " + parasFile.DongleId + " = " + Global.VersionDB.DongleId);
#endif
                        return false;
                    }
                    if (parasFile.GroupId != Global.VersionDB.GroupId)
                    {
#if DEBUG
                        Console.WriteLine(" GroupId - " + parasFile.GroupId + " = " + Global.VersionDB.GroupId);
#endif
                        return false;
                    }
                    if (parasFile.IconName != Global.VersionDB.IconName)
                    {
#if DEBUG
                        Console.WriteLine(" IconName - " + parasFile.IconName + " = " + Global.VersionDB.IconName);
#endif
                        return false;
                    }
                    if ((parasFile.IconOfFile != null) && (Global.VersionDB.IconOfFile != null) && (!Functions.CompareImages(parasFile.IconOfFile, Global.VersionDB.IconOfFile)))
                    {
#if DEBUG
                        Console.WriteLine(" IconOfFile - " + parasFile.IconOfFile + " = " + Global.VersionDB.IconOfFile);
#endif
                        return false;
                    }
                    if (!Functions.CompareLists(parasFile.MenuItems, Global.VersionDB.MenuItems))
                    {
#if DEBUG
                        Console.WriteLine(" MenuItems - " + parasFile.MenuItems + " = " + Global.VersionDB.MenuItems);
#endif
                        return false;
                    }
                    if ((parasFile.NoDongleHWAccess != null) && (Global.VersionDB.NoDongleHWAccess != null))
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (parasFile.NoDongleHWAccess[i] != Global.VersionDB.NoDongleHWAccess[i])
                            {
#if DEBUG
                                Console.WriteLine(" NoDongleHWAccess[i] - " + parasFile.NoDongleHWAccess[i] + " = " + Global.VersionDB.NoDongleHWAccess[i]);
#endif
                                return false;
                            }
                        }
                    }
                    if (parasFile.sSoftwareVersionName != Global.VersionDB.sSoftwareVersionName)
                    {
#if DEBUG
                        Console.WriteLine(" sSoftwareVersionName - " + parasFile.sSoftwareVersionName + " = " + Global.VersionDB.sSoftwareVersionName);
#endif
                        return false;
                    }
                    if (parasFile.SoftwareVersionNamePrevious != Global.VersionDB.SoftwareVersionNamePrevious)
                    {
#if DEBUG
                        Console.WriteLine(" SoftwareVersionNamePrevious - " + parasFile.SoftwareVersionNamePrevious + " = " + Global.VersionDB.SoftwareVersionNamePrevious);
#endif
                        return false;
                    }
                    if (parasFile.sSwVersion.lChangeIndex != Global.VersionDB.sSwVersion.lChangeIndex)
                    {
#if DEBUG
                        Console.WriteLine(" lChangeIndex - " + parasFile.sSwVersion.lChangeIndex + " = " + Global.VersionDB.sSwVersion.lChangeIndex);
#endif
                        return false;
                    }
                    if (parasFile.sSwVersion.lCustomer != Global.VersionDB.sSwVersion.lCustomer)
                    {
#if DEBUG
                        Console.WriteLine(" lCustomer - " + parasFile.sSwVersion.lCustomer + " = " + Global.VersionDB.sSwVersion.lCustomer);
#endif
                        return false;
                    }
                    if (parasFile.sSwVersion.lVariant != Global.VersionDB.sSwVersion.lVariant)
                    {
#if DEBUG
                        Console.WriteLine(" lVariant - " + parasFile.sSwVersion.lVariant + " = " + Global.VersionDB.sSwVersion.lVariant);
#endif
                        return false;
                    }
                    for (int i = 0; i < 6; i++)
                    {
                        if (parasFile.ToolTips[i] != Global.VersionDB.ToolTips[i])
                        {
#if DEBUG
                            Console.WriteLine(" ToolTips[i] - " + parasFile.ToolTips[i] + " = " + Global.VersionDB.ToolTips[i]);
#endif
                            return false;
                        }
                    }
                    if (parasFile.Version != Global.VersionDB.Version)
                    {
#if DEBUG
                        Console.WriteLine(" Version - " + parasFile.Version + " = " + Global.VersionDB.Version);
#endif
                        return false;
                    }
                }
                for (int p = 0; p < DshTemp.PageList.Count; p++)
                {

                    if (DshTemp.PageList[p].IsLoaded)
                    {
                        // BulbImages 
                        if (DshStartup.PageList[p].BulbImages != null)
                        {
                            if (DshStartup.PageList[p].BulbImages.Count != DshTemp.PageList[p].BulbImages.Count)
                            {
                                return false;
                            }
                            for (int i = 0; i < DshStartup.PageList[p].BulbImages.Count; i++)
                            {
                                res = true;
                                foreach (var info in DshTemp.PageList[p].BulbImages[i].GetType().GetProperties(scanAllInstances))
                                {
                                    if (!Compare(info, DshTemp.PageList[p].BulbImages[i], DshStartup.PageList[p].BulbImages[i]))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        // Buttons 
                        if (DshStartup.PageList[p].Buttons != null)
                        {
                            if (DshStartup.PageList[p].Buttons.Count != DshTemp.PageList[p].Buttons.Count)
                            {
                                return false;
                            }
                            for (int i = 0; i < DshStartup.PageList[p].Buttons.Count; i++)
                            {
                                res = true;

                                if (!DshStartup.PageList[p].Buttons[i].CompareParametersValues(DshTemp.PageList[p].Buttons[i].parametersValues))
                                {
                                    return false;
                                }

                                foreach (var info in DshTemp.PageList[p].Buttons[i].GetType().GetProperties(scanAllInstances))
                                {
                                    if (!Compare(info, DshTemp.PageList[p].Buttons[i], DshStartup.PageList[p].Buttons[i]))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        // Checkboxes 
                        if (DshStartup.PageList[p].Checkboxes.Count != DshTemp.PageList[p].Checkboxes.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Checkboxes.Count; i++)
                        {
                            res = true;
                            foreach (var info in DshTemp.PageList[p].Checkboxes[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Checkboxes[i], DshStartup.PageList[p].Checkboxes[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // Circles 
                        if (DshStartup.PageList[p].Circles.Count != DshTemp.PageList[p].Circles.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Circles.Count; i++)
                        {
                            res = true;
                            foreach (var info in DshTemp.PageList[p].Circles[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Circles[i], DshStartup.PageList[p].Circles[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // Comboboxes 
                        if (DshStartup.PageList[p].Comboboxes.Count != DshTemp.PageList[p].Comboboxes.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Comboboxes.Count; i++)
                        {
                            res = true;
                            foreach (var info in DshTemp.PageList[p].Comboboxes[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Comboboxes[i], DshStartup.PageList[p].Comboboxes[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // Conditions 
                        if (DshStartup.PageList[p].Conditions != null)
                        {
                            if (DshStartup.PageList[p].Conditions.Count != DshTemp.PageList[p].Conditions.Count)
                            {
                                return false;
                            }
                            for (int i = 0; i < DshStartup.PageList[p].Conditions.Count; i++)
                            {
                                res = true;
                                foreach (var info in DshTemp.PageList[p].Conditions[i].GetType().GetProperties(scanAllInstances))
                                {
                                    if (!Compare(info, DshTemp.PageList[p].Conditions[i], DshStartup.PageList[p].Conditions[i]))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        res = true;
                        foreach (var info in DshTemp.Configuration.GetType().GetProperties(scanAllInstances))
                        {
                            if (!Compare(info, DshTemp.Configuration, DshStartup.Configuration))
                            {
                                return false;
                            }
                        }
                        res = true;
                        if (DshStartup.TabGroups.Count != DshTemp.TabGroups.Count)
                        {
                            return false;
                        }
                        if ((DshStartup.TabGroups.Count == 1) && (DshStartup.TabGroups[0].ControlName == "Default"))
                        {
                            res = true;
                        }
                        else
                        {
                            for (int i = 0; i < DshStartup.TabGroups.Count; i++)
                            {
                                res = true;
                                foreach (var info in DshTemp.TabGroups[i].GetType().GetProperties(scanAllInstances))
                                {
                                    if (!Compare(info, DshTemp.TabGroups[i], DshStartup.TabGroups[i]))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        if (!res)
                        {
#if DEBUG
                            Console.WriteLine("TabGroups " + p);
#endif
                            return res;
                        }
                        // Flowlayoutpanel 
                        if (DshStartup.PageList[p].FlowLayoutPanels != null)
                        {
                            if (DshStartup.PageList[p].FlowLayoutPanels.Count != DshTemp.PageList[p].FlowLayoutPanels.Count)
                            {
                                return false;
                            }
                            for (int i = 0; i < DshStartup.PageList[p].FlowLayoutPanels.Count; i++)
                            {
                                res = true;
                                foreach (var info in DshTemp.PageList[p].FlowLayoutPanels[i].GetType().GetProperties(scanAllInstances))
                                {
                                    if (!Compare(info, DshTemp.PageList[p].FlowLayoutPanels[i], DshStartup.PageList[p].FlowLayoutPanels[i]))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        // Gauge1s 
                        if (DshStartup.PageList[p].Gauge1s.Count != DshTemp.PageList[p].Gauge1s.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Gauge1s.Count; i++)
                        {
                            res = true;
                            foreach (var info in DshTemp.PageList[p].Gauge1s[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Gauge1s[i], DshStartup.PageList[p].Gauge1s[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // Gauge2s 
                        if (DshStartup.PageList[p].Gauge2s.Count != DshTemp.PageList[p].Gauge2s.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Gauge2s.Count; i++)
                        {
                            res = true;
                            foreach (var info in DshTemp.PageList[p].Gauge2s[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Gauge2s[i], DshStartup.PageList[p].Gauge2s[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // Gauge3s 
                        if (DshStartup.PageList[p].Gauge3s.Count != DshTemp.PageList[p].Gauge3s.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Gauge3s.Count; i++)
                        {
                            res = true;
                            foreach (var info in DshTemp.PageList[p].Gauge3s[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Gauge3s[i], DshStartup.PageList[p].Gauge3s[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // Gauge4s 
                        if (DshStartup.PageList[p].Gauge4s.Count != DshTemp.PageList[p].Gauge4s.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Gauge4s.Count; i++)
                        {
                            res = true;
                            foreach (var info in DshTemp.PageList[p].Gauge4s[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Gauge4s[i], DshStartup.PageList[p].Gauge4s[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // Gauge5s 
                        if (DshStartup.PageList[p].Gauge5s.Count != DshTemp.PageList[p].Gauge5s.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Gauge5s.Count; i++)
                        {
                            res = true;
                            foreach (var info in DshTemp.PageList[p].Gauge5s[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Gauge5s[i], DshStartup.PageList[p].Gauge5s[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // Gauge6s 
                        if (DshStartup.PageList[p].Gauge6s.Count != DshTemp.PageList[p].Gauge6s.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Gauge6s.Count; i++)
                        {

                            res = true;
                            foreach (var info in DshTemp.PageList[p].Gauge6s[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Gauge6s[i], DshStartup.PageList[p].Gauge6s[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // Gauge7s 
                        if (DshStartup.PageList[p].Gauge7s != null)
                        {
                            if (DshStartup.PageList[p].Gauge7s.Count != DshTemp.PageList[p].Gauge7s.Count)
                            {
                                return false;
                            }
                            for (int i = 0; i < DshStartup.PageList[p].Gauge7s.Count; i++)
                            {
                                res = true;
                                foreach (var info in DshTemp.PageList[p].Gauge7s[i].GetType().GetProperties(scanAllInstances))
                                {
                                    if (!Compare(info, DshTemp.PageList[p].Gauge7s[i], DshStartup.PageList[p].Gauge7s[i]))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        // Gauge9s 
                        if ((DshTemp.PageList[p].Gauge9s != null) && (DshStartup.PageList[p].Gauge9s != null))
                        {
                            if (DshStartup.PageList[p].Gauge9s.Count != DshTemp.PageList[p].Gauge9s.Count)
                            {
                                return false;
                            }
                            for (int i = 0; i < DshStartup.PageList[p].Gauge9s.Count; i++)
                            {
                                foreach (var info in DshTemp.PageList[p].Gauge9s[i].GetType().GetProperties(scanAllInstances))
                                {
                                    if (!Compare(info, DshTemp.PageList[p].Gauge9s[i], DshStartup.PageList[p].Gauge9s[i]))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        // Gauge10s 
                        if ((DshTemp.PageList[p].Gauge10s != null) && (DshStartup.PageList[p].Gauge10s != null))
                        {
                            if (DshStartup.PageList[p].Gauge10s.Count != DshTemp.PageList[p].Gauge10s.Count)
                            {
                                return false;
                            }
                            for (int i = 0; i < DshStartup.PageList[p].Gauge10s.Count; i++)
                            {

                                foreach (var info in DshTemp.PageList[p].Gauge10s[i].GetType().GetProperties(scanAllInstances))
                                {
                                    if (!Compare(info, DshTemp.PageList[p].Gauge10s[i], DshStartup.PageList[p].Gauge10s[i]))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        // Images 
                        if (DshStartup.PageList[p].Images.Count != DshTemp.PageList[p].Images.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Images.Count; i++)
                        {
                            foreach (var info in DshTemp.PageList[p].Images[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (info.Name != "FilePath")
                                {
                                    if (!Compare(info, DshTemp.PageList[p].Images[i], DshStartup.PageList[p].Images[i]))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        // Labels 
                        if (DshStartup.PageList[p].Labels.Count != DshTemp.PageList[p].Labels.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Labels.Count; i++)
                        {
                            res = true;
                            foreach (var info in DshTemp.PageList[p].Labels[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Labels[i], DshStartup.PageList[p].Labels[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // Lines 
                        if (DshStartup.PageList[p].Lines.Count != DshTemp.PageList[p].Lines.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Lines.Count; i++)
                        {
                            foreach (var info in DshTemp.PageList[p].Lines[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Lines[i], DshStartup.PageList[p].Lines[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // Listboxes 
                        if (DshStartup.PageList[p].Listboxes.Count != DshTemp.PageList[p].Listboxes.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Listboxes.Count; i++)
                        {
                            foreach (var info in DshTemp.PageList[p].Listboxes[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Listboxes[i], DshStartup.PageList[p].Listboxes[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // NumericUpDowns 
                        if (DshStartup.PageList[p].NumericUpDowns != null)
                        {
                            if (DshStartup.PageList[p].NumericUpDowns.Count != DshTemp.PageList[p].NumericUpDowns.Count)
                            {
                                return false;
                            }
                            for (int i = 0; i < DshStartup.PageList[p].NumericUpDowns.Count; i++)
                            {
                                foreach (var info in DshTemp.PageList[p].NumericUpDowns[i].GetType().GetProperties(scanAllInstances))
                                {
                                    if (!Compare(info, DshTemp.PageList[p].NumericUpDowns[i], DshStartup.PageList[p].NumericUpDowns[i]))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        // OnOffs 
                        if (DshStartup.PageList[p].OnOffs.Count != DshTemp.PageList[p].OnOffs.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].OnOffs.Count; i++)
                        {
                            foreach (var info in DshTemp.PageList[p].OnOffs[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].OnOffs[i], DshStartup.PageList[p].OnOffs[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // RadioButtons 
                        if (DshStartup.PageList[p].RadioButtons != null)
                        {
                            if (DshStartup.PageList[p].RadioButtons.Count != DshTemp.PageList[p].RadioButtons.Count)
                            {
                                return false;
                            }
                            for (int i = 0; i < DshStartup.PageList[p].RadioButtons.Count; i++)
                            {
                                foreach (var info in DshTemp.PageList[p].RadioButtons[i].GetType().GetProperties(scanAllInstances))
                                {
                                    if (!Compare(info, DshTemp.PageList[p].RadioButtons[i], DshStartup.PageList[p].RadioButtons[i]))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        // Rectangles 
                        if (DshStartup.PageList[p].Rectangles.Count != DshTemp.PageList[p].Rectangles.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Rectangles.Count; i++)
                        {
                            foreach (var info in DshTemp.PageList[p].Rectangles[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Rectangles[i], DshStartup.PageList[p].Rectangles[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // Textboxes 
                        if (DshStartup.PageList[p].Textboxes.Count != DshTemp.PageList[p].Textboxes.Count)
                        {
                            return false;
                        }
                        for (int i = 0; i < DshStartup.PageList[p].Textboxes.Count; i++)
                        {
                            foreach (var info in DshTemp.PageList[p].Textboxes[i].GetType().GetProperties(scanAllInstances))
                            {
                                if (!Compare(info, DshTemp.PageList[p].Textboxes[i], DshStartup.PageList[p].Textboxes[i]))
                                {
                                    return false;
                                }
                            }
                        }
                        // LNLcontainers 
                        if (DshStartup.PageList[p].LNLcontainers != null)
                        {
                            if (DshStartup.PageList[p].LNLcontainers.Count != DshTemp.PageList[p].LNLcontainers.Count)
                            {
                                return false;
                            }
                            for (int i = 0; i < DshStartup.PageList[p].LNLcontainers.Count; i++)
                            {
                                foreach (var info in DshTemp.PageList[p].LNLcontainers[i].GetType().GetProperties(scanAllInstances))
                                {
                                    if (!Compare(info, DshTemp.PageList[p].LNLcontainers[i], DshStartup.PageList[p].LNLcontainers[i]))
                                    {
                                        return false;
                                    }
                                    if (info.Name == "UnitCaption")
                                    {
                                        if (DshTemp.PageList[p].LNLcontainers[i].CompareUnitCaptions(DshStartup.PageList[p].LNLcontainers[i]) == true)
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        // LTLcontainers 
                        if (DshStartup.PageList[p].LTLcontainers != null)
                        {
                            if (DshStartup.PageList[p].LTLcontainers.Count != DshTemp.PageList[p].LTLcontainers.Count)
                            {
                                return false;
                            }
                            for (int i = 0; i < DshStartup.PageList[p].LTLcontainers.Count; i++)
                            {
                                foreach (var info in DshTemp.PageList[p].LTLcontainers[i].GetType().GetProperties(scanAllInstances))
                                {
                                    if (!Compare(info, DshTemp.PageList[p].LTLcontainers[i], DshStartup.PageList[p].LTLcontainers[i]))
                                    {
                                        return false;
                                    }
                                    if (info.Name == "UnitCaption")
                                    {
                                        if (DshTemp.PageList[p].LTLcontainers[i].CompareUnitCaptions(DshStartup.PageList[p].LTLcontainers[i]) == true)
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        // Rhombuses 
                        if ((DshStartup.PageList[p].Rhombuses != null) && (DshTemp.PageList[p].Rhombuses != null))
                        {
                            if (DshStartup.PageList[p].Rhombuses.Count != DshTemp.PageList[p].Rhombuses.Count)
                            {
                                return false;
                            }
                        }
                        if (DshStartup.PageList[p].Rhombuses != null)
                        {
                            for (int i = 0; i < DshStartup.PageList[p].Rhombuses.Count; i++)
                            {
                                foreach (var info in DshTemp.PageList[p].Rhombuses[i].GetType().GetProperties(scanAllInstances))
                                {
                                    if (!Compare(info, DshTemp.PageList[p].Rhombuses[i], DshStartup.PageList[p].Rhombuses[i]))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        if (DshStartup.PageList[p].ZOrderDisplay != null)
                        {
                            for (int i = 0; i < DshStartup.PageList[p].ZOrderDisplay.Count; i++)
                            {
                                res = true;
                                if (DshTemp.PageList[p].ZOrderDisplay[i] != DshStartup.PageList[p].ZOrderDisplay[i])
                                {
                                    res = false;
                                }
                                if (!res)
                                {
#if DEBUG
                                    Console.WriteLine("ZOrderDisplay ");
#endif
                                    return res;
                                }
                            }
                        }
                        foreach (var info in DshTemp.PageList[p].GetType().GetProperties(scanAllInstances))
                        {
                            res = true;
                            if ((info.Name != "Selected") && (info.Name != "IsLoaded"))
                            {
                                PropertyInfo otherInfo = DshStartup.PageList[p].GetType().GetProperty(info.Name, scanAllInstances);
                                str = info.GetValue(DshTemp.PageList[p], null);
                                str1 = otherInfo.GetValue(DshStartup.PageList[p], null);

                                if (!((dshFile.Length == 0) && (info.Name == "Id")))
                                {
                                    if ((str != null) && (str1 != null))
                                    {
                                        if (str.ToString() != str1.ToString())
                                        {
                                            res = false;
                                        }
                                        if (!res)
                                        {
#if DEBUG
                                            Console.WriteLine("Page " + p + " " + info.Name + " - values: " + str.ToString() + " -- " + str1.ToString());
#endif
                                            return res;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return res;
            }
            catch (Exception exception)
            {
                Global.ErrorMessageBox(exception);
                return false;
            }
        }

    }
}
