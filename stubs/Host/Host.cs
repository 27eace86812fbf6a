// Stand-in for the host program that the dashboard is a window of, and for the device behind it.
// It does the host's part and no more: it fills Global.MainParameters from Parameters.txt, sets
// the callbacks the dashboard calls, keeps the device's values, and opens DashboardForm as
// Program.Main does. No decoder is set (Parameters.PutText stays unset).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HwParameters;
using WinDashboard;
using WinDashboard.Dashboard;

namespace HostStandIn
{
    public static class Host
    {
        /// <summary>
        /// The device: the value of each parameter, and the text of each text parameter.
        /// </summary>
        public static readonly Dictionary<int, double> DeviceValues = new Dictionary<int, double>();
        public static readonly Dictionary<int, string> DeviceTexts = new Dictionary<int, string>();
        /// <summary>
        /// What the host was asked to do by the dashboard's buttons (open a curve, map or trace
        /// window, reset the control unit), one line each, as printed on standard output.
        /// </summary>
        public static readonly List<string> Calls = new List<string>();

        private static readonly HashSet<int> errorNumbers = new HashSet<int>();
        // The device answers on the host's message loop, after the write has returned.
        private static Control answers;
        private static readonly Dictionary<string, long> windowLocks = new Dictionary<string, long>();
        private static long lastHandle;

        /// <summary>
        /// The host's registry, kept in a file beside the program.
        /// </summary>
        internal static string RegistryFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Registry.txt");

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Setup(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parameters.txt"));
            Application.Run(new DashboardForm());
        }

        /// <summary>
        /// Does the host's part before the dashboard's window is made: language, parameter set,
        /// function names and callbacks.
        /// </summary>
        public static void Setup(string dataFile)
        {
            Global.sLanguage = LanguageTable.Load();
            // Language index 1 is English.
            Parameters parameters = new Parameters { wLanguageIndex = 1 };
            parameters.FunctionNamesCurve = new Collection<string>();
            parameters.FunctionNamesMap = new Collection<string>();
            if (answers == null)
            {
                answers = new Control();
                // Reading Handle makes the window that takes the answers.
                IntPtr window = answers.Handle;
            }
            DeviceValues.Clear();
            DeviceTexts.Clear();
            errorNumbers.Clear();
            Calls.Clear();
            foreach (string line in File.ReadAllLines(dataFile))
            {
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.Split('|');
                if (f[0] == "curve" || f[0] == "map")
                {
                    foreach (string name in f.Skip(1))
                        (f[0] == "curve" ? parameters.FunctionNamesCurve : parameters.FunctionNamesMap).Add(name);
                    continue;
                }
                parameters.ParameterCollection.Add(ReadParameter(f));
            }

            parameters.ParameterToHost = ParameterToHost;
            parameters.GetParamFormat = GetParamFormat;
            parameters.SetRegistry = SetRegistry;
            parameters.GetRegistry = GetRegistry;
            parameters.DelRegistryValue = DelRegistryValue;
            parameters.LockUnlockWindow = LockUnlockWindow;
            parameters.ShowModalWindow = form => form.ShowDialog();
            // The host's curve, map and trace windows are not rebuilt: the stand-in says what it was asked.
            parameters.LoadCurveOrMap = (name, table) => Tell("curve or map window: " + name + " (" + table + ")");
            parameters.LoadFrmT = (trace, monitor) => Tell("trace window: trace " + string.Join(", ", trace.Where(n => !string.IsNullOrEmpty(n))) + "; monitor " + string.Join(", ", monitor.Where(n => !string.IsNullOrEmpty(n))));
            parameters.ResetControlUnit = (bAutoReset, sMsgText1, sMsgText2) => Tell("control unit reset");
            // The host's own shortcut keys open host windows, which the stand-in has none of.
            parameters.GlobalKeyHandler = (KeyEventArgs e, out Form form) => form = Form.ActiveForm;
            parameters.IsErrorNumber = number => errorNumbers.Contains(number);
            parameters.SearchNextNumber = SearchNextNumber;
            parameters.ParamValueStepChange = (number, e) => StepValue(number, e.KeyCode);
            parameters.ParamValueStepChangeKey = StepValue;
            // The stand-in converts no units: no unit is changeable, and values stay as entered.
            parameters.IsChangableUnits = angloAmerican => new string[0];
            parameters.ConvertValueToOrigin = (value, number) => value;
            Global.MainParameters = parameters;
            // The user at the stand-in has the full access level, and bits show their clear texts.
            Global.bFullAccess = true;
            Global.bBitParamsInClearText = true;
        }

