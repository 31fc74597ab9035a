/*
 * Reads and writes supplier bills in tbl_Supplier_Invoices. Each query is run through a Database
 * helper as a parameterized SqlCe command. The class's properties mirror the table's columns one
 * to one. Writes return an int status code and turn any exception into a failure code. Reads
 * return DataTables, one populated object, a Guid or a decimal, and most of them join tbl_Invoice
 * and tbl_Supplier and filter on objCompany.Company_Id_Number, so that value must be set before
 * they are called. Status 1 marks unpaid bills, which the unpaid listings and the aging total
 * select; the other status methods set 2, 3 or 7.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Cyrofen.Backend;

namespace Cyrofen.Backend.Objects
{
	/// <summary>
	/// Acts both as the bill record and as the service that stores it. InsertBill and
	/// UpdateSupplierInvoice read the object passed in, not this instance. getInvoice builds and
	/// returns a fresh instance.
	/// </summary>
	class objSupplierInvoices
	{
		/// <summary>
		/// Used only by getSupplierAgedAccountsReceivableTotals, to convert the summed invoice
		/// total to decimal.
		/// </summary>
		Cyrofen.Backend.General.General_Functions GF = new Cyrofen.Backend.General.General_Functions();

		/// <summary>
		/// Each field backs the property of the same name. Guids start as Guid.Empty, dates as
		/// DateTime.MinValue, ints as 0 and Memo as null until set or loaded by getInvoice.
		/// </summary>
		private Guid _Supplier_Invoice_Id_Number;
		private Guid _Supplier_Id_Number;
		private Guid _Invoice_Id_Number;
		private DateTime _Bill_Date;
		private DateTime _Due_Date;
		private int _Billing_Terms;
		private string _Memo;
		private int _Status;
		public Guid Supplier_Invoice_Id_Number
		{
			get { return _Supplier_Invoice_Id_Number; }
			set { _Supplier_Invoice_Id_Number = value; }
		}
		public Guid Supplier_Id_Number
		{
			get { return _Supplier_Id_Number; }
			set { _Supplier_Id_Number = value; }
		}
		public Guid Invoice_Id_Number
		{
			get { return _Invoice_Id_Number; }
			set { _Invoice_Id_Number = value; }
		}
		public DateTime Bill_Date
		{
			get { return _Bill_Date; }
			set { _Bill_Date = value; }
		}
		public DateTime Due_Date
		{
			get { return _Due_Date; }
			set { _Due_Date = value; }
		}
		public int Billing_Terms
		{
			get { return _Billing_Terms; }
			set { _Billing_Terms = value; }
		}
		public string Memo
		{
			get { return _Memo; }
			set { _Memo = value; }
		}
		public int Status
		{
			get { return _Status; }
			set { _Status = value; }
		}

		#region Insert

		/// <summary>
		/// Inserts a new bill for our customer
		/// </summary>
		/// <param name="oSupplierInvoice">An instanced object of objSupplierInvoice.</param>
		/// <returns>1:Insert was successful.  -1:Insert failed.</returns>
		public int InsertBill(objSupplierInvoices oSupplierInvoice)
		{
			// Created outside the try, so an exception thrown by this constructor reaches the
			// caller instead of becoming -1.
			Database.Database db = new Database.Database();

			try
			{
				string strSQL = string.Empty;
				// The parameters are bound by name, so only the column list and the VALUES list
				// must stay in matching order; the order of the Add calls below does not matter.
				strSQL = "INSERT INTO tbl_Supplier_Invoices (Supplier_Invoice_Id_Number, Supplier_Id_Number, Invoice_Id_Number, Bill_Date, Due_Date, Billing_Terms, Memo, Status ) Values ";
				strSQL += "(@Supplier_Invoice_Id_Number, @Supplier_Id_Number, @Invoice_Id_Number, @Bill_Date, @Due_Date, @Billing_Terms, @Memo, @Status );";

				// The command carries only the parameters; the SQL text is handed to SQL_INSERT
				// separately.
				SqlCeCommand cmd = new SqlCeCommand();
				cmd.Parameters.Add(new SqlCeParameter("@Supplier_Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oSupplierInvoice.Supplier_Invoice_Id_Number;
				cmd.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oSupplierInvoice.Supplier_Id_Number;
				cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oSupplierInvoice.Invoice_Id_Number;
				cmd.Parameters.Add(new SqlCeParameter("@Bill_Date", System.Data.SqlDbType.DateTime)).Value = oSupplierInvoice.Bill_Date;
				cmd.Parameters.Add(new SqlCeParameter("@Due_Date", System.Data.SqlDbType.DateTime)).Value = oSupplierInvoice.Due_Date;
				cmd.Parameters.Add(new SqlCeParameter("@Billing_Terms", System.Data.SqlDbType.Int)).Value = oSupplierInvoice.Billing_Terms;  
				cmd.Parameters.Add(new SqlCeParameter("@Memo", System.Data.SqlDbType.NVarChar)).Value = oSupplierInvoice.Memo;
				cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.TinyInt)).Value = oSupplierInvoice.Status;
				
				db.SQL_INSERT(strSQL, cmd);

				// Any return from SQL_INSERT without an exception counts as success; the number of
				// rows written is not inspected.
				return 1;
			}
			catch
			{				
				// Every exception, wherever it is raised in the try, becomes -1 and its details
				// are discarded.
				return -1;
			}

		}

		#endregion

		#region Update

		/// <summary>
		/// Update the Supplier's Invoice
		/// </summary>
		/// <param name="invoice">Proper supplier invoice object containing information to update in the table.</param>
		/// <returns>Integer 1 for a success and 0 for a failure.</returns>
		public int UpdateSupplierInvoice(objSupplierInvoices invoice)
		{
			try
			{
				// we need to remove all invalid data if there is any
				Cyrofen.Backend.General.Validation V = new Cyrofen.Backend.General.Validation();
				// CleanDataForSQL returns an object that is cast back to objSupplierInvoices. If
				// it returned another type, the cast would throw InvalidCastException, which the
				// catch below turns into 0.
				invoice = (objSupplierInvoices)V.CleanDataForSQL(invoice);

				Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
				string strSQL = "";

				// Rows are matched on Invoice_Id_Number, not on Supplier_Invoice_Id_Number. Every
				// row linked to that invoice is rewritten, and Supplier_Invoice_Id_Number is never
				// changed by this method.
				strSQL += "UPDATE tbl_Supplier_Invoices SET Supplier_Id_Number=@Supplier_Id_Number, Invoice_Id_Number=@Invoice_Id_Number, Bill_Date=@Bill_Date, Due_Date=@Due_Date, Billing_Terms=@Billing_Terms, Memo=@Memo, Status=@Status ";
				strSQL += " WHERE Invoice_Id_Number=@inInvoice_Id_Number;";

				SqlCeCommand cmd = new SqlCeCommand();
				cmd.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoice.Supplier_Id_Number;
				cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoice.Invoice_Id_Number;
				cmd.Parameters.Add(new SqlCeParameter("@Bill_Date", System.Data.SqlDbType.DateTime)).Value = invoice.Bill_Date;
				cmd.Parameters.Add(new SqlCeParameter("@Due_Date", System.Data.SqlDbType.DateTime)).Value = invoice.Due_Date;
				cmd.Parameters.Add(new SqlCeParameter("@Billing_Terms", System.Data.SqlDbType.Int)).Value = invoice.Billing_Terms;
				cmd.Parameters.Add(new SqlCeParameter("@Memo", System.Data.SqlDbType.NVarChar)).Value = invoice.Memo;
				cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.TinyInt)).Value = invoice.Status;
				// Holds the same value as @Invoice_Id_Number, so the SET writes Invoice_Id_Number
				// back unchanged.
				cmd.Parameters.Add(new SqlCeParameter("@inInvoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = invoice.Invoice_Id_Number;

				db.SQL_UPDATE(strSQL, cmd);

				return 1;

			}
			catch
			{
				// Failure is reported as 0 here, whereas InsertBill and the status methods report
				// -1, so callers must test for the value this method uses.
				return 0;
			}

		}

		#endregion

		/// <summary>
		/// Finds the bill id by supplier, invoice and bill date together. Bill_Date is compared for
		/// equality, so the time part must match the stored value as well. Only the first matching
		/// row is used, and Guid.Empty comes back when nothing matches or any exception occurs.
		/// </summary>
		public Guid GetSupplierInvoiceId(Guid inSupplier_Id_Number, Guid inInvoice_Id_Number, DateTime inBill_Date)
		{
			Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
			try
			{
				Guid returnValue = Guid.Empty;
				string strSQL = string.Empty;

				strSQL = "SELECT Supplier_Invoice_Id_Number FROM tbl_Supplier_Invoices WHERE Supplier_Id_Number=@Supplier_Id_Number AND Invoice_Id_Number=@Invoice_Id_Number AND Bill_Date=@Bill_Date;";

				SqlCeCommand cmd = new SqlCeCommand();
				cmd.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = inSupplier_Id_Number;
				cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = inInvoice_Id_Number;
				cmd.Parameters.Add(new SqlCeParameter("@Bill_Date", System.Data.SqlDbType.DateTime)).Value = inBill_Date;

				DataTable returnedTable = db.SQL_SELECT(strSQL, cmd);

				if (returnedTable.Rows.Count > 0)
				{
					// The cell is read as an object, turned into a string and parsed back into a
					// Guid.
					returnValue = new Guid(Convert.ToString(returnedTable.Rows[0]["Supplier_Invoice_Id_Number"]));
				}

				return returnValue;

			}
			catch
			{
				return Guid.Empty;
			}

		}

		/// <summary>
		/// Lists unpaid bills (Status 1) for the current company, with supplier name and invoice
		/// amounts. There is no try, so database exceptions reach the caller.
		/// </summary>
		public DataTable getUnpaidSupplierInvoices()
		{
			Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
			string strSQL = "";

			strSQL += "SELECT TS.Company_Id_Number, TS.Supplier_Id_Number, TS.Name, TSI.Supplier_Invoice_Id_Number, TSI.Due_Date, TSI.Status, TSI.Invoice_Id_Number, ";
			strSQL += "TI.Total, TI.Tax, TI.Description ";
			strSQL += "FROM tbl_Supplier_Invoices AS TSI INNER JOIN ";
			strSQL += "tbl_Invoice AS TI ON TSI.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN ";
			strSQL += "tbl_Supplier AS TS ON TSI.Supplier_Id_Number = TS.Supplier_Id_Number ";
			// The company filter is applied through the supplier's Company_Id_Number, so a bill is
			// listed only if its supplier belongs to the company.
			strSQL += "WHERE TSI.Status=1 AND TS.Company_Id_Number=@Company_Id_Number;";

			SqlCeCommand cmd = new SqlCeCommand();
			cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

			return db.SQL_SELECT(strSQL, cmd);
		}

		/// <summary>
		/// Same as getUnpaidSupplierInvoices but limited to one supplier, and it also returns
		/// Bill_Date and PONumber. Here status 1 is passed as a parameter rather than written into
		/// the SQL.
		/// </summary>
		public DataTable getUnpaidSupplierInvoicesbySupplier(Guid Supplier_Id_Number)
		{
			Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
			string strSQL = "";

			strSQL += "SELECT TS.Company_Id_Number, TS.Supplier_Id_Number, TS.Name, TSI.Supplier_Invoice_Id_Number, TSI.Bill_Date, TSI.Due_Date, TSI.Status, TSI.Invoice_Id_Number, ";
			strSQL += "TI.Total, TI.Tax, TI.Description, TI.PONumber ";
			strSQL += "FROM tbl_Supplier_Invoices AS TSI INNER JOIN ";
			strSQL += "tbl_Invoice AS TI ON TSI.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN ";
			strSQL += "tbl_Supplier AS TS ON TSI.Supplier_Id_Number = TS.Supplier_Id_Number ";
			strSQL += "WHERE TS.Supplier_Id_Number=@Supplier_Id_Number AND TSI.Status=@Status AND TS.Company_Id_Number=@Company_Id_Number;";

			SqlCeCommand cmd = new SqlCeCommand();
			cmd.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Id_Number;
			cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 1;
			cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

			return db.SQL_SELECT(strSQL, cmd);
		}

		/// <summary>
		/// Returns bills of every status for the current company, newest Bill_Date first.
		/// InvoiceTotal is computed in SQL as Total plus Tax.
		/// </summary>
		public DataTable getAllSupplierInvoices()
		{
			Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
			string strSQL = "";

			strSQL += "SELECT TS.Company_Id_Number, TS.Supplier_Id_Number, TS.Name, TSI.Supplier_Invoice_Id_Number, TSI.Due_Date, TSI.Bill_Date, TSI.Billing_Terms, ";
			strSQL += "TSI.Budget_Category_Id_Number, TSI.Status, TI.Invoice_Id_Number, TI.PONumber, (TI.Total + TI.Tax) AS InvoiceTotal ";
			strSQL += "FROM tbl_Supplier_Invoices AS TSI INNER JOIN ";
			strSQL += "tbl_Invoice AS TI ON TSI.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN ";
			strSQL += "tbl_Supplier AS TS ON TSI.Supplier_Id_Number = TS.Supplier_Id_Number ";
			strSQL += "WHERE TS.Company_Id_Number=@Company_Id_Number ORDER BY TSI.Bill_Date DESC ";

			SqlCeCommand cmd = new SqlCeCommand();
			cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

			return db.SQL_SELECT(strSQL, cmd);
		}

		/// <summary>
		/// Same as getAllSupplierInvoices but for one supplier, and it adds Invoice_Number and
		/// Description. TSI.Invoice_Id_Number equals TI.Invoice_Id_Number through the join, so
		/// choosing either column gives the same value.
		/// </summary>
		public DataTable getAllSuppliersInvoices(Guid Supplier_Id_Number)
		{
			Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
			string strSQL = "";

			strSQL += "SELECT TS.Company_Id_Number, TS.Supplier_Id_Number, TS.Name, TSI.Supplier_Invoice_Id_Number, TSI.Due_Date, TSI.Bill_Date, TSI.Billing_Terms, ";
			strSQL += "TSI.Budget_Category_Id_Number, TSI.Status, TSI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.PONumber, (TI.Total + TI.Tax) AS InvoiceTotal ";
            strSQL += "FROM tbl_Supplier_Invoices AS TSI INNER JOIN ";
			strSQL += "tbl_Invoice AS TI ON TSI.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN ";
			strSQL += "tbl_Supplier AS TS ON TSI.Supplier_Id_Number = TS.Supplier_Id_Number ";
			strSQL += "WHERE TS.Company_Id_Number=@Company_Id_Number AND TS.Supplier_Id_Number=@Supplier_Id_Number ORDER BY TSI.Bill_Date DESC ";

			SqlCeCommand cmd = new SqlCeCommand();
			cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            cmd.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Id_Number;
    
			return db.SQL_SELECT(strSQL, cmd);
		}

		/// <summary>
		/// Gets the total AR for the supplier.
		/// </summary>
		/// <param name="Supplier_Id">The Supplier_Id assigned to the supplier.</param>
		/// <param name="Period">0:Current, 1:Over 30 Days, 2:Over 60 Days, 3:Over 90 Days, 4:Over 90+ Days</param>
		/// <returns>The total amount of AR for the supplier based on aging (period) passed.</returns>		
		public decimal getSupplierAgedAccountsReceivableTotals(Guid Supplier_Id, int Period)
		{
			// Used only to read the supplier's billing terms, which feed the switch below.
			Cyrofen.Backend.Objects.objSupplier objSup = new Cyrofen.Backend.Objects.objSupplier();
			Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();

			decimal returnValue = new decimal(0);
			DateTime nowDate = DateTime.Now;

			DateTime compareDate1 = nowDate;
			DateTime compareDate2 = nowDate;
			DateTime compareDate3 = nowDate;	

			// get the billing terms
			int BillingTerms = objSup.GetSupplierBillingTerms(Supplier_Id);
			// Every case of the following switch assigns 0, and values outside 0 to 4 keep this
			// initial 0. GraceTerms is therefore always 0, and the date bounds depend only on
			// Period and the current time.
			int GraceTerms = 0;

			switch (BillingTerms)
			{
				case 0:
					GraceTerms = 0;
					break;
				case 1:
					GraceTerms = 0;
					break;
				case 2:
					GraceTerms = 0;
					break;
				case 3:
					GraceTerms = 0;
					break;
				case 4:
					GraceTerms = 0;
					break;
			}

			string strSQL = "";
			// SUM without GROUP BY yields one row even when no bill matches; in that case
			// InvoiceTotal is NULL.
			strSQL += "SELECT SUM(TI.Total + TI.Tax) AS InvoiceTotal ";
			strSQL += "FROM tbl_Supplier_Invoices AS TSI INNER JOIN ";
			strSQL += "tbl_Invoice AS TI ON TSI.Invoice_Id_Number = TI.Invoice_Id_Number INNER JOIN ";
			strSQL += "tbl_Supplier AS TS ON TSI.Supplier_Id_Number = TS.Supplier_Id_Number ";
			// Unlike the listing methods, this query does not filter on the company; only Status 1
			// and the supplier restrict it.
			strSQL += "WHERE TSI.Status=@Status AND TS.Supplier_Id_Number=@Supplier_Id_Number ";

			// With a Period outside 0 to 4, both bounds stay at now, so only a due date equal to
			// that instant is counted. Example for Period 2 at 10 Apr 09:00 in a non-leap year: 9
			// Feb 09:00 through 11 Mar 09:00.
			switch (Period)
			{
				// Counts bills that are not yet due: due dates from now up to 6000 days ahead.
				case 0:			// Current
					compareDate2 = nowDate.AddDays(6000 + GraceTerms);
					compareDate1 = nowDate.AddDays(GraceTerms);
					break;
				// Counts bills due within the last 30 days, up to now.
				case 1:			// 0-30
					compareDate2 = nowDate.AddDays(GraceTerms);
					compareDate1 = nowDate.AddDays(-30 + GraceTerms);
					break;
				case 2:			// 31-60
					compareDate2 = nowDate.AddDays(-30 + GraceTerms);
					compareDate1 = nowDate.AddDays(-60 + GraceTerms);
					break;
				case 3:			// 61-90
					compareDate2 = nowDate.AddDays(-60 + GraceTerms);
					compareDate1 = nowDate.AddDays(-90 + GraceTerms);
					break;
				// Counts bills more than 90 days past due, reaching back 6000 days.
				case 4:			// 90+
					compareDate2 = nowDate.AddDays(-90 + GraceTerms);
					compareDate1 = nowDate.AddDays(-6000 + GraceTerms);
					break;
			}

			// BETWEEN needs the earlier date first and includes both ends. In every case
			// compareDate1 is the earlier bound, and each period's lower bound is the next
			// period's upper bound.
			strSQL += " AND TSI.Due_Date BETWEEN @Due_Date1 AND @Due_Date2";

			SqlCeCommand cmd = new SqlCeCommand();
			cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 1;
			cmd.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Id;
			cmd.Parameters.Add(new SqlCeParameter("@Due_Date1", System.Data.SqlDbType.DateTime)).Value = compareDate1;
			cmd.Parameters.Add(new SqlCeParameter("@Due_Date2", System.Data.SqlDbType.DateTime)).Value = compareDate2;

			DataTable returnedTable = db.SQL_SELECT(strSQL, cmd);

			if (returnedTable.Rows.Count > 0)
			{
				// A NULL sum (no matching bills) leaves returnValue at 0 instead of passing DBNull
				// to the converter.
				if (returnedTable.Rows[0]["InvoiceTotal"] != System.DBNull.Value)
				{
					returnValue = GF.Cdecimal(returnedTable.Rows[0]["InvoiceTotal"]);
				}
			}

			return returnValue;

		}

		/// <summary>
		/// Loads the bill linked to an invoice. When no row matches, it returns a new object with
		/// default values, never null. Budget_Category_Id_Number is selected but no property
		/// receives it.
		/// </summary>
		public objSupplierInvoices getInvoice(Guid Invoice_Id_Number)
		{
			Database.Database db = new Database.Database();
			objSupplierInvoices returnBill = new objSupplierInvoices();

			string strSQL = "";

			strSQL += "SELECT Supplier_Invoice_Id_Number, Supplier_Id_Number, Invoice_Id_Number, Bill_Date, Due_Date, Billing_Terms, Budget_Category_Id_Number, Memo, Status ";
			strSQL += "FROM tbl_Supplier_Invoices WHERE Invoice_Id_Number=@Invoice_Id_Number;";

			SqlCeCommand cmd = new SqlCeCommand();
			cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Invoice_Id_Number;


			DataTable returnedTable = new DataTable();
			returnedTable = db.SQL_SELECT(strSQL, cmd);
			if (returnedTable.Rows.Count > 0)
			{
				// A NULL in a Guid or date column makes these conversions throw: Convert.ToString
				// gives an empty string, which the Guid constructor rejects, and
				// Convert.ToDateTime rejects DBNull. Nothing in this method catches those
				// exceptions.
				returnBill.Supplier_Invoice_Id_Number = new Guid(Convert.ToString(returnedTable.Rows[0]["Supplier_Invoice_Id_Number"]));
				returnBill.Supplier_Id_Number = new Guid(Convert.ToString(returnedTable.Rows[0]["Supplier_Id_Number"]));
				returnBill.Invoice_Id_Number = new Guid(Convert.ToString(returnedTable.Rows[0]["Invoice_Id_Number"]));
				returnBill.Bill_Date = Convert.ToDateTime(returnedTable.Rows[0]["Bill_Date"]);
				returnBill.Due_Date = Convert.ToDateTime(returnedTable.Rows[0]["Due_Date"]);
				// Convert.ToInt16 throws OverflowException for values outside -32768 to 32767; the
				// result is then widened into the int properties.
				returnBill.Billing_Terms = Convert.ToInt16(returnedTable.Rows[0]["Billing_Terms"]);
				returnBill.Memo = Convert.ToString(returnedTable.Rows[0]["Memo"]);
				returnBill.Status = Convert.ToInt16(returnedTable.Rows[0]["Status"]);
			}

			return returnBill;
		}

		/// <summary>
		/// Returns invoice detail columns plus supplier name and company id for one invoice,
		/// filtered on the current company. The ORDER BY only matters when several bill rows link
		/// the same invoice.
		/// </summary>
		public DataTable getSupplierInvoiceDetailed(Guid Invoice_Id_Number)
		{
			Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
			string strSQL = "";

			strSQL += "SELECT TS.Name, TS.Supplier_Id_Number, TCom.Company_Id_Number, TI.Invoice_Id_Number, TI.Invoice_Number, TI.Description, TI.Creation_Date, ";
			strSQL += "TI.PONumber, TI.Note, TI.Status, TI.Cost, TI.Average_GP, TI.Total, TI.Tax, TI.Private_Note, TI.Details_Note, TI.CreationDate, ";
			strSQL += "TI.ModifiedDate, TI.Sales_Tax_Group_Id_Number, TI.User_Id_Number ";
			strSQL += "FROM tbl_Supplier AS TS INNER JOIN ";
			strSQL += "tbl_Company AS TCom ON TS.Company_Id_Number = TCom.Company_Id_Number INNER JOIN ";
			strSQL += "tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN ";
			strSQL += "tbl_Invoice AS TI ON TSI.Invoice_Id_Number = TI.Invoice_Id_Number ";
			strSQL += "WHERE TS.Company_Id_Number=@Company_Id_Number AND TI.Invoice_Id_Number=@Invoice_Id_Number ORDER BY TSI.Bill_Date DESC ";

			SqlCeCommand cmd = new SqlCeCommand();
			cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
			cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Invoice_Id_Number;    

			return db.SQL_SELECT(strSQL, cmd);
		}

		/// <summary>
		/// Updates the tbl_Supplier_Invoices.Status to Paid (3)
		/// </summary>
		/// <param name="Invoice_Id_Number"></param>
		/// <returns></returns>
		public int UpdateBilltoPaidStatus(Guid Invoice_Id_Number)
		{
			// Sets status 3 on every bill row linked to the invoice. It returns 1 even when no row
			// matches, and -1 on any exception.
			try
			{
				Database.Database db = new Database.Database();
				string update;


				update = "";
				update += "UPDATE tbl_Supplier_Invoices SET Status=@Status WHERE Invoice_Id_Number=@Invoice_Id_Number;";

				SqlCeCommand cmd = new SqlCeCommand();
				//Status=3
				cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 3;
				//Invoice_Id_Number=?
				cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Invoice_Id_Number;

				db.SQL_UPDATE(update, cmd);

				return 1;
			}
			catch (System.Exception es)
			{
				return -1;
			}
		}

		/// <summary>
		/// Updates the tbl_Supplier_Invoices.Status to UnPaid (1)
		/// </summary>
		/// <param name="Invoice_Id_Number"></param>
		/// <returns></returns>
		public int UpdateBilltoUnPaidStatus(Guid Invoice_Id_Number)
		{
			// Sets status 1 on every bill row linked to the invoice, which puts it back into the
			// unpaid listings and the aging total.
			try
			{
				Database.Database db = new Database.Database();
				string update;

				update = "";
				update += "UPDATE tbl_Supplier_Invoices SET Status=@Status WHERE Invoice_Id_Number=@Invoice_Id_Number;";

				SqlCeCommand cmd = new SqlCeCommand();
				//Status=1
				cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 1;
				//Invoice_Id_Number=?
				cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Invoice_Id_Number;

				db.SQL_UPDATE(update, cmd);

				return 1;
			}
			catch (System.Exception es)
			{
				return -1;
			}
		}

		/// <summary>
		/// Updates the tbl_Supplier_Invoices.Status to Partial Payment (7)
		/// </summary>
		/// <param name="Invoice_Id_Number"></param>
		/// <returns></returns>
		public int UpdateBilltoPartialPaymentStatus(Guid Invoice_Id_Number)
		{
			// Sets status 7 on the linked bill rows. The unpaid listings and the aging total
			// select Status 1 only, so these bills drop out of them.
			try
			{
				Database.Database db = new Database.Database();
				string update;

				update = "";
				update += "UPDATE tbl_Supplier_Invoices SET Status=@Status WHERE Invoice_Id_Number=@Invoice_Id_Number;";

				SqlCeCommand cmd = new SqlCeCommand();
				//Status=7
				cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 7;
				//Invoice_Id_Number=?
				cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Invoice_Id_Number;

				db.SQL_UPDATE(update, cmd);


				return 1;
			}
			catch (System.Exception es)
			{
				return -1;
			}
		}

		/// <summary>
		/// Returns the supplier of the first bill row linked to the invoice. It gives Guid.Empty
		/// when no row exists or the column is NULL. There is no try, so database exceptions reach
		/// the caller.
		/// </summary>
		public Guid getSupplierIdFromInvoice(Guid inInvoice_Id_Number)
		{
			Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
			string strSQL = "";

			strSQL += "SELECT Supplier_Id_Number FROM tbl_Supplier_Invoices WHERE Invoice_Id_Number=@Invoice_Id_Number;";

			SqlCeCommand cmd = new SqlCeCommand();
			cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = inInvoice_Id_Number;

			DataTable rtn = db.SQL_SELECT(strSQL, cmd);

			Guid returnValue = Guid.Empty;
			if (rtn.Rows.Count > 0)
			{
				if (rtn.Rows[0]["Supplier_Id_Number"] != DBNull.Value)
				{
					returnValue = new Guid(Convert.ToString(rtn.Rows[0]["Supplier_Id_Number"]));
				}				
			}

			return returnValue;
		}


		/// <summary>
		/// Sets status 2 on every bill row linked to the invoice. Those bills leave the Status 1
		/// queries but still appear in getAllSupplierInvoices and getAllSuppliersInvoices, which do
		/// not filter on status. It returns 1 on success and -1 on any exception.
		/// </summary>
		public int voidSupplierInvoice(Guid inInvoice_Id_Number)
		{
			try
			{
				Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
				string strSQL = "";

				strSQL += "UPDATE tbl_Supplier_Invoices SET Status=@Status WHERE Invoice_Id_Number=@Invoice_Id_Number;";

				SqlCeCommand cmd = new SqlCeCommand();
				cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 2;
				cmd.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = inInvoice_Id_Number;

				db.SQL_UPDATE(strSQL, cmd);

				return 1;
			}
			catch (System.Exception es)
			{
				return -1;
			}
		}
	}
}
