/*
 * Maps one row of tbl_Billable_Hours to properties and reads and writes that table through the
 * project's Database helper. Each method builds its own Database object and a SqlCeCommand holding
 * typed named parameters, then passes the SQL text and the command together to SQL_INSERT,
 * SQL_SELECT, SQL_UPDATE or SQL_DELETE. Reads return the helper's DataTable, in some cases joined
 * with job, customer and employee tables. Insert and both updates catch any exception, report it
 * through objError and ErrorManager and return 1 or -1; the reads and the delete let exceptions
 * reach the caller. An item is first tied to an invoice through UpdatebillableItem, and only then
 * can UpdatebillableItemByInvoiceID change its status by that invoice id.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

using Cyrofen.Helpers.Help.MessageSystem;
using Cyrofen.Helpers.Help;
using Cyrofen.Backend.Database;
using Cyrofen.Backend.General;

namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// The data methods never read this instance's fields: they work only from their arguments, so
    /// an empty instance is enough to call them.
    /// </summary>
    class objBillableHours
    {
        /// <summary>
        /// Primary key of the row; InsertBillableHours writes whatever the caller set, and
        /// UpdatebillableItem locates a single item by it.
        /// </summary>
        private Guid _Billable_Hours_Id_Number;
        public Guid Billable_Hours_Id_Number
        {
            get { return _Billable_Hours_Id_Number; }
            set { _Billable_Hours_Id_Number = value; }
        }

        /// <summary>
        /// Links the item to an employee job hours record; the detailed read and the delete filter
        /// on it, and the employee-info queries join through it.
        /// </summary>
        private Guid _Employee_Job_Hours_Id_Number;
        public Guid Employee_Job_Hours_Id_Number
        {
            get { return _Employee_Job_Hours_Id_Number; }
            set { _Employee_Job_Hours_Id_Number = value; }
        }

        /// <summary>
        /// Written by the insert, but no query in this class filters on it; the invoice an item is
        /// billed to is held separately in BilledInvoice.
        /// </summary>
        private Guid _Invoice_Id_Number;
        public Guid Invoice_Id_Number
        {
            get { return _Invoice_Id_Number; }
            set { _Invoice_Id_Number = value; }
        }

        /// <summary>
        /// Joined to tbl_Job in the detailed and customer queries, and the filter key of the two
        /// job queries.
        /// </summary>
        private Guid _Job_Id_Number;
        public Guid Job_Id_Number
        {
            get { return _Job_Id_Number; }
            set { _Job_Id_Number = value; }
        }

        private String _Item_Name;
        public String Item_Name
        {
            get { return _Item_Name; }
            set { _Item_Name = value; }
        }

        private String _Reference_Number;
        public String Reference_Number
        {
            get { return _Reference_Number; }
            set { _Reference_Number = value; }
        }

        /// <summary>
        /// Sent as Decimal on insert, like GP_Percentage, while Price, Cost and Tax are sent as
        /// Money.
        /// </summary>
        private Decimal _Quantity;
        public Decimal Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }

        private Decimal _GP_Percentage;
        public Decimal GP_Percentage
        {
            get { return _GP_Percentage; }
            set { _GP_Percentage = value; }
        }

        private Decimal _Price;
        public Decimal Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        private Decimal _Cost;
        public Decimal Cost
        {
            get { return _Cost; }
            set { _Cost = value; }
        }

        private Decimal _Tax;
        public Decimal Tax
        {
            get { return _Tax; }
            set { _Tax = value; }
        }

        /// <summary>
        /// Held as Int32 but inserted through a TinyInt parameter, so a stored value must lie
        /// between 0 and 255; getAllBillableHoursbyJob returns only rows where it is 1.
        /// </summary>
        private Int32 _Billable;
        public Int32 Billable
        {
            get { return _Billable; }
            set { _Billable = value; }
        }

        /// <summary>
        /// getAllBillableHoursbyJob returns only rows where this is 0; both update methods
        /// overwrite it with their Status argument.
        /// </summary>
        private Int32 _Status;
        public Int32 Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private DateTime _CreationDate;
        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }

        /// <summary>
        /// Both update methods overwrite this column with DateTime.Now, whatever the caller set
        /// when inserting.
        /// </summary>
        private DateTime _ModifiedDate;
        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; }
        }

        /// <summary>
        /// Both update methods replace this column with Current_User.User_Id_Number, so it holds
        /// the last user who changed the row.
        /// </summary>
        private Guid _User_Id_Number;
        public Guid User_Id_Number
        {
            get { return _User_Id_Number; }
            set { _User_Id_Number = value; }
        }

        /// <summary>
        /// Missing from the insert's column list; only UpdatebillableItem writes it, and
        /// UpdatebillableItemByInvoiceID matches rows on it.
        /// </summary>
        private Guid _BilledInvoice;
        public Guid BilledInvoice
        {
            get { return _BilledInvoice; }
            set { _BilledInvoice = value; }
        }

        #region BACKEND FUNCTIONS

        /// <summary>
        /// Inserts the object passed in, not this instance, writing 16 columns. It returns 1 once
        /// SQL_INSERT returns without throwing, and -1 after any exception inside the try has been
        /// shown to the user.
        /// </summary>
        public Int32 InsertBillableHours(objBillableHours oBillableHours)
        {
            Validation oValidation = new Validation();
            // The argument is replaced with whatever CleanDataForSQL returns, so every parameter
            // below reads the cleaned copy. This line runs before the try, so an exception here,
            // including a failed cast, reaches the caller instead of the error dialog.
            oBillableHours = (objBillableHours)oValidation.CleanDataForSQL(oBillableHours);
            Database.Database database = new Database.Database();

            try
            {
                String SQL = String.Empty;
                // Each @name in the value list must match a parameter added below, and the value
                // list must follow the same column order as the list before it.
                SQL = "INSERT INTO tbl_Billable_Hours (" +
                                               "Billable_Hours_Id_Number, " +
                                               "Employee_Job_Hours_Id_Number, " +
                                               "Invoice_Id_Number, " +
                                               "Job_Id_Number, " +
                                               "Item_Name, " +
                                               "Reference_Number, " +
                                               "Quantity, " +
                                               "GP_Percentage, " +
                                               "Price, " +
                                               "Cost, " +
                                               "Tax, " +
                                               "Billable, " +
                                               "Status, " +
                                               "CreationDate, " +
                                               "ModifiedDate, " +
                                               "User_Id_Number " +
                                      ") Values (" +
                                               "@Billable_Hours_Id_Number, " +
                                               "@Employee_Job_Hours_Id_Number, " +
                                               "@Invoice_Id_Number, " +
                                               "@Job_Id_Number, " +
                                               "@Item_Name, " +
                                               "@Reference_Number, " +
                                               "@Quantity, " +
                                               "@GP_Percentage, " +
                                               "@Price, " +
                                               "@Cost, " +
                                               "@Tax, " +
                                               "@Billable, " +
                                               "@Status, " +
                                               "@CreationDate, " +
                                               "@ModifiedDate, " +
                                               "@User_Id_Number " +
                                      ");";

                // The command carries only the parameters; the SQL text reaches SQL_INSERT as its
                // own argument.
                SqlCeCommand objCommand = new SqlCeCommand();
                objCommand.Parameters.Add(new SqlCeParameter("@Billable_Hours_Id_Number", SqlDbType.UniqueIdentifier)).Value = oBillableHours.Billable_Hours_Id_Number;
                objCommand.Parameters.Add(new SqlCeParameter("@Employee_Job_Hours_Id_Number", SqlDbType.UniqueIdentifier)).Value = oBillableHours.Employee_Job_Hours_Id_Number;
                objCommand.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value = oBillableHours.Invoice_Id_Number;
                objCommand.Parameters.Add(new SqlCeParameter("@Job_Id_Number", SqlDbType.UniqueIdentifier)).Value = oBillableHours.Job_Id_Number;
                objCommand.Parameters.Add(new SqlCeParameter("@Item_Name", SqlDbType.NVarChar)).Value = oBillableHours.Item_Name;
                objCommand.Parameters.Add(new SqlCeParameter("@Reference_Number", SqlDbType.NVarChar)).Value = oBillableHours.Reference_Number;
                objCommand.Parameters.Add(new SqlCeParameter("@Quantity", SqlDbType.Decimal)).Value = oBillableHours.Quantity;
                objCommand.Parameters.Add(new SqlCeParameter("@GP_Percentage", SqlDbType.Decimal)).Value = oBillableHours.GP_Percentage;
                objCommand.Parameters.Add(new SqlCeParameter("@Price", SqlDbType.Money)).Value = oBillableHours.Price;
                objCommand.Parameters.Add(new SqlCeParameter("@Cost", SqlDbType.Money)).Value = oBillableHours.Cost;
                objCommand.Parameters.Add(new SqlCeParameter("@Tax", SqlDbType.Money)).Value = oBillableHours.Tax;
                // Int32 into a TinyInt parameter: with Billable at 1 the stored value is 1, while
                // a value above 255 cannot be stored.
                objCommand.Parameters.Add(new SqlCeParameter("@Billable", SqlDbType.TinyInt)).Value = oBillableHours.Billable;
                objCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = oBillableHours.Status;
                objCommand.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value = oBillableHours.CreationDate;
                objCommand.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = oBillableHours.ModifiedDate;
                objCommand.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = oBillableHours.User_Id_Number;

                database.SQL_INSERT(SQL, objCommand);

                // Success is reported without any row count.
                return 1;
            }
            catch (Exception ex)
            {
                // Collects the function name, exception message, source and stack trace plus a
                // screenshot, then displays the error, so callers see only the -1.
                objError oError = new objError();
                oError.Function = "InsertBillableHours() - objBillableHours.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "", false, false);

                return -1;
            }

        }

        /// <summary>
        /// Adds JobName and Company_Name through inner joins, so an item whose job is missing, or
        /// whose job has no matching customer, is left out. Dates, user and BilledInvoice are not
        /// selected.
        /// </summary>
        public DataTable getAllBillableHoursbyEmployeeJobHoursIdDetailed(Guid Employee_Job_Hours_Id)
        {
            Database.Database database = new Database.Database();
            String SQL = "";
            SQL += "SELECT TBH.Billable_Hours_Id_Number, " +
                                 "TBH.Employee_Job_Hours_Id_Number, " +
                                 "TBH.Invoice_Id_Number, " +
                                 "TBH.Job_Id_Number, " +
                                 "TBH.Item_Name, " +
                                 "TBH.Reference_Number, " +
                                 "TBH.Quantity, " +
                                 "TBH.GP_Percentage, " +
                                 "TBH.Price, " +
                                 "TBH.Cost, " +
                                 "TBH.Tax, " +
                                 "TBH.Billable, " +
                                 "TBH.Status, " +
                                 "TJ.JobName, " +
                                 "TC.Company_Name " +
                    "FROM tbl_Billable_Hours AS TBH " +
                    "INNER JOIN tbl_Job AS TJ ON TBH.Job_Id_Number = TJ.Job_Id_Number " +
                    "INNER JOIN tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number " +
                    "WHERE TBH.Employee_Job_Hours_Id_Number=@Employee_Job_Hours_Id_Number";

            SqlCeCommand objCommand = new SqlCeCommand();
            objCommand.Parameters.Add(new SqlCeParameter("@Employee_Job_Hours_Id_Number", SqlDbType.UniqueIdentifier)).Value = Employee_Job_Hours_Id;

            return database.SQL_SELECT(SQL, objCommand);

        }

        /// <summary>
        /// SELECT * returns every table column, including BilledInvoice, in the table's own order,
        /// not just the fields this class maps.
        /// </summary>
        public DataTable getAllBillableHoursbyJob(Guid Job_Id_Number)
        {
            Database.Database database = new Database.Database();
            String SQL = "";
            SQL += "SELECT * FROM tbl_Billable_Hours WHERE Job_Id_Number=@Job_Id_Number AND Status=@Status AND Billable=@Billable";
            SqlCeCommand objCommand = new SqlCeCommand();
            objCommand.Parameters.Add(new SqlCeParameter("@Job_Id_Number", SqlDbType.UniqueIdentifier)).Value = Job_Id_Number;
            //To calculate Revenue on Job based on if the item is to be included to Job Revenue
            objCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = 0;            
            // With Status fixed at 0 and Billable at 1, rows already given another status by the
            // update methods drop out of this result.
            objCommand.Parameters.Add(new SqlCeParameter("@Billable", SqlDbType.Int)).Value = 1;            
            return database.SQL_SELECT(SQL, objCommand);
        }

        /// <summary>
        /// Removes every billable row linked to the given employee job hours id, whether that is
        /// zero, one or many. There is no try, so a failure reaches the caller, and nothing is
        /// returned to confirm the delete.
        /// </summary>
        public void DeleteBillableHours(Guid EmployeeJobHoursId)
        {
            Database.Database database = new Database.Database();
            String SQL = "";
            SQL += "DELETE FROM tbl_Billable_Hours WHERE Employee_Job_Hours_Id_Number=@Employee_Job_Hours_Id_Number";
            SqlCeCommand objCommand = new SqlCeCommand();
            objCommand.Parameters.Add(new SqlCeParameter("@Employee_Job_Hours_Id_Number", SqlDbType.UniqueIdentifier)).Value = EmployeeJobHoursId;
            database.SQL_DELETE(SQL, objCommand);
        }

        /// <summary>
        /// Starts from tbl_Employee_Job_Hours and keeps only items whose employee job hours record
        /// and employee both exist. CreationDate comes from the employee job hours row, not from
        /// the billable item, and Full_Name joins first and last name with one space.
        /// </summary>
        public DataTable getAllBillableHoursbyJobWithEmployeeInfo(Guid Job_Id_Number)
        {
            Database.Database database = new Database.Database();
            String SQL = "";
            SQL += "SELECT TE.Legal_First_Name + ' ' + TE.Legal_Last_Name AS Full_Name, " +
                                "TEJH.CreationDate, " +
                                "TBH.Billable_Hours_Id_Number, " +
                                "TBH.Job_Id_Number, " +
                                "TBH.Item_Name, " +
                                "TBH.Quantity, " +
                                "TBH.Billable, " +
                                "TBH.Status " +
                    "FROM tbl_Employee_Job_Hours AS TEJH " +
                    "INNER JOIN tbl_Employee AS TE ON TEJH.Employee_Id_Number = TE.Employee_Id_Number " +
                    "INNER JOIN tbl_Billable_Hours AS TBH ON TEJH.Employee_Job_Hours_Id_Number = TBH.Employee_Job_Hours_Id_Number " +
                    "WHERE TBH.Job_Id_Number=@Job_Id_Number";

            SqlCeCommand objCommand = new SqlCeCommand();
            objCommand.Parameters.Add(new SqlCeParameter("@Job_Id_Number", SqlDbType.UniqueIdentifier)).Value = Job_Id_Number;

            return database.SQL_SELECT(SQL, objCommand);
        }

        //Gets billable hours by customer (for calculation of revenue)
        public DataTable getAllBillableHoursbyCustomerWithEmployeeInfo(Guid Customer_Id_Number)
        {
            // Chains five tables through inner joins, so an item appears only when its employee
            // job hours, employee, job and customer rows all exist. Unlike
            // getAllBillableHoursbyJob there is no Status or Billable filter: rows of every status
            // come back, with those two columns, for the caller to sort out.
            Database.Database database = new Database.Database();
            String SQL = "";
            SQL += "SELECT TC.Customer_Id_Number, TE.Legal_First_Name + ' ' + TE.Legal_Last_Name AS Full_Name, TEJH.CreationDate, TBH.Billable_Hours_Id_Number, TBH.Item_Name, " +
                   "TBH.Quantity, TBH.Billable, TBH.Status " +
                   "FROM tbl_Employee_Job_Hours AS TEJH " +
                   "INNER JOIN tbl_Employee AS TE ON TEJH.Employee_Id_Number = TE.Employee_Id_Number " +
                   "INNER JOIN tbl_Billable_Hours AS TBH ON TEJH.Employee_Job_Hours_Id_Number = TBH.Employee_Job_Hours_Id_Number " +
                   "INNER JOIN tbl_Job AS TJ ON TBH.Job_Id_Number = TJ.Job_Id_Number " +
                   "INNER JOIN tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number " +
                   "WHERE TC.Customer_Id_Number=@Customer_Id_Number";

            SqlCeCommand objCommand = new SqlCeCommand();
            objCommand.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Id_Number;

            return database.SQL_SELECT(SQL, objCommand);
        }

        /// <summary>
        /// Changes Status on one item, records the invoice it is billed to (BilledInvoice), and stamps
        /// it with the local time and the current user.
        /// Returns 1 when no exception occurred, even if no row matched the id. Returns -1 after
        /// the error has been shown.
        /// </summary>
        public Int32 UpdatebillableItem(Guid inBill_Hours_Id_Number, int Status, Guid BilledInvoice)
        {
            // The Database object and the command are built inside the try, so a failure while
            // building them is reported too and yields -1.
            try
            {
                Database.Database database = new Database.Database();
                String SQL = "";
                SQL += "UPDATE tbl_Billable_Hours SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number, BilledInvoice=@BilledInvoice WHERE Billable_Hours_Id_Number=@Billable_Hours_Id_Number";
                SqlCeCommand objCommand = new SqlCeCommand();
                objCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = Status;
                objCommand.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = DateTime.Now;
                objCommand.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                objCommand.Parameters.Add(new SqlCeParameter("@Billable_Hours_Id_Number", SqlDbType.UniqueIdentifier)).Value = inBill_Hours_Id_Number;
                // The only place BilledInvoice is written; UpdatebillableItemByInvoiceID relies on
                // the value set here to find the items of an invoice.
                objCommand.Parameters.Add(new SqlCeParameter("@BilledInvoice", SqlDbType.UniqueIdentifier)).Value = BilledInvoice;
                database.SQL_UPDATE(SQL, objCommand);

                return 1;
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                oError.Function = "UpdateBillableItem() - objBillableHours.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "", false, false);

                return -1;
            }

        }

        //Updates all billed items with the given Invoice ID
        public Int32 UpdatebillableItemByInvoiceID(Guid inBilledInvoice, int Status)
        {
            // One statement changes Status on every row whose BilledInvoice equals the argument,
            // so all items of an invoice move together; BilledInvoice itself is left as it was.
            try
            {
                Database.Database database = new Database.Database();
                String SQL = "";
                // Unlike UpdatebillableItem, this statement does not touch BilledInvoice, so the
                // rows stay linked to the same invoice after their status changes.
                SQL += "UPDATE tbl_Billable_Hours SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number WHERE BilledInvoice=@BilledInvoice";
                SqlCeCommand objCommand = new SqlCeCommand();
                objCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = Status;
                objCommand.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = DateTime.Now;
                // The user stamp is read when the call runs, so every matched row gets the same
                // user and the same ModifiedDate.
                objCommand.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                objCommand.Parameters.Add(new SqlCeParameter("@BilledInvoice", SqlDbType.UniqueIdentifier)).Value = inBilledInvoice;
                database.SQL_UPDATE(SQL, objCommand);

                // Returns 1 whether the update matched many rows or none, so the result shows only
                // that no exception occurred.
                return 1;
            }
            catch (Exception ex)
            {
                objError oError = new objError();
                // The function name recorded here differs from the one in UpdatebillableItem's
                // handler, so the error shown tells the two update paths apart.
                oError.Function = "UpdatebillableItemByInvoiceID() - objBillableHours.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;
                oError.GetScreenShot();
                ErrorManager oErrorManager = new ErrorManager();
                oErrorManager.DisplayError(oError, "", false, false);

                return -1;
            }

        }

        #endregion
    }
}
