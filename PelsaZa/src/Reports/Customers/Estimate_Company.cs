using System;

namespace PelsaZa.Reports.Customers
{
    /// <summary>
    /// The company's own copy of an estimate: the customer's estimate, on the same query and the
    /// same Estimate_Id parameter, with each line's cost, the total cost and the average margin.
    /// </summary>
    public partial class Estimate_Company : Estimate
    {
        public Estimate_Company()
        {
            InitializeComponent();
        }
    }
}
