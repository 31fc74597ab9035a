/*
 * Stores one tbl_Sales_Tax_Invoice row and reads and writes that table. Each method creates its
 * own Database instance and builds a parameterized SQL string. It also builds an SqlCeCommand that
 * carries only the parameters, then passes both to SQL_INSERT, SQL_UPDATE or SQL_SELECT. Status is
 * a plain int column, and the three status methods write the fixed codes 3, 7 and 1. Two of them
 * target one row by its own Guid, and the third targets every row of an invoice. The agency query
 * also filters on objCompany.Company_Id_Number, so its result depends on what that member holds
 * when it is called.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using Cyrofen.Backend.Database;

namespace Cyrofen.Backend.Objects
{
   internal class objSalesTaxInvoice
    {
       #region SalesTaxInvoice Fields

       private Guid _Sales_Tax_Invoice_Id_Number;

       private Guid _Invoice_Id_Number;

       private DateTime _Date;

       /// <summary>
       /// Codes written by this class are 1, 3 and 7; 7 is the value UpdateTaxInvoicePartialPayment
       /// stores.
       /// </summary>
       private int _Status;

       /// <summary>
       /// getAllTaxInvoicesByAgency reaches the agency through this value, via
       /// tbl_Sales_Tax_Code_Groups and tbl_Sales_Tax_Code.
       /// </summary>
       private Guid _Sales_Tax_Group_Id_Number;

       #endregion

       #region SalesTaxInvoice Properties

       public Guid Sales_Tax_Invoice_Id_Number
       {
           get { return _Sales_Tax_Invoice_Id_Number; }
           set { _Sales_Tax_Invoice_Id_Number = value; }
       }

       public Guid Invoice_Id_Number
       {
           get { return _Invoice_Id_Number; }
           set { _Invoice_Id_Number = value; }
       }

       public DateTime Date
       {
           get { return _Date; }
           set { _Date = value; }
       }

       public int Status
       {
           get { return _Status; }
           set { _Status = value; }
       }

       public Guid Sales_Tax_Group_Id_Number
       {
           get { return _Sales_Tax_Group_Id_Number; }
           set { _Sales_Tax_Group_Id_Number = value; }
       }



       #endregion

       #region SalesTaxInvoice Methods

       /// <summary>
       /// Writes the fields of the TaxInvoice argument, not of this instance. No id is generated
       /// here, so the caller must set Sales_Tax_Invoice_Id_Number first. Returns 1 once SQL_INSERT
       /// returns without throwing. On any exception it shows the message in a message box and
       /// returns -1.
       /// </summary>
       public int InsertTaxInvoiceInfo(objSalesTaxInvoice TaxInvoice)
       {

           Database.Database DB = new Database.Database();
           try
           {

               string sCMD = string.Empty;
               sCMD = "INSERT INTO tbl_Sales_Tax_Invoice " +
                       "(Sales_Tax_Invoice_Id_Number, Invoice_Id_Number, Date, Status, Sales_Tax_Group_Id_Number ) " +
                       "Values " +
                       "(@Sales_Tax_Invoice_Id_Number, @Invoice_Id_Number, @Date, @Status, @Sales_Tax_Group_Id_Number );";

               // The command gets no text or connection here; the SQL string travels separately to
               // the Database helper, which presumably attaches it.
               SqlCeCommand cmd = new SqlCeCommand();
               cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = TaxInvoice.Sales_Tax_Invoice_Id_Number;
               cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = TaxInvoice.Invoice_Id_Number;
               cmd.Parameters.Add(new SqlCeParameter("@Date", System.Data.SqlDbType.DateTime)).Value = TaxInvoice.Date;
               cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = TaxInvoice.Status;
               cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Group_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = TaxInvoice.Sales_Tax_Group_Id_Number;

               DB.SQL_INSERT(sCMD, cmd);

               return 1;
           }
           catch (Exception eX)
           {
               System.Windows.Forms.MessageBox.Show("Er: " + eX.Message);
               return -1;
           }

       }

       /// <summary>
       /// Updates every column except the key. The row is chosen by TaxInvoiceID, not by
       /// TaxInvoice.Sales_Tax_Invoice_Id_Number, so the two can differ. Unlike the insert,
       /// failures are swallowed silently and reported only as 0.
       /// </summary>
       public int UpdateTaxInvoiceInfo(objSalesTaxInvoice TaxInvoice, Guid TaxInvoiceID)
       {
           Database.Database DB = new Database.Database();
           try
           {
               Backend.General.Validation Val = new Backend.General.Validation();
               // The result is cast back to objSalesTaxInvoice; if CleanDataForSQL returned
               // another type, the InvalidCastException is caught and the method returns 0.
               TaxInvoice = (objSalesTaxInvoice)Val.CleanDataForSQL(TaxInvoice);

               string sCmd = "";

               sCmd = sCmd + "UPDATE tbl_Sales_Tax_Invoice " +
                             "SET Invoice_Id_Number=@Invoice_Id_Number,Date=@Date,Status=@Status,Sales_Tax_Group_Id_Number=@Sales_Tax_Group_Id_Number " +
                             "WHERE Sales_Tax_Invoice_Id_Number=@TaxInvoiceID;";

               SqlCeCommand cmd = new SqlCeCommand();
               cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = TaxInvoice.Invoice_Id_Number;
               cmd.Parameters.Add(new SqlCeParameter("@Date", System.Data.SqlDbType.DateTime)).Value = TaxInvoice.Date;
               cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = TaxInvoice.Status;
               cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Group_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = TaxInvoice.Sales_Tax_Group_Id_Number;
               cmd.Parameters.Add(new SqlCeParameter("@TaxInvoiceID", System.Data.SqlDbType.UniqueIdentifier)).Value = TaxInvoiceID;

               DB.SQL_UPDATE(sCmd, cmd);

               return 1;
           }
           catch
           {
               return 0;
           }
       }

       /// <summary>
       /// Has no try block, so any exception from SQL_UPDATE reaches the caller. Matches one row by
       /// the tax invoice's own id.
       /// </summary>
       public void UpdateTaxInvoicePaid(Guid SalesTaxInvoiceId)
       {
           Database.Database DB = new Database.Database();
           string sCmd = "";
           sCmd = sCmd + "UPDATE tbl_Sales_Tax_Invoice SET Status=@Status " +
                         " WHERE Sales_Tax_Invoice_Id_Number=@Sales_Tax_Invoice_Id_Number;";

           SqlCeCommand cmd = new SqlCeCommand();
           //Status = 3 means Paid
           cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 3;
           cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = SalesTaxInvoiceId;

           DB.SQL_UPDATE(sCmd, cmd);
       }

       /// <summary>
       /// Same statement as UpdateTaxInvoicePaid, but it writes status 7.
       /// </summary>
       public void UpdateTaxInvoicePartialPayment(Guid SalesTaxInvoiceId)
       {
           Database.Database DB = new Database.Database();
           string sCmd = "";
           sCmd = sCmd + "UPDATE tbl_Sales_Tax_Invoice SET Status=@Status " +
                         " WHERE Sales_Tax_Invoice_Id_Number=@Sales_Tax_Invoice_Id_Number;";

           SqlCeCommand cmd = new SqlCeCommand();
           cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 7;
           cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = SalesTaxInvoiceId;

           DB.SQL_UPDATE(sCmd, cmd);
       }

       /// <summary>
       /// Matches on Invoice_Id_Number rather than the tax invoice key. Every tax invoice row
       /// linked to that invoice is reset to 1, which may be several rows or none.
       /// </summary>
       public void UpdateTaxInvoiceUnpaid(Guid InvoiceID)
       {
           Database.Database DB = new Database.Database();
           string sCmd = "";
           sCmd = sCmd + "UPDATE tbl_Sales_Tax_Invoice SET Status=@Status " +
                         " WHERE Invoice_Id_Number=@Invoice_Id_Number;";

           SqlCeCommand cmd = new SqlCeCommand();
           //Status = 1 means Unpaid
           cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 1;
           cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = InvoiceID;

           DB.SQL_UPDATE(sCmd, cmd);
       }

       /// <summary>
       /// The joins run in two directions from the group table. One path goes tax code, then code
       /// group, then agency. The other goes group, then tax invoice, then invoice, then job, then
       /// customer, which yields the owning company. GROUP BY collapses duplicate join rows. For
       /// example, a group holding two codes from the same agency yields two joined rows per tax
       /// invoice, and grouping folds them into one. The HAVING filters work here only because
       /// every filtered column also appears in the GROUP BY list.
       /// </summary>
       public DataTable getAllTaxInvoicesByAgency(Guid Sales_Tax_Agency_Id_Number)
       {
           Database.Database DB = new Database.Database();
           string sCmd = "";

           sCmd = sCmd + "SELECT TSTI.Invoice_Id_Number, TSTI.Date, TSTI.Status, TSTI.Sales_Tax_Invoice_Id_Number, TI.Tax," +
                            " TI.Invoice_Number, TC.Company_Id_Number" +
                         " FROM tbl_Sales_Tax_Code AS TSTC " +
                           "INNER JOIN tbl_Sales_Tax_Code_Groups AS TSTCG ON TSTC.Sales_Tax_Code_Id_Number = TSTCG.Sales_Tax_Code_Id_Number " +
                           "INNER JOIN tbl_Sales_Tax_Agency AS TSTA ON TSTC.Sales_Tax_Agency_Id_Number = TSTA.Sales_Tax_Agency_Id_Number " +
                           "INNER JOIN tbl_Sales_Tax_Invoice AS TSTI ON TSTCG.Sales_Tax_Group_Id_Number = TSTI.Sales_Tax_Group_Id_Number " +
                           "INNER JOIN tbl_Invoice AS TI ON TSTI.Invoice_Id_Number = TI.Invoice_Id_Number " +
                           "INNER JOIN tbl_Job AS TJ ON TI.Job_Id_Number = TJ.Job_Id_Number " +  
                           "INNER JOIN tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number" +
                         " GROUP BY TSTI.Invoice_Id_Number, TSTI.Status, TSTI.Date, TSTI.Sales_Tax_Invoice_Id_Number, TI.Tax," +
                           " TSTA.Sales_Tax_Agency_Id_Number, TC.Company_Id_Number, TI.Invoice_Number, TI.Status" +
                         " HAVING (TSTA.Sales_Tax_Agency_Id_Number=@Sales_Tax_Agency_Id_Number AND " +
                           "TC.Company_Id_Number=@Company_Id_Number" +
                           " AND TI.Status <> @Status)";

           SqlCeCommand cmd = new SqlCeCommand();
           cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Agency_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Sales_Tax_Agency_Id_Number;
           // Taken from objCompany at call time, so the result changes with whatever company that
           // member holds.
           cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
           // This compares TI.Status, the parent invoice's status, not the tax invoice's own
           // Status. Tax invoices whose invoice is voided are dropped whatever their own code.
           cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = (int)InvoiceStatus.Voided;

           // Returns one row per tax invoice with these columns: invoice id, date, status, tax
           // invoice id, invoice tax, invoice number and company id.
           return DB.SQL_SELECT(sCmd, cmd);

       }

       #endregion
   }
}
