// A stand-in for Telerik Reporting's report definition (report, sections, groups, items, parameters),
// written for this project from how its reports and the program call them. Not the vendor's code.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    /// <summary>What the renderer and the viewer accept.</summary>
    public interface IReportDocument { }

    public class ReportItemBase
    {
        public string Name { get; set; }
        public ReportItemBase Parent { get; internal set; }
        /// <summary>The report this item belongs to (the report itself for a report).</summary>
        public Report Report { get { return this as Report ?? (Parent == null ? null : Parent.Report); } }
    }

    public class ItemCollection : List<ReportItemBase>
    {
        readonly ReportItemBase owner;
        internal ItemCollection(ReportItemBase owner) { this.owner = owner; }
        /// <summary>
        /// Only AddRange sets each item's Parent here; an item added with Add keeps a null Parent
        /// and so a null Report, while Telerik's item collection sets the parent on any add.
        /// </summary>
        public new void AddRange(IEnumerable<ReportItemBase> items) { foreach (var i in items) { i.Parent = owner; Add(i); } }
    }

    public class ReportItem : ReportItemBase
    {
        public PointU Location { get; set; }
        public SizeU Size { get; set; }
        public Style Style { get; } = new Style();
    }

    public class TextBox : ReportItem
    {
        /// <summary>Text, or "=expression" evaluated for each row.</summary>
        public string Value { get; set; } = "";
        /// <summary>A composite format such as "{0:C2}", applied to the value.</summary>
        public string Format { get; set; }
    }

    public class Shape : ReportItem
    {
        public Drawing.Shapes.ShapeBase ShapeType { get; set; }
    }

    /// <summary>
    /// Only None and After exist here; Telerik's PageBreak also has Before and BeforeAndAfter.
    /// </summary>
    public enum PageBreak { None, After }

    public abstract class SectionBase : ReportItemBase
    {
        protected SectionBase() { Items = new ItemCollection(this); }
        public Unit Height { get; set; }
        public ItemCollection Items { get; }
    }

    public class PageHeaderSection : SectionBase { }
    public class PageFooterSection : SectionBase { }
    public class GroupHeaderSection : SectionBase { }

    public class GroupFooterSection : SectionBase
    {
        public PageBreak PageBreak { get; set; }
    }

    public class DetailSection : SectionBase
    {
        /// <summary>Raised for each row, sender being the row's Processing.DetailSection.</summary>
        public event EventHandler ItemDataBound;
        internal void OnItemDataBound(object processed) { if (ItemDataBound != null) ItemDataBound(processed, EventArgs.Empty); }
    }

    public class Group
    {
        public string Name { get; set; }
        public GroupHeaderSection GroupHeader { get; set; }
        public GroupFooterSection GroupFooter { get; set; }
        public List<Data.Grouping> Groupings { get; } = new List<Data.Grouping>();
        [Obsolete("Use Groupings.")]
        public List<Data.Grouping> Grouping { get { return Groupings; } }
        public List<Data.Sorting> Sortings { get; } = new List<Data.Sorting>();
    }

    public class ReportParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameterCollection : List<ReportParameter>
    {
        public ReportParameter this[string name]
        {
            get
            {
                var p = Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (p == null) throw new ArgumentException("The report has no parameter named " + name + ".");
                return p;
            }
        }
    }

    public class Margins
    {
        public Unit Bottom { get; set; }
        public Unit Left { get; set; }
        public Unit Right { get; set; }
        public Unit Top { get; set; }
    }

    public class PageSettings
    {
        public bool Landscape { get; set; }
        public Margins Margins { get; } = new Margins();
        public System.Drawing.Printing.PaperKind PaperKind { get; set; }
    }

    public class Report : ReportItemBase, IReportDocument, ISupportInitialize
    {
        public Report() { Items = new ItemCollection(this); }
        /// <summary>A DataTable, or a data adapter with Fill(DataTable) such as SqlCeDataAdapter.</summary>
        public object DataSource { get; set; }
        public List<Data.Filter> Filters { get; } = new List<Data.Filter>();
        public List<Group> Groups { get; } = new List<Group>();
        public ItemCollection Items { get; }
        public List<Data.Sorting> Sortings { get; } = new List<Data.Sorting>();
        public PageSettings PageSettings { get; } = new PageSettings();
        public ReportParameterCollection ReportParameters { get; } = new ReportParameterCollection();
        public Style Style { get; } = new Style();
        public Unit Width { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
