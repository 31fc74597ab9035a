/*
 * Represents one row of tbl_Invoice_Payments and provides the queries that insert, read and update
 * such rows. Every method builds a new Database.Database and a SqlCeCommand whose named parameters
 * match the SQL text. It then hands both to SQL_SELECT, SQL_INSERT or SQL_UPDATE, or to
 * Sql_SelectSingleResult for the maximum. The insert and the update catch every exception and
 * return 1 or -1, and getPaymentIdNumber returns 0 on failure; the DataTable readers let
 * exceptions propagate. Two readers filter by the static objCompany.Company_Id_Number, so that
 * value must be set before they run.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using Cyrofen.Backend.Database;
using System.Web.Services;
using System.Deployment.Application;
using System.Windows.Forms;
using Cyrofen.Backend.General;

namespace Cyrofen.Backend.Objects
{
    class objInvoicePayment
    {
        /// <summary>
        /// Each field backs one property below and matches, by name, a column bound in
        /// InsertInvoicePayment.
        /// </summary>
        Guid _Invoice_Payment_Id_Number;
        Guid _Invoice_Id_Number;
        decimal _Amount;
        bool _Paid_In_Full;
        String _Memo;
        int _Method;
        String _Reference;
        int _Payment_Number;
        DateTime _CreationDate;
        DateTime _ModifiedDate;
        Guid _User_Id_Number;

        #region Input/Output

        public Guid Invoice_Payment_Id_Number { get { return _Invoice_Payment_Id_Number; } set { _Invoice_Payment_Id_Number = value; } }
        public Guid Invoice_Id_Number { get { return _Invoice_Id_Number; } set { _Invoice_Id_Number = value; } }
        public decimal Amount { get { return _Amount; } set { _Amount = value; } }
        public bool Paid_In_Full { get { return _Paid_In_Full; } set { _Paid_In_Full = value; } }
        public String Memo { get { return _Memo; } set { _Memo = value; } }
        public int Method { get { return _Method; } set { _Method = value; } }
        public String Reference { get { return _Reference; } set { _Reference = value; } }
        public int Payment_Number { get { return _Payment_Number; } set { _Payment_Number = value; } }
        public DateTime CreationDate { get { return _CreationDate; } set { _CreationDate = value; } }
        public DateTime ModifiedDate { get { return _ModifiedDate; } set { _ModifiedDate = value; } }
        public Guid User_Id_Number { get { return _User_Id_Number; } set { _User_Id_Number = value; } }
        #endregion

        /// <summary>
        /// Returns the highest payment number in the table
        ///  </summary>
        /// <returns>
        /// int
        /// </returns> 
        public int getPaymentIdNumber()
        {
            // Starts at 0, so the failure path returns 0, which callers cannot tell apart from a
            // real maximum of 0.
            Int32 OutputNumber = 0;
            // Constructed outside the try, so a failure here propagates instead of returning 0.
            Database.Database Data = new Database.Database();
            try
            {

                String S = "";
                // S starts empty, so the compound assignment leaves S equal to just the query
                // text; the same pattern recurs in the methods below.
                S = S += "SELECT MAX(Payment_Number) AS Invoice_Id_Number " +
                "FROM tbl_Invoice_Payments";

                // Returns the largest Payment_Number across all invoices, not per invoice, because
                // the query has no WHERE clause.
                OutputNumber = Data.Sql_SelectSingleResult(S);
                return OutputNumber;

            }
            catch (Exception Ex)
            {


            }
            return OutputNumber; // An error occurred.

        }

        /// <summary>
        /// Writes one payment row from the given object and returns 1, or -1 if anything inside the
        /// try throws; the exception itself is discarded. Payment_Number, the ids and both dates
        /// are stored exactly as the caller set them, and none is generated here.
        /// </summary>
        public int InsertInvoicePayment(objInvoicePayment Payment)
        {
            Database.Database Data = new Database.Database();

            try
            {
                Validation CleanData = new Validation();
                // Payment is replaced by whatever CleanDataForSQL returns. If that is not an
                // objInvoicePayment, the cast throws and the method returns -1 without inserting.
                Payment = (objInvoicePayment)CleanData.CleanDataForSQL(Payment);

                string SQL = String.Empty;
                SQL = "INSERT INTO tbl_Invoice_Payments (Invoice_Payment_Id_Number, Invoice_Id_Number, Amount, Paid_In_Full, Memo, Method, Reference, Payment_Number, CreationDate, ModifiedDate, User_Id_Number ) Values (@Invoice_Payment_Id_Number, @Invoice_Id_Number, @Amount, @Paid_In_Full, @Memo, @Method, @Reference, @Payment_Number, @CreationDate, @ModifiedDate, @User_Id_Number );";
                // The command is created without text or a connection; only its parameters are
                // filled here, and the SQL string goes to SQL_INSERT alongside it.
                SqlCeCommand cmd = new SqlCeCommand();

                cmd.Parameters.Add(new SqlCeParameter("@Invoice_Payment_Id_Number", SqlDbType.UniqueIdentifier)).Value = Payment.Invoice_Payment_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value =Payment.Invoice_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Amount", SqlDbType.Money)).Value = Payment.Amount;
                cmd.Parameters.Add(new SqlCeParameter("@Paid_In_Full", SqlDbType.Bit)).Value =Payment.Paid_In_Full;
                cmd.Parameters.Add(new SqlCeParameter("@Memo", SqlDbType.NVarChar)).Value =Payment.Memo;
                cmd.Parameters.Add(new SqlCeParameter("@Method", SqlDbType.NVarChar)).Value =Payment.Method;
                cmd.Parameters.Add(new SqlCeParameter("@Reference", SqlDbType.NVarChar)).Value =Payment.Reference;
                cmd.Parameters.Add(new SqlCeParameter("@Payment_Number", SqlDbType.Int)).Value =Payment.Payment_Number;
                cmd.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value =Payment.CreationDate;
                cmd.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value =Payment.ModifiedDate;
                cmd.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value =Payment.User_Id_Number;

                Data.SQL_INSERT(SQL, cmd);
                // Reached only when SQL_INSERT returns without throwing.
                return 1;
            }
            catch (Exception Ex)
            {
                return -1; // An error occurred.
            }
        }

        /// <summary>
        /// Returns the payments of one invoice, with only the id, number, amount and paid-flag
        /// columns. Unlike the insert, errors here are not caught.
        /// </summary>
        public DataTable getInvoicePaymentInformation(Guid invoiceID)
        {
            Database.Database Data = new Database.Database();

            String S = "";

            S = S += "SELECT Invoice_Payment_Id_Number, Payment_Number, Invoice_Id_Number, Amount, Paid_In_Full FROM tbl_Invoice_Payments WHERE Invoice_Id_Number=@Invoice_Id_Number";



            SqlCeCommand cmd = new SqlCeCommand();

            cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value = invoiceID;

            return Data.SQL_SELECT(S, cmd);
        }

        /// <summary>
        /// Looks up payments by Payment_Number and attaches the contact and billing address fields
        /// of the customer behind each payment's invoice and job. The inner joins drop any payment
        /// whose invoice, job or customer row is missing, so an orphaned payment yields an empty
        /// table.
        /// </summary>
        public DataTable getInvoicePaymentInformationByPaymentNumber(int PaymentNumber)
        {
            Database.Database Data = new Database.Database();

            String S = "";

            S = S += "SELECT TC.Office_Fax, TC.Email, TC.Address, TC.City, TC.State, TC.Zip, TC.Billing_Address, TC.Billing_City, TC.Billing_State, TC.Billing_Zip, TIP.Invoice_Payment_Id_Number, TIP.Payment_Number, TIP.Invoice_Id_Number, TIP.Amount, TIP.Paid_In_Full FROM tbl_Invoice_Payments AS TIP INNER JOIN " +
            "tbl_Invoice AS TI ON TIP.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN " +
            "tbl_Job AS TJ ON TI.Job_Id_Number = TJ.Job_Id_Number INNER JOIN " +
            "tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number WHERE Payment_Number=@Payment_Number";



            SqlCeCommand cmd = new SqlCeCommand();

            cmd.Parameters.Add(new SqlCeParameter("@Payment_Number", SqlDbType.Int)).Value = PaymentNumber;

            return Data.SQL_SELECT(S, cmd);
        }

        /// <summary>
        /// Lists payments for every customer of the company held in objCompany.Company_Id_Number,
        /// with company, job and invoice details. No ORDER BY is given, so row order is left to the
        /// database.
        /// </summary>
        public DataTable getInvoicesPaymentInformationDetailed()
        {
            Database.Database Data = new Database.Database();

            String S = "";

            S = S += "SELECT TC.Company_Name, TC.Company_Id_Number, TJ.JobName, TI.Invoice_Id_Number, TI.Invoice_Number, TIP.Invoice_Payment_Id_Number, TIP.Payment_Number, TIP.Amount, TIP.Paid_In_Full, TIP.Memo, TIP.Method, TIP.Reference, TIP.CreationDate FROM tbl_Invoice_Payments AS TIP INNER JOIN " +
            "tbl_Invoice AS TI ON TIP.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN " +
            "tbl_Job AS TJ ON TI.Job_Id_Number = TJ.Job_Id_Number INNER JOIN " +
            "tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number WHERE TC.Company_Id_Number=@Company_Id_Number";



            SqlCeCommand cmd = new SqlCeCommand();

            cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

            return Data.SQL_SELECT(S, cmd);
        }

        /// <summary>
        /// Narrows the detailed listing to one customer within the current company and adds the
        /// invoice Total and Tax, with the newest payment first. A customer belonging to another
        /// company returns no rows, because both conditions must hold.
        /// </summary>
        public DataTable getInvoicesPaymentInformationDetailedByCustomer(Guid Customer_Id_Number)
        {
            Database.Database Data = new Database.Database();

            String S = "";

            S = S += "SELECT TC.Company_Name, TC.Company_Id_Number, TC.Customer_Id_Number, TJ.JobName, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Total, TI.Tax, TIP.Invoice_Payment_Id_Number, TIP.Payment_Number, TIP.Amount, TIP.Paid_In_Full, TIP.Memo, TIP.Method, TIP.Reference, TIP.CreationDate FROM tbl_Invoice_Payments AS TIP INNER JOIN " +
            "tbl_Invoice AS TI ON TIP.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN " +
            "tbl_Job AS TJ ON TI.Job_Id_Number = TJ.Job_Id_Number INNER JOIN " +
            "tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number WHERE TC.Company_Id_Number=@Company_Id_Number AND TC.Customer_Id_Number=@Customer_Id_Number ORDER BY TIP.CreationDate DESC";



            SqlCeCommand cmd = new SqlCeCommand();

            cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            cmd.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Id_Number;

            return Data.SQL_SELECT(S, cmd);
        }

        /// <summary>
        /// Joins payments to invoices only, so it needs no job or customer row and applies no
        /// company filter. Every payment on any invoice of the job is returned.
        /// </summary>
        public DataTable getInvoicesPaymentByJob(Guid inJob_Id)
        {
            Database.Database Data = new Database.Database();

            String S = "";

            S = S += "SELECT TIP.Invoice_Payment_Id_Number, TIP.Payment_Number, TIP.Invoice_Id_Number, TIP.Amount, TIP.Paid_In_Full, TIP.Memo, TIP.CreationDate, TI.Job_Id_Number, TI.Invoice_Number FROM tbl_Invoice_Payments AS TIP INNER JOIN " +
            "tbl_Invoice AS TI ON TIP.Invoice_Id_Number = TI.Invoice_Id_Number WHERE TI.Job_Id_Number=@Job_Id_Number";



            SqlCeCommand cmd = new SqlCeCommand();

            cmd.Parameters.Add(new SqlCeParameter("@Job_Id_Number", SqlDbType.UniqueIdentifier)).Value = inJob_Id;

            return Data.SQL_SELECT(S, cmd);
        }

        /// <summary>
        /// Uses the same chain of joins as the detailed readers but filters by customer alone,
        /// without the company condition.
        /// </summary>
        public DataTable getInvoicesPaymentByCustomer(Guid Customer_Id_Number)
        {
            Database.Database Data = new Database.Database();

            String S = "";

            S = S += "SELECT TIP.Invoice_Payment_Id_Number, TIP.Payment_Number, TIP.Invoice_Id_Number, TIP.Amount, TIP.Paid_In_Full, TIP.Memo, TIP.CreationDate, TI.Job_Id_Number, TI.Invoice_Number, TC.Customer_Id_Number FROM tbl_Invoice_Payments AS TIP INNER JOIN " +
            "tbl_Invoice AS TI ON TIP.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN " +
            "tbl_Job AS TJ ON TI.Job_Id_Number = TJ.Job_Id_Number INNER JOIN " +
            "tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number WHERE TC.Customer_Id_Number=@Customer_Id_Number";



            SqlCeCommand cmd = new SqlCeCommand();

            cmd.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Id_Number;

            return Data.SQL_SELECT(S, cmd);
        }



        /// <summary>
        /// Marks every payment row of the invoice as paid in full, not a single payment, stamping
        /// each with the current local time and the current user's id. Returns 1 whenever
        /// SQL_UPDATE does not throw, even if no row matched InvoiceID, and -1 after any exception.
        /// </summary>
        public int updatePaidInFullStatus(Guid InvoiceID)
        {
            try
            {
                Database.Database Data = new Database.Database();
                String S = "";

                S = S += "UPDATE tbl_Invoice_Payments SET Paid_In_Full=@PaidinFull, ModifiedDate=@ModifiedDate, User_Id_Number=@UserIdNumber WHERE Invoice_Id_Number=@InvoiceIdNumber;";

                SqlCeCommand cmd = new SqlCeCommand();

                cmd.Parameters.Add(new SqlCeParameter("@PaidinFull", SqlDbType.Int)).Value = 1;
                cmd.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = DateTime.Now;
                // The user id is read from Current_User at the moment the update runs.
                cmd.Parameters.Add(new SqlCeParameter("@UserIdNumber", SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@InvoiceIdNumber", SqlDbType.UniqueIdentifier)).Value = InvoiceID;


                Data.SQL_UPDATE(S, cmd);
                return 1;
            }
            catch (Exception Ex)
            {
            }
            return -1; // An error occurred.
        }
    }
}
