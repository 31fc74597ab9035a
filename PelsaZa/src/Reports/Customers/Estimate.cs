using System;
using Telerik.Reporting;
using PelsaZa.SQL.Customers;

namespace PelsaZa.Reports.Customers
{
    /// <summary>
    /// One estimate as the customer gets it: the company, the customer, the lines and the totals.
    /// </summary>
    public partial class Estimate : Telerik.Reporting.Report
    {
        public Estimate()
        {
            InitializeComponent();
            CustomerSQL l_customerSQL = new CustomerSQL();
            // Every estimate's lines are loaded here; the Estimate_Id_Number filter on the
            // Estimate_Id parameter keeps the lines of the one estimate asked for.
            this.DataSource = l_customerSQL.Load_Estimate();
        }
    }
}
