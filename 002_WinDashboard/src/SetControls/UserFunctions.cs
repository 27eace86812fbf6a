/*
 * Holds a list of button function names and the SetParameterValue button action, which writes
 * parameter values to the host. SetParameterValue finds the clicked button's model from the
 * control's Tag. It takes value pairs from parametersValues or, when that is null, from the
 * FuncParams text, and pushes each matching parameter through Global.MainParameters.UpdateToHost.
 */
using System;
using System.Linq;
using WinDashboard.Dashboard;
using WinDashboard.UserControls;
using WinDashboard.SetControls;
using static WinDashboard.Constants;
using HwParameters;
using Button = WinDashboard.Dashboard.Button;
using System.Collections.ObjectModel;
using WinDashboard.Properties;

namespace WinDashboard.SetControls
{
    class UserFunctions
    {
        public Collection<String> FunctionNames = new Collection<String>();
        
        public const string functionName1 = "SetParameterValue";
        /// <summary>
        /// Each call appends the name again, because Collection accepts duplicates.
        /// </summary>
        public void MakeFuncNamesList()
        {
            FunctionNames.Add(functionName1);
        }

        /// <summary>
        /// The sender must be a UserControls.Button. Otherwise the as cast yields null, and the
        /// resulting exception is reported through ErrorMessageBox. Numbers with no match in
        /// ParameterCollection are skipped.
        /// </summary>
        public static void SetParameterValue(object sender, Helper o)
        {
            try
            {
                int paramNumber;
                double paramValue;
                HwParameters.Parameter param;
                string[] paramsArray;

                Pages activePage = Functions.FindPageOfControl(sender);
                var button = (Dashboard.Button)Functions.GetDashObjectbyId((sender as UserControls.Button).Tag.ToString(), activePage);
               
                if (button != null)
                {
                    if (button.parametersValues != null)
                    {
                        foreach (var element in button.parametersValues)
                        {
                            param = Global.MainParameters.ParameterCollection.Where(x => x.lNumber == (int)element.Item1).FirstOrDefault();
                            if (param != null)
                            {
                                Parameter visibleObjParam;
                                // In adaptive work mode a parameter is written only when
                                // IsListFromFileContainVariableParameter returns false for its
                                // number. Outside that mode every matched parameter is written.
                                if (!Global.isAdaptiveWorkMode || !Global.MainDashboard.IsListFromFileContainVariableParameter(
                                                        param.lNumber, out visibleObjParam))
                                {
                                    param.fValue = (double)element.Item2;
                                    Global.MainParameters.UpdateToHost(param);
                                }
                            }
                        }
                    }
                    else if (button.FuncParams != null)
                    {
                        paramsArray = button.FuncParams.ToString().Split(';');
                        paramNumber = Convert.ToInt32(paramsArray[0]);
                        paramValue = Convert.ToDouble(paramsArray[1]);

                        param = Global.MainParameters.ParameterCollection.Where(x => x.lNumber == paramNumber).FirstOrDefault();
                        if (param != null)
                        {
                            Parameter visibleObjParam;
                            if (!Global.isAdaptiveWorkMode || !Global.MainDashboard.IsListFromFileContainVariableParameter(
                                                    param.lNumber, out visibleObjParam))
                            {
                                param.fValue = paramValue;
                                Global.MainParameters.UpdateToHost(param);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        public static void CheckCylinderPhlox(object sender, DashboardForm form)
        {
            Helper o = new Helper();
            o.CurrentForm = form;

            Pages activePage = Functions.FindPageOfControl(sender);
            if (activePage != null)
            {
                var txtboxes = activePage.Textboxes;
                foreach (var txt in txtboxes)
                {
                    if (txt.Text == "0")
                        return;
                }
            }
        }
    }
}
