// Stand-in for the ComponentOne library: reads a gauge layout for C1Gauge.Load. The XML form:
//   <C1Gauge>                                   root; its attributes set C1Gauge properties
//     <C1RadialGauge Name=".." Minimum="0" Maximum="100" StartAngle="-135" SweepAngle="270" Radius="0.45" ...>
//     <C1LinearGauge Name=".." Orientation="Vertical" IsReversed="true" AxisStart="0.1" AxisLength="0.8" ...>
//       <Viewport AspectRatio="0.3"/>  <Cap Radius="5"/>   an element named as an object property sets that object
//       <Pointer Value="70" Shape="Thumb" Length="25" Offset="45" Width="5"><Filling Color="#03323C"/></Pointer>
//       <MorePointers><C1GaugePointer Name="Pointer1" Visible="false" .../></MorePointers>
//       <Decorators>   C1GaugeMarks (Name Interval Location Length Width Alignment), C1GaugeLabels (Name Interval
//                      Location FontSize Format Color OrthogonalAlignment OrthogonalOffset IsRotated), C1GaugeRange
//                      (Location Width Width2 ScaleFrom), C1GaugeSingleMark / C1GaugeSingleLabel (Name Value Location)
//       <FaceShapes>, <CoverShapes>   C1GaugeRectangle, C1GaugeSector, C1GaugeSegment, C1GaugeCaption (Name Text
//                      CenterPointX CenterPointY FontSize Color); a shape may hold
//                      <Clippings><C1GaugeClipping ShapeName="Face" Operation="Intersect" ScaleFactor="0.98"/></Clippings>
//       Border, Filling, Gradient, Shadow elements set those parts of a pointer, decorator or shape.
// Attributes are property names with invariant numbers, true/false, enum names, colours as a name, #RRGGBB or
// "R,G,B" / "A,R,G,B", and fonts as "Family,Size". Locations, lengths and widths are in the units the classes state.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace C1.Win.C1Gauge
{
    internal static class C1GaugeXml
    {
        internal static void Read(object target, XmlElement element)
        {
            foreach (XmlAttribute a in element.Attributes)
            {
                var p = Property(target, a.Name);
                if (p == null || !p.CanWrite)
                    throw new XmlException("Unknown gauge attribute " + element.Name + "." + a.Name);
                p.SetValue(target, Parse(a.Value, p.PropertyType));
            }
            foreach (var child in element.ChildNodes.OfType<XmlElement>())
            {
                var gauge = target as C1Gauge;
                if (gauge != null && child.Name != nameof(C1Gauge.Viewport))
                {
                    gauge.Gauges.Add((C1GaugeBase)Create(child));
                    continue;
                }
                var p = Property(target, child.Name);
                object value = p?.GetValue(target);
                if (value == null)
                    throw new XmlException("Unknown gauge element " + element.Name + "/" + child.Name);
                var add = value.GetType().GetMethod("Add");
                if (value.GetType().IsGenericType && add != null)
                    foreach (var item in child.ChildNodes.OfType<XmlElement>())
                        add.Invoke(value, new[] { Create(item) });
                else
                    Read(value, child);
            }
        }

        private static object Create(XmlElement element)
        {
            if (element.Name == nameof(C1GaugeClipping))
                return new C1GaugeClipping(element.GetAttribute("ShapeName"),
                    (C1GaugeClipOperation)Parse(element.GetAttribute("Operation"), typeof(C1GaugeClipOperation)),
                    element.HasAttribute("ScaleFactor") ? (double)Parse(element.GetAttribute("ScaleFactor"), typeof(double)) : 1);
            var type = typeof(C1GaugeXml).Assembly.GetType(typeof(C1GaugeXml).Namespace + "." + element.Name);
            if (type == null || type.IsAbstract)
                throw new XmlException("Unknown gauge element " + element.Name);
            var item = Activator.CreateInstance(type);
            Read(item, element);
            return item;
        }

        private static PropertyInfo Property(object target, string name)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null && p.GetIndexParameters().Length == 0)
                    return p;
            }
            return null;
        }

        private static object Parse(string text, Type type)
        {
            var inv = CultureInfo.InvariantCulture;
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(Color))
            {
                var parts = text.Split(',');
                if (parts.Length >= 3)
                {
                    var n = parts.Select(x => int.Parse(x.Trim(), inv)).ToArray();
                    return n.Length == 3 ? Color.FromArgb(n[0], n[1], n[2]) : Color.FromArgb(n[0], n[1], n[2], n[3]);
                }
                return ColorTranslator.FromHtml(text);
            }
            if (type == typeof(Font))
            {
                var parts = text.Split(',');
                return new Font(parts[0].Trim(), parts.Length > 1 ? float.Parse(parts[1], inv) : 8.25f);
            }
            return Convert.ChangeType(text, type, inv);
        }
    }
}
