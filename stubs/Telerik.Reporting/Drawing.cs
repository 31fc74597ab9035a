// A stand-in for Telerik Reporting's drawing types (units, points, sizes, styles, shapes), written for
// this project from how its two reports call them. Not the vendor's code.
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    /// <summary>
    /// Lengths carry a value with a unit of inches or points, and Inches converts points at 72 to
    /// the inch; the other types only hold the positions, sizes and style settings they are given.
    /// </summary>
    public enum UnitType { Inch, Point }

    public struct Unit
    {
        public Unit(double value, UnitType type) { Value = value; Type = type; }
        public double Value { get; }
        public UnitType Type { get; }
        public static Unit Inch(double value) { return new Unit(value, UnitType.Inch); }
        public static Unit Point(double value) { return new Unit(value, UnitType.Point); }
        /// <summary>The length in inches (72 points to the inch).</summary>
        public double Inches { get { return Type == UnitType.Point ? Value / 72 : Value; } }
    }

    public struct PointU
    {
        public PointU(Unit x, Unit y) { X = x; Y = y; }
        public Unit X { get; }
        public Unit Y { get; }
    }

    public struct SizeU
    {
        public SizeU(Unit width, Unit height) { Width = width; Height = height; }
        public Unit Width { get; }
        public Unit Height { get; }
    }

    public enum HorizontalAlign { Left, Center, Right }

    public class StyleFont
    {
        public bool Bold { get; set; }
        public Unit Size { get; set; } = Unit.Point(10);
    }

    public class Style
    {
        public Color BackgroundColor { get; set; }
        public Color Color { get; set; }
        public StyleFont Font { get; } = new StyleFont();
        public HorizontalAlign TextAlign { get; set; }
        public bool Visible { get; set; } = true;
    }
}

namespace Telerik.Reporting.Drawing.Shapes
{
    public enum LineDirection { NS, EW }

    public abstract class ShapeBase { }

    public class LineShape : ShapeBase
    {
        public LineShape(LineDirection direction) { Direction = direction; }
        public LineDirection Direction { get; }
    }
}
