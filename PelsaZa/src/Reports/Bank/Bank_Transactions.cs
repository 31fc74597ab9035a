/*
 * A Telerik report that lists bank transactions grouped by account name, sorted by CreationDate
 * and filtered to the company in the CompanyID parameter. The constructor builds the layout first,
 * then binds the rows from BankSQL. As each detail row is bound, detail_ItemDataBound reads the
 * hidden Referral_Type and Reconcile_Status boxes and rewrites the payee and type text.
 */
using System;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using PelsaZa.General;

namespace PelsaZa.Reports.Bank
{
    /// <summary>
    /// Every transaction of the company's bank accounts, by account and then by date, with the
    /// payee, the kind (deposit, payment or void) and the amount.
    /// </summary>
    public class Bank_Transactions : Telerik.Reporting.Report
    {
        private PageHeaderSection pageHeader;
        private DetailSection detail;
        private PageFooterSection pageFooter;
        private Group group1;
        private GroupFooterSection groupFooterSection1;
        private GroupHeaderSection groupHeaderSection1;

        public Bank_Transactions()
        {
            InitializeComponent();
            // As in List_Checks, all transactions are loaded and the CompanyID filter keeps the
            // company's own.
            var BankFunctions = new SQL.Bank.BankSQL();
            this.DataSource = BankFunctions.Get_Bank_Transactions();
        }

        /// <summary>
        /// The two hidden boxes exist only to carry Referral_Type and Reconcile_Status into each
        /// row for detail_ItemDataBound. That method finds them by name, so renaming one here
        /// breaks its lookup.
        /// </summary>
        private void InitializeComponent()
        {
            ReportParameter reportParameter1 = new ReportParameter();
            this.pageHeader = new PageHeaderSection();
            this.detail = new DetailSection();
            this.pageFooter = new PageFooterSection();
            this.group1 = new Group();
            this.groupFooterSection1 = new GroupFooterSection();
            this.groupHeaderSection1 = new GroupHeaderSection();
            TextBox txtReferralType = Report_Layout.Box("txtReferralType", 0D, 0D, 0.05D, "=Referral_Type");
            TextBox txtReconcileStatus = Report_Layout.Box("txtReconcileStatus", 0D, 0D, 0.05D, "=Reconcile_Status");
            txtReferralType.Style.Visible = false;
            txtReconcileStatus.Style.Visible = false;
            //
            // pageHeader
            //
            this.pageHeader.Height = Unit.Inch(0.8D);
            this.pageHeader.Items.AddRange(new ReportItemBase[] {
                Report_Layout.Box("txtTitle", 4.9D, 0D, 1.9D, "Bank Transactions", null, HorizontalAlign.Right),
                Report_Layout.Box("txtPrinted", 4.9D, 0.3D, 1.9D, "=Now()", null, HorizontalAlign.Right),
                Report_Layout.Bold(Report_Layout.Box("txtCompany", 0D, 0D, 2.7D, "=Company_Name"), 18D),
                Report_Layout.Box("txtAddress", 0D, 0.3D, 2.7D, "=Street_Address + \", \" + City + \"    \" + Zip")});
            this.pageHeader.Name = "pageHeader";
            //
            // groupHeaderSection1: the account, then the column headings
            //
            TextBox[] Headings = {
                Report_Layout.Heading("txtDateHeading", 0D, 0.9D, "Date"),
                Report_Layout.Heading("txtPaidToHeading", 0.9D, 2D, "Paid To"),
                Report_Layout.Heading("txtMemoHeading", 2.9D, 1.6D, "Memo"),
                Report_Layout.Heading("txtReferenceHeading", 4.5D, 0.8D, "Reference"),
                Report_Layout.Heading("txtTypeHeading", 5.3D, 0.7D, "Type"),
                Report_Layout.Heading("txtAmountHeading", 6D, 0.8D, "Amount", HorizontalAlign.Right)};
            foreach (TextBox Heading in Headings)
                Heading.Location = new PointU(Heading.Location.X, Unit.Inch(0.2D));
            this.groupHeaderSection1.Height = Unit.Inch(0.4D);
            this.groupHeaderSection1.Items.AddRange(new ReportItemBase[] {
                Report_Layout.Bold(Report_Layout.Box("txtAccount", 0D, 0D, 2.1D, "=Account_Name"))});
            this.groupHeaderSection1.Items.AddRange(Headings);
            this.groupHeaderSection1.Name = "groupHeaderSection1";
            this.groupFooterSection1.Height = Unit.Inch(0.2D);
            this.groupFooterSection1.Name = "groupFooterSection1";
            //
            // detail: one transaction; the referral and type boxes are filled in ItemDataBound
            //
            this.detail.Height = Unit.Inch(0.2D);
            this.detail.Items.AddRange(new ReportItemBase[] {
                Report_Layout.Box("txtDate", 0D, 0D, 0.9D, "=CDate(CreationDate)", "{0:d}"),
                Report_Layout.Box("txtReferral", 0.9D, 0D, 2D, "=Referral_Id"),
                Report_Layout.Box("txtMemo", 2.9D, 0D, 1.6D, "=Memo"),
                Report_Layout.Box("txtReference", 4.5D, 0D, 0.8D, "=Ref_Number"),
                Report_Layout.Box("txtType", 5.3D, 0D, 0.7D, "=Transaction_Type"),
                Report_Layout.Box("txtAmount", 6D, 0D, 0.8D, "=Amount", "{0:C2}", HorizontalAlign.Right),
                txtReferralType,
                txtReconcileStatus});
            this.detail.Name = "detail";
            this.detail.ItemDataBound += new System.EventHandler(this.detail_ItemDataBound);
            //
            // pageFooter
            //
            this.pageFooter.Height = Unit.Inch(0.4D);
            this.pageFooter.Items.AddRange(new ReportItemBase[] {
                Report_Layout.Box("txtPage", 5.7D, 0.1D, 1.1D, "=PageNumber", null, HorizontalAlign.Right)});
            this.pageFooter.Name = "pageFooter";
            //
            // group1
            //
            this.group1.GroupFooter = this.groupFooterSection1;
            this.group1.GroupHeader = this.groupHeaderSection1;
            this.group1.Grouping.AddRange(new Telerik.Reporting.Data.Grouping[] {
                new Telerik.Reporting.Data.Grouping("Account_Name")});
            //
            // Bank_Transactions
            //
            this.Filters.AddRange(new Telerik.Reporting.Data.Filter[] {
                new Telerik.Reporting.Data.Filter("Company_Id_Number", Telerik.Reporting.Data.FilterOperator.Equal, "=Parameters.CompanyID")});
            this.Sortings.AddRange(new Telerik.Reporting.Data.Sorting[] {
                new Telerik.Reporting.Data.Sorting("CreationDate", Telerik.Reporting.Data.SortDirection.Asc)});
            this.Groups.AddRange(new Group[] {
                this.group1});
            this.Items.AddRange(new ReportItemBase[] {
                this.groupHeaderSection1,
                this.groupFooterSection1,
                this.pageHeader,
                this.detail,
                this.pageFooter});
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins.Bottom = Unit.Inch(1D);
            this.PageSettings.Margins.Left = Unit.Inch(0.5D);
            this.PageSettings.Margins.Right = Unit.Inch(0.5D);
            this.PageSettings.Margins.Top = Unit.Inch(1D);
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "CompanyID";
            this.ReportParameters.Add(reportParameter1);
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Width = Unit.Inch(6.8D);
        }

