/*
 * Holds one invoice's fields and runs the invoice reads and writes against tbl_Invoice and the
 * customer, job, supplier and item tables joined to it in a SQL Server Compact database. Each
 * method creates its own Database helper, fills a parameterized SqlCeCommand and passes the SQL
 * text and command to SQL_INSERT, SQL_UPDATE, SQL_SELECT or Sql_SelectSingleResult, so no
 * connection or command outlives one call. The write methods report 1 or -1 and swallow
 * exceptions, while most selects return a DataTable and let exceptions reach the caller. Several
 * queries are scoped by objCompany.Company_Id_Number, and the status updates stamp
 * Current_User.User_Id_Number, so both must be set before those calls. Two methods bucket unpaid
 * invoice totals by age, one for a customer or job and one for a supplier.
 */
using System;

namespace Cyrofen.Backend.Objects
{

	/// <summary>
	/// Acts both as the data carrier for one invoice row and as the gateway that reads and writes
	/// those rows. InsertInvoice and UpdateInvoice read the values from the instance passed in, not
	/// from this one. The methods that take only an id ignore the instance fields, except
	/// getInvoiceNumberFromInvoiceID, which overwrites this instance's invoiceNumber.
	/// </summary>
	internal class objInvoice
	{
        /// <summary>
        /// Shared conversion helper. getInvoiceAmount and the supplier aging method use it to turn
        /// database values into decimals. The customer aging method declares its own local GF
        /// instead.
        /// </summary>
        Cyrofen.Backend.General.General_Functions GF = new General.General_Functions();
        private System.Guid _invoiceID;

		/// <summary>
		///Invoice_Id_Number
		/// </summary>
		public System.Guid invoiceID {
			get { return _invoiceID; }
			set { _invoiceID = value; }
		}

		private System.Guid _jobID;

		/// <summary>
		///Job_Id_Number
		/// </summary>
		public System.Guid jobID {
			get { return _jobID; }
			set { _jobID = value; }
		}

		private string _invoiceName;

		/// <summary>
		///Description
		/// </summary>
		public string invoiceName {
			get { return _invoiceName; }
			set { _invoiceName = value; }
		}

		private string _poNumber;

		/// <summary>
		///PONumber
		/// </summary>
		public string poNumber {
			get { return _poNumber; }
			set { _poNumber = value; }
		}

		private DateTime _invoiceCreateDate;

		/// <summary>
		///Creation_Date
		/// </summary>
		public System.DateTime invoiceCreateDate {
			get { return _invoiceCreateDate; }
			set { _invoiceCreateDate = value; }
		}

		private DateTime _invoiceExipryDate;

		/// <summary>
		///Exiry_Date
		/// </summary>
		public System.DateTime invoiceExipryDate {
			get { return _invoiceExipryDate; }
			set { _invoiceExipryDate = value; }
		}

		private string _note;

		/// <summary>
		///Note
		/// </summary>
		public string note {
			get { return _note; }
			set { _note = value; }
		}

        private string _private_note;

        /// <summary>
        ///Private Note
        /// </summary>
        public string private_note
        {
            get { return _private_note; }
            set { _private_note = value; }
        }

        private string _details_note;

        /// <summary>
        ///Details Note
        /// </summary>
        public string details_note
        {
            get { return _details_note; }
            set { _details_note = value; }
        }

		/// <summary>
		/// The void and paid updates write InvoiceStatus values here, while the queries compare
		/// against the literals 1 and 9.
		/// </summary>
		private int _status;

		/// <summary>
		///Status
		/// </summary>
		public int status {
			get { return _status; }
			set { _status = value; }
		}
		
		private int _invoiceNumber;

		/// <summary>
		///Invoice_Number
		/// </summary>
		public int invoiceNumber {
			get { return _invoiceNumber; }
			set { _invoiceNumber = value; }
		}

        private decimal _cost;

        /// <summary>
        ///Cost
        /// </summary>
        public decimal cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        private decimal _average_gp;

        /// <summary>
        ///Average GP
        /// </summary>
        public decimal average_gp
        {
            get { return _average_gp; }
            set { _average_gp = value; }
        }

        private string _zip;

		/// <summary>
		/// Kept apart from total. getInvoiceAmount and the aging queries add tax to total to get
		/// the amount owed, so total is the amount before tax.
		/// </summary>
		private decimal _tax;

		/// <summary>
		///Tax
		/// </summary>
		public decimal tax {
			get { return _tax; }
			set { _tax = value; }
		}

		/// <summary>
		/// Amount before tax. Every grand total in this class is built as Total + Tax, not from
		/// this value alone.
		/// </summary>
		private decimal _total;

		/// <summary>
		///Total
		/// </summary>
		public decimal total {
			get { return _total; }
			set { _total = value; }
		}

		private DateTime _creationDate;

		/// <summary>
		///CreationDate
		/// </summary>
		public System.DateTime creationDate {
			get { return _creationDate; }
			set { _creationDate = value; }
		}

		private DateTime _modifiedDate;

		/// <summary>
		///ModifiedDate
		/// </summary>
		public System.DateTime modifiedDate {
			get { return _modifiedDate; }
			set { _modifiedDate = value; }
		}

        private System.Guid _User_Id_Number;

        /// <summary>
        ///User_Id_Number
        /// </summary>
        public System.Guid User_Id_Number
        {
            get { return _User_Id_Number; }
            set { _User_Id_Number = value; }
        }

        private System.Guid _Sales_Tax_Group_Id_Number;

        /// <summary>
        ///Sales_Tax_Group_Id_Number
        /// </summary>
        public System.Guid Sales_Tax_Group_Id_Number
        {
            get { return _Sales_Tax_Group_Id_Number; }
            set { _Sales_Tax_Group_Id_Number = value; }
        }

