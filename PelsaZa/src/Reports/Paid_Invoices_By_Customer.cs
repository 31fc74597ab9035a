/*
 * Builds the paid-invoices report, grouped by customer and then by job, from rows the customer
 * data layer loads when the report is constructed. As each detail row binds, its due date is
 * worked out from the row's creation date and billing-term days.
 */
using System;
using System.Windows.Forms;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using PelsaZa.SQL.Customers;
using PelsaZa.General;

namespace PelsaZa.Reports
{
    /// <summary>
    /// Summary description for Paid_Invoices_By_Customer.
    /// </summary>
    public partial class Paid_Invoices_By_Customer : Telerik.Reporting.Report
    {
        public Paid_Invoices_By_Customer()
        {
            InitializeComponent(); 
            CustomerSQL l_customerSQL = new CustomerSQL();
            // The report's filter later keeps only the rows whose Company_Id_Number equals the
            // CompanyID parameter.
            this.DataSource = l_customerSQL.Load_All_Customers_With_Paid_Invoices();             
        }

        private void detail_ItemDataBound(object sender, EventArgs e)
        {
            PelsaZa.General.General_Functions l_General_Functions = new PelsaZa.General.General_Functions();
            Telerik.Reporting.Processing.DetailSection l_detail = (Telerik.Reporting.Processing.DetailSection)sender;
            // Each lookup takes the first match by name, so renaming a designer text box makes
            // indexing [0] throw.
            Telerik.Reporting.Processing.TextBox l_txtBillingTerm = (Telerik.Reporting.Processing.TextBox)l_detail.ChildElements.Find("txtBillingTerm", false)[0];
            Telerik.Reporting.Processing.TextBox l_txtCreationDate = (Telerik.Reporting.Processing.TextBox)l_detail.ChildElements.Find("txtCreationDate", false)[0];
            Telerik.Reporting.Processing.TextBox l_txtDueDate = (Telerik.Reporting.Processing.TextBox)l_detail.ChildElements.Find("txtDueDate", false)[0];

            // The dates are parsed back from the text the text boxes display, and Convert.ToInt16
            // throws if the hidden term text is empty or not a number.
            DateTime invoiceDate = Convert.ToDateTime(l_txtCreationDate.Text);
            int termDays = Convert.ToInt16(l_txtBillingTerm.Text);

            DateTime dueDate = l_General_Functions.getDueDate(invoiceDate, termDays);
            l_txtDueDate.Value = dueDate.ToShortDateString();     
        }
    }
}
