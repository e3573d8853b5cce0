// STAND-IN for the commercial ChartFX gauge controls (ChartFX.WinForms.Gauge), which no package
// registry serves. These are plain controls that draw their current value so a user can read it;
// they carry only the members the project's code uses. Properties that the designer code only
// configures (styles, palettes, sizes, formats) are stored and otherwise ignored.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace ChartFX.WinForms.Gauge.Internal
{
    /// <summary>A point in gauge units: the centre is (0, 0), one unit is the dial radius, y points up.</summary>
    public struct GfxPointF
    {
        public GfxPointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }
    }

    /// <summary>A size in gauge units (one unit is the dial radius).</summary>
    public struct GfxSizeF
    {
        public GfxSizeF(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }

        public float Height { get; set; }
    }
}

namespace ChartFX.WinForms.Gauge.Primitives
{
    using ChartFX.WinForms.Gauge;
    using ChartFX.WinForms.Gauge.Internal;

    /// <summary>Any part of a gauge. Owner is the item or control it was added to.</summary>
    public abstract class BaseViewable
    {
        public bool Visible { get; set; } = true;

        internal object Owner { get; set; }

        /// <summary>Invalidates the control this item finally belongs to, if any.</summary>
        internal void Repaint()
        {
            object owner = Owner;
            while (owner is BaseViewable item)
            {
                owner = item.Owner;
            }
            (owner as Control)?.Invalidate();
        }
    }

    public abstract class BaseColorable : BaseViewable
    {
        public Color Color { get; set; }
    }

    public abstract class Range : BaseColorable
    {
        private double min;
        private double max = 100;

        public double Min
        {
            get { return min; }
            set { min = value; Repaint(); }
        }

        public double Max
        {
            get { return max; }
            set { max = value; Repaint(); }
        }
    }

    public abstract class BaseSection : Range
    {
        public BaseSectionBar Bar { get; } = new BaseSectionBar();

        public Tickmarks Tickmarks { get; } = new Tickmarks();
    }

    public class BaseSectionBar : BaseColorable
    {
    }

    /// <summary>Text placed on a gauge (titles, inner panels).</summary>
    public abstract class Annotation : BaseViewable
    {
        public AnnotationLayout Layout { get; } = new AnnotationLayout();

        public AnnotationVerticalPosition VerticalPosition { get; set; }
    }

    public class AnnotationLayout
    {
        public ContentAlignment Alignment { get; set; } = ContentAlignment.BottomCenter;

        public LayoutTarget Target { get; set; }

        /// <summary>Null unless set; then the annotation is drawn there on a radial dial.</summary>
        public GfxPointF? SerializableAnchorPoint { get; set; }
    }

    /// <summary>A look picked by name; the stand-in keeps the name only.</summary>
    public abstract class NamedStyle
    {
        protected NamedStyle(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public abstract class BaseBorderStyle : NamedStyle
    {
        protected BaseBorderStyle(string name) : base(name)
        {
        }
    }
}

namespace ChartFX.WinForms.Gauge
{
    using ChartFX.WinForms.Gauge.Internal;
    using ChartFX.WinForms.Gauge.Primitives;

    public enum Position
    {
        Outside
    }

    public enum IndicatorVerticalPosition
    {
        Outside,
        Center
    }

    public enum AnnotationVerticalPosition
    {
        Bottom,
        Far
    }

    public enum LayoutTarget
    {
        Gauge
    }

    public enum ValueFormatType
    {
        Number
    }

    public class LinearBorderStyle : BaseBorderStyle
    {
        public LinearBorderStyle(string name) : base(name)
        {
        }
    }

    public class RadialBorderStyle : BaseBorderStyle
    {
        public RadialBorderStyle(string name) : base(name)
        {
        }
    }

    public class NeedleStyle : NamedStyle
    {
        public NeedleStyle(string name) : base(name)
        {
        }
    }

    public class MarkerStyle : NamedStyle
    {
        public MarkerStyle(string name) : base(name)
        {
        }
    }

    public class TickmarkStyle : NamedStyle
    {
        public TickmarkStyle(string name) : base(name)
        {
        }
    }

    public class DigitalCharacterStyle : NamedStyle
    {
        public DigitalCharacterStyle(string name) : base(name)
        {
        }
    }

    public class Palette : NamedStyle
    {
        public Palette(string name) : base(name)
        {
        }
    }

    public class Border
    {
        public BaseBorderStyle Style { get; set; }

        public Color InsideColor { get; set; }
    }

    public class DigitalAppearance
    {
        public int OffDigitTransparency { get; set; }

        public float Size { get; set; }

        public DigitalCharacterStyle Style { get; set; }
    }

