/*
 * Maps rows of tbl_Supplier in a SQL Server Compact database to and from objSupplier instances,
 * and answers lookups about suppliers. Each method builds an SQL string and a SqlCeCommand that
 * carries only parameters, then hands both to a new Database.Database to insert, update or select.
 * The list and balance queries are limited to the company held in objCompany.Company_Id_Number.
 * Load_Supplier folds the separate City, State and Zip columns into Address and BillingAddress,
 * and UpdateSupplier writes that combined text back while blanking those columns, so a supplier
 * that is loaded and saved keeps a single address text. The write methods return 1 on success and
 * -1 on any exception, while most read methods let exceptions reach the caller.
 */
using System.Data.SqlServerCe;
using System.Data;
using Cyrofen.Backend.General;
using Cyrofen.Backend.Database;

namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// Each instance serves both as a supplier record and as the gateway to its table, so callers
    /// often create an empty instance just to call a method. No method reuses a database object
    /// between calls.
    /// </summary>
    class objSupplier
    {
        #region Global Private Variables
        /// <summary>
        /// Used for decimal conversion in Load_Supplier and getSupplierBalance.
        /// </summary>
        private General_Functions GF = new General_Functions();
        #endregion

        #region Public Properties
        public System.Guid Supplier_Id_Number { get; set; }
        public System.Guid Company_Id_Number { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Account_Number { get; set; }
        public decimal Credit_Limit { get; set; }
        public int Payment_Terms { get; set; }
        /// <summary>
        /// City, State and Zip are never filled by Load_Supplier or written by InsertSupplier or
        /// UpdateSupplier; Address and BillingAddress carry the whole address text instead.
        /// </summary>
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string BillingAddress { get; set; }
        public string BillingCity { get; set; }
        public string BillingState { get; set; }
        public string BillingZip { get; set; }
        public string Office_Phone { get; set; }
        public string Office_Fax { get; set; }
        public string Email_Address { get; set; }
        public string Salesman_Name { get; set; }
        public string Salesman_Phone { get; set; }
        public string Salesman_Cell { get; set; }
        public string Salesman_Email { get; set; }
        /// <summary>
        /// DisableSupplier writes 0 here. UpdateSupplier leaves the column unchanged, so status
        /// changes go only through insert or DisableSupplier.
        /// </summary>
        public int Status { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// UpdateSupplier also writes CreationDate, so an object being saved must carry the loaded
        /// value or the stored creation time is replaced.
        /// </summary>
        public System.DateTime CreationDate { get; set; }
        public System.DateTime ModifiedDate { get; set; }
        public System.Guid User_Id_Number { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns 1 after DA.SQL_INSERT completes and -1 if building the command or the insert
        /// throws, for example on a duplicate key. The exception itself is discarded, so callers
        /// only see the code.
        /// </summary>
        public int InsertSupplier(objSupplier Supplier)
        {
            Database.Database DA = new Database.Database();
            try
            {
                string str = string.Empty;
                str = "INSERT INTO tbl_Supplier ";
                // City, State, Zip and their billing counterparts are not listed, so a new row
                // gets whatever the table supplies for them; Load_Supplier treats an empty or NULL
                // City as "Address already complete".
                str += "(Supplier_Id_Number, Company_Id_Number, Name, Code, Account_Number, Credit_Limit, Payment_Terms, Address, Billing_Address, Office_Phone, Office_Fax, Email_Address, Salesman_Name, Salesman_Phone, Salesman_Cell, Salesman_Email, Status, Note, CreationDate, ModifiedDate, User_Id_Number ) ";
                str += "Values (@Supplier_Id_Number, @Company_Id_Number, @Name, @Code, @Account_Number, @Credit_Limit, @Payment_Terms, @Address, @Billing_Address, @Office_Phone, @Office_Fax, @Email_Address, @Salesman_Name, @Salesman_Phone, @Salesman_Cell, @Salesman_Email, @Status, @Note, @CreationDate, @ModifiedDate, @User_Id_Number ); ";
                // The command holds only parameters; the SQL text travels alongside it to
                // DA.SQL_INSERT. Parameter names must match the placeholders in the VALUES list
                // exactly.
                SqlCeCommand SQLCMD = new SqlCeCommand();

                SQLCMD.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier.Supplier_Id_Number;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier.Company_Id_Number;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Name", System.Data.SqlDbType.NVarChar)).Value = Supplier.Name;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Code", System.Data.SqlDbType.NChar)).Value = Supplier.Code;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Account_Number", System.Data.SqlDbType.NVarChar)).Value = Supplier.Account_Number;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Credit_Limit", System.Data.SqlDbType.Money)).Value = Supplier.Credit_Limit;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Payment_Terms", System.Data.SqlDbType.Int)).Value = Supplier.Payment_Terms;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Address", System.Data.SqlDbType.NVarChar)).Value = Supplier.Address;
                // The property is named BillingAddress but the column and parameter are
                // Billing_Address.
                SQLCMD.Parameters.Add(new SqlCeParameter("@Billing_Address", System.Data.SqlDbType.NVarChar)).Value = Supplier.BillingAddress;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Office_Phone", System.Data.SqlDbType.NChar)).Value = Supplier.Office_Phone;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Office_Fax", System.Data.SqlDbType.NChar)).Value = Supplier.Office_Fax;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Email_Address", System.Data.SqlDbType.NVarChar)).Value = Supplier.Email_Address;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Salesman_Name", System.Data.SqlDbType.NVarChar)).Value = Supplier.Salesman_Name;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Salesman_Phone", System.Data.SqlDbType.NChar)).Value = Supplier.Salesman_Phone;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Salesman_Cell", System.Data.SqlDbType.NChar)).Value = Supplier.Salesman_Cell;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Salesman_Email", System.Data.SqlDbType.NVarChar)).Value = Supplier.Salesman_Email;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = Supplier.Status;
                SQLCMD.Parameters.Add(new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar)).Value = Supplier.Note;
                SQLCMD.Parameters.Add(new SqlCeParameter("@CreationDate", System.Data.SqlDbType.DateTime)).Value = Supplier.CreationDate;
                SQLCMD.Parameters.Add(new SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = Supplier.ModifiedDate;
                SQLCMD.Parameters.Add(new SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier.User_Id_Number;

                DA.SQL_INSERT(str, SQLCMD);

                return 1;
            }
            catch (System.Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// getAllSimpleSuppliers
        /// </summary>
        /// <returns>
        /// returns all suppliers that have only their main 
        /// data such as name, id numbers
        /// Supplier_Id_Number, 
        /// Company_Id_Number, 
        /// Name, 
        /// Code
        /// </returns>
        public DataTable getAllSimpleSuppliers()
        {
            Database.Database DA = new Database.Database();
            string str = "";
            str += "SELECT ";
            str += "Supplier_Id_Number, ";
            str += "Company_Id_Number, ";
            str += "Name, ";            
            str += "Code ";
            str += "FROM tbl_Supplier ";
            str += "WHERE Company_Id_Number=@Company_Id_Number";

            SqlCeCommand cmd = new SqlCeCommand();
            // Scoped by the static current-company id, so the result depends on which company is
            // active when this runs.
            cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return DA.SQL_SELECT(str, cmd);
        }

        /// <summary>
        /// Returns every column of the active company's suppliers, unlike getAllSimpleSuppliers,
        /// which returns four.
        /// </summary>
        public DataTable getAllDetailedSuppliers()
        {
            Database.Database DA = new Database.Database();
            string str = "";
            str += "SELECT * ";
            str += "FROM tbl_Supplier ";
            str += "WHERE Company_Id_Number=@Company_Id_Number";

            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return DA.SQL_SELECT(str, cmd);
        }

        /// <summary>
        /// Load_Supplier
        /// </summary>
        /// <param name="Supplier_Id_Number"></param>
        /// <returns>
        /// returns a result to be used by 
        /// the other objects
        /// </returns>
        public objSupplier Load_Supplier(System.Guid Supplier_Id_Number)
        {
            // Reads the single row for the id. If no row matches, dt.Rows[0] throws and the
            // exception reaches the caller.
            objSupplier Supplier = new objSupplier();
            Database.Database DA = new Database.Database();
            string str = "";
            str += "SELECT * ";
            str += "FROM tbl_Supplier ";
            str += "WHERE Supplier_Id_Number=@Supplier_Id_Number";

            SqlCeCommand cmd = new SqlCeCommand();
            // Unlike the list queries, this lookup is not limited to the current company.
            cmd.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Id_Number;
            DataTable dt = DA.SQL_SELECT(str, cmd);

            Supplier.Supplier_Id_Number = new System.Guid(dt.Rows[0]["Supplier_Id_Number"].ToString());
            Supplier.Company_Id_Number = new System.Guid(dt.Rows[0]["Company_Id_Number"].ToString());
            Supplier.Name = dt.Rows[0]["Name"].ToString();
            Supplier.Code = dt.Rows[0]["Code"].ToString();
            Supplier.Account_Number = dt.Rows[0]["Account_Number"].ToString();
            Supplier.Credit_Limit = GF.Cdecimal(dt.Rows[0]["Credit_Limit"]);
            // Convert.ToInt32 throws on a NULL Payment_Terms, whereas GetSupplierBillingTerms
            // turns NULL into 0.
            Supplier.Payment_Terms = System.Convert.ToInt32(dt.Rows[0]["Payment_Terms"]);

            // A NULL column arrives as DBNull, which Convert.ToString turns into "", so both NULL
            // and an empty City take the first branch. The null test on its own never matches a
            // DataRow value.
            if (dt.Rows[0]["City"] == null || System.Convert.ToString(dt.Rows[0]["City"]) == "")
            {
                Supplier.Address = dt.Rows[0]["Address"].ToString();
            }
            else
            {
                // Joins the parts, for example Address "12 Main St", City "Springfield", State
                // "IL" and Zip "62701" give "12 Main St", a newline, then "Springfield, IL 62701".
                // A blank State or Zip still leaves the comma and space.
                Supplier.Address = dt.Rows[0]["Address"] + System.Environment.NewLine + System.Convert.ToString(dt.Rows[0]["City"]) + ", " + System.Convert.ToString(dt.Rows[0]["State"]) + " " + System.Convert.ToString(dt.Rows[0]["Zip"]);
            }

            // Same rule for the billing address: the billing parts are appended only when
            // Billing_City holds text.
            if (dt.Rows[0]["Billing_City"] == null || System.Convert.ToString(dt.Rows[0]["Billing_City"]) == "")
            {
                Supplier.BillingAddress = dt.Rows[0]["Billing_Address"].ToString();
            }
            else
            {
                Supplier.BillingAddress = System.Convert.ToString(dt.Rows[0]["Billing_Address"]) + System.Environment.NewLine + System.Convert.ToString(dt.Rows[0]["Billing_City"]) + ", " + System.Convert.ToString(dt.Rows[0]["Billing_State"]) + " " + System.Convert.ToString(dt.Rows[0]["Billing_Zip"]);
            }

            Supplier.Office_Phone = dt.Rows[0]["Office_Phone"].ToString();
            Supplier.Office_Fax = dt.Rows[0]["Office_Fax"].ToString();
            Supplier.Email_Address = dt.Rows[0]["Email_Address"].ToString();
            Supplier.Salesman_Name = dt.Rows[0]["Salesman_Name"].ToString();
            Supplier.Salesman_Phone = dt.Rows[0]["Salesman_Phone"].ToString();
            Supplier.Salesman_Cell = dt.Rows[0]["Salesman_Cell"].ToString();
            Supplier.Salesman_Email = dt.Rows[0]["Salesman_Email"].ToString();
            Supplier.Status = System.Convert.ToInt32(dt.Rows[0]["Status"]);
            Supplier.Note = dt.Rows[0]["Note"].ToString();
            // Convert.ToDateTime throws on NULL dates, so rows must carry both timestamps.
            Supplier.CreationDate = System.Convert.ToDateTime(dt.Rows[0]["CreationDate"]);
            Supplier.ModifiedDate = System.Convert.ToDateTime(dt.Rows[0]["ModifiedDate"]);
            Supplier.User_Id_Number = new System.Guid(dt.Rows[0]["User_Id_Number"].ToString());

            return Supplier;
        }

        /// <summary>
        /// Updates the row named by SupplierID rather than oSupplier.Supplier_Id_Number, so the two
        /// can differ. Company_Id_Number and Status are not written.
        /// </summary>
        public int UpdateSupplier(objSupplier oSupplier, System.Guid SupplierID)
        {
            try
            {
                Database.Database DA = new Database.Database();
                string str = "";
                str += "UPDATE tbl_Supplier SET ";
                str += "Name=@Name, ";
                str += "Code=@Code, ";
                str += "Account_Number=@Account_Number, ";
                str += "Credit_Limit=@Credit_Limit, ";
                str += "Payment_Terms=@Payment_Terms, ";
                str += "Address=@Address, ";
                // City, State and Zip are blanked because Address now holds the combined text from
                // Load_Supplier. The next load then finds an empty City and returns Address as is,
                // instead of appending the parts a second time.
                str += "City='', ";
                str += "State='', ";
                str += "Zip='', ";
                str += "Billing_Address=@BillingAddress, ";
                // The billing parts are blanked for the same reason, matching BillingAddress.
                str += "Billing_City='', ";
                str += "Billing_State='', ";
                str += "Billing_Zip='', ";
                str += "Office_Phone=@Office_Phone, ";
                str += "Office_Fax=@Office_Fax, ";
                str += "Email_Address=@Email_Address, ";
                str += "Salesman_Name=@Salesman_Name, ";
                str += "Salesman_Phone=@Salesman_Phone, ";
                str += "Salesman_Cell=@Salesman_Cell, ";
                str += "Salesman_Email=@Salesman_Email, ";
                str += "Note=@Note, ";
                str += "CreationDate=@CreationDate, ";
                str += "ModifiedDate=@ModifiedDate, ";
                str += "User_Id_Number=@User_Id_Number ";
                str += "WHERE Supplier_Id_Number=@SupplierID";

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Parameters.Add(new SqlCeParameter("@Name", System.Data.SqlDbType.NVarChar)).Value = oSupplier.Name;
                cmd.Parameters.Add(new SqlCeParameter("@Code", System.Data.SqlDbType.NChar)).Value = oSupplier.Code;
                cmd.Parameters.Add(new SqlCeParameter("@Account_Number", System.Data.SqlDbType.NVarChar)).Value = oSupplier.Account_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Credit_Limit", System.Data.SqlDbType.Money)).Value = oSupplier.Credit_Limit;
                cmd.Parameters.Add(new SqlCeParameter("@Payment_Terms", System.Data.SqlDbType.Int)).Value = oSupplier.Payment_Terms;
                cmd.Parameters.Add(new SqlCeParameter("@Address", System.Data.SqlDbType.NVarChar)).Value = oSupplier.Address;
                cmd.Parameters.Add(new SqlCeParameter("@BillingAddress", System.Data.SqlDbType.NVarChar)).Value = oSupplier.BillingAddress;
                cmd.Parameters.Add(new SqlCeParameter("@Office_Phone", System.Data.SqlDbType.NChar)).Value = oSupplier.Office_Phone;
                cmd.Parameters.Add(new SqlCeParameter("@Office_Fax", System.Data.SqlDbType.NChar)).Value = oSupplier.Office_Fax;
                cmd.Parameters.Add(new SqlCeParameter("@Email_Address", System.Data.SqlDbType.NVarChar)).Value = oSupplier.Email_Address;
                cmd.Parameters.Add(new SqlCeParameter("@Salesman_Name", System.Data.SqlDbType.NVarChar)).Value = oSupplier.Salesman_Name;
                cmd.Parameters.Add(new SqlCeParameter("@Salesman_Phone", System.Data.SqlDbType.NChar)).Value = oSupplier.Salesman_Phone;
                cmd.Parameters.Add(new SqlCeParameter("@Salesman_Cell", System.Data.SqlDbType.NChar)).Value = oSupplier.Salesman_Cell;
                cmd.Parameters.Add(new SqlCeParameter("@Salesman_Email", System.Data.SqlDbType.NVarChar)).Value = oSupplier.Salesman_Email;
                cmd.Parameters.Add(new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar)).Value = oSupplier.Note;
                cmd.Parameters.Add(new SqlCeParameter("@CreationDate", System.Data.SqlDbType.DateTime)).Value = oSupplier.CreationDate;
                cmd.Parameters.Add(new SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = oSupplier.ModifiedDate;
                cmd.Parameters.Add(new SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oSupplier.User_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@SupplierID", System.Data.SqlDbType.UniqueIdentifier)).Value = SupplierID;

                // The result of DA.SQL_UPDATE is not inspected, so an id that matches no row still
                // returns 1.
                DA.SQL_UPDATE(str, cmd);

                return 1;
            }
            catch (System.Exception)
            {
                return -1;
            }

        }

        /// <summary>
        /// Throws when no supplier has the id, because Rows[0] is read without a count check.
        /// </summary>
        public string getSupplierName(System.Guid Supplier_Id_Number)
        {
            Database.Database DA = new Database.Database();
            string str = "";
            str += "SELECT Name ";
            str += "FROM tbl_Supplier ";
            str += "WHERE Supplier_Id_Number=@Supplier_Id_Number";

            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Id_Number;
            DataTable dt = DA.SQL_SELECT(str, cmd);

            return dt.Rows[0]["Name"].ToString();
        }

        /// <summary>
        /// Sums Total plus Tax over every invoice linked to the supplier through
        /// tbl_Supplier_Invoices, within the current company. For example, invoices of 100 + 8 and
        /// 50 + 4 give 162. The result is 0 when there are no rows, when SUM yields NULL, or when
        /// anything throws, so an error looks the same as a zero balance.
        /// </summary>
        public decimal getSupplierBalance(System.Guid Supplier_Id_Number)
        {
            decimal Balance = System.Convert.ToDecimal(0);

            try
            {

                Database.Database DA = new Database.Database();
                string str = "";
                // SUM over no matching rows returns one row holding NULL, which the DBNull check
                // below turns into the default 0.
                str += "SELECT SUM(TI.Total + TI.Tax) AS Balance ";
                str += "FROM tbl_Company AS TC INNER JOIN tbl_Supplier AS TS ON TC.Company_Id_Number = TS.Company_Id_Number INNER JOIN ";
                str += "tbl_Supplier_Invoices AS TSI ON TS.Supplier_Id_Number = TSI.Supplier_Id_Number INNER JOIN tbl_Invoice AS TI ON ";
                str += "TSI.Invoice_Id_Number = TI.Invoice_Id_Number ";
                str += "WHERE TSI.Status=@Status AND TS.Supplier_Id_Number=@Supplier_Id_Number AND TC.Company_Id_Number=@Company_Id_Number";

                SqlCeCommand cmd = new SqlCeCommand();


                // Only link rows whose Status equals 1 are summed.
                cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 1;
                cmd.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

                DataTable dt = DA.SQL_SELECT(str, cmd);

                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["Balance"] != System.DBNull.Value)
                    {
                        Balance = GF.Cdecimal(dt.Rows[0]["Balance"]);
                    }
                }
            }
            catch
            {

            }
            return Balance;
        }

        /// <summary>
        /// Sets Status to 0 instead of deleting, so the row and its links remain. Returns 1 once
        /// the update runs, even if no row matched, and -1 if it throws.
        /// </summary>
        public int DisableSupplier(System.Guid SupplierId)
        {
            try
            {
                Database.Database DA = new Database.Database();

                string str = "";

                str += "UPDATE tbl_Supplier SET ";
                str += "Status=@Status ";
                str += "WHERE Supplier_Id_Number=@Supplier_Id_Number;";

                SqlCeCommand cmd = new SqlCeCommand();

                cmd.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 0;
                cmd.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = SupplierId;

                DA.SQL_UPDATE(str, cmd);
                return 1;
            }
            catch (System.Exception)
            {

            }

            return -1;
        }

        /// <summary>
        /// Returns the supplier's Payment_Terms, or 0 when no row matches or the value is NULL. The
        /// join to tbl_Company only requires the supplier's company row to exist; it does not check
        /// that it is the current company.
        /// </summary>
        public int GetSupplierBillingTerms(System.Guid Supplier_Id_Number)
        {
            Database.Database DA = new Database.Database();
            int Terms = 0;
            string str = "";
            str += "SELECT TS.Payment_Terms ";
            str += "FROM tbl_Company AS TC INNER JOIN tbl_Supplier AS TS ON  TC.Company_Id_Number = TS.Company_Id_Number ";
            str += "WHERE TS.Supplier_Id_Number=@Supplier_Id_Number";

            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Supplier_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Supplier_Id_Number;

            DataTable dt = DA.SQL_SELECT(str, cmd);
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["Payment_Terms"] != System.DBNull.Value)
                {
                    // Convert.ToInt16 throws OverflowException for values outside the Int16 range,
                    // and nothing here catches it.
                    Terms = System.Convert.ToInt16(dt.Rows[0]["Payment_Terms"]);
                }
            }
            return Terms;
        }

        /// <summary>
        /// Adds a "Create a New Supplier" entry ahead of the active company's suppliers, for
        /// binding to a combo box.
        /// </summary>
        public DataTable SupplierComboBox()
        {
            DataTable dt = getAllSimpleSuppliers();

            DataRow dr = dt.NewRow();

            // The placeholder row gets fixed Guid values in both id columns, so a caller can tell
            // it apart from real suppliers by its id.
            dr["Company_Id_Number"] = new System.Guid("00000000-0000-0000-0000-000000000000");
            dr["Supplier_Id_Number"] = new System.Guid("00000000-0000-0000-0000-000000000000");
            dr["Name"] = "-  Create a New Supplier  -";

            // InsertAt(0) puts the placeholder first regardless of the order of the query rows.
            dt.Rows.InsertAt(dr, 0);

            return dt;
        }

        #endregion

    }
}
