namespace Cyrofen.Backend
{
    /// <summary>
    /// Status and term codes stored in the tables. The invoice, supplier invoice, payment and
    /// credit codes share General_Functions.getStatusName's switch, so they are all distinct.
    /// New invoice 1, voided 2, paid 3, credit invoice 4, partly paid 9, unused credit 10.
    /// </summary>
    enum InvoiceStatus { Unpaid = 1, Voided = 2, Paid = 3, Credit = 4, PartialPaid = 9 }

    enum SupplierInvoiceStatus { Unpaid = 5, Paid = 6, PartialPayment = 7 }

    enum CreditStatus { Unknown = 10, PartialPayment = 11, Full = 12, Voided = 13 }

    enum PaymentStatus { Deposited = 14, PartialPayment = 15 }

    /// <summary>
    /// Customer and supplier Billing_Terms codes. Both enums read the same column, so the terms
    /// they share have the same code.
    /// </summary>
    enum BillingTerm { DueOnReceipt = 0, Net10 = 1, Net20 = 2, Net30 = 3, Net60 = 4 }

    enum BillingTerms { DueReceipt = 0, Net10 = 1, Net30 = 3, Net60 = 4, Net90 = 5 }

    enum CompanyStatus { Active = 0, Inactive = 1, Closed = 2 }

    enum AccountType { BankAccount = 0, Income = 1, Expense = 2, CreditAccount = 3, Payroll = 4 }

    enum HoursStatus { Not_Invoiced = 0, Invoiced = 1 }

    class Enums
    {
        public enum clsSupplierCreditStatus { PartiallyUsed = (int)CreditStatus.PartialPayment, FullyUsed = (int)CreditStatus.Full, VoidCredit = (int)CreditStatus.Voided }
    }

    /// <summary>
    /// Referral_Type codes of tbl_Account_Transaction, passed as Int32.
    /// </summary>
    class JournalType
    {
        public const int AP_Payment = 2;
    }
}

namespace Cyrofen.Backend.Extensible
{
    class StatusTypes
    {
        public enum Status { Credit_Amount_Partial = (int)CreditStatus.PartialPayment, Credit_Amount_Used = (int)CreditStatus.Full, Credit_Amount_Void = (int)CreditStatus.Voided }
    }
}
