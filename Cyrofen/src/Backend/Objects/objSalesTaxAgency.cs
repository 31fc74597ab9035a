/*
 * Maps one row of tbl_Sales_Tax_Agency to a plain object and reads and writes that table through
 * Database.Database. Each method builds its SQL text and a SqlCeCommand that holds only the
 * parameters, then passes both to SQL_INSERT, SQL_UPDATE or SQL_SELECT. The methods work on an
 * argument (a record or an id) rather than on the calling instance's fields, so any instance, even
 * an empty one, can call them. InsertAgency writes all fifteen columns. UpdateAgency rewrites
 * every column except the id and CreationDate, and DisableAgency changes only status and audit
 * columns. Load_Agency rebuilds a new object from a single row, while the two get methods return
 * raw DataTables.
 */
using System;
using Cyrofen.Backend.Database;
using System.Data.SqlServerCe;
using System.Data;

namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// Holds one agency record; the properties are bare backing fields with no validation, so any
    /// value, null strings included, reaches the SQL parameters unchanged.
    /// </summary>
    class objSalesTaxAgency
    {
        private Guid _Sales_Tax_Agency_Id_Number;
        public Guid Sales_Tax_Agency_Id_Number
        {
            get { return _Sales_Tax_Agency_Id_Number; }
            set { _Sales_Tax_Agency_Id_Number = value; }
        }
        private Guid _Account_Id_Number;
        public Guid Account_Id_Number
        {
            get { return _Account_Id_Number; }
            set { _Account_Id_Number = value; }
        }
        private String _Agency_Name;
        public String Agency_Name
        {
            get { return _Agency_Name; }
            set { _Agency_Name = value; }
        }
        private String _Address;
        public String Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
        private String _City;
        public String City
        {
            get { return _City; }
            set { _City = value; }
        }
        /// <summary>
        /// Stored as an integer code, but Load_Agency reads it through Convert.ToInt16, so a stored
        /// value outside the Int16 range cannot be loaded back.
        /// </summary>
        private Int32 _State;
        public Int32 State
        {
            get { return _State; }
            set { _State = value; }
        }
        private String _Zip;
        public String Zip
        {
            get { return _Zip; }
            set { _Zip = value; }
        }
        private String _Office_Phone;
        public String Office_Phone
        {
            get { return _Office_Phone; }
            set { _Office_Phone = value; }
        }
        private String _Office_Fax;
        public String Office_Fax
        {
            get { return _Office_Fax; }
            set { _Office_Fax = value; }
        }
        private String _Email;
        public String Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        /// <summary>
        /// Like State, this is written as Int and read back through Convert.ToInt16.
        /// </summary>
        private Int32 _Payment_Term;
        public Int32 Payment_Term
        {
            get { return _Payment_Term; }
            set { _Payment_Term = value; }
        }
        /// <summary>
        /// DisableAgency writes the fixed value 2 here; InsertAgency and UpdateAgency write
        /// whatever the caller set.
        /// </summary>
        private Int32 _Status;
        public Int32 Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        /// <summary>
        /// Written only by InsertAgency; UpdateAgency and DisableAgency leave the stored creation
        /// date untouched.
        /// </summary>
        private DateTime _CreationDate;
        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }
        /// <summary>
        /// InsertAgency stores the caller's value, but UpdateAgency and DisableAgency ignore this
        /// property and write DateTime.Now.
        /// </summary>
        private DateTime _ModifiedDate;
        public DateTime ModifiedDate
        {
            get { return _ModifiedDate; }
            set { _ModifiedDate = value; }
        }
        /// <summary>
        /// DisableAgency does not use this property; it stamps the id from Current_User instead.
        /// </summary>
        private Guid _User_Id_Number;
        public Guid User_Id_Number
        {
            get { return _User_Id_Number; }
            set { _User_Id_Number = value; }
        }

        //--------------
        // Methods
        //--------------

        // Method to Save a Agency
        public Int32 InsertAgency(objSalesTaxAgency Agency)
        {
            // The Database object is created outside the try, so an exception from its constructor
            // reaches the caller instead of producing -1.
            Database.Database a = new Database.Database();
            try
            {
                String CmdText = String.Empty;
                // Every placeholder here must have a parameter of the same name added below, or
                // the insert fails and the method returns -1.
                CmdText = @"INSERT INTO tbl_Sales_Tax_Agency (Sales_Tax_Agency_Id_Number, Account_Id_Number, Agency_Name,
                Address, City, State, Zip, Office_Phone, Office_Fax, Email, Payment_Term, Status, CreationDate, ModifiedDate,
                User_Id_Number ) Values (@Sales_Tax_Agency_Id_Number, @Account_Id_Number, @Agency_Name, @Address, @City, 
                @State, @Zip, @Office_Phone, @Office_Fax, @Email, @Payment_Term, @Status, @CreationDate, @ModifiedDate, 
                @User_Id_Number );";

                // The command carries no text or connection; SQL_INSERT receives CmdText
                // separately.
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Agency_Id_Number", SqlDbType.UniqueIdentifier)).Value = Agency.Sales_Tax_Agency_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Account_Id_Number", SqlDbType.UniqueIdentifier)).Value = Agency.Account_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Agency_Name", SqlDbType.NVarChar)).Value = Agency.Agency_Name;
                cmd.Parameters.Add(new SqlCeParameter("@Address", SqlDbType.NVarChar)).Value = Agency.Address;
                cmd.Parameters.Add(new SqlCeParameter("@City", SqlDbType.NVarChar)).Value = Agency.City;
                cmd.Parameters.Add(new SqlCeParameter("@State", SqlDbType.Int)).Value = Agency.State;
                cmd.Parameters.Add(new SqlCeParameter("@Zip", SqlDbType.NVarChar)).Value = Agency.Zip;
                cmd.Parameters.Add(new SqlCeParameter("@Office_Phone", SqlDbType.NVarChar)).Value = Agency.Office_Phone;
                cmd.Parameters.Add(new SqlCeParameter("@Office_Fax", SqlDbType.NVarChar)).Value = Agency.Office_Fax;
                cmd.Parameters.Add(new SqlCeParameter("@Email", SqlDbType.NVarChar)).Value = Agency.Email;
                cmd.Parameters.Add(new SqlCeParameter("@Payment_Term", SqlDbType.Int)).Value = Agency.Payment_Term;
                cmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = Agency.Status;
                cmd.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value = Agency.CreationDate;
                cmd.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = Agency.ModifiedDate;
                cmd.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = Agency.User_Id_Number;                

                // The return value of SQL_INSERT is not read; success means only that no exception
                // was thrown.
                a.SQL_INSERT(CmdText, cmd);

                // Returns 1 whenever the insert call completes, including when Agency is null,
                // because that case throws inside the try and lands in the catch.
                return (1);
            }
            catch (Exception)
            {
                // Any failure returns -1 and the exception is discarded. UpdateAgency signals
                // failure with 0 instead, so callers must test each method's own value.
                return (-1);
            }
        }

        //Method to Update a Agency
        public Int32  UpdateAgency (objSalesTaxAgency Agency,Guid AgencyID)
        {
            Database.Database a = new Database.Database();
            try
            {
                String CmdText = "";
                // The row is picked by the AgencyID argument, not by
                // Agency.Sales_Tax_Agency_Id_Number, so the object's own id is ignored. If no row
                // matches, nothing changes and the method still returns 1.
                CmdText = CmdText + "UPDATE tbl_Sales_Tax_Agency SET Agency_Name=@Agency_Name,Address=@Address," +
                          "City=@City,State=@State,Zip=@Zip,Office_Phone=@Office_Phone," +
                          "Office_Fax=@Office_Fax,Email=@Email,Payment_Term=@Payment_Term," +
                          "Account_Id_Number=@Account_Id_Number,Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number " +
                          "WHERE Sales_Tax_Agency_Id_Number=@AgencyID;";

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Parameters.Add(new SqlCeParameter("@Agency_Name", SqlDbType.NVarChar)).Value = Agency.Agency_Name;
                cmd.Parameters.Add(new SqlCeParameter("@Address", SqlDbType.NVarChar)).Value = Agency.Address;
                cmd.Parameters.Add(new SqlCeParameter("@City", SqlDbType.NVarChar)).Value = Agency.City;
                cmd.Parameters.Add(new SqlCeParameter("@State", SqlDbType.Int)).Value = Agency.State;
                cmd.Parameters.Add(new SqlCeParameter("@Zip", SqlDbType.NVarChar)).Value = Agency.Zip;
                cmd.Parameters.Add(new SqlCeParameter("@Office_Phone", SqlDbType.NVarChar)).Value = Agency.Office_Phone;
                cmd.Parameters.Add(new SqlCeParameter("@Office_Fax", SqlDbType.NVarChar)).Value = Agency.Office_Fax;
                cmd.Parameters.Add(new SqlCeParameter("@Email", SqlDbType.NVarChar)).Value = Agency.Email;
                cmd.Parameters.Add(new SqlCeParameter("@Payment_Term", SqlDbType.Int)).Value = Agency.Payment_Term;
                cmd.Parameters.Add(new SqlCeParameter("@Account_Id_Number", SqlDbType.UniqueIdentifier)).Value = Agency.Account_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = Agency.Status;
                // The stored modification time is the local clock at the moment of the call,
                // whatever Agency.ModifiedDate holds.
                cmd.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = DateTime.Now;
                cmd.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = Agency.User_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@AgencyID", SqlDbType.UniqueIdentifier)).Value = AgencyID;                

                // As with the insert, only an exception is treated as failure; the outcome of
                // SQL_UPDATE is not read.
                a.SQL_UPDATE(CmdText, cmd);
                return (1);
            }
            catch
            {
                // The bare catch turns every exception, including a null Agency, into a return of
                // 0.
                return (0);
            }
        }

        //Method to Disable a Agency
        public void DisableAgency(Guid AgencyID)
        {
            // There is no try here, so any database or Current_User exception propagates to the
            // caller.
            Database.Database a = new Database.Database();
            String CmdText = "";
            CmdText = CmdText + "UPDATE tbl_Sales_Tax_Agency SET Status=@Status, ModifiedDate=@ModifiedDate, User_Id_Number=@User_Id_Number " +
                      "WHERE Sales_Tax_Agency_Id_Number=@Sales_Tax_Agency_Id_Number;";

            SqlCeCommand cmd = new SqlCeCommand();
            // Marks the agency with status 2 rather than deleting the row; the name, address and
            // other columns keep their values.
            cmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = 2;
            cmd.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = DateTime.Now;
            cmd.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
            cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Agency_Id_Number", SqlDbType.UniqueIdentifier)).Value = AgencyID;
            
            a.SQL_UPDATE(CmdText, cmd);            
        }

        //Method to Load a Agency
        public objSalesTaxAgency Load_Agency(Guid Sales_Tax_Agency_Id_Number)
        {
            objSalesTaxAgency Agency = new objSalesTaxAgency();
            Database.Database a = new Database.Database();
            String CmdText = "";
            // Selects every column, because the mapping below reads them all by name.
            CmdText = CmdText + "SELECT * FROM tbl_Sales_Tax_Agency WHERE Sales_Tax_Agency_Id_Number=@Sales_Tax_Agency_Id_Number;";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Agency_Id_Number", SqlDbType.UniqueIdentifier)).Value = Sales_Tax_Agency_Id_Number;
            // The result is not checked: if no row matches, Rows[0] throws
            // IndexOutOfRangeException, and no try catches it.
            DataTable Agency_Detail = a.SQL_SELECT (CmdText,cmd);

            // Guids are rebuilt by parsing the column's string form, so a NULL in this column or
            // in the other Guid columns makes parsing throw.
            Agency.Sales_Tax_Agency_Id_Number = new Guid (Agency_Detail.Rows[0]["Sales_Tax_Agency_Id_Number"].ToString());
            Agency.Agency_Name = Agency_Detail.Rows[0]["Agency_Name"].ToString();
            Agency.Account_Id_Number = new Guid(Agency_Detail.Rows[0]["Account_Id_Number"].ToString());
            Agency.Address = Agency_Detail.Rows[0]["Address"].ToString();
            Agency.City = Agency_Detail.Rows[0]["City"].ToString();
            // Convert.ToInt16 throws on a DBNull value, and the Int16 result is then widened into
            // the Int32 property.
            Agency.State = Convert.ToInt16(Agency_Detail.Rows[0]["State"]);
            Agency.Zip = Agency_Detail.Rows[0]["Zip"].ToString();
            Agency.Office_Phone = Agency_Detail.Rows[0]["Office_Phone"].ToString();
            Agency.Office_Fax = Agency_Detail.Rows[0]["Office_Fax"].ToString();
            Agency.Email = Agency_Detail.Rows[0]["Email"].ToString();
            Agency.Payment_Term = Convert.ToInt16(Agency_Detail.Rows[0]["Payment_Term"]);            
            Agency.Status = Convert.ToInt16(Agency_Detail.Rows[0]["Status"]);
            // Both dates are converted with Convert.ToDateTime and fail the same way on NULL.
            Agency.CreationDate = Convert.ToDateTime(Agency_Detail.Rows[0]["CreationDate"]);
            Agency.ModifiedDate = Convert.ToDateTime(Agency_Detail.Rows[0]["ModifiedDate"]);
            Agency.User_Id_Number = new Guid(Agency_Detail.Rows[0]["User_Id_Number"].ToString());

            // Returns a separate object; the instance this method was called on is not changed.
            return (Agency);
        }

        //Method to get All Agencies
        public DataTable getAllAgencies()
        {
            objSalesTaxAgency templist = new objSalesTaxAgency();
            Database.Database a = new Database.Database();
            String CmdText = "";
            // Returns every row with every column and no status filter, so agencies disabled by
            // DisableAgency are included.
            CmdText = CmdText + "SELECT * FROM tbl_Sales_Tax_Agency ";
            SqlCeCommand cmd = new SqlCeCommand();
            // The command carries no parameters because the query has none.
            return (a.SQL_SELECT(CmdText, cmd));
        }

        //Method to get an Agency by Id
        public DataTable getAgencyById(Guid AgencyId)
        {
            objSalesTaxAgency templist = new objSalesTaxAgency();
            Database.Database a = new Database.Database();
            String CmdText = "";
            // Only the Agency_Name column is selected, despite the method's general name; an id
            // with no match gives an empty table rather than an exception.
            CmdText = CmdText + "SELECT Agency_Name FROM tbl_Sales_Tax_Agency WHERE Sales_Tax_Agency_Id_Number=@Sales_Tax_Agency_Id_Number";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Agency_Id_Number", SqlDbType.UniqueIdentifier)).Value = AgencyId;
            return (a.SQL_SELECT(CmdText , cmd));
        }
    }
}