    public class ValueFormat
    {
        public string FormatCustom { get; set; }

        public ValueFormatType FormatType { get; set; }
    }

    public class Tickmark
    {
        public TickmarkStyle Style { get; set; }

        public double Step { get; set; }
    }

    public class Tickmarks
    {
        public Tickmark Major { get; } = new Tickmark();

        public Tickmark Medium { get; } = new Tickmark();

        public Tickmark Minor { get; } = new Tickmark();
    }

    /// <summary>List of gauge parts; each item added gets this list's owner and repaints it.</summary>
    public class GaugeItemCollection<T> : Collection<T> where T : BaseViewable
    {
        private readonly object owner;

        internal GaugeItemCollection(object owner)
        {
            this.owner = owner;
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
            item.Repaint();
        }

        protected override void SetItem(int index, T item)
        {
            item.Owner = owner;
            base.SetItem(index, item);
            item.Repaint();
        }
    }

    public class Title : Annotation
    {
        private string text;

        public string Text
        {
            get { return text; }
            set { text = value; Repaint(); }
        }
    }

    public abstract class Indicator : BaseColorable
    {
        private double value;

        public double Value
        {
            get { return value; }
            set { this.value = value; Repaint(); }
        }
    }

    public class Needle : Indicator
    {
        public NeedleStyle Style { get; set; }

        public IndicatorVerticalPosition VerticalPosition { get; set; }
    }

    public class Marker : Indicator
    {
        public ValueFormat Format { get; } = new ValueFormat();

        public Position Position { get; set; }

        public float Size { get; set; }

        public MarkerStyle Style { get; set; }
    }

    public class Filler : Indicator
    {
    }

    public class Section : BaseSection
    {
    }

    public class BaseScale : BaseSection
    {
        public BaseScale()
        {
            Indicators = new GaugeItemCollection<Indicator>(this);
            Sections = new GaugeItemCollection<Section>(this);
        }

        public GaugeItemCollection<Indicator> Indicators { get; }

        public GaugeItemCollection<Section> Sections { get; }

        public double? AutoScaleInterval { get; set; }

        public bool Main { get; set; } = true;

        public float Size { get; set; }

        public float Thickness { get; set; }
    }

    public class LinearScale : BaseScale
    {
    }

    public class RadialScale : BaseScale
    {
        public float Radius { get; set; }
    }

    public abstract class InnerBaseGauge : Annotation
    {
        /// <summary>Null unless set; then the box size on a radial dial, in gauge units.</summary>
        public GfxSizeF? SerializedSize { get; set; }
    }

    /// <summary>
    /// A digital panel shown inside a radial gauge. It is not a control on the form: the radial
    /// gauge that holds it in InnerGauges draws its panel's titles and value.
    /// </summary>
    public class InnerDigitalPanel : InnerBaseGauge, ISupportInitialize
    {
        public InnerDigitalPanel()
        {
            DigitalPanel = new DigitalPanel();
            DigitalPanel.Holder = this;
        }

        public DigitalPanel DigitalPanel { get; }

        public bool LinkToMainValue { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>Base of the gauge controls: titles, border and palette, plus text drawing.</summary>
    public abstract class BaseGauge : Control, ISupportInitialize
    {
        protected BaseGauge()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor, true);
            Titles = new GaugeItemCollection<Title>(this);
        }

        public GaugeItemCollection<Title> Titles { get; }

        public Border Border { get; } = new Border();

        public Palette Palette { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal static string FormatNumber(double value)
        {
            return value.ToString("0.##", CultureInfo.CurrentCulture);
        }

        /// <summary>Draws text centred in box, with a font sized to fit the box.</summary>
        internal static void DrawFitted(Graphics g, string text, FontFamily family, RectangleF box, Color color)
        {
            if (string.IsNullOrEmpty(text) || box.Width < 2 || box.Height < 2)
            {
                return;
            }
            float size = Math.Min(box.Height * 0.75f, box.Width * 1.6f / text.Length);
            using (var font = new Font(family, Math.Max(size, 6f), GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(color))
            using (var format = new StringFormat(StringFormatFlags.NoWrap))
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                g.DrawString(text, font, brush, box, format);
            }
        }

        /// <summary>
        /// Draws the titles in strips at the top (top alignments) or bottom of area and returns what
        /// is left. With skipAnchored, titles that have an anchor point are left to the caller.
        /// </summary>
        protected Rectangle DrawTitles(Graphics g, Rectangle area, bool skipAnchored)
        {
            int line = Font.Height + 2;
            foreach (Title title in Titles)
            {
                if (string.IsNullOrEmpty(title.Text) || area.Height < 2 * line
                    || (skipAnchored && title.Layout.SerializableAnchorPoint.HasValue))
                {
                    continue;
                }
                ContentAlignment alignment = title.Layout.Alignment;
                bool top = alignment == ContentAlignment.TopLeft || alignment == ContentAlignment.TopCenter
                    || alignment == ContentAlignment.TopRight;
                var strip = new Rectangle(area.X, top ? area.Y : area.Bottom - line, area.Width, line);
                DrawFitted(g, title.Text, Font.FontFamily, strip, ForeColor);
                area = new Rectangle(area.X, top ? area.Y + line : area.Y, area.Width, area.Height - line);
            }
            return area;
        }
    }

