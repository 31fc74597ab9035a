using System;
using Telerik.Reporting;
using PelsaZa.SQL.Invoice;

namespace PelsaZa.Reports.Customers
{
    /// <summary>
    /// One customer invoice: the company, the customer billed, the lines and the totals.
    /// </summary>
    public partial class Invoice : Telerik.Reporting.Report
    {
        public Invoice()
        {
            InitializeComponent();
            InvoiceSQL l_invoiceSQL = new InvoiceSQL();
            // Every invoice's lines are loaded here; the Invoice_Id_Number filter on the
            // Invoice_Id parameter keeps the lines of the one invoice asked for.
            this.DataSource = l_invoiceSQL.Load_Invoice();
        }
    }
}
