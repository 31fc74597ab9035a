using System;

namespace Cyrofen.Helpers
{
    /// <summary>The print panel of the invoice screen.</summary>
    public class Print_Invoice : Print_Panel
    {
        public Print_Invoice(Guid Invoice_Id)
            : base("Invoice", ReportViewer.Customer_Invoice, "Invoice_Id", Invoice_Id.ToString(), () => new PelsaZa.Reports.Customers.Invoice()) { }
    }

    /// <summary>The print panel of the estimate screen: the customer's estimate or the company's copy.</summary>
    public class Print_Estimate : Print_Panel
    {
        public Print_Estimate(Guid Estimate_Id)
            : base("Estimate", ReportViewer.Customer_Estimate, "Estimate_Id", Estimate_Id.ToString(), () => new PelsaZa.Reports.Customers.Estimate(),
                ReportViewer.Company_Estimate, () => new PelsaZa.Reports.Customers.Estimate_Company()) { }
    }

    /// <summary>The print panel of the customer credit screen.</summary>
    public class Print_Credit_Invoice : Print_Panel
    {
        public Print_Credit_Invoice(Guid Invoice_Id)
            : base("Credit Memo", ReportViewer.Customer_Credit_Invoice, "Invoice_Id", Invoice_Id.ToString(), () => new PelsaZa.Reports.Customers.Credit_Invoice()) { }
    }

    /// <summary>The print panel of the payment screen: the receipt of one payment, by its number.</summary>
    public class Print_Invoice_Payment : Print_Panel
    {
        public Print_Invoice_Payment(int Payment_Number)
            : base("Receipt", ReportViewer.Customer_Invoice_Payment, "Payment_Id", Payment_Number.ToString(), () => new PelsaZa.Reports.Customers.Receipt_Invoice_Payment()) { }
    }

    /// <summary>The print panel of the supplier credit screen.</summary>
    public class Print_Supplier_Credit_Invoice : Print_Panel
    {
        public Print_Supplier_Credit_Invoice(Guid Invoice_Id)
            : base("Supplier Credit", ReportViewer.Supplier_Credit_Invoice, "Invoice_Id", Invoice_Id.ToString(), () => new PelsaZa.Reports.Suppliers.Supplier_Credit_Invoice()) { }
    }
}
