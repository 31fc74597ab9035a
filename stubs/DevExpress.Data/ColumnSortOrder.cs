// Stand-in for DevExpress.Data, written for this project from how its forms call it.
namespace DevExpress.Data
{
    /// <summary>How a lookup column orders the rows it lists.</summary>
    public enum ColumnSortOrder { None, Ascending, Descending }
}
