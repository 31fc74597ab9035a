using System;
using Telerik.Reporting;
using PelsaZa.SQL.Suppliers;

namespace PelsaZa.Reports.Suppliers
{
    /// <summary>
    /// One credit from a supplier: the company, the supplier, the credited lines and the totals.
    /// </summary>
    public partial class Supplier_Credit_Invoice : Telerik.Reporting.Report
    {
        public Supplier_Credit_Invoice()
        {
            InitializeComponent();
            SuppliersSQL l_suppliersSQL = new SuppliersSQL();
            // Every supplier credit's lines are loaded here; the Invoice_Id_Number filter on the
            // Invoice_Id parameter keeps the lines of the one credit asked for.
            this.DataSource = l_suppliersSQL.Load_All_Suppliers_Invoice();
        }
    }
}