        private static void Tell(string call)
        {
            Calls.Add(call);
            Console.WriteLine(call);
        }

        private static Parameter ReadParameter(string[] f)
        {
            int decimals = int.Parse(f[5], CultureInfo.InvariantCulture);
            string kind = f[6];
            Parameter p = new Parameter
            {
                lNumber = int.Parse(f[0], CultureInfo.InvariantCulture),
                sName = f[1],
                sOriginalName = f[1],
                sUnit = f[2],
                sOriginalUnit = f[2],
                fParMin = double.Parse(f[3], CultureInfo.InvariantCulture),
                fParMax = double.Parse(f[4], CultureInfo.InvariantCulture),
                fNk = Math.Pow(10, decimals),
                sFormat = decimals == 0 ? "0" : "0." + new string('0', decimals),
                bBit = kind == "bit",
                bHexValue = kind == "hex" || kind == "error",
                bText = kind == "text",
                ClearTextValues = new Dictionary<int, string>(),
                ParPossibleValues = new Collection<KeyValuePair<int, string>>(),
            };
            p.fOriginalParMin = p.fParMin;
            p.fOriginalParMax = p.fParMax;
            p.fIntMin = p.fParMin * p.fNk;
            p.fIntMax = p.fParMax * p.fNk;
            if (p.bText)
            {
                // A text parameter refers to itself; its length is its maximum.
                p.lFieldRefNumber = p.lNumber;
                p.wFieldMaxIndex = (short)(p.fParMax - 1);
                DeviceTexts[p.lNumber] = f[7];
            }
            else
                p.fValue = double.Parse(f[7], CultureInfo.InvariantCulture);
            if (kind == "error")
                errorNumbers.Add(p.lNumber);
            if (f.Length > 8)
            {
                foreach (string entry in f[8].Split(';'))
                {
                    int key = int.Parse(entry.Substring(0, entry.IndexOf('=')), CultureInfo.InvariantCulture);
                    string text = entry.Substring(entry.IndexOf('=') + 1);
                    p.ParPossibleValues.Add(new KeyValuePair<int, string>(key, text));
                    // The clear text is the text without the tooltip that may follow "t/".
                    p.ClearTextValues[key] = text.Contains("t/") ? text.Substring(0, text.IndexOf("t/")).TrimEnd() : text;
                }
            }
            DeviceValues[p.lNumber] = p.fValue;
            return p;
        }

        /// <summary>
        /// The device takes the written value (within the parameter's limits) and reports it back
        /// once the write has returned, so every control bound to the parameter shows it.
        /// </summary>
        private static void ParameterToHost(Parameter parameter, string sValue = null)
        {
            if (parameter == null || !DeviceValues.ContainsKey(parameter.lNumber)) return;
            if (parameter.bText && parameter.lNumber == parameter.lFieldRefNumber)
                DeviceTexts[parameter.lNumber] = sValue ?? "";
            else
                DeviceValues[parameter.lNumber] = Math.Min(Math.Max(parameter.fValue, parameter.fParMin), parameter.fParMax);
            Parameter reported = parameter.Copy();
            reported.fValue = DeviceValues[parameter.lNumber];
            answers.BeginInvoke((Action)(() => Global.MainParameters.UpdateToDashboard(reported)));
        }

