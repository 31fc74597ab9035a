/*
 * Holds one tbl_Account row as a set of properties and runs the SQL Server Compact queries that
 * read and write that table. The query methods build a parameterised SQL string and an
 * SqlCeCommand that carries only the parameters, then pass both to a new Database instance. Most
 * readers filter by the company id held statically in objCompany, so their results follow
 * whichever company is current. Load_Accounts and FindAnyChildren together turn the flat list of
 * active accounts into a depth-first, space-indented tree, and they share the WhiteSpaceCount
 * field as their depth counter. In most methods a failure is stored in an objError with a
 * screenshot and shown through ErrorManager instead of being rethrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Cyrofen.Backend.Database;

namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// Each instance is both a record and the entry point for the database methods. InsertAccount
    /// reads the object it is given and GetAccountInformation returns a new one, so neither of them
    /// uses this instance's own fields.
    /// </summary>
    class objAccount
    {
        #region private objAccount variables

        private Guid _Account_Id_Number;
        private Guid _Company_Id_Number;
        private string _Account_Name;
        private string _Account_Number;
        /// <summary>
        /// Stored as an int; GetTaxAccounts compares it with AccountType members cast to int.
        /// </summary>
        private int _Account_Type;
        /// <summary>
        /// Load_Accounts treats a value equal to Guid.Empty as a top-level account and places every
        /// other row under the account whose Account_Id_Number matches this value.
        /// </summary>
        private Guid _Parent_Id;
        /// <summary>
        /// Written by InsertAccount but not read back by GetAccountInformation, which sets it to
        /// zero; GetAccountBalance computes its own figure from transactions.
        /// </summary>
        private decimal _Balance;
        /// <summary>
        /// Load_Accounts and GetActiveBankAccounts treat 0 as active, and DisableAccount writes 1.
        /// </summary>
        private int _Status;
        private string _Note;
        private DateTime _CreationDate;
        private DateTime _ModifiedDate;
        private Guid _User_Id_Number;
        /// <summary>
        /// Current nesting depth while Load_Accounts builds its tree. FindAnyChildren adds one on
        /// entry and takes one off on exit, so the indent is two spaces per level and the count is
        /// back at 0 after each root's subtree.
        /// </summary>
        private int WhiteSpaceCount = 0;

        #endregion

        #region - PUBLIC PROPERTIES -

        public Guid Account_Id_Number
        {
            get { return this._Account_Id_Number; }
            set { this._Account_Id_Number = value; }
        }

        public Guid Company_Id_Number
        {
            get { return this._Company_Id_Number; }
            set { this._Company_Id_Number = value; }
        }

        public string Account_Name
        {
            get { return this._Account_Name; }
            set { this._Account_Name = value; }
        }

        public string Account_Number
        {
            get { return this._Account_Number; }
            set { this._Account_Number = value; }
        }

        public int Account_Type
        {
            get { return this._Account_Type; }
            set { this._Account_Type = value; }
        }

        public Guid Parent_Id
        {
            get { return this._Parent_Id; }
            set { this._Parent_Id = value; }
        }

        public decimal Balance
        {
            get { return this._Balance; }
            set { this._Balance = value; }
        }

        public int Status
        {
            get { return this._Status; }
            set { this._Status = value; }
        }

        public string Note
        {
            get { return this._Note; }
            set { this._Note = value; }
        }

        public DateTime CreationDate
        {
            get { return this._CreationDate; }
            set { this._CreationDate = value; }
        }

        public DateTime ModifiedDate
        {
            get { return this._ModifiedDate; }
            set { this._ModifiedDate = value; }
        }

        public Guid User_Id_Number
        {
            get { return this._User_Id_Number; }
            set { this._User_Id_Number = value; }
        }
        #endregion
        #region - DATABASE FUNCTIONS -

        /// <summary>
        /// Writes the fields of the passed oAccount, not of this instance, as one new row; no id or
        /// date is generated here, so the caller must fill them all. Returns 1 when SQL_INSERT
        /// comes back without throwing, and -1 after an exception has been recorded and shown.
        /// </summary>
        public int InsertAccount(objAccount oAccount)
        {
            Database.Database DB = new Database.Database();
            try
            {
                string sqlCommand = string.Empty;
                sqlCommand = "INSERT INTO tbl_Account " +
                             "(Account_Id_Number, Company_Id_Number, Account_Name, Account_Number, Account_Type, Parent_Id, Balance, Status, Note, CreationDate, ModifiedDate, User_Id_Number ) " +
                             "Values (@AccountIdNumber, @CompanyIdNumber, @AccountName, @AccountNumber, @AccountType, @ParentId, @Balance, @Status, @Note, @CreationDate, @ModifiedDate, @UserIdNumber );";


                SqlCeCommand SQLCommand = new SqlCeCommand();
                SQLCommand.Parameters.Add(new SqlCeParameter("@AccountIdNumber", SqlDbType.UniqueIdentifier, 16)).Value = oAccount.Account_Id_Number;
                SQLCommand.Parameters.Add(new SqlCeParameter("@CompanyIdNumber", SqlDbType.UniqueIdentifier, 16)).Value = oAccount.Company_Id_Number;
                SQLCommand.Parameters.Add(new SqlCeParameter("@AccountName", SqlDbType.NVarChar, 100)).Value = oAccount.Account_Name;
                SQLCommand.Parameters.Add(new SqlCeParameter("@AccountNumber", SqlDbType.NVarChar, 100)).Value = oAccount.Account_Number;
                SQLCommand.Parameters.Add(new SqlCeParameter("@AccountType", SqlDbType.Int, 4)).Value = oAccount.Account_Type;
                SQLCommand.Parameters.Add(new SqlCeParameter("@ParentId", SqlDbType.UniqueIdentifier, 16)).Value = oAccount.Parent_Id;
                SQLCommand.Parameters.Add(new SqlCeParameter("@Balance", SqlDbType.Money, 8)).Value = oAccount.Balance;
                SQLCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int, 4)).Value = oAccount.Status;
                SQLCommand.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 150)).Value = oAccount.Note;
                SQLCommand.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime, 8)).Value = oAccount.CreationDate;
                SQLCommand.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime, 8)).Value = oAccount.ModifiedDate;
                SQLCommand.Parameters.Add(new SqlCeParameter("@UserIdNumber", SqlDbType.UniqueIdentifier, 16)).Value = oAccount.User_Id_Number;
             
                DB.SQL_INSERT(sqlCommand, SQLCommand);
                return 1;
            }
            catch (Exception ex)
            {
                //Store error information inside an error object.
                objError oError = new objError();
                oError.Function = "InsertAccount() - objAccount.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;

                //Capture a screen shot of the users screen if the program crashes.
                oError.GetScreenShot();

                Cyrofen.Helpers.Help.MessageSystem.ErrorManager error = new Helpers.Help.MessageSystem.ErrorManager();
                error.DisplayError(oError, "There seems to be an error with your accounts.", false, true);
                // -1 tells the caller the insert failed; by this point the user has already seen
                // the error.
                return -1;
            }

        }

        /// <summary>
        /// Returns every column of every account row for the current company, whatever its Status
        /// or type. If the query throws, the error is shown and null is returned, so callers must
        /// check for null before reading Rows.
        /// </summary>
        public DataTable GetAccounts()
        {
            Database.Database DB = new Database.Database();
            try
            {
                string sqlCommand = string.Empty;
                sqlCommand = "SELECT " +
                                 "* " +
                             "FROM " +
                                 "tbl_Account " +
                                 "WHERE " +
                                 "Company_Id_Number=@Company_Id_Number";


                SqlCeCommand SQLCommand = new SqlCeCommand();
                // The company id is read from the static objCompany member at call time, so the
                // same call returns different rows after the current company changes.
                SQLCommand.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

                return DB.SQL_SELECT(sqlCommand, SQLCommand);
            }
            catch (Exception ex)
            {
                //Store error information inside an error object.
                objError oError = new objError();
                oError.Function = "GetAccounts() - objAccount.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;

                //Capture a screen shot of the users screen if the program crashes.
                oError.GetScreenShot();

                Cyrofen.Helpers.Help.MessageSystem.ErrorManager error = new Helpers.Help.MessageSystem.ErrorManager();
                error.DisplayError(oError, "There seems to be an error with your accounts.", false, true);

                return null;
            }
        }


        /// <summary>
        /// Disables an account by setting Status to 1 instead of deleting the row. Lookups by id,
        /// such as getAccountName, still find it, while Load_Accounts and GetActiveBankAccounts,
        /// which keep only Status 0, stop listing it.
        /// </summary>
        public int DisableAccount(Guid AccountId)
        {
            try
            {
                Database.Database DB = new Database.Database();

                string sqlCommand = "";
                sqlCommand += "UPDATE tbl_Account " +
                              "SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@UserIdNumber " +
                              "WHERE Account_Id_Number=@AccountIdNumber;";


                SqlCeCommand SQLCommand = new SqlCeCommand();
                SQLCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = 1;
                // ModifiedDate takes the local machine time, and the change is attributed to the
                // user held statically in Current_User.
                SQLCommand.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = System.DateTime.Now;
                SQLCommand.Parameters.Add(new SqlCeParameter("@UserIdNumber", SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                // Only the row with this id is touched; an unknown id matches no row.
                SQLCommand.Parameters.Add(new SqlCeParameter("@AccountIdNumber", SqlDbType.UniqueIdentifier)).Value = AccountId;

                DB.SQL_UPDATE(sqlCommand, SQLCommand);
                return 1;
            }
            catch (Exception ex)
            {
                //Store error information inside an error object.
                objError oError = new objError();
                oError.Function = "DisableAccount() - objAccount.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;

                //Capture a screen shot of the users screen if the program crashes.
                oError.GetScreenShot();

                Cyrofen.Helpers.Help.MessageSystem.ErrorManager error = new Helpers.Help.MessageSystem.ErrorManager();
                error.DisplayError(oError, "There seems to be an error with your accounts.", false, true);
            }

            return 1;
        }

        /// <summary>
        /// Builds an id-and-name table of the current company's active accounts, ordered as a tree.
        /// Each top-level account is followed by all of its descendants, depth first, and each
        /// descendant's name gets two leading spaces per level. Unlike the other readers it has no
        /// catch, so a failing query reaches the caller.
        /// </summary>
        public DataTable Load_Accounts()
        {
            DataTable dtAccounts = new DataTable();

                DataColumn AccountIdColumn = new DataColumn();
                AccountIdColumn.DataType = System.Type.GetType("System.Guid");
                AccountIdColumn.ColumnName = "Account_Id_Number";
                dtAccounts.Columns.Add(AccountIdColumn);

                DataColumn AccountNameColumn = new DataColumn();
                AccountNameColumn.DataType = System.Type.GetType("System.String");
                AccountNameColumn.ColumnName = "Account_Name";
                dtAccounts.Columns.Add(AccountNameColumn);
                
                Database.Database DB = new Database.Database();
                string sqlCommand = "";
                sqlCommand += "SELECT * FROM tbl_Account WHERE Status=@Status AND Company_Id_Number=@Company_Id_Number";

                SqlCeCommand SQLCommand = new SqlCeCommand();
                // Because only Status 0 rows are loaded and children are found only by walking
                // down from an active root, a child whose parent is disabled never appears, even
                // when the child itself is active.
                SQLCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = 0;
                SQLCommand.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
                
                // No sort is applied, so the row order of this flat result decides the order of
                // the roots and of siblings in the output.
                DataTable dtTemp = DB.SQL_SELECT(sqlCommand, SQLCommand);

                if (dtTemp.Rows.Count > 0)
                {
                    for (int iRowCount = 0; iRowCount < dtTemp.Rows.Count; iRowCount++)
                    {
                        string Parent_Id = dtTemp.Rows[iRowCount]["Parent_Id"].ToString(); 
                        //Check to see if this category has a 
                        //parent (immediate parent category)

                        if (Parent_Id == Guid.Empty.ToString())
                        {
                            //Parent category found !!! 
                            //Adding the parent category to the new table.

                            DataRow dr = dtAccounts.NewRow();
                            dr["Account_Id_Number"] = dtTemp.Rows[iRowCount]["Account_Id_Number"];
                            dr["Account_Name"] = dtTemp.Rows[iRowCount]["Account_Name"];
                            dtAccounts.Rows.Add(dr);

                            // Example: roots A and D, B under A, and C under B give the rows A, "
                            // B", "    C", D. Each root is added without indent, then
                            // FindAnyChildren adds B at depth 1 and, while recursing, C at depth
                            // 2, before the loop moves on to D.
                            Guid Account_Id = new Guid(Convert.ToString(dtTemp.Rows[iRowCount]["Account_Id_Number"]));

                            //FindAnyChildren() method finds all the 
                            //children of the parent category.
                            FindAnyChildren(dtTemp, dtAccounts, Account_Id);
                            // Sets the depth back to zero before the next root. FindAnyChildren
                            // already lowers it by as much as it raised it, so this only matters
                            // if that balance were ever lost.
                            WhiteSpaceCount = 0;
                        }
                    }
                }

                return dtAccounts;
        }

        /// <summary>
        /// Appends to dtAccounts, in place, every row of dtTemp whose Parent_Id equals the given
        /// id, and follows each one at once with its own descendants. The returned table is the
        /// same one that was passed in. Each call scans all of dtTemp, so a tree of n rows costs on
        /// the order of n squared row checks.
        /// </summary>
        private DataTable FindAnyChildren(DataTable dtTemp, DataTable dtAccounts, Guid Parent_Id)
        {
            try
            {
                // Depth rises on entry, so direct children of a root get 1 × 2 = 2 spaces and
                // grandchildren 2 × 2 = 4.
                WhiteSpaceCount++;
                string sWhiteSpace = new string(' ', WhiteSpaceCount * 2);

                //Get all the rows from categories table
                for (int iRowCount = 0; iRowCount < dtTemp.Rows.Count; iRowCount++)
                {
                    //Search for children row in the datatable
                    Guid Parentid = new Guid(Convert.ToString(dtTemp.Rows[iRowCount]["Parent_Id"]));
                    if (Parentid == Parent_Id)
                    {
                        DataRow dr = dtAccounts.NewRow();
                        dr["Account_Id_Number"] = dtTemp.Rows[iRowCount]["Account_Id_Number"];
                        // The indent becomes part of the name itself; callers receive the name
                        // with leading spaces, not a separate depth value.
                        dr["Account_Name"] = sWhiteSpace + dtTemp.Rows[iRowCount]["Account_Name"];
                        dtAccounts.Rows.Add(dr);

                        // The child's own id becomes the parent id of the recursive call, and that
                        // call finishes before this loop moves on, which gives depth-first order.
                        Guid Account_Id = new Guid(Convert.ToString(dtTemp.Rows[iRowCount]["Account_Id_Number"]));

                        //Recursive call to the function
                        FindAnyChildren(dtTemp, dtAccounts, Account_Id);
                    }
                }
               
            }
            catch (Exception ex)
            {
                // An exception here, for example a Parent_Id that can't be parsed as a Guid, ends
                // only this level's loop. The message box reports it, and the calling level
                // carries on with its next row.
                MessageBox.Show("There was an error with the recursive accounts. " + ex.Message);
            }

            // The decrement sits after try/catch, so the depth is restored on both the normal and
            // the error path and sibling subtrees keep the right indent.
            WhiteSpaceCount--;
            return dtAccounts;
        }


        /// <summary>
        /// Looks up one name by account id with no company filter. It returns an empty result when
        /// no row matches or the stored name is NULL, and it has no catch, so query errors reach
        /// the caller.
        /// </summary>
        public string getAccountName(Guid Account_Id)
        {
            Cyrofen.Backend.Database.Database DB = new Cyrofen.Backend.Database.Database();
            string AccountName = "";
            string sqlCommand_Get = "";
            sqlCommand_Get += "SELECT Account_Name FROM tbl_Account WHERE Account_Id_Number=@Account_Id_Number";

            SqlCeCommand SQLCommand = new SqlCeCommand();
            SQLCommand.Parameters.Add(new SqlCeParameter("@Account_Id_Number", SqlDbType.UniqueIdentifier)).Value = Account_Id;
            DataTable dtTemp = DB.SQL_SELECT(sqlCommand_Get, SQLCommand);

            if (dtTemp.Rows.Count > 0)
            {
                if (dtTemp.Rows[0]["Account_Name"] != DBNull.Value)
                {
                    AccountName = Convert.ToString(dtTemp.Rows[0]["Account_Name"]);
                }
            }

            return AccountName;
        }

        /// <summary>
        /// Runs the same company-wide query as GetAccounts, with no filter on account type or
        /// Status, and handles errors the same way, returning null after showing them.
        /// </summary>
        public DataTable GetBankAccounts()
        {
            Database.Database DB = new Database.Database();
            try
            {
                string sqlCommand = string.Empty;
                sqlCommand = "SELECT " +
                                 "* " +
                             "FROM " +
                                 "tbl_Account " +
                                 "WHERE " +
                                 "Company_Id_Number=@Company_Id_Number";


                SqlCeCommand SQLCommand = new SqlCeCommand();
                SQLCommand.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

                return DB.SQL_SELECT(sqlCommand, SQLCommand);
            }
            catch (Exception ex)
            {
                //Store error information inside an error object.
                objError oError = new objError();
                oError.Function = "GetBankAccounts() - objAccount.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;

                //Capture a screen shot of the users screen if the program crashes.
                oError.GetScreenShot();

                Cyrofen.Helpers.Help.MessageSystem.ErrorManager error = new Helpers.Help.MessageSystem.ErrorManager();
                error.DisplayError(oError, "There seems to be an error with your accounts.", false, true);

                return null;
            }
        }

        /// <summary>
        /// Same as GetBankAccounts but limited to Status 0, the active state that DisableAccount
        /// moves an account out of.
        /// </summary>
        public DataTable GetActiveBankAccounts()
        {
            Database.Database DB = new Database.Database();
            try
            {
                string sqlCommand = string.Empty;
                sqlCommand = "SELECT " +
                                 "* " +
                             "FROM " +
                                 "tbl_Account " +
                                 "WHERE " +
                                 "Company_Id_Number=@Company_Id_Number and Status=0";//AN active Account is in Status 0, all others are disabel in status 1

                SqlCeCommand SQLCommand = new SqlCeCommand();
                SQLCommand.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

                return DB.SQL_SELECT(sqlCommand, SQLCommand);
            }
            catch (Exception ex)
            {
                //Store error information inside an error object.
                objError oError = new objError();
                oError.Function = "GetBankAccounts() - objAccount.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;

                //Capture a screen shot of the users screen if the program crashes.
                oError.GetScreenShot();

                Cyrofen.Helpers.Help.MessageSystem.ErrorManager error = new Helpers.Help.MessageSystem.ErrorManager();
                error.DisplayError(oError, "There seems to be an error with your accounts.", false, true);

                return null;
            }
        }

        /// <summary>
        /// Same query and error handling as GetAccounts: the current company's accounts of every
        /// Status and type.
        /// </summary>
        public DataTable GetAllAccounts()
        {
            Database.Database DB = new Database.Database();
            try
            {
                string sqlCommand = string.Empty;
                sqlCommand = "SELECT " +
                                 "* " +
                             "FROM " +
                                 "tbl_Account " +
                                 "WHERE " +
                                 "Company_Id_Number=@Company_Id_Number";


                SqlCeCommand SQLCommand = new SqlCeCommand();
                SQLCommand.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

                return DB.SQL_SELECT(sqlCommand, SQLCommand);
            }
            catch (Exception ex)
            {
                //Store error information inside an error object.
                objError oError = new objError();
                oError.Function = "GetAllAccounts() - objAccount.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;

                //Capture a screen shot of the users screen if the program crashes.
                oError.GetScreenShot();

                Cyrofen.Helpers.Help.MessageSystem.ErrorManager error = new Helpers.Help.MessageSystem.ErrorManager();
                error.DisplayError(oError, "There seems to be an error with your accounts.", false, true);

                return null;
            }
        }

        /// <summary>
        /// Loads one account by id into a new objAccount, with three outcomes. A matching row gives
        /// a filled object; no match gives an object holding only default field values; an
        /// exception in the query or a conversion gives null after the error is shown. Callers can
        /// spot the not-found case because the returned id is still its default.
        /// </summary>
        public objAccount GetAccountInformation(Guid Account_Id)
        {
            Database.Database DB = new Database.Database();

            try
            {
                string sqlCommand = string.Empty;

                sqlCommand = "SELECT " +
                                 "Account_Id_Number, Company_Id_Number, Account_Name, Account_Number, Account_Type, Parent_Id, Status, Note, CreationDate, ModifiedDate, User_Id_Number " +
                             "FROM " +
                                 "tbl_Account " +
                                 "WHERE " +
                                 "Account_Id_Number=@Account_Id_Number";


                SqlCeCommand SQLCommand = new SqlCeCommand();
                SQLCommand.Parameters.Add(new SqlCeParameter("@Account_Id_Number", SqlDbType.UniqueIdentifier)).Value = Account_Id;

                DataTable dtAccount = DB.SQL_SELECT(sqlCommand, SQLCommand);

                objAccount account = new objAccount();

                if (dtAccount.Rows.Count > 0)
                {
                    // Each Guid column is turned into text and parsed back, so a NULL in any of
                    // them makes the Guid constructor throw, and the method returns null through
                    // the catch.
                    account.Account_Id_Number = new Guid(Convert.ToString(dtAccount.Rows[0]["Account_Id_Number"]));
                    account.Company_Id_Number = new Guid(Convert.ToString(dtAccount.Rows[0]["Company_Id_Number"]));
                    account.Account_Name = Convert.ToString(dtAccount.Rows[0]["Account_Name"]);
                    account.Account_Number = Convert.ToString(dtAccount.Rows[0]["Account_Number"]);
                    // Convert.ToInt16 throws for a stored value outside −32768 to 32767, which
                    // also ends in the catch; the result is then widened to int.
                    account.Account_Type = Convert.ToInt16(dtAccount.Rows[0]["Account_Type"]);
                    account.Parent_Id = new Guid(Convert.ToString(dtAccount.Rows[0]["Parent_Id"]));
                    // Balance is not in the selected columns, so it is fixed at zero here; use
                    // GetAccountBalance to get a figure derived from transactions.
                    account.Balance = (decimal)0;
                    account.Status = Convert.ToInt16(dtAccount.Rows[0]["Status"]);
                    account.Note = Convert.ToString(dtAccount.Rows[0]["Note"]);
                    account.CreationDate = Convert.ToDateTime(dtAccount.Rows[0]["CreationDate"]);
                    account.ModifiedDate = Convert.ToDateTime(dtAccount.Rows[0]["ModifiedDate"]);
                    account.User_Id_Number = new Guid(Convert.ToString(dtAccount.Rows[0]["User_Id_Number"]));
                }

                return account;
            }
            catch (Exception ex)
            {
                //Store error information inside an error object.
                objError oError = new objError();
                oError.Function = "GetAccountInformation() - objAccount.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;

                //Capture a screen shot of the users screen if the program crashes.
                oError.GetScreenShot();

                Cyrofen.Helpers.Help.MessageSystem.ErrorManager error = new Helpers.Help.MessageSystem.ErrorManager();
                error.DisplayError(oError, "There seems to be an error with your accounts.", false, true);

                return null;
            }
        }

        /// <summary>
        /// Returns the current company's accounts whose type is Expense or Income in the
        /// AccountType enumeration, whatever their Status. If the query throws, the error is shown
        /// and null is returned.
        /// </summary>
        public DataTable GetTaxAccounts()
        {
            Database.Database DB = new Database.Database();
            try
            {
                string sqlCommand = string.Empty;
                sqlCommand = "SELECT " +
                                 "* " +
                             "FROM " +
                                 "tbl_Account " +
                                 "WHERE " +
                                 "(Account_Type=@Account_Type1 OR Account_Type=@Account_Type2) " +
                                 "AND Company_Id_Number=@Company_Id_Number";


                SqlCeCommand SQLCommand = new SqlCeCommand();
                // The enum members are cast to int so they match the Int parameters.
                SQLCommand.Parameters.Add(new SqlCeParameter("@Account_Type1", SqlDbType.Int)).Value = (int)AccountType.Expense;
                SQLCommand.Parameters.Add(new SqlCeParameter("@Account_Type2", SqlDbType.Int)).Value = (int)AccountType.Income;
                SQLCommand.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

                return DB.SQL_SELECT(sqlCommand, SQLCommand);
            }
            catch (Exception ex)
            {
                //Store error information inside an error object.
                objError oError = new objError();
                oError.Function = "GetTaxAccounts() - objAccount.cs";
                oError.ExceptionMessage = ex.Message;
                oError.ExceptionSource = ex.Source;
                oError.ExceptionStackTrace = ex.StackTrace;

                //Capture a screen shot of the users screen if the program crashes.
                oError.GetScreenShot();

                Cyrofen.Helpers.Help.MessageSystem.ErrorManager error = new Helpers.Help.MessageSystem.ErrorManager();
                error.DisplayError(oError, "There seems to be an error with your accounts.", false, true);

                return null;
            }

        }

        /// <summary>
        /// Computes a balance from the account's transactions, supplied by objAccountTransaction,
        /// instead of reading the stored Balance. Rows with Reconcile_Status 2 are skipped;
        /// Transaction_Type 0 adds the amount, 1 subtracts it, and any other type is ignored.
        /// Example: +100 of type 0, 30 of type 1, and a 50 row with Reconcile_Status 2 give 70. No
        /// transactions gives 0, and there is no catch.
        /// </summary>
        public decimal GetAccountBalance(Guid Account_Id_Number)
        {
            Cyrofen.Backend.General.General_Functions GF = new Backend.General.General_Functions();

            objAccountTransaction oAccountTransaction = new objAccountTransaction();
            DataTable dtTransactions = oAccountTransaction.getAccountTransactions(Account_Id_Number);
            decimal Balance = (decimal)0;

            if (dtTransactions.Rows.Count > 0)
            {
                for (int i = 0; i < dtTransactions.Rows.Count; i++)
                {
                    decimal temp = GF.Cdecimal(dtTransactions.Rows[i]["Amount"]);

                    if (Convert.ToInt16(dtTransactions.Rows[i]["Reconcile_Status"]) != 2)
                    {

                        // Transaction_Type is compared as text, so the test gives the same result
                        // whether the column comes back as a number or as a string.
                        if (dtTransactions.Rows[i]["Transaction_Type"].ToString() == "0")
                        {
                            Balance += temp;
                        }
                        if (dtTransactions.Rows[i]["Transaction_Type"].ToString() == "1")
                        {
                            Balance -= temp;
                        }
                    }
                }
            }
            return Balance;
        }
        #endregion
    }
}
