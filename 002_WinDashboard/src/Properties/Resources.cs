/*
 * Supplies the dashboard's fixed texts, gauge layouts and images from code rather than from a
 * resource file. Each name property returns a literal. The gauge properties rebuild their XML on
 * every read by calling Dial, Vertical or Horizontal, which combine the shared fragment constants.
 * The image properties go through Lamp, which creates one bitmap per name, caches it in a static
 * dictionary and returns that same object on later reads. move_m writes a fresh cursor file into a
 * new byte array each time it is read.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;

namespace WinDashboard.Properties
{
    /// <summary>
    /// The program's resources, written as code: element names and dialog texts, the gauge
    /// layouts read by C1Gauge.Load, and placeholder images made on first use (blank icons,
    /// lamps as a plain disc of their colour). The old names (X1) equal the current ones (X), so
    /// Conditions.TranslateControlsInConditions leaves names unchanged.
    /// </summary>
    internal static class Resources
    {
        internal static string Bulb
        {
            get { return "Bulb"; }
        }

        /// <summary>
        /// Returning Bulb instead of a second literal keeps the pair equal if the text ever
        /// changes. Every X1 property below follows the same pattern.
        /// </summary>
        internal static string Bulb1
        {
            get { return Bulb; }
        }

        internal static string BulbImage
        {
            get { return "BulbImage"; }
        }

        internal static string Button
        {
            get { return "Button"; }
        }

        internal static string Button1
        {
            get { return Button; }
        }

        internal static string Checkbox
        {
            get { return "Checkbox"; }
        }

        internal static string Checkbox1
        {
            get { return Checkbox; }
        }

        internal static string Circle
        {
            get { return "Circle"; }
        }

        internal static string Circle1
        {
            get { return Circle; }
        }

        internal static string Combobox
        {
            get { return "Combobox"; }
        }

        internal static string Combobox1
        {
            get { return Combobox; }
        }

        internal static string FlowLayoutPanel
        {
            get { return "FlowLayoutPanel"; }
        }

        internal static string FlowLayoutPanel1
        {
            get { return FlowLayoutPanel; }
        }

        internal static string GageDial
        {
            get { return "GageDial"; }
        }

        internal static string GageDial1
        {
            get { return GageDial; }
        }

        internal static string GaugeHalfRound
        {
            get { return "GaugeHalfRound"; }
        }

        internal static string GaugeHalfRound1
        {
            get { return GaugeHalfRound; }
        }

        internal static string GaugeHalfRoundR
        {
            get { return "GaugeHalfRoundR"; }
        }

        internal static string GaugeHalfRoundR1
        {
            get { return GaugeHalfRoundR; }
        }

        internal static string GaugeRound
        {
            get { return "GaugeRound"; }
        }

        internal static string GaugeRound1
        {
            get { return GaugeRound; }
        }

        internal static string GroupRadioButton
        {
            get { return "GroupRadioButton"; }
        }

        internal static string GroupRadioButton1
        {
            get { return GroupRadioButton; }
        }

        internal static string HLine
        {
            get { return "HLine"; }
        }

        internal static string HLine1
        {
            get { return HLine; }
        }

        internal static string Image
        {
            get { return "Image"; }
        }

        internal static string Image1
        {
            get { return Image; }
        }

        internal static string Label
        {
            get { return "Label"; }
        }

        internal static string Label1
        {
            get { return Label; }
        }

        internal static string Line
        {
            get { return "Line"; }
        }

        internal static string Line1
        {
            get { return Line; }
        }

        internal static string Lineal
        {
            get { return "Lineal"; }
        }

        internal static string Lineal1
        {
            get { return Lineal; }
        }

        internal static string Listbox
        {
            get { return "Listbox"; }
        }

        internal static string Listbox1
        {
            get { return Listbox; }
        }

        internal static string NumericUpDown
        {
            get { return "NumericUpDown"; }
        }

        internal static string NumericUpDown1
        {
            get { return NumericUpDown; }
        }

        internal static string OnOff
        {
            get { return "OnOff"; }
        }

        internal static string OnOff1
        {
            get { return OnOff; }
        }

        internal static string Page
        {
            get { return "Page"; }
        }

        internal static string Page1
        {
            get { return Page; }
        }

        internal static string Rectangle
        {
            get { return "Rectangle"; }
        }

        internal static string Rectangle1
        {
            get { return Rectangle; }
        }

        /// <summary>
        /// Rhombus and Synchroscope have no X1 counterpart, unlike the element names around them.
        /// </summary>
        internal static string Rhombus
        {
            get { return "Rhombus"; }
        }

        internal static string Synchroscope
        {
            get { return "Synchroscope"; }
        }

        internal static string Textbox
        {
            get { return "Textbox"; }
        }

        internal static string Textbox1
        {
            get { return Textbox; }
        }

        internal static string Thermometer
        {
            get { return "Thermometer"; }
        }

        internal static string Thermometer1
        {
            get { return Thermometer; }
        }

        internal static string VLine
        {
            get { return "VLine"; }
        }

        internal static string VLine1
        {
            get { return VLine; }
        }

        internal static string VLineal
        {
            get { return "VLineal"; }
        }

        internal static string VLineal1
        {
            get { return VLineal; }
        }

        internal static string Overview
        {
            get { return "Overview"; }
        }

        /// <summary>
        /// The text is "Group", not the property's own name. It has no connection to the Group
        /// image further down, which is keyed by nameof(Group).
        /// </summary>
        internal static string GroupName
        {
            get { return "Group"; }
        }

        internal static string DefaultFileDsh
        {
            get { return "Dashboard.dsh"; }
        }

        internal static string DashboardSave
        {
            get { return "Save dashboard"; }
        }

        internal static string ParameterNotSet
        {
            get { return "No parameter is assigned to this element."; }
        }

        internal static string ToolTipHelp
        {
            get { return "Help"; }
        }

        internal static string ToolTipMinimizeRibbon
        {
            get { return "Minimize the ribbon"; }
        }

        /// <summary>
        /// A 240-degree arc from -120 to +120 with the pointer origin at (0.5, 0.62) and radius
        /// 0.52. The hidden second scale gets radius 0.52 * 2 / 3 ≈ 0.347 and its caption sits at
        /// 0.82 - 0.12 = 0.70. Passing "" as the bands adds no ranges.
        /// </summary>
        internal static string c1Gauge3
        {
            get { return Dial(-120, 240, 0.5, 0.62, 0.52, 0.82, "#D8D8D8", ""); }
        }

        /// <summary>
        /// Same geometry as c1Gauge3, but with a white face and the three colour bands.
        /// </summary>
        internal static string c1Gauge3_FullColor
        {
            get { return Dial(-120, 240, 0.5, 0.62, 0.52, 0.82, "White", ColourBands); }
        }

        /// <summary>
        /// A 180-degree arc from -90 to +90. The origin is lowered to y 0.85 and the radius grows
        /// to 0.75. The captions move to 0.68 and 0.56.
        /// </summary>
        internal static string c1Gauge3_HalfColor
        {
            get { return Dial(-90, 180, 0.5, 0.85, 0.75, 0.68, "White", ColourBands); }
        }

        /// <summary>
        /// A vertical scale with viewport aspect ratio 0.3, no single marks and one scale.
        /// </summary>
        internal static string c1Gauge4
        {
            get { return Vertical(0.3, "", false); }
        }

        /// <summary>
        /// Differs from c1Gauge4 only in its aspect ratio, 0.6.
        /// </summary>
        internal static string c1Gauge4_small
        {
            get { return Vertical(0.6, "", false); }
        }

        /// <summary>
        /// Aspect ratio 0.3 plus the SingleMarks fragment inside the first scale's decorators.
        /// </summary>
        internal static string c1Gauge4_Marks
        {
            get { return Vertical(0.3, SingleMarks, false); }
        }

        /// <summary>
        /// Same as c1Gauge4_Marks, but with aspect ratio 0.45.
        /// </summary>
        internal static string c1Gauge4_Marks_medium
        {
            get { return Vertical(0.45, SingleMarks, false); }
        }

        /// <summary>
        /// Aspect ratio 0.3 with the second vertical scale appended.
        /// </summary>
        internal static string c1Gauge4_2Scala
        {
            get { return Vertical(0.3, "", true); }
        }

        /// <summary>
        /// The horizontal layout has a fixed aspect ratio of 3; this flag only chooses whether a
        /// second scale is appended.
        /// </summary>
        internal static string c1Gauge5
        {
            get { return Horizontal(false); }
        }

        internal static string c1Gauge5_2Scala
        {
            get { return Horizontal(true); }
        }

        // Gauge layouts in the form C1Gauge.Load reads. The gauge controls look their parts up
        // by name: Gauges[0] holds "Labels", "Marks1", "Marks2", the caption "UnitCaption" and the
        // extra pointers "Pointer1"/"Pointer2"; a second scale (Gauges[1]) holds "Labels2",
        // "Marks3", "Marks4" and "UnitCaption2" (the linear ones also "UnitCaption").
        private const string ExtraPointers = "<MorePointers><C1GaugePointer Name='Pointer1' Visible='false'/><C1GaugePointer Name='Pointer2' Visible='false'/></MorePointers>";
        /// <summary>
        /// Two single marks at location 55 and two single labels at location 20. Only the Vertical
        /// layouts receive this fragment.
        /// </summary>
        private const string SingleMarks = "<C1GaugeSingleMark Name='SingleMark1' Location='55'/><C1GaugeSingleMark Name='SingleMark2' Location='55'/>"
            + "<C1GaugeSingleLabel Name='SingleLabel1' Location='20'/><C1GaugeSingleLabel Name='SingleLabel2' Location='20'/>";
        /// <summary>
        /// Three ranges on the same track (location 80, width 8): green from scale value 0, gold
        /// from 63 and red from 87. Only the two coloured Dial layouts use it.
        /// </summary>
        private const string ColourBands = "<C1GaugeRange Name='Range1' Location='80' Width='8' ScaleFrom='0'><Filling Color='LimeGreen'/></C1GaugeRange>"
            + "<C1GaugeRange Name='Range2' Location='80' Width='8' ScaleFrom='63'><Filling Color='Gold'/></C1GaugeRange>"
            + "<C1GaugeRange Name='Range3' Location='80' Width='8' ScaleFrom='87'><Filling Color='Red'/></C1GaugeRange>";

        /// <summary>
        /// start and sweep are the arc angles, and x and y the pointer origin. radius sizes the
        /// first scale and captionY places its caption. face is a colour name or hex value, and
        /// bands is an XML fragment placed first in the decorators. The second scale is written
        /// with Visible='false', two-thirds of the radius and no pointers of its own.
        /// </summary>
        private static string Dial(double start, double sweep, double x, double y, double radius, double captionY, string face, string bands)
        {
            // Invariant culture keeps the decimal point as '.', so 0.62 never becomes "0,62" under
            // a culture that uses a comma.
            CultureInfo inv = CultureInfo.InvariantCulture;
            // Both scales share this one attribute string, so their arcs and pointer origins
            // always match.
            string arc = string.Format(inv,
                "StartAngle='{0}' SweepAngle='{1}' PointerOriginX='{2}' PointerOriginY='{3}'", start, sweep, x, y);
            // Only the first scale carries the main pointer, the extra pointers and the face
            // rectangle. The second scale adds marks, labels and a caption on top of the same
            // face.
            return "<C1Gauge><C1RadialGauge Name='Scale1' " + arc + " Radius='" + radius.ToString(inv) + "'>"
                + "<Pointer Length='85' Width='4'/>" + ExtraPointers
                + "<Decorators>" + bands + "<C1GaugeMarks Name='Marks1' Location='95' Length='10' Width='1.5'/><C1GaugeMarks Name='Marks2' Location='95' Length='5' Width='0.7'/>"
                + "<C1GaugeLabels Name='Labels' Location='73'/></Decorators>"
                + "<FaceShapes><C1GaugeRectangle Width='1' Height='1' CornerRadius='6'><Filling Color='" + face + "'/></C1GaugeRectangle>"
                + "<C1GaugeCaption Name='UnitCaption' CenterPointX='0.5' CenterPointY='" + captionY.ToString(inv) + "'/></FaceShapes></C1RadialGauge>"
                + "<C1RadialGauge Name='Scale2' Visible='false' " + arc + " Radius='" + (radius * 2 / 3).ToString(inv) + "'>"
                + "<Decorators><C1GaugeMarks Name='Marks3' Location='95' Length='10' Width='1.5'/><C1GaugeMarks Name='Marks4' Location='95' Length='5' Width='0.7'/>"
                + "<C1GaugeLabels Name='Labels2' Location='73'/></Decorators>"
                + "<FaceShapes><C1GaugeCaption Name='UnitCaption2' CenterPointX='0.5' CenterPointY='" + (captionY - 0.12).ToString(inv) + "'/></FaceShapes></C1RadialGauge></C1Gauge>";
        }

        /// <summary>
        /// aspect sets both scales' viewport. singleMarks is inserted after the first scale's
        /// labels and may be "". twoScales appends a second scale. Both scales are written with
        /// IsReversed='true'.
        /// </summary>
        private static string Vertical(double aspect, string singleMarks, bool twoScales)
        {
            // One viewport string serves both scales, so they always share the same aspect ratio.
            // Invariant culture writes 0.45 as "0.45".
            string viewport = "<Viewport AspectRatio='" + aspect.ToString(CultureInfo.InvariantCulture) + "'/>";
            string scale = "<C1Gauge><C1LinearGauge Name='Scale1' Orientation='Vertical' IsReversed='true'>" + viewport
                + "<Pointer Length='25' Offset='45' Width='5'/>" + ExtraPointers
                + "<Decorators><C1GaugeMarks Name='Marks1' Location='60' Length='20' Width='1.7'/><C1GaugeMarks Name='Marks2' Location='60' Length='12' Width='1'/>"
                + "<C1GaugeLabels Name='Labels' Location='80' FontSize='14' OrthogonalAlignment='Out'/>" + singleMarks + "</Decorators>"
                + "<FaceShapes><C1GaugeRectangle Width='1' Height='1' CornerRadius='3'><Filling Color='#E6F0FA'/><Border Color='#788CA0'/></C1GaugeRectangle>"
                + "<C1GaugeCaption Name='UnitCaption' CenterPointX='0.5' CenterPointY='0.96' FontSize='16'/></FaceShapes></C1LinearGauge>";
            // Unlike the hidden second dial scale, this scale carries no Visible attribute and no
            // extra pointers. Its labels face inward at location 18, and its UnitCaption2 sits at
            // the top (0.04), opposite the bottom caption (0.96).
            if (twoScales)
                scale += "<C1LinearGauge Name='Scale2' Orientation='Vertical' IsReversed='true'>" + viewport
                    + "<Pointer Length='25' Offset='30' Width='4'/>"
                    + "<Decorators><C1GaugeMarks Name='Marks3' Location='20' Length='20' Width='1.7'/><C1GaugeMarks Name='Marks4' Location='28' Length='12' Width='1'/>"
                    + "<C1GaugeLabels Name='Labels2' Location='18' FontSize='14' OrthogonalAlignment='In'/></Decorators>"
                    + "<FaceShapes><C1GaugeCaption Name='UnitCaption' CenterPointX='0.5' CenterPointY='0.96' FontSize='16'/>"
                    + "<C1GaugeCaption Name='UnitCaption2' CenterPointX='0.5' CenterPointY='0.04' FontSize='16'/></FaceShapes></C1LinearGauge>";
            // The closing tag is added only after the optional second scale, so the single and
            // double forms are both well-formed.
            return scale + "</C1Gauge>";
        }

        /// <summary>
        /// The axis starts at 0.06 of the width and runs for 0.76, ending at 0.82. The far-aligned
        /// caption at x 0.98 therefore lies beyond the scale's end.
        /// </summary>
        private static string Horizontal(bool twoScales)
        {
            string scale = "<C1Gauge><C1LinearGauge Name='Scale1' Orientation='Horizontal' AxisStart='0.06' AxisLength='0.76'><Viewport AspectRatio='3'/>"
                + "<Pointer Length='25' Offset='47' Width='3.5'/>" + ExtraPointers
                + "<Decorators><C1GaugeMarks Name='Marks1' Location='35' Length='15' Width='1.5'/><C1GaugeMarks Name='Marks2' Location='40' Length='10' Width='1'/>"
                + "<C1GaugeLabels Name='Labels' Location='22' FontSize='12'/></Decorators>"
                + "<FaceShapes><C1GaugeRectangle Width='1' Height='1' CornerRadius='3'><Filling Color='#E6F0FA'/><Border Color='#788CA0'/></C1GaugeRectangle>"
                + "<C1GaugeCaption Name='UnitCaption' CenterPointX='0.98' CenterPointY='0.5' FontSize='12' Alignment='Far'/></FaceShapes></C1LinearGauge>";
            // The second scale reuses the same axis span, with marks at 66 and labels at 83
            // against the first scale's 35–40 and 22. The two captions split vertically to 0.3 and
            // 0.7.
            if (twoScales)
                scale += "<C1LinearGauge Name='Scale2' Orientation='Horizontal' AxisStart='0.06' AxisLength='0.76'><Viewport AspectRatio='3'/>"
                    + "<Pointer Length='25' Offset='55' Width='3.5'/>"
                    + "<Decorators><C1GaugeMarks Name='Marks3' Location='66' Length='15' Width='1.5'/><C1GaugeMarks Name='Marks4' Location='66' Length='10' Width='1'/>"
                    + "<C1GaugeLabels Name='Labels2' Location='83' FontSize='12'/></Decorators>"
                    + "<FaceShapes><C1GaugeCaption Name='UnitCaption' CenterPointX='0.98' CenterPointY='0.3' FontSize='12' Alignment='Far'/>"
                    + "<C1GaugeCaption Name='UnitCaption2' CenterPointX='0.98' CenterPointY='0.7' FontSize='12' Alignment='Far'/></FaceShapes></C1LinearGauge>";
            // The closing tag is appended last here too, for the same reason as in Vertical.
            return scale + "</C1Gauge>";
        }

        /// <summary>
        /// A blank 16-pixel square, cached under the name "CopyHS". The cut, paste, delete and
        /// group icons work the same way.
        /// </summary>
        internal static Image CopyHS
        {
            get { return Blank(nameof(CopyHS), 16); }
        }

        internal static Image CutHS
        {
            get { return Blank(nameof(CutHS), 16); }
        }

        internal static Image PasteHS
        {
            get { return Blank(nameof(PasteHS), 16); }
        }

        internal static Image DeleteHS
        {
            get { return Blank(nameof(DeleteHS), 16); }
        }

        /// <summary>
        /// This blank is 17 pixels square, one more than the other icons.
        /// </summary>
        internal static Image Cross
        {
            get { return Blank(nameof(Cross), 17); }
        }

        internal static Image Group
        {
            get { return Blank(nameof(Group), 16); }
        }

        /// <summary>
        /// Each lamp property passes its own nameof as the cache key, so each colour and size pair
        /// maps to one cached bitmap.
        /// </summary>
        internal static Bitmap yellow_16
        {
            get { return Lamp(nameof(yellow_16), 16, Color.Gold); }
        }

        internal static Bitmap yellow_24
        {
            get { return Lamp(nameof(yellow_24), 24, Color.Gold); }
        }

        internal static Bitmap yellow_32
        {
            get { return Lamp(nameof(yellow_32), 32, Color.Gold); }
        }

        internal static Bitmap yellow_48
        {
            get { return Lamp(nameof(yellow_48), 48, Color.Gold); }
        }

        internal static Bitmap red_16
        {
            get { return Lamp(nameof(red_16), 16, Color.Red); }
        }

        internal static Bitmap red_24
        {
            get { return Lamp(nameof(red_24), 24, Color.Red); }
        }

        internal static Bitmap red_32
        {
            get { return Lamp(nameof(red_32), 32, Color.Red); }
        }

        internal static Bitmap red_48
        {
            get { return Lamp(nameof(red_48), 48, Color.Red); }
        }

        internal static Bitmap blau_16
        {
            get { return Lamp(nameof(blau_16), 16, Color.RoyalBlue); }
        }

        internal static Bitmap blau_24
        {
            get { return Lamp(nameof(blau_24), 24, Color.RoyalBlue); }
        }

        internal static Bitmap blau_32
        {
            get { return Lamp(nameof(blau_32), 32, Color.RoyalBlue); }
        }

        internal static Bitmap blau_48
        {
            get { return Lamp(nameof(blau_48), 48, Color.RoyalBlue); }
        }

        internal static Bitmap green_light_16
        {
            get { return Lamp(nameof(green_light_16), 16, Color.LimeGreen); }
        }

        internal static Bitmap green_light_24
        {
            get { return Lamp(nameof(green_light_24), 24, Color.LimeGreen); }
        }

        internal static Bitmap green_light_32
        {
            get { return Lamp(nameof(green_light_32), 32, Color.LimeGreen); }
        }

        internal static Bitmap green_light_48
        {
            get { return Lamp(nameof(green_light_48), 48, Color.LimeGreen); }
        }

        internal static Bitmap grey_d_16
        {
            get { return Lamp(nameof(grey_d_16), 16, Color.DimGray); }
        }

        internal static Bitmap grey_d_24
        {
            get { return Lamp(nameof(grey_d_24), 24, Color.DimGray); }
        }

        internal static Bitmap grey_d_32
        {
            get { return Lamp(nameof(grey_d_32), 32, Color.DimGray); }
        }

        internal static Bitmap grey_d_48
        {
            get { return Lamp(nameof(grey_d_48), 48, Color.DimGray); }
        }

        /// <summary>
        /// A 32x32 cursor file (.cur) whose pixels are all transparent.
        /// </summary>
        internal static byte[] move_m
        {
            // A new stream and array are built on every read. Nothing here is cached.
            get
            {
                // The stream has no using block of its own, because disposing the writer also
                // closes it.
                MemoryStream stream = new MemoryStream();
                using (BinaryWriter w = new BinaryWriter(stream))
                {
                    // File header: reserved, type 2 (cursor), one image.
                    w.Write((short)0); w.Write((short)2); w.Write((short)1);
                    // Directory entry: 32x32, 2 colours, hot spot 16,16, 304 bytes at offset 22.
                    w.Write((byte)32); w.Write((byte)32); w.Write((byte)2); w.Write((byte)0);
                    // 304 bytes of image data = 40 header + 8 palette + 128 colour + 128 mask. The
                    // data starts at offset 22, after the 6-byte file header and the 16-byte
                    // directory entry.
                    w.Write((short)16); w.Write((short)16); w.Write(304); w.Write(22);
                    // BITMAPINFOHEADER: height counts the colour and the mask rows, 1 bit a pixel.
                    w.Write(40); w.Write(32); w.Write(64); w.Write((short)1); w.Write((short)1);
                    // No compression, and an image size of 256 for the 128 colour bytes plus 128
                    // mask bytes. The resolution and colour-count fields stay 0.
                    w.Write(0); w.Write(256); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                    // Palette (black, white), colour rows all 0, mask rows all 1 (transparent).
                    w.Write(0); w.Write(0x00FFFFFF);
                    // 32 rows of 4 bytes each, since 32 pixels at 1 bit each fill 4 bytes per row.
                    w.Write(new byte[128]);
                    // All 1024 mask bits are set, which makes every pixel transparent whatever the
                    // colour rows hold.
                    for (int i = 0; i < 128; i++) w.Write((byte)0xFF);
                }
                // ToArray still works after the writer's disposal has closed the stream, which is
                // why the bytes are taken here, after the using block.
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Shared by Blank and Lamp and keyed by property name. Entries are never removed, so each
        /// bitmap stays alive for the life of the program.
        /// </summary>
        private static readonly Dictionary<string, Bitmap> images = new Dictionary<string, Bitmap>();

        /// <summary>
        /// Color.Empty tells Lamp to skip drawing, so the image stays blank.
        /// </summary>
        private static Bitmap Blank(string name, int size)
        {
            return Lamp(name, size, Color.Empty);
        }

        /// <summary>
        /// The cache key is only the name: size and colour matter only on the first call for that
        /// name. Every caller receives the same Bitmap instance, so disposing it would break later
        /// reads.
        /// </summary>
        private static Bitmap Lamp(string name, int size, Color color)
        {
            Bitmap image;
            // A cache hit returns the stored bitmap at once, without checking size or colour.
            if (!images.TryGetValue(name, out image))
            {
                image = new Bitmap(size, size);
                // An empty colour leaves the new bitmap undrawn, which is how Blank works.
                if (!color.IsEmpty)
                {
                    using (Graphics g = Graphics.FromImage(image))
                    using (SolidBrush brush = new SolidBrush(color))
                    {
                        // Anti-aliasing smooths the disc's edge, which matters most at 16 pixels.
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        // The disc is inset by one pixel on each side, so for size 16 it fills a
                        // 14 by 14 box at (1, 1).
                        g.FillEllipse(brush, 1, 1, size - 2, size - 2);
                    }
                }
                // The image is stored only after it has been drawn, so the cache never holds a
                // half-drawn lamp.
                images[name] = image;
            }
            return image;
        }
    }
}