        /// <summary>
        /// A value as the host shows it: the text of a text parameter, a clear text, a bit field in
        /// hex, else the number in the parameter's format.
        /// </summary>
        private static string GetParamFormat(int lNumber, double fValue, bool bUseParamsInClearText = true)
        {
            Parameter p = Global.MainParameters.Get(lNumber);
            if (p == null) return fValue.ToString(CultureInfo.CurrentCulture);
            if (p.bText && p.lNumber == p.lFieldRefNumber)
                return DeviceTexts.TryGetValue(lNumber, out string text) ? text : "";
            if (bUseParamsInClearText && p.ClearTextValues != null && p.ClearTextValues.TryGetValue((int)fValue, out string clear))
                return clear;
            if (p.bHexValue)
                return ((int)fValue).ToString(p.fIntMax > 255 ? "X4" : "X2");
            return fValue.ToString(p.sFormat);
        }

        /// <summary>
        /// The value one step (one unit of the last decimal) up (Up, Add, PageUp) or down from the
        /// device's value, within the limits, as the host shows it.
        /// </summary>
        private static string StepValue(int lNumber, Keys key)
        {
            Parameter p = Global.MainParameters.Get(lNumber);
            if (p == null) return "";
            double step = (key == Keys.Up || key == Keys.Add || key == Keys.PageUp ? 1 : -1) / p.fNk;
            double value = DeviceValues.TryGetValue(lNumber, out double current) ? current : p.fValue;
            return GetParamFormat(lNumber, Math.Min(Math.Max(value + step, p.fParMin), p.fParMax), false);
        }

        /// <summary>
        /// The next parameter number above (or below) lNumber; past the last one the search starts
        /// again from the other end.
        /// </summary>
        private static int SearchNextNumber(int lNumber, bool bDirection, out bool bSearchBack, short wSearchMask = 1)
        {
            List<int> numbers = Global.MainParameters.ParameterCollection.Select(p => p.lNumber).OrderBy(n => n).ToList();
            if (!bDirection) numbers.Reverse();
            List<int> further = numbers.Where(n => bDirection ? n > lNumber : n < lNumber).ToList();
            bSearchBack = further.Count == 0;
            return bSearchBack ? numbers.DefaultIfEmpty(lNumber).First() : further[0];
        }

        /// <summary>
        /// Locks the window of the section, handing out a handle, or unlocks it again (handle 0).
        /// </summary>
        private static void LockUnlockWindow(Form oForm, out long hClient, string sSection)
        {
            if (windowLocks.Remove(sSection))
                hClient = 0;
            else
                windowLocks[sSection] = hClient = ++lastHandle;
        }

        private static Dictionary<string, string> ReadRegistry()
        {
            var values = new Dictionary<string, string>();
            if (File.Exists(RegistryFile))
                foreach (string line in File.ReadAllLines(RegistryFile))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            return values;
        }

        private static void WriteRegistry(Dictionary<string, string> values)
        {
            File.WriteAllLines(RegistryFile, values.Select(v => v.Key + "\t" + v.Value));
        }

        private static bool SetRegistry(string sKeyName, string sValueName, ref object vDefault)
        {
            var values = ReadRegistry();
            values[sKeyName + "\\" + sValueName] = Convert.ToString(vDefault, CultureInfo.InvariantCulture);
            WriteRegistry(values);
            return true;
        }

        private static object GetRegistry(string sKeyName, string sValueName, ref object vDefault)
        {
            return ReadRegistry().TryGetValue(sKeyName + "\\" + sValueName, out string value) ? value : vDefault;
        }

        private static void DelRegistryValue(string sKeyName, string sValueName)
        {
            var values = ReadRegistry();
            if (values.Remove(sKeyName + "\\" + sValueName))
                WriteRegistry(values);
        }
    }
}
