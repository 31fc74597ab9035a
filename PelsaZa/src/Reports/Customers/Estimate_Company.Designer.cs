using Telerik.Reporting;

namespace PelsaZa.Reports.Customers
{
    partial class Estimate_Company
    {
        private void InitializeComponent()
        {
            this.txtTitle.Value = "Estimate (Company Copy)";
            foreach (ReportItem l_Item in this.Company_Items)
                l_Item.Style.Visible = true;
        }
    }
}
