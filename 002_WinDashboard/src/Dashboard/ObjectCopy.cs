using System;
using System.Reflection;
using HwParameters;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Field-by-field copy of one page object onto another of the same type, used by the models'
    /// Copy(ref ...) when a copied object is pasted. The target keeps its own Id and Parent (the
    /// factory places the pasted object); the parameter and the lists are copied, so the pasted
    /// object shares nothing with its source.
    /// </summary>
    internal static class ObjectCopy
    {
        internal static void CopyFields(DashObject source, DashObject target)
        {
            if (source == null || target == null || source.GetType() != target.GetType())
                return;
            for (Type t = source.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.Name == "<Id>k__BackingField" || f.Name == "<Parent>k__BackingField")
                        continue;
                    object value = f.GetValue(source);
                    if (value is Parameter)
                        value = ((Parameter)value).Copy();
                    else if (value is System.Drawing.Image)
                        value = ((System.Drawing.Image)value).Clone();
                    else if (value != null && !(value is string) && !value.GetType().IsValueType)
                        value = Functions.DeepClone(value);
                    f.SetValue(target, value);
                }
            }
        }
    }
}
