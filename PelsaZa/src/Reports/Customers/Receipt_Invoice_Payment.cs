using System;
using Telerik.Reporting;
using PelsaZa.SQL.Customers;

namespace PelsaZa.Reports.Customers
{
    /// <summary>
    /// The receipt of one customer payment: every invoice the payment paid, by payment number
    /// (one payment shares its number over the invoices it is spread on), and the total paid.
    /// </summary>
    public partial class Receipt_Invoice_Payment : Telerik.Reporting.Report
    {
        public Receipt_Invoice_Payment()
        {
            InitializeComponent();
            CustomerSQL l_customerSQL = new CustomerSQL();
            // Every payment is loaded here; the Payment_Number filter on the Payment_Id parameter
            // keeps the rows of the one payment asked for.
            this.DataSource = l_customerSQL.Load_Invoice_Payments();
        }

        private void detail_ItemDataBound(object sender, EventArgs e)
        {
            Telerik.Reporting.Processing.DetailSection l_detail = (Telerik.Reporting.Processing.DetailSection)sender;
            Telerik.Reporting.Processing.TextBox l_txtMethod = (Telerik.Reporting.Processing.TextBox)l_detail.ChildElements.Find("txtMethod", false)[0];

            // The stored method is its position in the payment screen's list; it is shown by name.
            string[] l_Methods = { "Cash", "Check", "Credit Card" };
            int l_Method;
            if (int.TryParse(l_txtMethod.Text, out l_Method) && l_Method >= 0 && l_Method < l_Methods.Length)
                l_txtMethod.Value = l_Methods[l_Method];
        }
    }
}
