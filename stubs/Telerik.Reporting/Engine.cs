// A stand-in for Telerik Reporting's report processing, written for this project: reads the data
// source, filters, sorts and groups the rows, evaluates each text box and lays the sections out as
// plain text lines. Not the vendor's code.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing
{
    /// <summary>What an expression is evaluated against: a row, the rows of its scope, the page.</summary>
    class EvalContext
    {
        public Report Report;
        public DataRow Row;
        public List<DataRow> Scope;
        public int PageNumber;
        public EvalContext With(DataRow row, List<DataRow> scope) { return new EvalContext { Report = Report, Row = row, Scope = scope, PageNumber = PageNumber }; }
    }

    static class ReportEngine
    {
        /// <summary>
        /// Items are placed on a fixed character grid at these rates, unlike Telerik, which renders
        /// items at their positions on graphical pages.
        /// </summary>
        const double CharsPerInch = 12, LineHeightInch = 0.2;

        internal static string FormatValue(string format, object value)
        {
            if (value == null) return "";
            if (string.IsNullOrEmpty(format)) return value.ToString();
            try { return string.Format(CultureInfo.CurrentCulture, format, value); }
            catch (FormatException) { return value.ToString(); }
        }

        internal static string RenderText(Report report)
        {
            var ctx = new EvalContext { Report = report };
            var rows = Filter(report, Load(report.DataSource), ctx);
            rows = Sort(rows, report.Sortings, ctx);

            var pages = new List<Page> { new Page() };
            Process(report, 0, rows, ctx, pages);
            if (pages.Count > 1 && pages[pages.Count - 1].Rows.Count == 0 && pages[pages.Count - 1].Lines.Count == 0) pages.RemoveAt(pages.Count - 1);

            var header = report.Items.OfType<PageHeaderSection>().FirstOrDefault();
            var footer = report.Items.OfType<PageFooterSection>().FirstOrDefault();
            var text = new StringBuilder();
            for (int i = 0; i < pages.Count; i++)
            {
                var page = pages[i];
                var pctx = new EvalContext { Report = report, PageNumber = i + 1, Row = page.Rows.FirstOrDefault(), Scope = page.Rows };
                var lines = new List<string>();
                if (i > 0) lines.Add("\f");
                if (header != null) lines.AddRange(Lay(Evaluate(header, pctx)));
                lines.AddRange(page.Lines);
                if (footer != null) lines.AddRange(Lay(Evaluate(footer, pctx)));
                foreach (var l in lines) text.Append(l).Append('\n');
            }
            return text.ToString();
        }

        class Page { public List<string> Lines = new List<string>(); public List<DataRow> Rows = new List<DataRow>(); }

        static List<DataRow> Load(object source)
        {
            var table = source as DataTable;
            if (table == null && source != null)
            {
                var fill = source.GetType().GetMethod("Fill", new[] { typeof(DataTable) });
                if (fill == null) throw new NotSupportedException("A report's DataSource must be a DataTable or a data adapter; got " + source.GetType().Name + ".");
                table = new DataTable();
                fill.Invoke(source, new object[] { table });
            }
            return table == null ? new List<DataRow>() : table.Rows.Cast<DataRow>().ToList();
        }

        static List<DataRow> Filter(Report report, List<DataRow> rows, EvalContext ctx)
        {
            // The filter's Operator is never read, so every filter keeps only rows that compare
            // equal, whereas Telerik applies the operator each filter names.
            foreach (var f in report.Filters)
            {
                var left = Expression.Compile(f.Expression.TrimStart('='));
                var right = Expression.Value(f.Value);
                rows = rows.Where(r => { var c = ctx.With(r, rows); return Expression.Compare(left(c), right(c)) == 0; }).ToList();
            }
            return rows;
        }

        static List<DataRow> Sort(List<DataRow> rows, List<Data.Sorting> sortings, EvalContext ctx)
        {
            if (sortings.Count == 0) return rows;
            var keys = sortings.Select(s => Expression.Compile(s.Expression.TrimStart('='))).ToArray();
            var list = rows.Select((r, i) => new { r, i, k = keys.Select(k => k(ctx.With(r, rows))).ToArray() }).ToList();
            list.Sort((a, b) =>
            {
                for (int j = 0; j < keys.Length; j++)
                {
                    int c = Expression.Compare(a.k[j], b.k[j]);
                    if (c != 0) return sortings[j].Direction == Data.SortDirection.Desc ? -c : c;
                }
                return a.i.CompareTo(b.i);
            });
            return list.Select(x => x.r).ToList();
        }

        /// <summary>Groups rows level by level (in order of first appearance, then by the group's sortings), giving the header, the rows and the footer of each group.</summary>
        static void Process(Report report, int level, List<DataRow> rows, EvalContext ctx, List<Page> pages)
        {
            if (level == report.Groups.Count)
            {
                var detail = report.Items.OfType<Reporting.DetailSection>().FirstOrDefault();
                foreach (var row in rows)
                {
                    pages[pages.Count - 1].Rows.Add(row);
                    if (detail == null) continue;
                    var processed = Evaluate(detail, ctx.With(row, new List<DataRow> { row }));
                    detail.OnItemDataBound(processed);
                    pages[pages.Count - 1].Lines.AddRange(Lay(processed));
                }
                return;
            }
            var group = report.Groups[level];
            var keys = group.Groupings.Select(g => Expression.Compile(g.Expression.TrimStart('='))).ToArray();
            var parts = new List<List<DataRow>>();
            var partKeys = new List<object[]>();
            foreach (var row in rows)
            {
                var k = keys.Select(f => f(ctx.With(row, rows))).ToArray();
                int at = partKeys.FindIndex(p => p.Zip(k, Expression.Compare).All(c => c == 0));
                if (at < 0) { partKeys.Add(k); parts.Add(new List<DataRow>()); at = parts.Count - 1; }
                parts[at].Add(row);
            }
            var sorted = new List<List<DataRow>>();
            foreach (var first in Sort(parts.Select(p => p[0]).ToList(), group.Sortings, ctx)) sorted.Add(parts.First(p => p[0] == first));
            foreach (var part in sorted)
            {
                var gctx = ctx.With(part[0], part);
                if (group.GroupHeader != null) pages[pages.Count - 1].Lines.AddRange(Lay(Evaluate(group.GroupHeader, gctx)));
                Process(report, level + 1, part, ctx, pages);
                if (group.GroupFooter == null) continue;
                pages[pages.Count - 1].Lines.AddRange(Lay(Evaluate(group.GroupFooter, gctx)));
                // A new page starts only here, after a group footer set to break after it; unlike
                // Telerik, content running past the page height never starts a new page.
                if (group.GroupFooter.PageBreak == PageBreak.After) pages.Add(new Page());
            }
        }

        /// <summary>Evaluates a section's items for one context; a text box whose expression fails shows the error.</summary>
        static DetailSection Evaluate(SectionBase section, EvalContext ctx)
        {
            var processed = new DetailSection { Name = section.Name };
            foreach (var item in section.Items)
            {
                var box = item as Reporting.TextBox;
                if (box == null) { processed.ChildElements.Add(new ProcessingElement { Name = item.Name, Item = item as ReportItem }); continue; }
                var p = new TextBox { Name = box.Name, Item = box };
                try { p.Value = Expression.Value(box.Value)(ctx); }
                catch (Exception ex) { p.Value = "#ERROR: " + ex.Message; }
                processed.ChildElements.Add(p);
            }
            return processed;
        }

        /// <summary>Lays a processed section out as text lines: 12 characters to the inch, a line to each 0.2 inch, a drawn line above text in its row.</summary>
        static List<string> Lay(DetailSection processed)
        {
            var cells = new List<Tuple<int, int, int, string, HorizontalAlign>>();
            foreach (var e in processed.ChildElements)
            {
                var item = e.Item;
                if (item == null || !item.Style.Visible) continue;
                int y = (int)Math.Round(item.Location.Y.Inches / LineHeightInch), x = (int)Math.Round(item.Location.X.Inches * CharsPerInch);
                int w = (int)Math.Round(item.Size.Width.Inches * CharsPerInch);
                // Line breaks become spaces, and text is never wrapped or cut to the box's width,
                // unlike Telerik, where a text box wraps its text inside its width.
                string text = e is TextBox ? ((TextBox)e).Text.Replace("\r", "").Replace('\n', ' ') : new string('-', w);
                cells.Add(Tuple.Create(y, x, w, text, item.Style.TextAlign));
            }
            var lines = new List<string>();
            foreach (var row in cells.GroupBy(c => c.Item1 * 2 + (c.Item4.Trim('-').Length == 0 ? 0 : 1)).OrderBy(g => g.Key))
            {
                var line = new StringBuilder();
                foreach (var c in row.OrderBy(c => c.Item2))
                {
                    int start = c.Item2;
                    if (c.Item5 == HorizontalAlign.Right) start += c.Item3 - c.Item4.Length;
                    else if (c.Item5 == HorizontalAlign.Center) start += (c.Item3 - c.Item4.Length) / 2;
                    start = Math.Max(start, line.Length == 0 ? 0 : line.Length + 1);
                    if (c.Item4.Length == 0) continue;
                    line.Append(' ', start - line.Length).Append(c.Item4);
                }
                if (line.ToString().Trim().Length > 0) lines.Add(line.ToString().TrimEnd());
            }
            return lines;
        }
    }
}