        private void detail_ItemDataBound(object sender, EventArgs e)
        {
            var General_Functions = new General_Functions();
            var section = (Telerik.Reporting.Processing.DetailSection)sender;

            // Find returns every match and [0] takes the first, so each name must exist in the
            // detail section or the indexing throws.
            var textRef = (Telerik.Reporting.Processing.TextBox)section.ChildElements.Find("txtReferral", false)[0];
            // The referral text is Referral_Id parsed back into a Guid, and the type is read as a
            // short and passed on as an int.
            var textRefType = (Telerik.Reporting.Processing.TextBox)section.ChildElements.Find("txtReferralType", false)[0];
            var textType = (Telerik.Reporting.Processing.TextBox)section.ChildElements.Find("txtType", false)[0];
            // Any Transaction_Type other than 0 reads as Payment, for example 3 shows Payment.
            var textStatus = (Telerik.Reporting.Processing.TextBox)section.ChildElements.Find("txtReconcileStatus", false)[0];

            // The payee in place of the Referral_Id, as List_Checks shows it.
            textRef.Value = General_Functions.Get_Transaction_Payee(new Guid(textRef.Text), Convert.ToInt16(textRefType.Text));

            // Transaction_Type 0 is a deposit and 1 a payment; a voided row (Reconcile_Status 2)
            // says so instead.
            if (textStatus.Text == "2")
                textType.Value = "Void";
            else
                textType.Value = textType.Text == "0" ? "Deposit" : "Payment";
        }
    }
}
