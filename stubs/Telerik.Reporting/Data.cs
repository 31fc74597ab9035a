// A stand-in for Telerik Reporting's data rules (filter, grouping, sorting), written for this project
// from how its two reports call them. Not the vendor's code.
namespace Telerik.Reporting.Data
{
    public enum FilterOperator { Equal }

    public enum SortDirection { Asc, Desc }

    /// <summary>Keeps the rows whose Expression (a field name or "=expression") equals Value (an "=expression" or plain text).</summary>
    public class Filter
    {
        public Filter(string expression, FilterOperator op, string value) { Expression = expression; Operator = op; Value = value; }
        public string Expression { get; }
        public FilterOperator Operator { get; }
        public string Value { get; }
    }

    public class Grouping
    {
        public Grouping(string expression) { Expression = expression; }
        public string Expression { get; }
    }

    public class Sorting
    {
        public Sorting(string expression, SortDirection direction) { Expression = expression; Direction = direction; }
        public string Expression { get; }
        public SortDirection Direction { get; }
    }
}