        /// <summary>
        /// Writes every column of a new tbl_Invoice row from the given invoice and returns 1 if the
        /// insert call completes, or -1 if anything throws. The caller must fill invoiceID, since
        /// nothing here generates a Guid. The parameter names match the placeholders one to one.
        /// </summary>
        public int InsertInvoice(objInvoice invoice)
        {
            // Created outside the try, so a failure building the helper is not turned into -1 and
            // reaches the caller.
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            try
            {
                string query = string.Empty;
                // Lists eighteen columns. Creation_Date is filled from invoiceCreateDate and
                // CreationDate from creationDate, so the two similarly named columns hold separate
                // values.
                query = "INSERT INTO tbl_Invoice (Invoice_Id_Number, Job_Id_Number, Invoice_Number, Description, PONumber, Creation_Date, Note, Status, Cost, Average_GP, Total, Tax, Private_Note, Details_Note, CreationDate, ModifiedDate, User_Id_Number, Sales_Tax_Group_Id_Number ) Values (@Invoice_Id_Number, @Job_Id_Number, @Invoice_Number, @Description, @PONumber, @Creation_Date, @Note, @Status, @Cost, @Average_GP, @Total, @Tax, @Private_Note, @Details_Note, @CreationDate, @ModifiedDate, @User_Id_Number, @Sales_Tax_Group_Id_Number );";
                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoice.invoiceID;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Job_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoice.jobID;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Invoice_Number", System.Data.SqlDbType.NVarChar)).Value = invoice.invoiceNumber;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Description", System.Data.SqlDbType.NVarChar)).Value = invoice.invoiceName;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@PONumber", System.Data.SqlDbType.NVarChar)).Value = invoice.poNumber;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Creation_Date", System.Data.SqlDbType.DateTime)).Value = invoice.invoiceCreateDate;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar)).Value = invoice.note;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = invoice.status;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Cost", System.Data.SqlDbType.Money)).Value = invoice.cost;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Average_GP", System.Data.SqlDbType.Decimal)).Value = invoice.average_gp;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Total", System.Data.SqlDbType.Money)).Value = invoice.total;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Tax", System.Data.SqlDbType.Money)).Value = invoice.tax;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Private_Note", System.Data.SqlDbType.NVarChar)).Value = invoice.private_note;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Details_Note", System.Data.SqlDbType.NVarChar)).Value = invoice.details_note;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@CreationDate", System.Data.SqlDbType.DateTime)).Value = invoice.creationDate;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = invoice.modifiedDate;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoice.User_Id_Number;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Sales_Tax_Group_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoice.Sales_Tax_Group_Id_Number;
                // Whatever SQL_INSERT returns is not checked. A return of 1 means only that no
                // exception was thrown, not that a row count was confirmed.
                db.SQL_INSERT(query, cmd);
                return 1;
            }
            catch (Exception)
            {
                // Any exception, from parameter setup or from the database, ends here. The
                // exception itself is dropped, so callers only see -1.
                return -1;
            }
        }

        #region (UPDATE)
        /// <summary>
        /// Overwrites every column except the key for the row whose Invoice_Id_Number equals
        /// invoice.invoiceID. Returns 1 when the update call completes without an exception and -1
        /// otherwise. A non-matching id still returns 1, because the affected row count is never
        /// read. All fields must be filled, since unset ones write their default values over the
        /// stored data.
        /// </summary>
        public int UpdateInvoice(objInvoice invoice)
        {
            try
            {
                Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
                string query = "";
                // The SET list uses the property names as parameter names. The WHERE clause uses
                // @invoiceID, which is added last, at the bottom of the parameter list.
                query += "UPDATE tbl_Invoice SET Job_Id_Number=@jobID, Description=@invoiceName, Invoice_Number=@invoiceNumber, PONumber=@poNumber, Creation_Date=@invoiceCreateDate, Note=@note, Status=@status, Cost=@cost, Average_GP=@average_gp, Total=@total, Tax=@tax, Private_Note=@private_note, Details_Note=@details_note, CreationDate=@creationDate, ModifiedDate=@modifiedDate, User_Id_Number=@User_Id_Number, Sales_Tax_Group_Id_Number=@Sales_Tax_Group_Id_Number WHERE Invoice_Id_Number=@invoiceID;";
                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@jobID", System.Data.SqlDbType.UniqueIdentifier)).Value = invoice.jobID;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@invoiceName", System.Data.SqlDbType.NVarChar)).Value = invoice.invoiceName;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@invoiceNumber", System.Data.SqlDbType.NVarChar)).Value = invoice.invoiceNumber;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@poNumber", System.Data.SqlDbType.NVarChar)).Value = invoice.poNumber;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@invoiceCreateDate", System.Data.SqlDbType.DateTime)).Value = invoice.invoiceCreateDate;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@note", System.Data.SqlDbType.NVarChar)).Value = invoice.note;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@status", System.Data.SqlDbType.Int)).Value = invoice.status;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@cost", System.Data.SqlDbType.Money)).Value = invoice.cost;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@average_gp", System.Data.SqlDbType.Decimal)).Value = invoice.average_gp;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@total", System.Data.SqlDbType.Money)).Value = invoice.total;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@tax", System.Data.SqlDbType.Money)).Value = invoice.tax;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@private_note", System.Data.SqlDbType.NVarChar)).Value = invoice.private_note;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@details_note", System.Data.SqlDbType.NVarChar)).Value = invoice.details_note;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@creationDate", System.Data.SqlDbType.DateTime)).Value = invoice.creationDate;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@modifiedDate", System.Data.SqlDbType.DateTime)).Value = invoice.modifiedDate;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoice.User_Id_Number;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Sales_Tax_Group_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoice.Sales_Tax_Group_Id_Number;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@invoiceID", System.Data.SqlDbType.UniqueIdentifier)).Value = invoice.invoiceID;
                db.SQL_UPDATE(query, cmd);
                return 1;
            }
            catch (Exception)
            { }
            // Reached only from the empty catch, after the try has already failed.
            return -1;
        }

        /// <summary>
        /// Marks the invoice as voided and records who changed it and when. It then calls both
        /// billable objects to set the rows tied to this invoice id back to 0. Returns 1 if all
        /// three calls complete and -1 on the first exception.
        /// </summary>
        public int VoidInvoice(Guid invoiceID)
        {
            try
            {
                Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
                string query = "";
                query += "UPDATE tbl_Invoice SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number WHERE Invoice_Id_Number=@Invoice_Id_Number;";
                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
                // The enum value is cast to int because the Status column and parameter are
                // integers. Compare the literals 1 and 9 that the select queries use.
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = (int)InvoiceStatus.Voided;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = DateTime.Now;
                // Reads the current user statically, so a void done before any user is loaded
                // writes whatever id that member holds at that time.
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoiceID;
                // The invoice row is updated before the billable rows, and the three writes are
                // separate calls. If a later call throws, -1 is returned after the earlier writes
                // have already run.
                db.SQL_UPDATE(query, cmd);

                //UPDATE ALL BILLABLE HOURS AND ITEMS BACK TO 0
                Cyrofen.Backend.Objects.objBillableHours objbillableHours = new Cyrofen.Backend.Objects.objBillableHours();
                Cyrofen.Backend.Objects.objBillableItems objbillableItems = new Cyrofen.Backend.Objects.objBillableItems();
                // Hours and items are reset by invoice id, so this step does not depend on the
                // status write having matched a row.
                objbillableHours.UpdatebillableItemByInvoiceID(invoiceID, 0);
                objbillableItems.UpdatebillableItemByInvoiceID(invoiceID, 0);
                // Reached only when the invoice update and both billable updates have all returned
                // without throwing.
                return 1;
            }
            catch (Exception)
            { }
            return -1;
        }

        /// <summary>
        /// Same three-column update as VoidInvoice, but it sets InvoiceStatus.Paid and leaves
        /// billable hours and items untouched. Returns 1 on completion and -1 on any exception.
        /// </summary>
        public int UpdatedToPaid(Guid invoiceID)
        {
            try
            {
                Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
                string query = "";
                query += "UPDATE tbl_Invoice SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number WHERE Invoice_Id_Number=@Invoice_Id_Number;";
                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = (int)InvoiceStatus.Paid;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = DateTime.Now;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoiceID;
                db.SQL_UPDATE(query, cmd);
                return 1;
            }
            catch (Exception)
            { }
            return -1;
        }

        /// <summary>
        /// Sets InvoiceStatus.PartialPaid with the current time and user on the one invoice. The
        /// method is otherwise identical to UpdatedToPaid, including the 1 or -1 result.
        /// </summary>
        public int UpdatedToPartialPaid(Guid invoiceID)
        {
            try
            {
                Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
                string query = "";
                query += "UPDATE tbl_Invoice SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number WHERE Invoice_Id_Number=@Invoice_Id_Number;";
                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = (int)InvoiceStatus.PartialPaid;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = DateTime.Now;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoiceID;
                db.SQL_UPDATE(query, cmd);
                return 1;
            }
            catch (Exception)
            { }
            return -1;
        }

        #endregion

        #region (SELECT)

        /// <summary>
        /// Returns the highest Invoice_Number currently stored, as Sql_SelectSingleResult reports
        /// it. If the query throws, it returns the starting value 0. It does not reserve a number,
        /// so two callers reading at the same time get the same value.
        /// </summary>
        public int getInvoiceNumber()
        {
            int invoiceNum = 0;
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            try
            {
                string query = "";
                // MAX scans every invoice regardless of company or status, so the number is shared
                // across all rows in the table.
                query += "SELECT MAX(Invoice_Number) AS Invoice_Number FROM tbl_Invoice";
                invoiceNum = db.Sql_SelectSingleResult(query);
                return invoiceNum;
            }
            catch (Exception)
            { }
            // Reached only after an exception, and invoiceNum is still 0 at that point.
            return invoiceNum;
        }

        /// <summary>
        /// Looks up one invoice's number by its Guid. Returns 0 when no row matches, the column is
        /// null, or the query throws. As a side effect it stores the result in this instance's
        /// invoiceNumber property.
        /// </summary>
        public int getInvoiceNumberFromInvoiceID(Guid InvoiceId)
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            try
            {
                // Writes the instance property rather than a local. The reset to 0 makes a missed
                // lookup return 0 instead of a number from an earlier call.
                invoiceNumber = 0;
                string query = "";
                query += "SELECT Invoice_Number FROM tbl_Invoice WHERE Invoice_Id_Number=@Invoice_Id_Number";
                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = InvoiceId;
                System.Data.DataTable dt = new System.Data.DataTable();
                dt = db.SQL_SELECT(query, cmd);
                // Both guards are needed. An unknown id gives zero rows, and a row can still hold
                // a null Invoice_Number, which Convert.ToInt32 is not given.
                if (dt.Rows.Count > 0 && dt.Rows[0]["Invoice_Number"] != DBNull.Value)
                {
                    invoiceNumber = Convert.ToInt32(dt.Rows[0]["Invoice_Number"]);
                }
                return invoiceNumber;
            }
            catch (Exception)
            { }
            return invoiceNumber;
        }

        /// <summary>
        /// Returns the stored line items of one invoice from tbl_Invoice_Items, one row per line
        /// with quantity, GP percentage, price, cost and tax. An id with no lines gives an empty
        /// table.
        /// </summary>
        public System.Data.DataTable getInvoiceItems(System.Guid invoiceID)
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            query += "SELECT Invoice_Id_Number, Item_Name, Reference_Number, Quantity, GP_Percentage, Price, Cost, Tax FROM tbl_Invoice_Items WHERE Invoice_Id_Number=@Invoice_Id_Number";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoiceID;
            return db.SQL_SELECT(query, cmd);
        }

        /// <summary>
        /// Finds an invoice's Guid by matching its job, description, creation date and cost, for
        /// use after an insert. If several rows match, the first row the database returns wins. If
        /// none match, Guid.Empty is returned.
        /// </summary>
        public System.Guid getInsertedInvoiceId(System.Guid inJob_Id_Number, string inDescription, DateTime inCreation_Date, float inCost)
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            // All four conditions must hold exactly. A Creation_Date or Cost that differs even
            // slightly from what was stored makes the lookup miss.
            query += "SELECT Invoice_Id_Number FROM tbl_Invoice WHERE Job_Id_Number=@Job_Id_Number AND Description=@Description AND Creation_Date=@Creation_Date AND Cost=@Cost";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Job_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = inJob_Id_Number;
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Description", System.Data.SqlDbType.NVarChar)).Value = inDescription;
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Creation_Date", System.Data.SqlDbType.DateTime)).Value = inCreation_Date;
            // inCost arrives as a float and is bound as a Money parameter, so it is compared after
            // the float-to-money conversion.
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Cost", System.Data.SqlDbType.Money)).Value = inCost;
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = db.SQL_SELECT(query, cmd);
            System.Guid invoiceIdNumber = Guid.Empty;
            if (dt.Rows.Count > 0 && dt.Rows[0]["Invoice_Id_Number"] != DBNull.Value)
            {
                // Parses the value through its string form into a Guid. For example, a stored
                // uniqueidentifier comes back as the same 36-character text and is rebuilt into
                // that Guid.
                invoiceIdNumber = new Guid(dt.Rows[0]["Invoice_Id_Number"].ToString());
            }
            return invoiceIdNumber;
        }

        /// <summary>
        /// Returns what one invoice totals with tax, read from the stored Total and Tax columns.
        /// For example, Total 100.00 and Tax 8.25 give 108.25. A missing invoice returns 0.
        /// </summary>
        public decimal getInvoiceAmount(System.Guid inInvoice_Id_Number)
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            query += "SELECT Tax, Total FROM tbl_Invoice WHERE Invoice_Id_Number=@Invoice_Id_Number";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = inInvoice_Id_Number;
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = db.SQL_SELECT(query, cmd);
            decimal invoiceAmount = 0;
            decimal invTotal = 0;
            decimal invTax = 0;
            // Each column is checked separately, so a null Total with Tax 5 yields 5, and a null
            // in both yields 0.
            if (dt.Rows.Count > 0 && dt.Rows[0]["Total"] != DBNull.Value)
            {
                invTotal = GF.Cdecimal(dt.Rows[0]["Total"]);
            }
            if (dt.Rows.Count > 0 && dt.Rows[0]["Tax"] != DBNull.Value)
            {
                invTax = GF.Cdecimal(dt.Rows[0]["Tax"]);
            }
            // Computed here in code rather than in SQL, so a null on one side does not turn the
            // whole sum into null.
            invoiceAmount = invTotal + invTax;
            return invoiceAmount;
        }

        /// <summary>
        /// Returns one catalog item with its category name, shaped for an invoice line.
        /// </summary>
        public System.Data.DataTable getItem(System.Guid ItemID)
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            // The LEFT OUTER JOIN keeps items that have no category and leaves CategoryName null
            // for them. Price and remove are constant 0 columns, not stored values.
            query += "SELECT ITM.Item_Id_Number,ITM.Reference_Number,ITM.Name,ITMCAT.Name AS CategoryName,ITM.Cost,ITM.Taxable,ITM.GP_Percentage,0 AS Price,0 AS remove FROM tbl_Items ITM LEFT OUTER JOIN tbl_Item_Category ITMCAT ON ITM.Item_Category_Id_Number =ITMCAT.Item_Category_Id_Number WHERE ITM.Item_Id_Number=@Item_Id_Number";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Item_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = ItemID;
            return db.SQL_SELECT(query, cmd);
        }

        /// <summary>
        /// Lists invoices with Status 1 for the company in objCompany.Company_Id_Number, with
        /// customer and job names. The inner joins drop any invoice whose job, customer or company
        /// row is missing.
        /// </summary>
        public System.Data.DataTable getInvoices()
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            // The join chain runs company to customer to job to invoice. The same chain is reused
            // by most listing queries below.
            query += "SELECT TCom.Company_Id_Number, TCust.Company_Name, TJ.JobName, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Status FROM tbl_Company AS TCom INNER JOIN tbl_Customer AS TCust ON TCom.Company_Id_Number = TCust.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCust.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TI.Status=1 AND TCom.Company_Id_Number=@Company_Id_Number";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return db.SQL_SELECT(query, cmd);
        }

        /// <summary>
        /// Lists Status 1 invoices across every job of one customer. It uses the same join chain
        /// and columns as getInvoices, but filters by customer instead of company.
        /// </summary>
        public System.Data.DataTable getCustomersPaidInvoices(System.Guid Customer_Id_Number)
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            query += "SELECT TCom.Company_Id_Number, TCust.Company_Name, TJ.JobName, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Status FROM tbl_Company AS TCom INNER JOIN tbl_Customer AS TCust ON TCom.Company_Id_Number = TCust.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCust.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TI.Status=1 AND TCust.Customer_Id_Number=@Customer_Id_Number";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Customer_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Customer_Id_Number;
            return db.SQL_SELECT(query, cmd);
        }

        /// <summary>
        /// Returns every invoice of the current company whatever its status, newest Creation_Date
        /// first. It adds billing terms, PO number, total and tax for list display.
        /// </summary>
        public System.Data.DataTable getAllInvoices()
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            query += "SELECT TCom.Company_Id_Number, TCust.Company_Name, TCust.Billing_Terms, TJ.JobName, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Status, TI.Creation_Date, TI.PONumber, TI.Total, TI.Tax FROM tbl_Company AS TCom INNER JOIN tbl_Customer AS TCust ON TCom.Company_Id_Number = TCust.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCust.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TCom.Company_Id_Number=@Company_Id_Number ORDER BY TI.Creation_Date DESC";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return db.SQL_SELECT(query, cmd);
        }

        /// <summary>
        /// Returns the current company's invoices whose status equals InvoiceStatus.Unpaid, with
        /// the same columns as getAllInvoices. Unlike the queries above, it passes the status as a
        /// parameter.
        /// </summary>
        public System.Data.DataTable getAllPastDueInvoices()
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            query += "SELECT TCom.Company_Id_Number, TCust.Company_Name, TCust.Billing_Terms, TJ.JobName, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Status, ";
            query += "TI.Creation_Date, TI.PONumber, TI.Total, TI.Tax FROM tbl_Company AS TCom ";
            query += "INNER JOIN tbl_Customer AS TCust ON TCom.Company_Id_Number = TCust.Company_Id_Number ";
            query += "INNER JOIN tbl_Job AS TJ ON TCust.Customer_Id_Number = TJ.Customer_Id_Number ";
            query += "INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number ";
            query += "WHERE TCom.Company_Id_Number=@Company_Id_Number AND TI.Status=@Status ";
            query += "ORDER BY TI.CreationDate DESC";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier).Value = objCompany.Company_Id_Number;
            // The status value comes from the enum at run time rather than from a literal written
            // into the SQL.
            cmd.Parameters.Add("@Status", System.Data.SqlDbType.Int).Value = (int)InvoiceStatus.Unpaid;
            return db.SQL_SELECT(query, cmd);
        }

        /// <summary>
        /// Lists every invoice of one job regardless of status, newest first. It includes cost and
        /// average GP for job-level reporting.
        /// </summary>
        public System.Data.DataTable getAllInvoicesByJob(System.Guid Job_Id)
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            query += "SELECT TCom.Company_Id_Number, TCust.Company_Name, TCust.Billing_Terms, TJ.Job_Id_Number, TJ.JobName, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Status, ";
            query += "TI.Creation_Date, TI.PONumber, TI.Total, TI.Tax, TI.Cost, TI.Average_GP FROM tbl_Company AS TCom ";
            query += "INNER JOIN tbl_Customer AS TCust ON TCom.Company_Id_Number = TCust.Company_Id_Number ";
            query += "INNER JOIN tbl_Job AS TJ ON TCust.Customer_Id_Number = TJ.Customer_Id_Number ";
            query += "INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number ";
            query += "WHERE TJ.Job_Id_Number=@Job_Id_Number ORDER BY TI.Creation_Date DESC";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add("@Job_Id_Number", System.Data.SqlDbType.UniqueIdentifier).Value = Job_Id;
            return db.SQL_SELECT(query, cmd);
        }

        /// <summary>
        /// Lists every invoice across all jobs of one customer regardless of status, newest first.
        /// It skips the company table because the customer id already selects the rows.
        /// </summary>
        public System.Data.DataTable getAllInvoicesByCustomer(System.Guid Customer_Id_Number)
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            query += "SELECT TC.Billing_Terms, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Creation_Date, TI.PONumber, TI.Status, TI.Total, ";
            query += "TI.Tax, TI.Cost, TI.Average_GP FROM tbl_Customer AS TC INNER JOIN tbl_Job AS TJ ON TC.Customer_Id_Number = TJ.Customer_Id_Number ";
            query += "INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TC.Customer_Id_Number=@Customer_Id_Number ";
            query += "ORDER BY TI.Creation_Date DESC";

            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add("@Customer_Id_Number", System.Data.SqlDbType.UniqueIdentifier).Value = Customer_Id_Number;
            return db.SQL_SELECT(query, cmd);
        }

        /// <summary>
        /// Returns all invoices of the current company with job ids, newest first. Despite its name
        /// it does not filter by status, so callers must filter for open invoices themselves.
        /// </summary>
        public System.Data.DataTable getCustomersWithOpenInvoices()
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            query += "SELECT TCom.Company_Id_Number, TCust.Company_Name, TCust.Billing_Terms, TJ.Job_Id_Number, TJ.JobName, TI.Invoice_Id_Number, TI.Invoice_Number, ";
            query += "TI.Description, TI.Status, TI.Creation_Date, TI.PONumber, TI.Total, TI.Tax FROM tbl_Company AS TCom ";
            query += "INNER JOIN tbl_Customer AS TCust ON TCom.Company_Id_Number = TCust.Company_Id_Number ";
            query += "INNER JOIN tbl_Job AS TJ ON TCust.Customer_Id_Number = TJ.Customer_Id_Number ";
            query += "INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number ";
            query += "WHERE TCom.Company_Id_Number=@Company_Id_Number ";
            query += "ORDER BY TI.Creation_Date DESC";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return db.SQL_SELECT(query, cmd);
        }

        /// <summary>
        /// Returns one row combining customer contact and billing address, job and every invoice
        /// column for a single invoice. An unknown id yields an empty table.
        /// </summary>
        public System.Data.DataTable getInvoiceInformation(System.Guid invoiceID)
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            query += "SELECT TCom.Company_Id_Number, TCus.Customer_Id_Number, TCus.Company_Name, TCus.Office_Fax, TCus.Email, TCus.Address, TCus.City, ";
            query += "TCus.State, TCus.Zip, TCus.Billing_Address, TCus.Billing_City, TCus.Billing_State, TCus.Billing_Zip, TJ.JobName, TJ.Job_Id_Number, TI.Invoice_Id_Number, ";
            query += "TI.Invoice_Number, TI.Description, TI.Creation_Date, TI.PONumber, TI.Note, TI.Status, TI.Cost, TI.Average_GP, TI.Total, TI.Tax, TI.Private_Note, TI.Details_Note, ";
            query += "TI.CreationDate, TI.ModifiedDate, TI.Sales_Tax_Group_Id_Number, TI.User_Id_Number FROM tbl_Company AS TCom INNER JOIN ";
            query += "tbl_Customer AS TCus ON TCom.Company_Id_Number = TCus.Company_Id_Number INNER JOIN tbl_Job AS TJ ON TCus.Customer_Id_Number = TJ.Customer_Id_Number ";
            query += "INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TI.Invoice_Id_Number=@Invoice_Id_Number";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoiceID;
            return db.SQL_SELECT(query, cmd);
        }

        /// <summary>
        /// Builds a five-row, one-column table of unpaid totals (Total + Tax) for a customer, a
        /// job, or both, split by days past the due date. Row 0 holds not yet due, row 1 holds 0 to
        /// 30 days, row 2 holds 31 to 60, row 3 holds 61 to 90, and row 4 holds over 90. All rows
        /// stay 0 when nothing matches.
        /// </summary>
        public System.Data.DataTable getCustomerAgedAccountsReceivableTotals(System.Guid Customer_Id, System.Guid Job_Id)
        {
            Cyrofen.Backend.General.General_Functions GF = new General.General_Functions();
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            Objects.objCustomer O_Customer = new Objects.objCustomer();
            // Billing terms are read once per call from the customer and applied to every invoice.
            // With only a Job_Id, Customer_Id is Guid.Empty and whatever terms that lookup gives
            // are used.
            int BillingTerms = O_Customer.GetCustomerBillingTerms(Customer_Id);
            System.Data.DataTable dt = new System.Data.DataTable();
            // The five rows are created up front with 0 so callers can always index rows 0 to 4,
            // even when the query returns nothing.
            System.Data.DataColumn Column = new System.Data.DataColumn("Amount");
            dt.Columns.Add(Column);
            System.Data.DataRow NewRow = dt.NewRow();
            NewRow["Amount"] = 0;
            dt.Rows.Add(NewRow);
            System.Data.DataRow NewRow2 = dt.NewRow();
            NewRow2["Amount"] = 0;
            dt.Rows.Add(NewRow2);
            System.Data.DataRow NewRow3 = dt.NewRow();
            NewRow3["Amount"] = 0;
            dt.Rows.Add(NewRow3);
            System.Data.DataRow NewRow4 = dt.NewRow();
            NewRow4["Amount"] = 0;
            dt.Rows.Add(NewRow4);
            System.Data.DataRow NewRow5 = dt.NewRow();
            NewRow5["Amount"] = 0;
            dt.Rows.Add(NewRow5);
            decimal Total_1 = 0;
            decimal Total_2 = 0;
            decimal Total_3 = 0;
            decimal Total_4 = 0;
            decimal Total_5 = 0;
            string query = "";
            query += "SELECT TI.Creation_Date, (TI.Total + TI.Tax) AS GrandTotal FROM tbl_Invoice AS TI INNER JOIN tbl_Job AS TJ ON TI.Job_Id_Number = TJ.Job_Id_Number ";
            // The customer filter opens the WHERE clause. The job filter then either opens it or
            // joins with AND, which allows customer only, job only, or both. Status 1 is repeated
            // in each branch.
            if (Customer_Id != Guid.Empty)
            {
                query += "WHERE TJ.Customer_Id_Number=@Customer_Id_Number AND TI.Status=1";
            }
            if (Job_Id != Guid.Empty)
            {
                // For example, with both ids set the clause becomes WHERE customer AND status 1
                // AND job AND status 1. With only a job it becomes WHERE job AND status 1.
                query += (Customer_Id != Guid.Empty ? " AND " : "WHERE ") + "TJ.Job_Id_Number=@Job_Id_Number AND TI.Status=1";
            }
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Customer_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Customer_Id;
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Job_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Job_Id;
            // Both parameters are always added, even when a filter is absent. The extra parameter
            // is then bound but not referenced in the SQL.
            System.Data.DataTable dt_Invoices = db.SQL_SELECT(query, cmd);
            if (dt_Invoices.Rows.Count > 0)
            {
                for (int i = 0; i < dt_Invoices.Rows.Count; i++)
                {
                    // The due date comes from each invoice's Creation_Date shifted by the
                    // customer's billing terms through GF.getDueDate. Aging is measured from that
                    // date, not from creation.
                    System.DateTime _DueDate = GF.getDueDate(Convert.ToDateTime(dt_Invoices.Rows[i]["Creation_Date"]), BillingTerms);
                    DateTime current = DateTime.Now;
                    // TimeSpan.Days truncates toward zero. An invoice 12 hours before its due date
                    // gives Days 0 and lands in row 1, not row 0.
                    TimeSpan diff = current.Subtract(_DueDate);
                    // The five ranges do not overlap and together cover every integer, so each
                    // invoice is added to exactly one bucket. For example, Days 45 falls only in
                    // the 31 to 60 range and goes to row 2.
                    if (diff.Days < 0)
                    {
                        Total_1 = Total_1 + GF.Cdecimal(dt_Invoices.Rows[i]["GrandTotal"]);
                    }
                    // Uses the non-short-circuit & on two bools, which gives the same result as &&
                    // here because both sides are plain comparisons.
                    if (diff.Days >= 0 & diff.Days <= 30)
                    {
                        Total_2 = Total_2 + GF.Cdecimal(dt_Invoices.Rows[i]["GrandTotal"]);
                    }
                    if (diff.Days > 30 & diff.Days <= 60)
                    {
                        Total_3 = Total_3 + GF.Cdecimal(dt_Invoices.Rows[i]["GrandTotal"]);
                    }
                    if (diff.Days > 60 & diff.Days <= 90)
                    {
                        Total_4 = Total_4 + GF.Cdecimal(dt_Invoices.Rows[i]["GrandTotal"]);
                    }
                    if (diff.Days > 90)
                    {
                        Total_5 = Total_5 + GF.Cdecimal(dt_Invoices.Rows[i]["GrandTotal"]);
                    }
                }
                // The totals are copied into the table only when rows were returned. Otherwise the
                // preset zeros stand.
                dt.Rows[0]["Amount"] = Total_1;
                dt.Rows[1]["Amount"] = Total_2;
                dt.Rows[2]["Amount"] = Total_3;
                dt.Rows[3]["Amount"] = Total_4;
                dt.Rows[4]["Amount"] = Total_5;
            }
            // Amount was created without a type, so the values are held in a column of the
            // DataTable default type, string. Callers must convert them back to numbers.
            return dt;
        }

        /// <summary>
        /// Returns the summed Total + Tax of one supplier's Status 1 invoices created inside one
        /// age window. The window is chosen by Period and shifted by the supplier's billing terms.
        /// A window with no invoices, or a null SUM, returns 0.
        /// </summary>
        public decimal getSupplierAgedAccountsReceivableTotals(System.Guid Supplier_Id, int Period)
        {
            Objects.objSupplier O_Supplier = new Objects.objSupplier();
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            decimal TotalAmount = 0;
            DateTime now = DateTime.Now;
            DateTime start = now;
            DateTime end = now;

            int BillingTerms = O_Supplier.GetSupplierBillingTerms(Supplier_Id);
            int extraDays = 0;
            // Maps billing-term codes 0 to 4 to a shift of 0, -10, -20, -30 or -60 days. Any other
            // code shifts by 0. Every window below moves that many days further into the past.
            switch (BillingTerms)
            {
                case 0:
                    {
                        extraDays = 0;
                        break;
                    }

                case 1:
                    {
                        extraDays = -10;
                        break;
                    }

                case 2:
                    {
                        extraDays = -20;
                        break;
                    }

                case 3:
                    {
                        extraDays = -30;
                        break;
                    }

                case 4:
                    {
                        extraDays = -60;
                        break;
                    }

                default:
                    {
                        extraDays = 0;
                        break;
                    }
            }
            string query = "";
            query += "SELECT SUM(TI.Total + TI.Tax) AS GrandTotal FROM tbl_Company AS TC ";
            query += "INNER JOIN tbl_Supplier AS TS ON TC.Company_Id_Number = TS.Company_Id_Number ";
            query += "INNER JOIN tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number ";
            query += "INNER JOIN tbl_Invoice AS TI ON TSI.Invoice_Id_Number = TI.Invoice_Id_Number WHERE TS.Supplier_Id_Number=@Supplier_Id_Number ";
            query += "AND TI.Status=@Status ";
            // Each case sets start as the newer bound and end as the older one. For example, with
            // terms 3 (shift -30) and Period 1, start is now minus 30 days and end is now minus 60
            // days. Periods 3 and 4 produce the same window. A Period outside 0 to 5 leaves both
            // at now, so only an invoice created at that exact instant would match.
            switch (Period)
            {
                case 0:
                    {
                        start = now.AddDays(0);
                        end = now.AddDays(extraDays);
                        break;
                    }

                // Covers the 30 days just before the shifted now.
                case 1:
                    {
                        start = now.AddDays(extraDays);
                        end = now.AddDays(-30 + extraDays);
                        break;
                    }

                case 2:
                    {
                        start = now.AddDays(-30 + extraDays);
                        end = now.AddDays(-60 + extraDays);
                        break;
                    }

                case 3:
                    {
                        start = now.AddDays(-60 + extraDays);
                        end = now.AddDays(-90 + extraDays);
                        break;
                    }

                case 4:
                    {
                        start = now.AddDays(-60 + extraDays);
                        end = now.AddDays(-90 + extraDays);
                        break;
                    }

                // The oldest window runs from 90 to 300 days before the shifted now. For example,
                // with terms 0 that is invoices created between 300 and 90 days ago.
                case 5:
                    {
                        start = now.AddDays(-90 + extraDays);
                        end = now.AddDays(-300 + extraDays);
                        break;
                    }
            }
            // Creation_Date1 is the upper bound and Creation_Date2 the lower bound. Both are
            // inclusive, so an invoice exactly on a boundary is counted in both neighbouring
            // windows.
            query += " AND TI.Creation_Date <=@Creation_Date1 AND TI.Creation_Date>=@Creation_Date2";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Id;
            // Fixed to the literal 1, the same unpaid value the customer aging query uses, rather
            // than taken from InvoiceStatus.
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 1;
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Creation_Date1", System.Data.SqlDbType.DateTime)).Value = start;
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Creation_Date2", System.Data.SqlDbType.DateTime)).Value = end;
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = db.SQL_SELECT(query, cmd);
            // SUM over no rows returns one row with a null value, which the DBNull check turns
            // into 0.
            if (dt.Rows.Count > 0 && dt.Rows[0]["GrandTotal"] != DBNull.Value)
            {
                TotalAmount = GF.Cdecimal(dt.Rows[0]["GrandTotal"]);
            }
            return TotalAmount;
        }

        /// <summary>
        /// Lists invoices with Status 1 or 9 for the current company, joined to job and customer.
        /// It can narrow by a creation-date range, a job, or a customer. The WHERE clause is
        /// assembled piece by piece from FilterbyDate and which ids are non-empty.
        /// </summary>
        public System.Data.DataTable getCustomerWithInvoices(bool FilterbyDate, DateTime? StartDate, DateTime? EndDate, System.Guid Customer_Id, System.Guid Job_Id)
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            query += "SELECT TC.Customer_Id_Number, TC.Company_Id_Number, TC.Company_Name, TC.Company_Status, TC.Billing_Terms, TI.Status, tbl_Job.Job_Id_Number, ";
            query += "tbl_Job.JobName, TI.Creation_Date, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Total, TI.Tax, TI.Status FROM tbl_Invoice AS TI ";
            query += "INNER JOIN tbl_Job ON TI.Job_Id_Number = tbl_Job.Job_Id_Number INNER JOIN tbl_Customer AS TC ON ";
            query += "tbl_Job.Customer_Id_Number = TC.Customer_Id_Number ";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();

            // With the date filter on, the range opens the WHERE clause, and the job and customer
            // tests are then appended with AND. StartDate and EndDate must both have values in
            // that case, because the SQL references both parameters.
            if (FilterbyDate)
            {
                query += "WHERE TI.Creation_Date >= @Creation_Date1 AND TI.Creation_Date <= @Creation_Date2";
                if (Job_Id != Guid.Empty)
                {
                    query += " AND tbl_Job.Job_Id_Number=@Job_Id_Number";
                }
            }
            if (!FilterbyDate && Job_Id != Guid.Empty)
            {
                query += " AND tbl_Job.Job_Id_Number=@Job_Id_Number";
            }
            if (Customer_Id != Guid.Empty & FilterbyDate)
            {
                query += " AND TC.Customer_Id_Number=@Customer_Id_Number";
            }
            // Without the date filter, the customer test opens the WHERE clause. The status and
            // company tests appended below then follow it with AND.
            if (Customer_Id != Guid.Empty & !FilterbyDate)
            {
                query += " WHERE TC.Customer_Id_Number=@Customer_Id_Number";
            }
            // Always appended last. It keeps rows with status 1 or 9 and only customers of
            // objCompany.Company_Id_Number, whichever optional filters came before.
            query += " AND (TI.Status=1 OR TI.Status=9) AND TC.Company_Id_Number=@Company_Id_Number";

            // Date parameters are added only when a value was given. The id parameters below are
            // always added, whether or not the SQL uses them.
            if (StartDate.HasValue)
            {
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Creation_Date1", System.Data.SqlDbType.DateTime)).Value = StartDate.Value;
            }
            if (EndDate.HasValue)
            {
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Creation_Date2", System.Data.SqlDbType.DateTime)).Value = EndDate.Value;
            }
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Job_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Job_Id;
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Customer_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Customer_Id;
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return db.SQL_SELECT(query, cmd);
        }

        /// <summary>
        /// Follows an invoice to its job and then to that job's customer, and returns the
        /// customer's Guid. Returns Guid.Empty when the invoice or any link in the chain is
        /// missing, since the joins are inner.
        /// </summary>
        public System.Guid getCustomerIdFromInvoice(Guid inInvoice_Id_Number)
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            query += "SELECT TC.Customer_Id_Number FROM tbl_Customer AS TC INNER JOIN tbl_Job AS TJ ON TC.Customer_Id_Number = TJ.Customer_Id_Number ";
            query += "INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TI.Invoice_Id_Number=@Invoice_Id_Number";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = inInvoice_Id_Number;
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = db.SQL_SELECT(query, cmd);
            Guid TheCustomerId = Guid.Empty;
            // The string round-trip into new Guid mirrors getInsertedInvoiceId. It is reached only
            // when a non-null value exists.
            if (dt.Rows.Count > 0 && dt.Rows[0]["Customer_Id_Number"] != DBNull.Value)
            {
                TheCustomerId = new Guid(dt.Rows[0]["Customer_Id_Number"].ToString());
            }
            return TheCustomerId;
        }

        /// <summary>
        /// Lists a supplier's invoices with Status 1, linked through tbl_Supplier_Invoices rather
        /// than through jobs. Invoices not registered in that link table are not returned.
        /// </summary>
        public System.Data.DataTable getSupplierPaidInvoices(System.Guid Supplier_Id_Number)
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            query += "SELECT TS.Company_Id_Number, TS.Supplier_Id_Number, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Status FROM tbl_Supplier_Invoices AS TSI ";
            query += "INNER JOIN tbl_Supplier AS TS ON TSI.Supplier_Id_Number = TS.Supplier_Id_Number ";
            query += "INNER JOIN tbl_Invoice AS TI ON TSI.Invoice_Id_Number = TI.Invoice_Id_Number ";
            query += "WHERE TI.Status=@Status AND TS.Supplier_Id_Number=@Supplier_Id_Number";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Id_Number;
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 1;
            return db.SQL_SELECT(query, cmd);
        }

        /// <summary>
        /// Returns a supplier's Status 1 invoices with cost and GP, newest Creation_Date first. It
        /// joins the company table only to return its id, and the status value is bound as a
        /// parameter fixed at 1.
        /// </summary>
        public System.Data.DataTable getAllInvoicesBySupplier(System.Guid Supplier_Id)
        {
            Cyrofen.Backend.Database.Database db = new Backend.Database.Database();
            string query = "";
            query += "SELECT TCom.Company_Id_Number, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Status, TI.Creation_Date, TI.PONumber, TI.Total, TI.Tax, ";
            query += "TI.Cost, TI.Average_GP FROM tbl_Supplier AS TS INNER JOIN tbl_Company AS TCom ON TS.Company_Id_Number = TCom.Company_Id_Number ";
            query += "INNER JOIN tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN tbl_Invoice AS TI ON TSI.Invoice_Id_Number = TI.Invoice_Id_Number ";
            query += "WHERE TS.Supplier_Id_Number=@Supplier_Id_Number AND TI.Status=@Status ORDER BY TI.Creation_Date DESC;";
            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Id;
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 1;
            return db.SQL_SELECT(query, cmd);
        }
        #endregion
    }
}
