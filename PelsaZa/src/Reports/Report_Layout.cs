using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace PelsaZa.Reports
{
    /// <summary>
    /// Builds the items of the invoice, estimate, receipt and credit report designers, one line
    /// each: positions and widths in inches, values as the designer writes them ("=Field" or text).
    /// </summary>
    static class Report_Layout
    {
        public static TextBox Box(string Name, double X, double Y, double Width, string Value, string Format = null, HorizontalAlign Align = HorizontalAlign.Left)
        {
            TextBox l_Box = new TextBox();
            l_Box.Name = Name;
            l_Box.Location = new PointU(Unit.Inch(X), Unit.Inch(Y));
            l_Box.Size = new SizeU(Unit.Inch(Width), Unit.Inch(0.2D));
            l_Box.Value = Value;
            l_Box.Format = Format;
            l_Box.Style.TextAlign = Align;
            return l_Box;
        }

        public static TextBox Bold(TextBox Box, double Size = 10D)
        {
            Box.Style.Font.Bold = true;
            Box.Style.Font.Size = Unit.Point(Size);
            return Box;
        }

        /// <summary>A column heading: white bold text on black.</summary>
        public static TextBox Heading(string Name, double X, double Width, string Value, HorizontalAlign Align = HorizontalAlign.Left)
        {
            TextBox l_Box = Bold(Box(Name, X, 0D, Width, Value, null, Align));
            l_Box.Style.BackgroundColor = Color.Black;
            l_Box.Style.Color = Color.White;
            return l_Box;
        }

        public static Shape Line(string Name, double X, double Y, double Width)
        {
            Shape l_Line = new Shape();
            l_Line.Name = Name;
            l_Line.Location = new PointU(Unit.Inch(X), Unit.Inch(Y));
            l_Line.Size = new SizeU(Unit.Inch(Width), Unit.Inch(0.05D));
            l_Line.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            return l_Line;
        }

        /// <summary>
        /// The item lines of an invoice, estimate or credit (Reference_Number, Item_Name,
        /// Quantity, unit Price and the line's Tax): headings, one row per line, and the
        /// subtotal, tax and total of the record under them (notes go below, from 1 inch).
        /// Returns the total's label.
        /// </summary>
        public static TextBox Line_Items(GroupHeaderSection Header, DetailSection Detail, GroupFooterSection Footer)
        {
            Header.Height = Unit.Inch(0.2D);
            Header.Items.AddRange(new ReportItemBase[] {
                Heading("txtItemHeading", 0D, 0.9D, "Item"),
                Heading("txtDescriptionHeading", 0.9D, 2.5D, "Description"),
                Heading("txtQuantityHeading", 3.4D, 0.6D, "Qty", HorizontalAlign.Right),
                Heading("txtPriceHeading", 4.9D, 1.0D, "Price", HorizontalAlign.Right),
                Heading("txtAmountHeading", 5.9D, 1.1D, "Amount", HorizontalAlign.Right)});
            Detail.Height = Unit.Inch(0.2D);
            Detail.Items.AddRange(new ReportItemBase[] {
                Box("txtItem", 0D, 0D, 0.9D, "=Reference_Number"),
                Box("txtDescription", 0.9D, 0D, 2.5D, "=Item_Name"),
                Box("txtQuantity", 3.4D, 0D, 0.6D, "=Quantity", "{0:0.##}", HorizontalAlign.Right),
                Box("txtPrice", 4.9D, 0D, 1.0D, "=Price", "{0:C2}", HorizontalAlign.Right),
                Box("txtAmount", 5.9D, 0D, 1.1D, "=Quantity * Price", "{0:C2}", HorizontalAlign.Right)});
            TextBox l_TotalLabel = Bold(Box("txtTotalLabel", 4.0D, 0.6D, 1.9D, "Total:", null, HorizontalAlign.Right));
            Footer.Height = Unit.Inch(0.8D);
            Footer.Items.AddRange(new ReportItemBase[] {
                Line("shpTotals", 4.0D, 0D, 3.0D),
                Bold(Box("txtSubtotalLabel", 4.0D, 0.2D, 1.9D, "Subtotal:", null, HorizontalAlign.Right)),
                Box("txtSubtotal", 5.9D, 0.2D, 1.1D, "=Sum(Quantity * Price)", "{0:C2}", HorizontalAlign.Right),
                Bold(Box("txtTaxLabel", 4.0D, 0.4D, 1.9D, "Tax:", null, HorizontalAlign.Right)),
                Box("txtTax", 5.9D, 0.4D, 1.1D, "=Sum(Tax)", "{0:C2}", HorizontalAlign.Right),
                l_TotalLabel,
                Box("txtTotal", 5.9D, 0.6D, 1.1D, "=Sum(Quantity * Price + Tax)", "{0:C2}", HorizontalAlign.Right)});
            return l_TotalLabel;
        }
    }
}
