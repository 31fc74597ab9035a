using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using static PelsaZa.Reports.Report_Layout;

namespace PelsaZa.Reports.Customers
{
    partial class Estimate
    {
        private PageHeaderSection pageHeader;
        private DetailSection detail;
        private Group group1;
        private GroupHeaderSection groupHeaderSection1;
        private GroupFooterSection groupFooterSection1;
        /// <summary>
        /// The title, and the costs and margin kept hidden here, which Estimate_Company (the
        /// company's own copy) shows.
        /// </summary>
        protected TextBox txtTitle;
        protected ReportItem[] Company_Items;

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
            // pageHeader: the company on the left, the estimate on the right, the customer below
            //
            this.txtTitle = Box("txtTitle", 4.5D, 0D, 2.5D, "Estimate", null, HorizontalAlign.Right);
            this.txtTitle.Style.Font.Size = Unit.Point(15D);
            this.pageHeader.Height = Unit.Inch(2.3D);
            this.pageHeader.Name = "pageHeader";
            this.pageHeader.Items.AddRange(new ReportItemBase[] {
                Bold(Box("txtCompanyName", 0D, 0D, 3.5D, "=CompanyName"), 18D),
                this.txtTitle,
                Box("txtStreetAddress", 0D, 0.4D, 3.5D, "=Street_Address"),
                Box("txtCityStateZip", 0D, 0.6D, 3.5D, "=City + \", \" + State + \"    \" + Zip"),
                Box("txtPhone", 0D, 0.8D, 3.5D, "=\"Phone: \" + Office_Phone + \"  Fax: \" + Office_Fax"),
                Bold(Box("txtNumberLabel", 4.5D, 0.4D, 1.2D, "Estimate #:")),
                Box("txtNumber", 5.7D, 0.4D, 1.3D, "=Estimate_Number", null, HorizontalAlign.Right),
                Bold(Box("txtDateLabel", 4.5D, 0.6D, 1.2D, "Date:")),
                Box("txtDate", 5.7D, 0.6D, 1.3D, "=CDate(Creation_Date)", "{0:d}", HorizontalAlign.Right),
                Bold(Box("txtExpirationLabel", 4.5D, 0.8D, 1.2D, "Valid Until:")),
                Box("txtExpiration", 5.7D, 0.8D, 1.3D, "=CDate(Expiration_Date)", "{0:d}", HorizontalAlign.Right),
                Bold(Box("txtCustomerLabel", 0D, 1.2D, 3.5D, "Prepared For:")),
                Box("txtCustomerName", 0D, 1.4D, 3.5D, "=Company_Name"),
                Box("txtCustomerAddress", 0D, 1.6D, 3.5D, "=Address"),
                Box("txtCustomerCityStateZip", 0D, 1.8D, 3.5D, "=CUSCity + \", \" + CUSState + \"  \" + CUSZip"),
                Box("txtCustomerPhone", 0D, 2.0D, 3.5D, "=\"Phone: \" + CUSOfficePhone"),
                Bold(Box("txtJobLabel", 4.0D, 1.2D, 3.0D, "Job:")),
                Box("txtJobName", 4.0D, 1.4D, 3.0D, "=JobName"),
                Box("txtDescription", 4.0D, 1.6D, 3.0D, "=Description")});
            //
            // group1: the estimate's lines under their headings, its totals and notes under them
            //
            Line_Items(this.groupHeaderSection1, this.detail, this.groupFooterSection1);
            this.Company_Items = new ReportItem[] {
                Heading("txtCostHeading", 4.0D, 0.9D, "Cost", HorizontalAlign.Right),
                Box("txtCost", 4.0D, 0D, 0.9D, "=Cost", "{0:C2}", HorizontalAlign.Right),
                Bold(Box("txtTotalCostLabel", 0D, 0.2D, 2.0D, "Total Cost:")),
                Box("txtTotalCost", 2.0D, 0.2D, 1.5D, "=Sum(ExtCost)", "{0:C2}", HorizontalAlign.Right),
                Bold(Box("txtAverageGPLabel", 0D, 0.4D, 2.0D, "Average GP:")),
                Box("txtAverageGP", 2.0D, 0.4D, 1.5D, "=Average_GP", "{0:0.##}%", HorizontalAlign.Right)};
            foreach (ReportItem l_Item in this.Company_Items)
                l_Item.Style.Visible = false;
            this.groupHeaderSection1.Items.Add(this.Company_Items[0]);
            this.detail.Items.Add(this.Company_Items[1]);
            this.groupFooterSection1.Height = Unit.Inch(1.4D);
            this.groupFooterSection1.Items.AddRange(new ReportItemBase[] {
                this.Company_Items[2],
                this.Company_Items[3],
                this.Company_Items[4],
                this.Company_Items[5],
                Box("txtNote", 0D, 1.0D, 7.0D, "=Note"),
                Box("txtDetailsNote", 0D, 1.2D, 7.0D, "=Details_Note")});
            this.groupHeaderSection1.Name = "groupHeaderSection1";
            this.groupFooterSection1.Name = "groupFooterSection1";
            this.detail.Name = "detail";
            this.group1.GroupHeader = this.groupHeaderSection1;
            this.group1.GroupFooter = this.groupFooterSection1;
            this.group1.Groupings.AddRange(new Telerik.Reporting.Data.Grouping[] {
                new Telerik.Reporting.Data.Grouping("=Estimate_Id_Number")});
            this.group1.Name = "group1";
            //
            // Estimate
            //
            this.Filters.AddRange(new Telerik.Reporting.Data.Filter[] {
                new Telerik.Reporting.Data.Filter("Estimate_Id_Number", Telerik.Reporting.Data.FilterOperator.Equal, "=Parameters.Estimate_Id")});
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
            reportParameter1.Name = "Estimate_Id";
            this.ReportParameters.Add(reportParameter1);
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Width = Unit.Inch(7D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
