/*
 * Reads and writes the per-language captions and tooltips of dashboard objects through their
 * language properties, with the current language taken from Global.MainParameters.wLanguageIndex.
 * GetCaption and GetTooltipText read the current language's property by reflection. When that text
 * is empty they fall back through chooseNextNotEmptyText or chooseNextNotEmptyToolTip, first to
 * English and then to the first other language that has text. saveCaption writes in the other
 * direction, using typed assignments for a fixed set of types. FlowLayoutPanel carries two
 * captions per language, chosen by a 0 or 1 suffix on the property name.
 */
using System;
using System.Reflection;
using WinDashboard.HelperControls.Enums;
using WinDashboard.UserControls;

namespace WinDashboard.Dashboard
{
    internal class Translation
    {
        #region Translate
        /// <summary>
        /// The property name is the Languages member name of the current language; a German index,
        /// for example, reads "German", or "German1" on a FlowLayoutPanel with captionInd 1. The
        /// type test is exact, so a subclass of FlowLayoutPanel uses the name without a suffix.
        /// Whitespace-only text counts as empty here. A missing property, a null n or any other
        /// exception shows a message box and returns null.
        /// </summary>
        public static string GetCaption(object n, short captionInd = 0)         //captionInd, damit man für die FlowLayoutPanels
        {                                                                       //der Info-Anzeige unten rechts 2 Captions haben kann.
            try
            {
                string sCaption = "";

                PropertyInfo propertyInfo;
                if (n.GetType() == typeof(FlowLayoutPanel))
                {
                    propertyInfo = n.GetType().GetProperty(Enum.GetName(typeof(Languages), (short)Global.MainParameters.wLanguageIndex) + captionInd.ToString());
                }
                else
                {
                    propertyInfo = n.GetType().GetProperty(Enum.GetName(typeof(Languages), (short)Global.MainParameters.wLanguageIndex));
                }
                object ss = propertyInfo.GetValue(n, null);

                if (ss == null || ss.ToString().Trim().Length == 0)     //wenn new Label gerade einmal Leerzeichen enthält
                {
                    sCaption = chooseNextNotEmptyText(n, captionInd);
                }
                else
                {
                    sCaption = ss.ToString();
                }
                return sCaption;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;

            }
        }
        //1. Bringt Englisch-Text
        //2. Bringt den Text der ersten anderen Sprache, außer Englisch, bei der wenigstens ein Text enthalten ist.
        //3. Bringt sonst einen leeren Text
        internal static string chooseNextNotEmptyText(object n, short captionInd = 0)
        {
            // English is tried only when it is not the current language. Unlike GetCaption,
            // whitespace counts as text here. There is no try block, so reflection failures reach
            // the caller; GetCaption catches them.
            PropertyInfo propertyInfo;
            object ss = null;
            if (Global.MainParameters.wLanguageIndex != (short)Languages.English)
            {
                if (n.GetType() == typeof(FlowLayoutPanel))
                {
                    propertyInfo = n.GetType().GetProperty(Enum.GetName(typeof(Languages), (short)Languages.English) + captionInd.ToString());
                }
                else
                {
                    propertyInfo = n.GetType().GetProperty(Enum.GetName(typeof(Languages), (int)Languages.English));
                }
                ss = propertyInfo.GetValue(n, null);
                if (ss != null && ss.ToString().Length != 0)
                {
                    return ss.ToString();
                }
            }
            // Checks Languages values 0 to 4, skipping English and the current language, and stops
            // at the first non-empty text. A value without an enum member makes Enum.GetName
            // return null and GetProperty throw.
            for (int i = 0; i < 5; i++)
            {
                if (i != (int)Languages.English && i != Global.MainParameters.wLanguageIndex)
                {
                    if (n.GetType() == typeof(FlowLayoutPanel))
                    {
                        propertyInfo = n.GetType().GetProperty(Enum.GetName(typeof(Languages), i) + captionInd.ToString());
                    }
                    else
                    {
                        propertyInfo = n.GetType().GetProperty(Enum.GetName(typeof(Languages), i));
                    }
                    ss = propertyInfo.GetValue(n, null);
                    if (ss != null && ss.ToString().Length != 0)
                    {
                        break;
                    }
                }
            }
            // If nothing was found, ss holds the last value checked, which is null or empty, so
            // the result is an empty string in both cases.
            if (ss != null)
            {
                return ss.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Tooltip property names come from getTooltipProperty rather than the enum names. With no
        /// try block, a property that does not exist, including the empty name returned for an
        /// unmapped language, leaves GetProperty returning null and the GetValue call throws to the
        /// caller.
        /// </summary>
        internal static string GetTooltipText(object d)
        {
            object ss;
            string s2 = getTooltipProperty(Global.MainParameters.wLanguageIndex);
            ss = d.GetType().GetProperty(s2).GetValue(d, null);
            if (ss == null || ss.ToString().Length == 0)
            {
                return chooseNextNotEmptyToolTip(d);
            }
            else return ss.ToString();
        }
        /// <summary>
        /// Uses the same fallback order as chooseNextNotEmptyText. It first reads the property for
        /// language index 1 when the current language is not English, then the first non-empty of
        /// the others among 0 to 4, and otherwise returns an empty string.
        /// </summary>
        internal static string chooseNextNotEmptyToolTip(object d)
        {
            object ss = null;
            if (Global.MainParameters.wLanguageIndex != (short)Languages.English)
            {
                ss = d.GetType().GetProperty(getTooltipProperty(1)).GetValue(d, null);
                if (ss != null && ss.ToString().Length != 0)
                {
                    return ss.ToString();
                }
            }
            for (int i = 0; i < 5; i++)
            {
                if (i != (int)Languages.English && i != Global.MainParameters.wLanguageIndex)
                {
                    ss = d.GetType().GetProperty(getTooltipProperty(i)).GetValue(d, null);
                    if (ss != null && ss.ToString().Length != 0)
                    {
                        break;
                    }
                }
            }
            if (ss != null)
            {
                return ss.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// gibt die Label für die Sprache
        /// </summary>
        /// <param name="i">Sprache</param>
        /// <returns>Property</returns>
        private static string getTooltipProperty(int i)
        {
            // English maps to the unsuffixed "ToolTip". Any other value outside the five cases
            // yields an empty name, which matches no property.
            switch (i)
            {
                case (int)Languages.German:
                    return "ToolTipGe";
                case (int)Languages.English:
                    return "ToolTip";
                case (int)Languages.Russian:
                    return "ToolTipRu";
                case (int)Languages.French:
                    return "ToolTipFr";
                case (int)Languages.Chinese:
                    return "ToolTipCh";
                default:
                    return "";
            }
        }
        #endregion
        #region GetCaption
        /// <summary>
        /// Stores caption as the current language's text on objects whose exact type is Label,
        /// Button, Checkbox, FlowLayoutPanel, Pages, LNLcontainer, LTLcontainer or Group. Other
        /// types, their subclasses and language indexes outside the five cases are left unchanged,
        /// and exceptions are shown in a message box.
        /// </summary>
        public static void saveCaption(object n, string caption, string caption2 = "")
        {
            try
            {
                if (n.GetType() == typeof(Label))
                {
                    Label l = (Label)n;
                    switch (Global.MainParameters.wLanguageIndex)
                    {
                        case (short)Languages.German:
                            l.German = caption;
                            break;
                        case (short)Languages.English:
                            l.English = caption;
                            break;
                        case (int)Languages.Russian:
                            l.Russian = caption;
                            break;
                        case (int)Languages.French:
                            l.French = caption;
                            break;
                        case (int)Languages.Chinese:
                            l.Chinese = caption;
                            break;
                    }
                }
                // The type tests are separate ifs, but because each compares GetType for equality,
                // at most one of them matches a given object.
                if (n.GetType() == typeof(Button))
                {
                    Button b = (Button)n;
                    switch (Global.MainParameters.wLanguageIndex)
                    {
                        case (short)Languages.German:
                            b.German = caption;
                            break;
                        case (short)Languages.English:
                            b.English = caption;
                            break;
                        case (int)Languages.Russian:
                            b.Russian = caption;
                            break;
                        case (int)Languages.French:
                            b.French = caption;
                            break;
                        case (int)Languages.Chinese:
                            b.Chinese = caption;
                            break;
                    }
                }
                if (n.GetType() == typeof(Checkbox))
                {
                    Checkbox cb = (Checkbox)n;
                    switch (Global.MainParameters.wLanguageIndex)
                    {
                        case (short)Languages.German:
                            cb.German = caption;
                            break;
                        case (short)Languages.English:
                            cb.English = caption;
                            break;
                        case (int)Languages.Russian:
                            cb.Russian = caption;
                            break;
                        case (int)Languages.French:
                            cb.French = caption;
                            break;
                        case (int)Languages.Chinese:
                            cb.Chinese = caption;
                            break;
                    }
                }
                if (n.GetType() == typeof(FlowLayoutPanel))
                {
                    FlowLayoutPanel flp = (FlowLayoutPanel)n;
                    switch (Global.MainParameters.wLanguageIndex)
                    {
                        // For a FlowLayoutPanel, caption goes to the 0 property and caption2 to
                        // the 1 property, so calling without caption2 clears the second caption of
                        // that language.
                        case (short)Languages.German:
                            flp.German0 = caption;
                            flp.German1 = caption2;
                            break;
                        case (short)Languages.English:
                            flp.English0 = caption;
                            flp.English1 = caption2;
                            break;
                        case (int)Languages.Russian:
                            flp.Russian0 = caption;
                            flp.Russian1 = caption2;
                            break;
                        case (int)Languages.French:
                            flp.French0 = caption;
                            flp.French1 = caption2;
                            break;
                        case (int)Languages.Chinese:
                            flp.Chinese0 = caption;
                            flp.Chinese1 = caption2;
                            break;
                    }
                }
                if (n.GetType() == typeof(Pages))
                {
                    Pages p = (Pages)n;
                    switch (Global.MainParameters.wLanguageIndex)
                    {
                        case (short)Languages.German:
                            p.German = caption;
                            break;
                        case (short)Languages.English:
                            p.English = caption;
                            break;
                        case (int)Languages.Russian:
                            p.Russian = caption;
                            break;
                        case (int)Languages.French:
                            p.French = caption;
                            break;
                        case (int)Languages.Chinese:
                            p.Chinese = caption;
                            break;
                    }
                }
                if (n.GetType() == typeof(LNLcontainer))
                {
                    LNLcontainer l = (LNLcontainer)n;
                    switch (Global.MainParameters.wLanguageIndex)
                    {
                        case (short)Languages.German:
                            l.German = caption;
                            break;
                        case (short)Languages.English:
                            l.English = caption;
                            break;
                        case (int)Languages.Russian:
                            l.Russian = caption;
                            break;
                        case (int)Languages.French:
                            l.French = caption;
                            break;
                        case (int)Languages.Chinese:
                            l.Chinese = caption;
                            break;
                    }
                }
                if (n.GetType() == typeof(LTLcontainer))
                {
                    LTLcontainer l = (LTLcontainer)n;
                    switch (Global.MainParameters.wLanguageIndex)
                    {
                        case (short)Languages.German:
                            l.German = caption;
                            break;
                        case (short)Languages.English:
                            l.English = caption;
                            break;
                        case (int)Languages.Russian:
                            l.Russian = caption;
                            break;
                        case (int)Languages.French:
                            l.French = caption;
                            break;
                        case (int)Languages.Chinese:
                            l.Chinese = caption;
                            break;
                    }
                }
                if (n.GetType() == typeof(Group))
                {
                    Group gr = (Group)n;
                    switch (Global.MainParameters.wLanguageIndex)
                    {
                        case (short)Languages.German:
                            gr.German = caption;
                            break;
                        case (short)Languages.English:
                            gr.English = caption;
                            break;
                        case (int)Languages.Russian:
                            gr.Russian = caption;
                            break;
                        case (int)Languages.French:
                            gr.French = caption;
                            break;
                        case (int)Languages.Chinese:
                            gr.Chinese = caption;
                            break;
                    }
                }


            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }
        #endregion


    }
}
