/*
 * Holds one row of tbl_Account_Transaction as a property bag and runs the SQL that inserts, looks
 * up, totals and voids those rows. Every method builds its own Database helper and a parameterized
 * SqlCeCommand, then hands both to SQL_INSERT, SQL_SELECT or SQL_UPDATE. The queries that join
 * tbl_Account filter on objCompany.Company_Id_Number, which is read when each query runs.
 * Transaction_Type 0 counts as a deposit and 1 as a debit, and voiding sets Reconcile_Status to 2
 * instead of removing the row. The insert and void methods catch failures, report them through
 * objError and ErrorManager, and give the caller a status code instead.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Cyrofen;
using Cyrofen.Backend;
using Cyrofen.Helpers.Help.MessageSystem;

namespace Cyrofen.Backend.Objects
{
	/// <summary>
	/// No method reads this instance's own fields, and InsertAccountTransaction takes the row to
	/// store as an argument. So a caller can fill one instance with data and call the methods on
	/// any other instance; only GF is used from this object.
	/// </summary>
	class objAccountTransaction
	{
		#region Variables/Properties

		/// <summary>
		/// Primary key of the row. Nothing in this class generates it, so the caller must assign it
		/// before inserting. Left unset, Guid.Empty is stored.
		/// </summary>
		private Guid _Account_Transaction_Id_Number;
		private Guid _Account_Id_Number;
		/// <summary>
		/// Direction of the amount: the balance methods treat 0 as a deposit and 1 as a debit, and
		/// ignore any other value.
		/// </summary>
		private Int32 _Transaction_Type;
		/// <summary>
		/// Id of the record this transaction belongs to. Lookups always pair it with Referral_Type
		/// to say which kind of record that id points at.
		/// </summary>
		private Guid _Referral_Id;
		/// <summary>
		/// Kind of record Referral_Id points at. getSupplierPaymentAccountTransaction matches it
		/// against JournalType.AP_Payment, and getAccountPaymentTransactionByInvoiceId matches it
		/// against 3.
		/// </summary>
		private Int32 _Referral_Type;
		private String _Memo;
		private Int32 _Method;
		private String _Ref_Number;
		/// <summary>
		/// Carries no sign of its own; direction comes from Transaction_Type. getAccountBalance
		/// subtracts debit rows, so a debit stored as a positive Amount lowers the balance.
		/// </summary>
		private Decimal _Amount;
		private DateTime _CreationDate;
		private DateTime _ModifiedDate;
		private Guid _User_Id_Number;
		/// <summary>
		/// 2 marks the row as voided. VoidTransaction writes it, and the up-to-date deposit and
		/// debit totals skip rows with that value.
		/// </summary>
		private Int32 _Reconcile_Status;

        //Any Object that there is no object dependency for or that it is not certain that another module will be using is placed first. 
        //This way this module is self contained and can be called by another module if needed
        Cyrofen.Backend.General.General_Functions GF = new Cyrofen.Backend.General.General_Functions(); //GF is a shorthand reference to Cyrofen.Backend.General.General_Functions

        public Guid Account_Transaction_Id_Number
		{
			get { return _Account_Transaction_Id_Number; }
			set { _Account_Transaction_Id_Number = value; }
		}

		public Guid Account_Id_Number
		{
			get { return _Account_Id_Number; }
			set { _Account_Id_Number = value; }
		}

		public Int32 Transaction_Type
		{
			get { return _Transaction_Type; }
			set { _Transaction_Type = value; }
		}

		public Guid Referral_Id
		{
			get { return _Referral_Id; }
			set { _Referral_Id = value; }
		}

        public Int32 Referral_Type
        {
            get { return _Referral_Type; }
            set { _Referral_Type = value; }
        }

        public String Memo
		{
			get { return _Memo; }
			set { _Memo = value; }
		}

		public Int32 Method
		{
			get { return _Method; }
			set { _Method = value; }
		}

		public String Ref_Number
		{
			get { return _Ref_Number; }
			set { _Ref_Number = value; }
		}

		public Decimal Amount
		{
			get { return _Amount; }
			set { _Amount = value; }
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

		public Int32 Reconcile_Status
		{
			get { return _Reconcile_Status; }
			set { _Reconcile_Status = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Stores the given object, not this one, and returns 1 on success or -1 after showing the
		/// error. That differs from VoidTransaction, which returns 0 on failure, so callers must
		/// test each method against its own code.
		/// </summary>
		public Int32 InsertAccountTransaction(objAccountTransaction transaction)
		{
			Cyrofen.Backend.General.Validation strScrub = new Cyrofen.Backend.General.Validation();
			// Runs before the try block, so an exception here, including a failed cast if
			// CleanDataForSQL does not return an objAccountTransaction, goes to the caller instead
			// of the error dialog.
			transaction = (objAccountTransaction)strScrub.CleanDataForSQL(transaction);

			Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
			try
			{
                String sql = string.Empty;
                // The column list and the VALUES list must stay in the same order, and every @name
                // must match a parameter added below. Otherwise the insert fails or writes values
                // into the wrong columns.
                sql = "INSERT INTO tbl_Account_Transaction (Account_Transaction_Id_Number, Account_Id_Number, Transaction_Type, Referral_Id, Referral_Type, Memo, Method, Ref_Number, Amount, CreationDate, ModifiedDate, User_Id_Number, Reconcile_Status ) Values (@Account_Transaction_Id_Number, @Account_Id_Number, @Transaction_Type, @Referral_Id, @Referral_Type, @Memo, @Method, @Ref_Number, @Amount, @CreationDate, @ModifiedDate, @User_Id_Number, @Reconcile_Status );";
				SqlCeCommand command = new SqlCeCommand();
				command.Parameters.Add(new SqlCeParameter("@Account_Transaction_Id_Number", SqlDbType.UniqueIdentifier, 16)).Value = transaction.Account_Transaction_Id_Number;
				command.Parameters.Add(new SqlCeParameter("@Account_Id_Number", SqlDbType.UniqueIdentifier, 16)).Value = transaction.Account_Id_Number;
				command.Parameters.Add(new SqlCeParameter("@Transaction_Type", SqlDbType.Int)).Value = transaction.Transaction_Type;
				command.Parameters.Add(new SqlCeParameter("@Referral_Id", SqlDbType.UniqueIdentifier, 16)).Value = transaction.Referral_Id;
                command.Parameters.Add(new SqlCeParameter("@Referral_Type", SqlDbType.Int, 4)).Value = transaction.Referral_Type;
				// Memo and Ref_Number are bound as NVarChar with size 100.
				command.Parameters.Add(new SqlCeParameter("@Memo", SqlDbType.NVarChar, 100)).Value = transaction.Memo;
				command.Parameters.Add(new SqlCeParameter("@Method", SqlDbType.Int, 4)).Value = transaction.Method;
				command.Parameters.Add(new SqlCeParameter("@Ref_Number", SqlDbType.NVarChar, 100)).Value = transaction.Ref_Number;
				command.Parameters.Add(new SqlCeParameter("@Amount", SqlDbType.Money, 8)).Value = transaction.Amount;
				command.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime, 8)).Value = transaction.CreationDate;
                command.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime, 8)).Value = transaction.ModifiedDate;
				command.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier, 16)).Value = transaction.User_Id_Number;
				command.Parameters.Add(new SqlCeParameter("@Reconcile_Status", SqlDbType.Int, 4)).Value = transaction.Reconcile_Status;
				// Any exception thrown by SQL_INSERT is caught below, so the return of 1 is only
				// reached when the insert call completed.
				db.SQL_INSERT(sql, command);
				return 1;
			}
			catch (Exception ex)
			{
				// Records the function name, exception details and a screenshot, then shows the
				// error through ErrorManager instead of rethrowing.
				objError error = new objError();
				error.Function = "InsertAccountTransaction() - objAccountTransaction.cs";
				error.ExceptionMessage = ex.Message;
				error.ExceptionSource = ex.Source;
                error.ExceptionStackTrace = ex.StackTrace;
				error.GetScreenShot();
				ErrorManager err = new ErrorManager();
                err.DisplayError(error, "", false, false);
				return -1;
			}
		}

        /// <summary>
        /// Both date bounds are inclusive, and CreationDate is compared as a full date and time. An
        /// EndDate at midnight therefore leaves out rows created later that same day. Voided rows
        /// are included, and the result has no Account_Transaction_Id_Number or Account_Id_Number
        /// columns.
        /// </summary>
        public DataTable getAllAccountTransactionsByDate(DateTime StartDate, DateTime EndDate)
        {
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            string sql = "";
            sql += "SELECT TAT.Transaction_Type, TAT.Referral_Id, TAT.Referral_Type, TAT.Memo, TAT.Method, TAT.Ref_Number, TAT.Amount, TAT.CreationDate, TAT.ModifiedDate, TAT.User_Id_Number, TAT.Reconcile_Status FROM tbl_Account AS TA INNER JOIN tbl_Account_Transaction AS TAT ON TA.Account_Id_Number = TAT.Account_Id_Number WHERE TAT.CreationDate>=@CreationDate1 AND TAT.CreationDate<=@CreationDate2 AND TA.Company_Id_Number=@Company_Id_Number";
            SqlCeCommand Rangecmd = new SqlCeCommand();
            Rangecmd.Parameters.Add(new SqlCeParameter("@CreationDate1", SqlDbType.DateTime)).Value = StartDate;
            Rangecmd.Parameters.Add(new SqlCeParameter("@CreationDate2", SqlDbType.DateTime)).Value = EndDate;
            Rangecmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return db.SQL_SELECT(sql, Rangecmd);
        }

        /// <summary>
        /// Looks for rows that match type, CreationDate and Amount exactly, within the current
        /// company. CreationDate must equal the stored value down to its time part. Several rows
        /// can match, and all of them are returned.
        /// </summary>
        public DataTable getAccountTransaction(Int32 Transaction_Type, DateTime CreationDate, Decimal Amount)
        {
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            string sql = "";
            sql += "SELECT TAT.Account_Transaction_Id_Number, TAT.Account_Id_Number, TAT.Transaction_Type, TAT.Referral_Id, TAT.Referral_Type, TAT.Memo, TAT.Method, TAT.Ref_Number, TAT.Amount, TAT.CreationDate, TAT.ModifiedDate, TAT.User_Id_Number, TAT.Reconcile_Status FROM tbl_Account AS TA INNER JOIN tbl_Account_Transaction AS TAT ON TA.Account_Id_Number = TAT.Account_Id_Number WHERE TAT.Transaction_Type=@Transaction_Type AND TAT.CreationDate=@CreationDate AND TAT.Amount=@Amount AND TA.Company_Id_Number=@Company_Id_Number";
            SqlCeCommand Rangecmd = new SqlCeCommand();
            Rangecmd.Parameters.Add(new SqlCeParameter("@Transaction_Type", SqlDbType.Int)).Value = Transaction_Type;
            Rangecmd.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value = CreationDate;
            Rangecmd.Parameters.Add(new SqlCeParameter("@Amount", SqlDbType.Money)).Value = Amount;
            Rangecmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return db.SQL_SELECT(sql, Rangecmd);
        }

        /// <summary>
        /// Returns only debit rows (Transaction_Type 1) that refer to the given AP payment through
        /// JournalType.AP_Payment, limited to the current company. Account_Name from tbl_Account is
        /// added so the paying account can be shown.
        /// </summary>
        public DataTable getSupplierPaymentAccountTransaction(Guid AP_Payment_Id_Number)
        {
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            string sql = "";
            sql += "SELECT TA.Account_Name, TAT.Account_Transaction_Id_Number, TAT.Transaction_Type, TAT.Referral_Id, TAT.Referral_Type, TAT.Memo, TAT.Method, TAT.Ref_Number, TAT.Amount, TAT.CreationDate, TAT.ModifiedDate, TAT.User_Id_Number, TAT.Reconcile_Status FROM tbl_Account AS TA INNER JOIN tbl_Account_Transaction AS TAT ON TA.Account_Id_Number = TAT.Account_Id_Number WHERE TAT.Transaction_Type=@Transaction_Type AND TAT.Referral_Id=@Referral_Id AND TAT.Referral_Type=@Referral_Type AND TA.Company_Id_Number=@Company_Id_Number";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Transaction_Type", SqlDbType.Int)).Value = 1;
            cmd.Parameters.Add(new SqlCeParameter("@Referral_Id", SqlDbType.UniqueIdentifier)).Value = AP_Payment_Id_Number;
            cmd.Parameters.Add(new SqlCeParameter("@Referral_Type", SqlDbType.Int)).Value = JournalType.AP_Payment; //Referral to AP Payment
            cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return db.SQL_SELECT(sql, cmd);
        }

        /// <summary>
        /// Has no company filter and no Reconcile_Status filter, so it returns every row for the
        /// account, voided ones included, oldest CreationDate first.
        /// </summary>
        public DataTable getAccountTransactions(Guid Account_Id_Number)
        {
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            string sql = "";
            sql += "SELECT Account_Transaction_Id_Number, Account_Id_Number, Transaction_Type, Referral_Id, Referral_Type, Memo, Method, Ref_Number, Amount, CreationDate, ModifiedDate, User_Id_Number, Reconcile_Status FROM tbl_Account_Transaction WHERE Account_Id_Number=@Account_Id_Number ORDER BY CreationDate ASC";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Account_Id_Number", SqlDbType.UniqueIdentifier)).Value = Account_Id_Number;
            return db.SQL_SELECT(sql, cmd);
        }

        /// <summary>
        /// Returns at most the row with that id, joined to its account name. An unknown id gives an
        /// empty table, not an error.
        /// </summary>
        public DataTable getAccountTransactionInformation(Guid Account_Transaction_Id_Number)
        {
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            string sql = "";
            sql += "SELECT TA.Account_Name, TAT.Transaction_Type, TAT.Referral_Id, TAT.Referral_Type, TAT.Memo, TAT.Method, TAT.Ref_Number, TAT.Amount, TAT.CreationDate, TAT.ModifiedDate, TAT.User_Id_Number, TAT.Reconcile_Status FROM tbl_Account AS TA INNER JOIN tbl_Account_Transaction AS TAT ON TA.Account_Id_Number = TAT.Account_Id_Number WHERE Account_Transaction_Id_Number=@Account_Transaction_Id_Number";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Account_Transaction_Id_Number", SqlDbType.UniqueIdentifier)).Value = Account_Transaction_Id_Number;
            return db.SQL_SELECT(sql, cmd);
        }

        /// <summary>
        /// Totals one account over all of its rows, with no Reconcile_Status filter, so voided rows
        /// still count here. For example, deposits of 100 and 50 and a debit of 30 give 150 - 30,
        /// returned as the string "120". No rows give "0".
        /// </summary>
        public String getAccountBalance(Guid Account_Id_Number)
        {
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            string sql = "";
            sql += "SELECT Account_Id_Number, Transaction_Type, Amount FROM tbl_Account_Transaction WHERE Account_Id_Number=@Account_Id_Number";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Account_Id_Number", SqlDbType.UniqueIdentifier)).Value = Account_Id_Number;
            Decimal Debits = 0;
            Decimal Deposits = 0;
            Decimal AccountBalance = 0;

            DataTable dt = db.SQL_SELECT(sql, cmd);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The type column is compared as text, so the stored integer 0 has to come back as
                // "0". Types other than 0 and 1 fall through both tests and are left out.
                if (dt.Rows[i]["Transaction_Type"].ToString() == "0") //Deposit
                {
                    Deposits = Deposits + GF.Cdecimal(dt.Rows[i]["Amount"]);
                }
                if (dt.Rows[i]["Transaction_Type"].ToString() == "1") //Debit
                {
                    Debits = Debits + GF.Cdecimal(dt.Rows[i]["Amount"]);
                }
            }

            AccountBalance = Deposits - Debits;
            // Decimal.ToString uses the current culture, so the decimal separator in the returned
            // string depends on the machine settings.
            return AccountBalance.ToString();
        }

        //Yearly Deposits for balance sheet
        public Decimal getAllAccountDepositsBalanceUpToDate(DateTime EndDate)
        {
            // Sums deposits for every account of the current company up to and including EndDate,
            // leaving out voided rows. A row with a NULL Reconcile_Status also fails the != test
            // under SQL comparison rules and is left out. Because the query already keeps only
            // Transaction_Type 0, the loop only ever adds to Deposits and Debits stays 0.
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            string sql = "";
            sql += "SELECT TAT.Transaction_Type, TAT.Amount FROM tbl_Account AS TA INNER JOIN tbl_Account_Transaction AS TAT ON TA.Account_Id_Number = TAT.Account_Id_Number WHERE TAT.CreationDate<=@CreationDate AND TAT.Reconcile_Status !=@Reconcile_Status AND TAT.Transaction_Type=@Transaction_Type AND TA.Company_Id_Number=@Company_Id_Number";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value = EndDate;
            cmd.Parameters.Add(new SqlCeParameter("@Reconcile_Status", SqlDbType.Int)).Value = 2; //2=Voided
            cmd.Parameters.Add(new SqlCeParameter("@Transaction_Type", SqlDbType.Int)).Value = 0; //0=Deposits
            cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

            Decimal Debits = 0;
            Decimal Deposits = 0;
            Decimal AccountBalance = 0;

            DataTable dt = db.SQL_SELECT(sql, cmd);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["Transaction_Type"].ToString() == "0") //Deposit
                {
                    Deposits = Deposits + GF.Cdecimal(dt.Rows[i]["Amount"]);
                }
                if (dt.Rows[i]["Transaction_Type"].ToString() == "1") //Debit
                {
                    Debits = Debits + GF.Cdecimal(dt.Rows[i]["Amount"]);
                }
            }

            AccountBalance = Deposits;
            return AccountBalance;
        }

        //Yearly Debits for balance sheet
        public Decimal getAllAccountDebitsBalanceUpToDate(DateTime EndDate)
        {
            // Mirror of the deposit total. Here the query keeps only Transaction_Type 1, so only
            // Debits grows, and that total is returned. The same EndDate, void and NULL rules
            // apply.
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            string sql = "";
            sql += "SELECT TAT.Transaction_Type, TAT.Amount FROM tbl_Account AS TA INNER JOIN tbl_Account_Transaction AS TAT ON TA.Account_Id_Number = TAT.Account_Id_Number WHERE TAT.CreationDate<=@CreationDate AND TAT.Reconcile_Status !=@Reconcile_Status AND TAT.Transaction_Type=@Transaction_Type AND TA.Company_Id_Number=@Company_Id_Number";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value = EndDate;
            cmd.Parameters.Add(new SqlCeParameter("@Reconcile_Status", SqlDbType.Int)).Value = 2; //2=Voided
            cmd.Parameters.Add(new SqlCeParameter("@Transaction_Type", SqlDbType.Int)).Value = 1; //1=Debits
            cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

            Decimal Debits = 0;
            Decimal Deposits = 0;
            Decimal AccountBalance = 0;

            DataTable dt = db.SQL_SELECT(sql, cmd);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["Transaction_Type"].ToString() == "0") //Deposit
                {
                    Deposits = Deposits + GF.Cdecimal(dt.Rows[i]["Amount"]);
                }
                if (dt.Rows[i]["Transaction_Type"].ToString() == "1") //Debit
                {
                    Debits = Debits + GF.Cdecimal(dt.Rows[i]["Amount"]);
                }
            }

            AccountBalance = Debits;
            return AccountBalance;
        }

        /// <summary>
        /// Starts from a fresh random Guid, so when no row matches, the caller receives an id that
        /// exists nowhere in the table, not Guid.Empty. When several rows match, the first one
        /// returned wins. No company filter is applied.
        /// </summary>
        public Guid getAccountTransactionId(Guid Referral_Id, Int32 Referral_Type)
        {
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            Guid Account_Transaction_Id = Guid.NewGuid();
            string sql = "";
            sql += "SELECT Account_Transaction_Id_Number FROM tbl_Account_Transaction WHERE Referral_Id=@Referral_Id AND Referral_Type=@Referral_Type";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Referral_Id", SqlDbType.UniqueIdentifier)).Value = Referral_Id;
            cmd.Parameters.Add(new SqlCeParameter("@Referral_Type", SqlDbType.Int)).Value = Referral_Type;

            DataTable dt = db.SQL_SELECT(sql, cmd);
            if (dt.Rows.Count > 0 && dt.Rows[0]["Account_Transaction_Id_Number"] != DBNull.Value)
            {
                // Converts the value through its string form, which works when the column holds a
                // uniqueidentifier.
                Account_Transaction_Id = new Guid(dt.Rows[0]["Account_Transaction_Id_Number"].ToString());
            }
            return Account_Transaction_Id;
        }

        /// <summary>
        /// Looks up rows that refer to the given id with Referral_Type 3 and returns only their
        /// Account_Transaction_Id_Number column.
        /// </summary>
        public DataTable getAccountPaymentTransactionByInvoiceId(Guid Referral_Id)
        {
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            DataTable dtFinal = new DataTable();
            string sql = "";
            sql += "SELECT Account_Transaction_Id_Number FROM tbl_Account_Transaction WHERE Referral_Id=@Referral_Id AND Referral_Type=@Referral_Type";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Referral_Id", SqlDbType.UniqueIdentifier)).Value = Referral_Id;
            cmd.Parameters.Add(new SqlCeParameter("@Referral_Type", SqlDbType.Int)).Value = 3; //3=Referral to AR Payment

            DataTable dt = db.SQL_SELECT(sql, cmd);
            // Clone copies the columns but no rows, so the caller always gets a table with the
            // expected column, even when nothing matches.
            dtFinal = dt.Clone();
            // Only the first row is checked. If its id is DBNull, the empty clone is returned even
            // when later rows exist; otherwise every matching row is returned.
            if (dt.Rows.Count > 0 && dt.Rows[0]["Account_Transaction_Id_Number"] != DBNull.Value)
            {
                dtFinal = dt;
            }
            return dtFinal;
        }

        //Void/Reverse payment transaction against the specified account
        public Int32 VoidTransaction(Guid Account_Transaction_Id)
        {
            // Marks the row as voided and stamps it with the local time and the current user.
            // Amount and type are left as they are, so getAccountBalance still counts the row
            // after this.
            try
            {
                Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
                string sql = "";
                sql += "UPDATE tbl_Account_Transaction SET Reconcile_Status=@Reconcile_Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number WHERE Account_Transaction_Id_Number=@Account_Transaction_Id_Number;";
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Parameters.Add(new SqlCeParameter("@Reconcile_Status", SqlDbType.Int)).Value = 2; //Changing to Voided
                cmd.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = DateTime.Now;
                // Current_User.User_Id_Number is read at call time, so the current user must be
                // set before voiding.
                cmd.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Account_Transaction_Id_Number", SqlDbType.UniqueIdentifier)).Value = Account_Transaction_Id;
                // An id that matches no row still ends in a return of 1, because success only
                // means SQL_UPDATE did not throw.
                db.SQL_UPDATE(sql, cmd);
                
                return 1;
            }
            catch (Exception ex)
            {
                // Reports the failure the same way as the insert method, but returns 0 rather than
                // -1.
                objError error = new objError();
                error.Function = "VoidTransaction() - objAccountTransaction.cs";
                error.ExceptionMessage = ex.Message;
                error.ExceptionSource = ex.Source;
                error.ExceptionStackTrace = ex.StackTrace;
                error.GetScreenShot();
                ErrorManager err = new ErrorManager();
                err.DisplayError(error, "", false, false);
                return 0;
            }
        }

        #endregion
    }
}