    /// <summary>Shows its Value as text.</summary>
    public class DigitalPanel : BaseGauge
    {
        private object value;

        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Invalidate();
                Holder?.Repaint();
            }
        }

        public int ValuePadding { get; set; }

        public DigitalAppearance Appearance { get; } = new DigitalAppearance();

        internal InnerDigitalPanel Holder { get; set; }

        internal string ValueText
        {
            get { return Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty; }
        }

        /// <summary>
        /// This stub writes the value as plain monospace text and ignores Appearance and
        /// ValuePadding. The ChartFX digital panel instead draws styled digits shaped by those
        /// settings.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = DrawTitles(e.Graphics, ClientRectangle, false);
            DrawFitted(e.Graphics, ValueText, FontFamily.GenericMonospace, area, ForeColor);
        }
    }

    /// <summary>
    /// A gauge with scales. The main scale is the first scale marked Main (else Scales[0], else a
    /// built-in 0..100 scale); the main indicator is its first indicator (else a built-in one).
    /// MainValue and MainIndicator.Value are the same value.
    /// </summary>
    public abstract class Gauge : BaseGauge
    {
        private readonly BaseScale defaultScale = new BaseScale();
        private readonly Indicator defaultIndicator = new Needle();

        protected Gauge()
        {
            Scales = new GaugeItemCollection<BaseScale>(this);
            defaultScale.Owner = this;
            defaultIndicator.Owner = this;
        }

        public GaugeItemCollection<BaseScale> Scales { get; }

        public BaseScale MainScale
        {
            get
            {
                foreach (BaseScale scale in Scales)
                {
                    if (scale.Main)
                    {
                        return scale;
                    }
                }
                return Scales.Count > 0 ? Scales[0] : defaultScale;
            }
        }

        public Indicator MainIndicator
        {
            get
            {
                BaseScale scale = MainScale;
                return scale.Indicators.Count > 0 ? scale.Indicators[0] : defaultIndicator;
            }
        }

        public double MainValue
        {
            get { return MainIndicator.Value; }
            set { MainIndicator.Value = value; }
        }

        /// <summary>Where the main value lies between the main scale's Min and Max, 0..1.</summary>
        protected double MainFraction
        {
            get
            {
                BaseScale scale = MainScale;
                double span = scale.Max - scale.Min;
                double fraction = span > 0 ? (MainValue - scale.Min) / span : 0;
                return Math.Max(0, Math.Min(1, fraction));
            }
        }
    }

    /// <summary>Draws the main value as a number above a bar filled from Min to the value.</summary>
    public abstract class LinearGauge : Gauge
    {
        private readonly bool vertical;

        protected LinearGauge(bool vertical)
        {
            this.vertical = vertical;
        }

        /// <summary>
        /// This stub draws only a number and one filled bar for the main value and ignores
        /// sections, tickmarks, extra indicators and named styles, whereas the ChartFX linear
        /// gauges render those parts.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle area = DrawTitles(g, ClientRectangle, false);
            int textHeight = Math.Min(area.Height / 2, Font.Height * 2);
            var textBox = new Rectangle(area.X, area.Y, area.Width, textHeight);
            DrawFitted(g, FormatNumber(MainValue), Font.FontFamily, textBox, ForeColor);

