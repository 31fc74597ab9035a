using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using static PelsaZa.Reports.Report_Layout;

namespace PelsaZa.Reports.Suppliers
{
    partial class Supplier_Credit_Invoice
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
            // pageHeader: the company on the left, the credit on the right, the supplier below
            //
            TextBox l_txtTitle = Box("txtTitle", 4.5D, 0D, 2.5D, "Supplier Credit", null, HorizontalAlign.Right);
            l_txtTitle.Style.Font.Size = Unit.Point(15D);
            this.pageHeader.Height = Unit.Inch(2.3D);
            this.pageHeader.Name = "pageHeader";
            this.pageHeader.Items.AddRange(new ReportItemBase[] {
                Bold(Box("txtCompanyName", 0D, 0D, 3.5D, "=Company_Name"), 18D),
                l_txtTitle,
                Box("txtStreetAddress", 0D, 0.4D, 3.5D, "=Street_Address"),
                Box("txtCityStateZip", 0D, 0.6D, 3.5D, "=City + \", \" + State + \"    \" + Zip"),
                Box("txtPhone", 0D, 0.8D, 3.5D, "=\"Phone: \" + Office_Phone + \"  Fax: \" + Office_Fax"),
                Bold(Box("txtNumberLabel", 4.5D, 0.4D, 1.2D, "Credit #:")),
                Box("txtNumber", 5.7D, 0.4D, 1.3D, "=Invoice_Number", null, HorizontalAlign.Right),
                Bold(Box("txtDateLabel", 4.5D, 0.6D, 1.2D, "Date:")),
                Box("txtDate", 5.7D, 0.6D, 1.3D, "=CDate(Creation_Date)", "{0:d}", HorizontalAlign.Right),
                Bold(Box("txtPONumberLabel", 4.5D, 0.8D, 1.2D, "PO #:")),
                Box("txtPONumber", 5.7D, 0.8D, 1.3D, "=PONumber", null, HorizontalAlign.Right),
                Bold(Box("txtSupplierLabel", 0D, 1.2D, 3.5D, "Supplier:")),
                Box("txtSupplierName", 0D, 1.4D, 3.5D, "=Name"),
                Box("txtSupplierAddress", 0D, 1.6D, 3.5D, "=SAddress"),
                Box("txtSupplierCityStateZip", 0D, 1.8D, 3.5D, "=SCity + \", \" + SState + \"  \" + SZip"),
                Box("txtSupplierPhone", 0D, 2.0D, 3.5D, "=\"Phone: \" + SOffice_Phone + \"  Fax: \" + SOffice_Fax"),
                Bold(Box("txtAccountLabel", 4.0D, 1.2D, 3.0D, "Account #:")),
                Box("txtAccountNumber", 4.0D, 1.4D, 3.0D, "=Account_Number"),
                Box("txtDescription", 4.0D, 1.6D, 3.0D, "=Description")});
            //
            // group1: the credit's lines under their headings, its totals and note under them
            //
            TextBox l_txtTotalLabel = Line_Items(this.groupHeaderSection1, this.detail, this.groupFooterSection1);
            l_txtTotalLabel.Value = "Total Credit:";
            this.groupFooterSection1.Height = Unit.Inch(1.2D);
            this.groupFooterSection1.Items.Add(Box("txtNote", 0D, 1.0D, 7.0D, "=Note"));
            this.groupHeaderSection1.Name = "groupHeaderSection1";
            this.groupFooterSection1.Name = "groupFooterSection1";
            this.detail.Name = "detail";
            this.group1.GroupHeader = this.groupHeaderSection1;
            this.group1.GroupFooter = this.groupFooterSection1;
            this.group1.Groupings.AddRange(new Telerik.Reporting.Data.Grouping[] {
                new Telerik.Reporting.Data.Grouping("=Invoice_Id_Number")});
            this.group1.Name = "group1";
            //
            // Supplier_Credit_Invoice
            //
            this.Filters.AddRange(new Telerik.Reporting.Data.Filter[] {
                new Telerik.Reporting.Data.Filter("Invoice_Id_Number", Telerik.Reporting.Data.FilterOperator.Equal, "=Parameters.Invoice_Id")});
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
            reportParameter1.Name = "Invoice_Id";
            this.ReportParameters.Add(reportParameter1);
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Width = Unit.Inch(7D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
