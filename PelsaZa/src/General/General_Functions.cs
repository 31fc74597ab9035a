using System;
using System.Data;
using Cyrofen.Backend.Objects;

namespace PelsaZa.General
{
    /// <summary>
    /// The reports' helpers: Cyrofen's General_Functions (getDueDate and the rest) plus the aging
    /// category and the payee of a bank transaction.
    /// </summary>
    class General_Functions : Cyrofen.Backend.General.General_Functions
    {
        /// <summary>
        /// The aging category of an invoice from its due date: 0 not yet due, 1 up to 30 days
        /// overdue, 2 up to 60, 3 up to 90, 4 more than 90.
        /// </summary>
        public int getARCategory(DateTime Invoice_Date, DateTime Due_Date)
        {
            int DaysOverdue = DateTime.Now.Subtract(Due_Date).Days;

            if (DaysOverdue <= 0)
                return 0;
            if (DaysOverdue <= 30)
                return 1;
            if (DaysOverdue <= 60)
                return 2;
            if (DaysOverdue <= 90)
                return 3;
            return 4;
        }

        /// <summary>
        /// The name of the other party of a bank transaction, found from its Referral_Id by its
        /// Referral_Type. An unlisted type yields an empty string.
        /// </summary>
        public string Get_Transaction_Payee(Guid Referral_Id, int Referral_Type)
        {
            string Result = "";

            switch (Referral_Type)
            {
                case Cyrofen.Backend.JournalType.AP_Payment:
                    Result = new objAPPayment().getSupplierNamefromAPPaymentID(Referral_Id);
                    break;
                case 3: // AR_Payment, referring to the paid invoice
                case 4: // Invoice
                    DataTable dtInvoice = new objInvoice().getInvoiceInformation(Referral_Id);
                    if (dtInvoice.Rows.Count > 0)
                        Result = dtInvoice.Rows[0]["Company_Name"].ToString();
                    break;
                case 5: // AR_Payment
                case 8: // Customer_Deposit
                    Result = new objCustomer().Load_Customer(Referral_Id).Company_Name;
                    break;
                case 7: // SalesTaxPayment
                    DataTable dtAgency = new objSalesTaxAgency().getAgencyById(Referral_Id);
                    if (dtAgency.Rows.Count > 0)
                        Result = dtAgency.Rows[0]["Agency_Name"].ToString();
                    break;
                case 9: // Supplier_Deposit
                    Result = new objSupplier().Load_Supplier(Referral_Id).Name;
                    break;
            }

            return Result;
        }
    }
}