            Rectangle track = Rectangle.Inflate(
                new Rectangle(area.X, area.Y + textHeight, area.Width, area.Height - textHeight), -4, -4);
            Rectangle filled;
            if (vertical)
            {
                int width = Math.Max(6, track.Width / 3);
                track = new Rectangle(track.X + (track.Width - width) / 2, track.Y, width, track.Height);
                int height = (int)(track.Height * MainFraction);
                filled = new Rectangle(track.X, track.Bottom - height, track.Width, height);
            }
            else
            {
                int height = Math.Max(6, track.Height / 2);
                track = new Rectangle(track.X, track.Y + (track.Height - height) / 2, track.Width, height);
                filled = new Rectangle(track.X, track.Y, (int)(track.Width * MainFraction), track.Height);
            }
            if (track.Width < 1 || track.Height < 1)
            {
                return;
            }
            Color color = MainIndicator.Color.IsEmpty ? Color.SteelBlue : MainIndicator.Color;
            using (var brush = new SolidBrush(color))
            {
                g.FillRectangle(Brushes.Gainsboro, track);
                g.FillRectangle(brush, filled);
                g.DrawRectangle(Pens.Gray, track);
            }
        }
    }

    public class VerticalGauge : LinearGauge
    {
        public VerticalGauge() : base(true)
        {
        }
    }

    public class HorizontalGauge : LinearGauge
    {
        public HorizontalGauge() : base(false)
        {
        }
    }

    /// <summary>
    /// Draws a dial with a needle over a 270 degree arc from Min to Max, the main value as a
    /// number, its titles and the value of each inner digital panel.
    /// </summary>
    public class RadialGauge : Gauge
    {
        public RadialGauge()
        {
            InnerGauges = new GaugeItemCollection<InnerBaseGauge>(this);
        }

        public GaugeItemCollection<InnerBaseGauge> InnerGauges { get; }

        /// <summary>
        /// Only the main scale and its main indicator are drawn in this stub. Other scales, such as
        /// one with Main false, are kept but never drawn, and so are each scale's Radius, sections,
        /// tickmarks, bar colour and named styles. The ChartFX radial gauge, by contrast, renders
        /// every scale with its sections, tickmarks and styled needle.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle area = DrawTitles(g, ClientRectangle, true);
            float diameter = Math.Min(area.Width, area.Height) - 4;
            if (diameter < 10)
            {
                return;
            }
            float r = diameter / 2;
            var centre = new PointF(area.X + area.Width / 2f, area.Y + area.Height / 2f);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            using (var pen = new Pen(ForeColor, Math.Max(1f, r / 40)))
            {
                g.DrawEllipse(pen, centre.X - r, centre.Y - r, diameter, diameter);
                float arc = r * 0.85f;
                g.DrawArc(pen, centre.X - arc, centre.Y - arc, 2 * arc, 2 * arc, 135, 270);
            }

            double angle = (135 + 270 * MainFraction) * Math.PI / 180;
            var tip = new PointF(centre.X + (float)(Math.Cos(angle) * r * 0.8),
                centre.Y + (float)(Math.Sin(angle) * r * 0.8));
            Color needleColor = MainIndicator.Color.IsEmpty ? Color.Firebrick : MainIndicator.Color;
            using (var pen = new Pen(needleColor, Math.Max(2f, r / 25)))
            using (var brush = new SolidBrush(needleColor))
            {
                g.DrawLine(pen, centre, tip);
                float hub = Math.Max(3f, r / 12);
                g.FillEllipse(brush, centre.X - hub, centre.Y - hub, 2 * hub, 2 * hub);
            }

            DrawFitted(g, FormatNumber(MainValue), Font.FontFamily,
                Box(centre, r, new GfxPointF(0, -0.35f), new GfxSizeF(1f, 0.25f)), ForeColor);

            foreach (InnerBaseGauge inner in InnerGauges)
            {
                var panel = inner as InnerDigitalPanel;
                if (panel == null)
                {
                    continue;
                }
                RectangleF box = Box(centre, r, panel.Layout.SerializableAnchorPoint ?? new GfxPointF(0, -0.65f),
                    panel.SerializedSize ?? new GfxSizeF(0.86f, 0.22f));
                var text = new List<string>();
                foreach (Title title in panel.DigitalPanel.Titles)
                {
                    text.Add(title.Text);
                }
                text.Add(panel.DigitalPanel.ValueText);
                g.DrawRectangle(Pens.Gray, box.X, box.Y, box.Width, box.Height);
                DrawFitted(g, string.Join(" ", text), FontFamily.GenericMonospace, box, ForeColor);
            }

            foreach (Title title in Titles)
            {
                if (title.Layout.SerializableAnchorPoint.HasValue)
                {
                    DrawFitted(g, title.Text, Font.FontFamily,
                        Box(centre, r, title.Layout.SerializableAnchorPoint.Value, new GfxSizeF(1.2f, 0.16f)), ForeColor);
                }
            }
        }

        /// <summary>A box of the given size (gauge units) centred on anchor (gauge units, y up).</summary>
        private static RectangleF Box(PointF centre, float r, GfxPointF anchor, GfxSizeF size)
        {
            float width = size.Width * r;
            float height = size.Height * r;
            return new RectangleF(centre.X + anchor.X * r - width / 2, centre.Y - anchor.Y * r - height / 2,
                width, height);
        }
    }
}
