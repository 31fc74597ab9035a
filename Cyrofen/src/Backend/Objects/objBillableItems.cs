/*
 * Maps one row of tbl_Billable_Items to an object and runs the SQL Server Compact statements for
 * that table: inserting a row from an instance, deleting rows by invoice, updating status and
 * billed invoice, and several reads that join suppliers, supplier invoices, jobs and customers.
 * Each method creates its own Database object and a parameterised SqlCeCommand with no connection
 * or text set, then passes the SQL string and the command to one of the Database methods
 * SQL_INSERT, SQL_DELETE, SQL_UPDATE or SQL_SELECT. The insert, delete and update methods return 1
 * when their try block finishes and -1 when it throws. The read methods have no try block, so
 * errors reach the caller, and on success they return whatever DataTable SQL_SELECT gives back. No
 * method reads this instance's own fields; values come only from arguments.
 */
using System;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Data;
using Cyrofen.Backend.Database;
using Cyrofen.Backend.General;

namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// Holds the column values of one billable item; the properties are plain pass-throughs to the
    /// fields, with no checks on set.
    /// </summary>
    class objBillableItems
    {
        /// <summary>
        /// Key of the item; InsertBillableItem writes it to the column spelled
        /// Billable_Items_Id_Number, and UpdatebillableItem matches on that same column.
        /// </summary>
        private Guid _Billable_Item_Id_Number;
        private Guid _Job_Id_Number;
        private Guid _Supplier_Invoice_Id_Number;
        private Guid _Invoice_Id_Number;
        private string _Item_Name;
        private string _Reference_Number;
        private decimal _Quantity;
        private decimal _GP_Percentage;
        private decimal _Price;
        private decimal _Cost;
        private decimal _Tax;
        /// <summary>
        /// Kept as int but bound as TinyInt on insert; the reads in this class compare it with 1.
        /// </summary>
        private int _Billable;
        private int _Status;
        private DateTime _CreationDate;
        private DateTime _ModifiedDate;
        private Guid _User_Id_Number;
        /// <summary>
        /// Not written by InsertBillableItem; the BilledInvoice column is set only through
        /// UpdatebillableItem and is then the key that UpdatebillableItemByInvoiceID matches on.
        /// </summary>
        private Guid _BilledInvoice;

        public Guid Billable_Item_Id_Number 
        {
            get {return _Billable_Item_Id_Number;}
            set { _Billable_Item_Id_Number = value; }
        }
        public Guid Job_Id_Number
        {
            get { return _Job_Id_Number; }
            set { _Job_Id_Number = value; }
        }
        public Guid Supplier_Invoice_Id_Number
        {
            get { return _Supplier_Invoice_Id_Number; }
            set { _Supplier_Invoice_Id_Number = value; }
        }
        public Guid Invoice_Id_Number
        {
            get { return _Invoice_Id_Number; }
            set { _Invoice_Id_Number = value; }
        }
        public string Item_Name
        {
            get { return _Item_Name; }
            set { _Item_Name = value; }
        }
        public string Reference_Number
        {
            get { return _Reference_Number; }
            set { _Reference_Number = value; }
        }
        public decimal Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }
        public decimal GP_Percentage
        {
            get { return _GP_Percentage; }
            set { _GP_Percentage = value; }
        }
        public decimal Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        public decimal Cost
        {
            get { return _Cost; }
            set { _Cost = value; }
        }
        public decimal Tax
        {
            get { return _Tax; }
            set { _Tax = value; }
        }
        public int Billable
        {
            get { return _Billable; }
            set { _Billable = value; }
        }
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }
        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; }
        }
        public Guid User_Id_Number
        {
            get { return _User_Id_Number; }
            set { _User_Id_Number = value; }
        }
        public Guid BilledInvoice
        {
            get { return _BilledInvoice; }
            set { _BilledInvoice = value; }
        }

        /// <summary>
        /// Inserts one row built from the argument, not from this instance, so any instance can be
        /// used to call it. It returns 1 if SQL_INSERT did not throw and -1 if it did.
        /// </summary>
        public int InsertBillableItem(objBillableItems oItemBillable)
        {
            //Clean the data
            Validation oValid = new Validation();
            // Runs before the try block, so an exception from CleanDataForSQL, or an
            // InvalidCastException if it returns anything other than an objBillableItems, reaches
            // the caller instead of becoming -1.
            oItemBillable = (objBillableItems)oValid.CleanDataForSQL(oItemBillable);

            Database.Database oDataBase = new Database.Database();
            try
            {
                String sSQL = String.Empty;
                // Each @name here must have a matching parameter added below; BilledInvoice is
                // absent from both the column list and the parameters.
                sSQL = "INSERT INTO tbl_Billable_Items (Billable_Items_Id_Number, " +
                    "Supplier_Invoice_Id_Number, Invoice_Id_Number, Item_Name, Reference_Number, Quantity, GP_Percentage, Price, Cost, Tax, Billable, Status, Job_Id_Number, CreationDate, ModifiedDate, User_Id_Number ) Values (@Billable_Items_Id_Number, " +
                    "@Supplier_Invoice_Id_Number, @Invoice_Id_Number, @Item_Name, @Reference_Number, @Quantity, @GP_Percentage, @Price, @Cost, @Tax, @Billable, @Status, @Job_Id_Number, @CreationDate, @ModifiedDate, @User_Id_Number );";


                SqlCeCommand oCommText = new SqlCeCommand();
                // The property is Billable_Item_Id_Number but the column and parameter are
                // Billable_Items_Id_Number; renaming one side alone breaks the insert.
                oCommText.Parameters.Add(new SqlCeParameter("@Billable_Items_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oItemBillable.Billable_Item_Id_Number;
                oCommText.Parameters.Add(new SqlCeParameter("@Supplier_Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oItemBillable.Supplier_Invoice_Id_Number;
                oCommText.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oItemBillable.Invoice_Id_Number;
                oCommText.Parameters.Add(new SqlCeParameter("@Item_Name", System.Data.SqlDbType.NVarChar)).Value = oItemBillable.Item_Name;
                oCommText.Parameters.Add(new SqlCeParameter("@Reference_Number", System.Data.SqlDbType.NVarChar)).Value = oItemBillable.Reference_Number;
                oCommText.Parameters.Add(new SqlCeParameter("@Quantity", System.Data.SqlDbType.Decimal)).Value = oItemBillable.Quantity;
                oCommText.Parameters.Add(new SqlCeParameter("@GP_Percentage", System.Data.SqlDbType.Decimal)).Value = oItemBillable.GP_Percentage;
                // Price, Cost and Tax are bound as Money, while Quantity and GP_Percentage above
                // are bound as plain Decimal.
                oCommText.Parameters.Add(new SqlCeParameter("@Price", System.Data.SqlDbType.Money)).Value = oItemBillable.Price;
                oCommText.Parameters.Add(new SqlCeParameter("@Cost", System.Data.SqlDbType.Money)).Value = oItemBillable.Cost;
                oCommText.Parameters.Add(new SqlCeParameter("@Tax", System.Data.SqlDbType.Money)).Value = oItemBillable.Tax;
                oCommText.Parameters.Add(new SqlCeParameter("@Billable", System.Data.SqlDbType.TinyInt)).Value = oItemBillable.Billable;
                oCommText.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = oItemBillable.Status;
                oCommText.Parameters.Add(new SqlCeParameter("@Job_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oItemBillable.Job_Id_Number;
                // The caller must set CreationDate and ModifiedDate; a default DateTime lies
                // before the earliest value the SQL datetime type accepts, so the insert throws
                // and the method returns -1.
                oCommText.Parameters.Add(new SqlCeParameter("@CreationDate", System.Data.SqlDbType.DateTime)).Value = oItemBillable.CreationDate;
                oCommText.Parameters.Add(new SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = oItemBillable.ModifiedDate;
                oCommText.Parameters.Add(new SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oItemBillable.User_Id_Number;
                

                // The command carries only parameters; SQL_INSERT receives the statement text
                // separately.
                oDataBase.SQL_INSERT(sSQL, oCommText);


                // Means only that nothing threw; the result of SQL_INSERT is not checked.
                return 1;
            }
            catch (Exception)
            {
                // Every exception type, including a duplicate key, ends up as this same -1 with
                // the details lost.
                return -1;
            }
        }

        /// <summary>
        /// Deletes every billable item whose Invoice_Id_Number equals the argument, which can be
        /// zero, one or many rows. If none match, the method still returns 1.
        /// </summary>
        public int DeleteBillableItems(Guid Invoice_Id_Number)
        {
            try
            {
                Database.Database oDataBase = new Database.Database();

                string sSQL = "";
                sSQL += "DELETE FROM tbl_Billable_Items  WHERE Invoice_Id_Number=@Invoice_Id_Number;";

                SqlCeCommand oComm = new SqlCeCommand();
                oComm.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Invoice_Id_Number;

                oDataBase.SQL_DELETE(sSQL, oComm);
                return 1;
            }
            catch (Exception)
            {
            }
            // Reached only through the empty catch above, so -1 means the delete threw.
            return -1;
        }

        /// <summary>
        /// Lists items of one job, limited to rows with Status 0 and Billable 1; the SELECT has no
        /// try block, so a failure reaches the caller.
        /// </summary>
        public DataTable getAllBillableItemsbyJob(Guid Job_Id_Number)
        {

            Database.Database oDataBase = new Backend.Database.Database();
            string sSQL = "";
            sSQL += "SELECT Billable_Items_Id_Number, Supplier_Invoice_Id_Number, Invoice_Id_Number, Reference_Number, Item_Name, Quantity, GP_Percentage, Price, Cost, Tax, Billable, Status, Job_Id_Number FROM tbl_Billable_Items AS TBI WHERE Job_Id_Number=@Job_Id_Number AND Status=@Status AND Billable=@Billable";

            SqlCeCommand oComm = new SqlCeCommand();
            oComm.Parameters.Add(new SqlCeParameter("@Job_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Job_Id_Number;
            // Fixed filter values; a row with any other Status or Billable value is left out of
            // the result.
            oComm.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 0;
            oComm.Parameters.Add(new SqlCeParameter("@Billable", System.Data.SqlDbType.Int)).Value = 1;

            return oDataBase.SQL_SELECT(sSQL, oComm);
        }

        /// <summary>
        /// Lists every item of one job, whatever its Status or Billable value, with supplier name
        /// and bill date. The inner joins drop any item whose Supplier_Invoice_Id_Number has no
        /// match in tbl_Supplier_Invoices, or whose supplier invoice has no match in tbl_Supplier.
        /// </summary>
        public DataTable getAllBillableItemsbyJobWithSupplierInfo(Guid Job_Id_Number)
        {

            Database.Database oDataBase = new Backend.Database.Database();
            string sSQL = "";
            sSQL = "SELECT TS.Name, TSI.Bill_Date, TBI.Item_Name, TBI.Billable, TBI.Status, TBI.Job_Id_Number ";
            sSQL += "FROM tbl_Supplier AS TS INNER JOIN ";
            sSQL += "tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN ";
            sSQL += "tbl_Billable_Items AS TBI ON TSI.Supplier_Invoice_Id_Number = TBI.Supplier_Invoice_Id_Number ";
            sSQL += "WHERE TBI.Job_Id_Number=@Job_Id_Number";

            SqlCeCommand oComm = new SqlCeCommand();
            oComm.Parameters.Add(new SqlCeParameter("@Job_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Job_Id_Number;

            return oDataBase.SQL_SELECT(sSQL, oComm);
        }

        /// <summary>
        /// Finds a customer's items by walking supplier, supplier invoice, item, job and customer
        /// with inner joins; an item is returned only if every link in that chain exists. Unlike
        /// the job query, it also returns the item key, and it does not filter on Status or
        /// Billable.
        /// </summary>
        public DataTable getAllBillableItemsbyCustomerWithSupplierInfo(Guid Customer_Id_Number)
        {

            Database.Database oDataBase = new Backend.Database.Database();
            string sSQL = "";
            sSQL = "SELECT TS.Name, TSI.Bill_Date, TBI.Billable_Items_Id_Number, TBI.Item_Name, TBI.Billable, TBI.Status ";
            sSQL += "FROM tbl_Supplier AS TS INNER JOIN ";
            sSQL += "tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN ";
            sSQL += "tbl_Billable_Items AS TBI ON TSI.Supplier_Invoice_Id_Number = TBI.Supplier_Invoice_Id_Number INNER JOIN ";
            sSQL += "tbl_Job AS TJ ON TBI.Job_Id_Number = TJ.Job_Id_Number INNER JOIN ";
            sSQL += "tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number ";
            sSQL += "WHERE TC.Customer_Id_Number=@Customer_Id_Number";

            SqlCeCommand oComm = new SqlCeCommand();
            oComm.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Customer_Id_Number;

            return oDataBase.SQL_SELECT(sSQL, oComm);
        }

        /// <summary>
        /// Lists a supplier's items with quantity, cost, tax, customer company and job name, across
        /// all statuses. An item must belong to a job with an existing customer, or the inner joins
        /// leave it out.
        /// </summary>
        public DataTable getAllBillableItemsbySupplier(Guid Supplier_Id_Number)
        {

            Database.Database oDataBase = new Backend.Database.Database();
            string sSQL = "";
            sSQL = "SELECT TS.Name, TSI.Bill_Date, TBI.Item_Name, TBI.Status, TBI.Quantity, TBI.Cost, TBI.Tax, TC.Company_Name, TJ.JobName, TBI.Invoice_Id_Number ";
            sSQL += "FROM tbl_Supplier AS TS INNER JOIN ";
            sSQL += "tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN ";
            sSQL += "tbl_Billable_Items AS TBI ON TSI.Supplier_Invoice_Id_Number = TBI.Supplier_Invoice_Id_Number INNER JOIN ";
            sSQL += "tbl_Job AS TJ ON TBI.Job_Id_Number = TJ.Job_Id_Number INNER JOIN ";
            sSQL += "tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number ";
            sSQL += "WHERE TS.Supplier_Id_Number=@Supplier_Id_Number";

            SqlCeCommand oComm = new SqlCeCommand();
            oComm.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Id_Number;

            return oDataBase.SQL_SELECT(sSQL, oComm);
        }

        /// <summary>
        /// Changes Status and the invoice it is billed to (BilledInvoice) and stamps who changed it
        /// and when. The row is matched on Billable_Items_Id_Number.
        /// </summary>
        public int UpdatebillableItem(Guid inBill_Items_Id_Number, int Status, Guid BilledInvoice)
        {
            try
            {
                Database.Database oDataBase = new Database.Database();

                string sSQL = "";
                // Besides Status and BilledInvoice, the statement overwrites ModifiedDate and
                // User_Id_Number, so the last change always records who made it and when.
                sSQL += "UPDATE tbl_Billable_Items SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number, BilledInvoice=@BilledInvoice WHERE Billable_Items_Id_Number=@Billable_Items_Id_Number";

                SqlCeCommand oComm = new SqlCeCommand();
                oComm.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = Status;

                // Local machine time from DateTime.Now, not a value supplied by the caller.
                oComm.Parameters.Add(new SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = DateTime.Now;
                // The user id comes from Current_User at call time.
                oComm.Parameters.Add(new SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                oComm.Parameters.Add(new SqlCeParameter("@Billable_Items_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = inBill_Items_Id_Number;
                oComm.Parameters.Add(new SqlCeParameter("@BilledInvoice", System.Data.SqlDbType.UniqueIdentifier)).Value = BilledInvoice;

                // A key with no matching row updates nothing, yet the method still returns 1
                // because the result of SQL_UPDATE is not read.
                oDataBase.SQL_UPDATE(sSQL, oComm);

                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Sets Status on every item whose BilledInvoice equals the argument, so all items billed
        /// to one invoice change together. Items never given a BilledInvoice through
        /// UpdatebillableItem are not touched. It returns 1 if nothing threw and -1 otherwise.
        /// </summary>
        public int UpdatebillableItemByInvoiceID(Guid inBilledInvoice, int Status)
        {
            try
            {
                Database.Database oDataBase = new Database.Database();

                string sSQL = "";
                // Matches on BilledInvoice, not Invoice_Id_Number; the two columns are written by
                // different methods.
                sSQL += "UPDATE tbl_Billable_Items SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number WHERE BilledInvoice=@BilledInvoice";

                SqlCeCommand oComm = new SqlCeCommand();
                oComm.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = Status;

                oComm.Parameters.Add(new SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = DateTime.Now;
                oComm.Parameters.Add(new SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                oComm.Parameters.Add(new SqlCeParameter("@BilledInvoice", System.Data.SqlDbType.UniqueIdentifier)).Value = inBilledInvoice;

                oDataBase.SQL_UPDATE(sSQL, oComm);

                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }


        /// <summary>
        /// Despite its name, this filters by supplier, not customer, and keeps only rows with
        /// Billable 1.
        /// </summary>
        public DataTable getAllBillableItemsbyCustomerWithSupplierInfo2(Guid Supplier_Id)
        {

            Database.Database oDataBase = new Backend.Database.Database();
            string sSQL = "";
            sSQL = "SELECT TS.Name, TSI.Bill_Date, TBI.Item_Name, TBI.Billable, TBI.Status, TC.Customer_Id_Number, TC.Company_Name ";
            sSQL += "FROM tbl_Supplier AS TS INNER JOIN ";
            sSQL += "tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN ";
            sSQL += "tbl_Billable_Items AS TBI ON TSI.Supplier_Invoice_Id_Number = TBI.Supplier_Invoice_Id_Number INNER JOIN ";
            // This extra inner join on tbl_Invoice uses the supplier invoice's Invoice_Id_Number,
            // so supplier invoices without a matching invoice row drop all their items from the
            // result.
            sSQL += "tbl_Invoice AS TI ON TSI.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN ";
            sSQL += "tbl_Job AS TJ ON TBI.Job_Id_Number = TJ.Job_Id_Number INNER JOIN ";
            sSQL += "tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number ";
            sSQL += "WHERE TS.Supplier_Id_Number=@Supplier_Id_Number AND TBI.Billable=@Billable";

            SqlCeCommand oComm = new SqlCeCommand();
            oComm.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Id;
            // Bound as TinyInt, as on insert, while getAllBillableItemsbyJob binds the same filter
            // as Int.
            oComm.Parameters.Add(new SqlCeParameter("@Billable", System.Data.SqlDbType.TinyInt)).Value = 1;

            return oDataBase.SQL_SELECT(sSQL, oComm);
        }

        /// <summary>
        /// Returns the items whose Invoice_Id_Number, the value set on insert, equals the argument,
        /// with job name and customer company. It does not look at BilledInvoice, and items without
        /// a job and customer are dropped by the inner joins.
        /// </summary>
        public DataTable getBillableItemByInvoiceNumber(Guid Invoice_Id)
        {
            Database.Database oDataBase = new Database.Database();
            string sSQL = "";
            sSQL = "SELECT TBI.Billable_Items_Id_Number, TBI.Invoice_Id_Number, TBI.Item_Name, TBI.Reference_Number, TBI.Quantity, TBI.GP_Percentage, TBI.Price, TBI.Cost, TBI.Tax, TBI.Billable, TBI.Status, TBI.Job_Id_Number, TJ.JobName, TC.Company_Name ";
            sSQL += "FROM tbl_Billable_Items AS TBI INNER JOIN ";
            sSQL += "tbl_Job AS TJ ON TBI.Job_Id_Number = TJ.Job_Id_Number INNER JOIN ";
            sSQL += "tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number ";
            sSQL += "WHERE TBI.Invoice_Id_Number=@Invoice_Id_Number";


            SqlCeCommand oComm = new SqlCeCommand();
            oComm.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Invoice_Id;
            
            return oDataBase.SQL_SELECT(sSQL, oComm);
        }

    }
}
