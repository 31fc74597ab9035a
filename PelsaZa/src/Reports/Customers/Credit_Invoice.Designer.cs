namespace PelsaZa.Reports.Customers
{
    partial class Credit_Invoice
    {
        private void InitializeComponent()
        {
            this.txtTitle.Value = "Credit Memo";
            this.txtTotalLabel.Value = "Total Credit:";
        }
    }
}
