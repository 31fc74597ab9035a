using System.Windows.Forms;

namespace Cyrofen.Backend.General
{
    /// <summary>
    /// The item grid of the Credit, Estimate, Invoice and Supplier_Credit forms. The forms use it
    /// only through DataGridView's own members.
    /// </summary>
    public class CustomDataGridView : DataGridView
    {
    }
}
