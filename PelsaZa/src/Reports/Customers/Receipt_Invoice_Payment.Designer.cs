using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using static PelsaZa.Reports.Report_Layout;

namespace PelsaZa.Reports.Customers
{
    partial class Receipt_Invoice_Payment
    {
        private PageHeaderSection pageHeader;
        private DetailSection detail;
        private Group group1;
        private GroupHeaderSection groupHeaderSection1;
        private GroupFooterSection groupFooterSection1;

        private void InitializeComponent()
        {
            ReportParameter reportParameter1 = new ReportParameter();
            this.pageHeader = new PageHeaderSection();
            this.detail = new DetailSection();
            this.group1 = new Group();
            this.groupHeaderSection1 = new GroupHeaderSection();
            this.groupFooterSection1 = new GroupFooterSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // pageHeader: the company on the left, the payment on the right, the customer below
            //
            TextBox l_txtTitle = Box("txtTitle", 4.5D, 0D, 2.5D, "Receipt", null, HorizontalAlign.Right);
            l_txtTitle.Style.Font.Size = Unit.Point(15D);
            this.pageHeader.Height = Unit.Inch(2.1D);
            this.pageHeader.Name = "pageHeader";
            this.pageHeader.Items.AddRange(new ReportItemBase[] {
                Bold(Box("txtCompanyName", 0D, 0D, 3.5D, "=CompanyName"), 18D),
                l_txtTitle,
                Box("txtStreetAddress", 0D, 0.4D, 3.5D, "=Street_Address"),
                Box("txtCityStateZip", 0D, 0.6D, 3.5D, "=TCOMCity + \", \" + TCOMState + \"    \" + TCOMZip"),
                Box("txtPhone", 0D, 0.8D, 3.5D, "=\"Phone: \" + TCOMPhone + \"  Fax: \" + Office_Fax"),
                Bold(Box("txtNumberLabel", 4.5D, 0.4D, 1.2D, "Payment #:")),
                Box("txtNumber", 5.7D, 0.4D, 1.3D, "=Payment_Number", null, HorizontalAlign.Right),
                Bold(Box("txtDateLabel", 4.5D, 0.6D, 1.2D, "Date:")),
                Box("txtDate", 5.7D, 0.6D, 1.3D, "=CDate(CreationDate)", "{0:d}", HorizontalAlign.Right),
                Bold(Box("txtCustomerLabel", 0D, 1.2D, 3.5D, "Received From:")),
                Box("txtCustomerName", 0D, 1.4D, 3.5D, "=Company_Name"),
                Box("txtCustomerAddress", 0D, 1.6D, 3.5D, "=Address"),
                Box("txtCustomerCityStateZip", 0D, 1.8D, 3.5D, "=City + \", \" + State + \"  \" + Zip")});
            //
            // groupHeaderSection1
            //
            this.groupHeaderSection1.Height = Unit.Inch(0.2D);
            this.groupHeaderSection1.Name = "groupHeaderSection1";
            this.groupHeaderSection1.Items.AddRange(new ReportItemBase[] {
                Heading("txtInvoiceHeading", 0D, 0.9D, "Invoice"),
                Heading("txtInvoiceDateHeading", 0.9D, 1.0D, "Date"),
                Heading("txtJobHeading", 1.9D, 1.9D, "Job"),
                Heading("txtMethodHeading", 3.8D, 1.0D, "Method"),
                Heading("txtReferenceHeading", 4.8D, 1.1D, "Reference"),
                Heading("txtAmountHeading", 5.9D, 1.1D, "Paid", HorizontalAlign.Right)});
            //
            // detail: one row for each invoice the payment paid
            //
            this.detail.Height = Unit.Inch(0.2D);
            this.detail.Name = "detail";
            this.detail.Items.AddRange(new ReportItemBase[] {
                Box("txtInvoiceNumber", 0D, 0D, 0.9D, "=Invoice_Number"),
                Box("txtInvoiceDate", 0.9D, 0D, 1.0D, "=CDate(Creation_Date)", "{0:d}"),
                Box("txtJobName", 1.9D, 0D, 1.9D, "=JobName"),
                Box("txtMethod", 3.8D, 0D, 1.0D, "=Method"),
                Box("txtReference", 4.8D, 0D, 1.1D, "=Reference"),
                Box("txtAmount", 5.9D, 0D, 1.1D, "=Amount", "{0:C2}", HorizontalAlign.Right)});
            this.detail.ItemDataBound += new System.EventHandler(this.detail_ItemDataBound);
            //
            // groupFooterSection1: the total paid and the payment's memo
            //
            this.groupFooterSection1.Height = Unit.Inch(0.8D);
            this.groupFooterSection1.Name = "groupFooterSection1";
            this.groupFooterSection1.Items.AddRange(new ReportItemBase[] {
                Line("shpTotal", 4.0D, 0D, 3.0D),
                Bold(Box("txtTotalLabel", 4.0D, 0.2D, 1.9D, "Total Paid:", null, HorizontalAlign.Right)),
                Box("txtTotal", 5.9D, 0.2D, 1.1D, "=Sum(Amount)", "{0:C2}", HorizontalAlign.Right),
                Box("txtMemo", 0D, 0.4D, 7.0D, "=Memo")});
            this.group1.GroupHeader = this.groupHeaderSection1;
            this.group1.GroupFooter = this.groupFooterSection1;
            this.group1.Groupings.AddRange(new Telerik.Reporting.Data.Grouping[] {
                new Telerik.Reporting.Data.Grouping("=Payment_Number")});
            this.group1.Name = "group1";
            //
            // Receipt_Invoice_Payment
            //
            this.Filters.AddRange(new Telerik.Reporting.Data.Filter[] {
                new Telerik.Reporting.Data.Filter("Payment_Number", Telerik.Reporting.Data.FilterOperator.Equal, "=Parameters.Payment_Id")});
            this.Groups.AddRange(new Group[] {
                this.group1});
            this.Items.AddRange(new ReportItemBase[] {
                this.groupHeaderSection1,
                this.groupFooterSection1,
                this.pageHeader,
                this.detail});
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins.Bottom = Unit.Inch(1D);
            this.PageSettings.Margins.Left = Unit.Inch(0.5D);
            this.PageSettings.Margins.Right = Unit.Inch(0.5D);
            this.PageSettings.Margins.Top = Unit.Inch(1D);
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "Payment_Id";
            this.ReportParameters.Add(reportParameter1);
            this.Sortings.AddRange(new Telerik.Reporting.Data.Sorting[] {
                new Telerik.Reporting.Data.Sorting("=Invoice_Number", Telerik.Reporting.Data.SortDirection.Asc)});
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Width = Unit.Inch(7D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
