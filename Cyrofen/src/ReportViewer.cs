/*
 * Shows one report in a Telerik viewer that fills the form, and the form stays above other
 * windows. Each constructor only stores what to show. Nothing reaches the viewer until the Load
 * event. There, ReportViewer_Load runs one of seven loaders chosen by Report_Option, or falls back
 * to a report object passed in. Each loader puts the record key in the window title, creates the
 * matching report, sets its single id parameter to Report_Param, then gives the report to the
 * viewer and refreshes it.
 */
using System;
using System.Windows.Forms;
using Telerik.Reporting;

namespace Cyrofen
{
    public partial class ReportViewer : Form
    {
        /// <summary>
        /// The report-object constructor leaves this at 0, which matches no case, so the load falls
        /// through to SelectedReport.
        /// </summary>
        private Int32 Report_Option;
        /// <summary>
        /// Starts as "" for report-object forms; only the loaders read it.
        /// </summary>
        private String Report_Param = "";
        /// <summary>
        /// Set only by the first constructor; the id-based constructor leaves it null.
        /// </summary>
        private Report SelectedReport;

        /// <summary>
        /// The Report_Option values: which loader the load runs.
        /// </summary>
        public const Int32 Invoice_Payment = 1, Customer_Estimate = 2, Company_Estimate = 3, Customer_Invoice = 4,
            Customer_Credit_Invoice = 5, Customer_Invoice_Payment = 6, Supplier_Credit_Invoice = 7;


        /// <summary>
        /// Shows a report built by the caller, with whatever parameters it already carries.
        /// </summary>
        public ReportViewer(Report UserReport)
        {
            InitializeComponent();
            // Only stored here; the viewer receives it in ReportViewer_Load.
            SelectedReport = UserReport;
        }

        /// <summary>
        /// Shows the report chosen by inReport_Option (one of the constants above) for the record
        /// inReport_Param: an invoice or estimate id, or a payment number.
        /// </summary>
        public ReportViewer(Int32 inReport_Option, String inReport_Param)
        {
            InitializeComponent();
            Report_Option = inReport_Option;
            Report_Param = inReport_Param;
        }

        /// <summary>
        /// Runs once before the form is first shown, so the report only reaches the viewer here:
        /// the loader for Report_Option, or else the report passed to the constructor.
        /// RefreshReport makes the viewer process and render the report it now holds.
        /// </summary>
        private void ReportViewer_Load(object sender, EventArgs e)
        {
            // Each case returns, so the fallback below never replaces a loader's report. For
            // example, option 4 with "1052" runs Load_Customer_Invoice and stops.
            switch (Report_Option)
            {
                case Invoice_Payment: Load_Invoice_Payment(); return;
                case Customer_Estimate: Load_Customer_Estimate(); return;
                case Company_Estimate: Load_Company_Estimate(); return;
                case Customer_Invoice: Load_Customer_Invoice(); return;
                case Customer_Credit_Invoice: Load_Customer_Credit_Invoice(); return;
                case Customer_Invoice_Payment: Load_Customer_Invoice_Payment(); return;
                case Supplier_Credit_Invoice: Load_Supplier_Credit_Invoice(); return;
            }
            // Reached for option 0 or any value outside 1–7; for the id-based constructor
            // SelectedReport is null at this point.
            rptViewer.Report = SelectedReport;
            rptViewer.RefreshReport();
        }

        private void Load_Invoice_Payment()
        {
            // Builds the same report with the same parameter as Load_Customer_Invoice_Payment;
            // only the title word differs.
            this.Text = "Payment " + Report_Param;

            PelsaZa.Reports.Customers.Receipt_Invoice_Payment INVPaymentRPT =
                new PelsaZa.Reports.Customers.Receipt_Invoice_Payment();

            // The key must name a parameter the report defines; the string goes in unchanged, so
            // "77" gives title "Payment 77" and Payment_Id "77".
            INVPaymentRPT.Report.ReportParameters["Payment_Id"].Value = Report_Param;

            rptViewer.Report = INVPaymentRPT;
            rptViewer.RefreshReport();

        }

        private void Load_Customer_Estimate()
        {

            this.Text = "Estimate " + Report_Param;
            
            PelsaZa.Reports.Customers.Estimate Est = 
                new PelsaZa.Reports.Customers.Estimate();
       
            // Customer and company estimates share the Estimate_Id parameter and differ only in
            // the report class created.
            Est.Report.ReportParameters["Estimate_Id"].Value = Report_Param;

            rptViewer.Report = Est;
            rptViewer.RefreshReport();

        }

        private void Load_Company_Estimate()
        {

            this.Text = "Estimate " + Report_Param;

            PelsaZa.Reports.Customers.Estimate_Company Est =
                new PelsaZa.Reports.Customers.Estimate_Company();

            Est.Report.ReportParameters["Estimate_Id"].Value = Report_Param;

            rptViewer.Report = Est;
            rptViewer.RefreshReport();

        }

        private void Load_Customer_Invoice()
        {

            this.Text = "Invoice " + Report_Param;

            PelsaZa.Reports.Customers.Invoice INV = 
                new PelsaZa.Reports.Customers.Invoice();

            INV.Report.ReportParameters["Invoice_Id"].Value = Report_Param;

            rptViewer.Report = INV;
            rptViewer.RefreshReport();
        }

        private void Load_Customer_Credit_Invoice()
        {

            // Credit invoices reuse the "Invoice" title word, so the title alone does not tell
            // them from ordinary invoices.
            this.Text = "Invoice " + Report_Param;

            PelsaZa.Reports.Customers.Credit_Invoice INV =
                new PelsaZa.Reports.Customers.Credit_Invoice();

            INV.Report.ReportParameters["Invoice_Id"].Value = Report_Param;

            rptViewer.Report = INV;
            rptViewer.RefreshReport();
        }

        private void Load_Customer_Invoice_Payment()
        {

            // Titled "Receipt", unlike Load_Invoice_Payment, though the report is identical.
            this.Text = "Receipt " + Report_Param;

            PelsaZa.Reports.Customers.Receipt_Invoice_Payment Pymt =
                new PelsaZa.Reports.Customers.Receipt_Invoice_Payment();


            Pymt.Report.ReportParameters["Payment_Id"].Value = Report_Param;

            rptViewer.Report = Pymt;
            rptViewer.RefreshReport();
        }

        private void Load_Supplier_Credit_Invoice()
        {

            this.Text = "Invoice " + Report_Param;

            // The only loader using the Suppliers reports; it still keys on Invoice_Id.
            PelsaZa.Reports.Suppliers.Supplier_Credit_Invoice INV =
                new PelsaZa.Reports.Suppliers.Supplier_Credit_Invoice();

            INV.Report.ReportParameters["Invoice_Id"].Value = Report_Param;

            rptViewer.Report = INV;
            rptViewer.RefreshReport();
        }
    }
}
