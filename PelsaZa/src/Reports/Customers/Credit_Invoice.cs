using System;

namespace PelsaZa.Reports.Customers
{
    /// <summary>
    /// One customer credit: a credit is stored as an invoice (status 4), so it is laid out as the
    /// invoice is, on the same query and the same Invoice_Id parameter, and worded as a credit.
    /// </summary>
    public partial class Credit_Invoice : Invoice
    {
        public Credit_Invoice()
        {
            InitializeComponent();
        }
    }
}
