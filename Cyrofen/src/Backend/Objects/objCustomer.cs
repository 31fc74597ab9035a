/*
 * Reads and writes the customers of the company whose id is in objCompany.Company_Id_Number, and
 * answers the lists, balance and billing terms that the screens ask for. Load_Customer fills a new
 * object from one row. Insert_Customer and Update_Customer both take their field parameters from
 * Customer_Parameters. Only the insert adds the company id and the active status, so an update
 * leaves those two columns as they were. The list queries filter on the static company id, so it
 * must be set before they run. Load_Customer and the two saves catch errors and show them through
 * ErrorManager, while the list, balance and terms queries let exceptions reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Cyrofen.Helpers.Help.MessageSystem;

namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// One row of tbl_Customer, and the customer queries of the current company
    /// (objCompany.Company_Id_Number).
    /// </summary>
    class objCustomer
    {
        #region Properties

        /// <summary>
        /// Backing fields for the properties below, one for each tbl_Customer column the class
        /// reads. The company id and status columns have no field here, because only the insert
        /// sets them.
        /// </summary>
        private Guid _Customer_Id_Number;
        private string _Company_Name;
        private string _Address;
        private string _City;
        private string _State;
        private string _Zip;
        private string _Office_Phone;
        private string _Contact_Phone;
        private string _Office_Fax;
        private string _Email;
        /// <summary>
        /// Holds 0 until it is set, and 0 is the due-on-receipt code in both term enums.
        /// Load_Customer leaves it at 0 when the column is null.
        /// </summary>
        private int _Billing_Terms;

        public Guid Customer_Id_Number
        {
            get { return _Customer_Id_Number; }
            set { _Customer_Id_Number = value; }
        }

        public string Company_Name
        {
            get { return _Company_Name; }
            set { _Company_Name = value; }
        }

        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        public string City
        {
            get { return _City; }
            set { _City = value; }
        }

        public string State
        {
            get { return _State; }
            set { _State = value; }
        }

        public string Zip
        {
            get { return _Zip; }
            set { _Zip = value; }
        }

        public string Office_Phone
        {
            get { return _Office_Phone; }
            set { _Office_Phone = value; }
        }

        public string Contact_Phone
        {
            get { return _Contact_Phone; }
            set { _Contact_Phone = value; }
        }

        public string Office_Fax
        {
            get { return _Office_Fax; }
            set { _Office_Fax = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// A BillingTerms code.
        /// </summary>
        public int Billing_Terms
        {
            get { return _Billing_Terms; }
            set { _Billing_Terms = value; }
        }

        #endregion

        #region Load Customer

        /// <summary>
        /// Returns the customer with that id. An unknown id gives a customer with empty fields.
        /// </summary>
        public objCustomer Load_Customer(Guid Customer_Id_Number)
        {
            // Made before the try, so the caller gets an object even when the query throws or
            // finds no row. The fields of the instance this is called on are not touched.
            objCustomer customer = new objCustomer();
            try
            {
                Database.Database db = new Database.Database();
                string strSQL = "SELECT * FROM tbl_Customer WHERE Customer_Id_Number=@Customer_Id_Number;";
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Id_Number;
                DataTable dt = db.SQL_SELECT(strSQL, cmd);

                // Only row 0 is read. With no row the string fields stay null and Billing_Terms
                // stays 0.
                if (dt.Rows.Count > 0)
                {
                    customer.Customer_Id_Number = new Guid(dt.Rows[0]["Customer_Id_Number"].ToString());
                    customer.Company_Name = dt.Rows[0]["Company_Name"].ToString();
                    customer.Address = dt.Rows[0]["Address"].ToString();
                    customer.City = dt.Rows[0]["City"].ToString();
                    customer.State = dt.Rows[0]["State"].ToString();
                    customer.Zip = dt.Rows[0]["Zip"].ToString();
                    customer.Office_Phone = dt.Rows[0]["Office_Phone"].ToString();
                    customer.Contact_Phone = dt.Rows[0]["Contact_Phone"].ToString();
                    customer.Office_Fax = dt.Rows[0]["Office_Fax"].ToString();
                    customer.Email = dt.Rows[0]["Email"].ToString();
                    // Convert.ToInt32 throws on DBNull, so a null column is skipped and the code
                    // stays 0 (due on receipt).
                    if (dt.Rows[0]["Billing_Terms"] != DBNull.Value)
                        customer.Billing_Terms = Convert.ToInt32(dt.Rows[0]["Billing_Terms"]);
                }
            }
            catch (Exception ex)
            {
                // After the message the caller still gets the customer, with whatever fields were
                // filled before the failure.
                new ErrorManager().DisplayError(ex, "Load_Customer() - objCustomer.cs", "Unable to load the customer.");
            }
            return customer;
        }

        #endregion

        #region Save Customer

        /// <summary>
        /// Adds the customer to the current company as active. Returns 1, or -1 once the error
        /// has been shown.
        /// </summary>
        public int Insert_Customer(objCustomer Customer)
        {
            try
            {
                Database.Database db = new Database.Database();
                string strSQL = "INSERT INTO tbl_Customer (Customer_Id_Number, Company_Id_Number, Company_Name, Address, City, State, Zip, Office_Phone, Contact_Phone, Office_Fax, Email, Billing_Terms, Company_Status) " +
                                "Values (@Customer_Id_Number, @Company_Id_Number, @Company_Name, @Address, @City, @State, @Zip, @Office_Phone, @Contact_Phone, @Office_Fax, @Email, @Billing_Terms, @Company_Status);";
                // Customer_Parameters supplies the id and the ten field parameters. The two
                // parameters added next are needed only by the INSERT.
                SqlCeCommand cmd = Customer_Parameters(Customer);
                // The customer belongs to whichever company is current at the moment it is saved.
                cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
                // New customers always start as Active (0).
                cmd.Parameters.Add(new SqlCeParameter("@Company_Status", SqlDbType.Int)).Value = (int)CompanyStatus.Active;
                db.SQL_INSERT(strSQL, cmd);
                // 1 is returned whenever SQL_INSERT does not throw. Create_Customer closes its
                // form only on 1.
                return 1;
            }
            catch (Exception ex)
            {
                new ErrorManager().DisplayError(ex, "Insert_Customer() - objCustomer.cs", "Unable to save the customer.");
                // -1 tells the form the save failed, so the form stays open with the entries kept.
                return -1;
            }
        }

        /// <summary>
        /// Writes the customer's fields over its row. Returns 1, or -1 once the error has been shown.
        /// </summary>
        public int Update_Customer(objCustomer Customer)
        {
            try
            {
                Database.Database db = new Database.Database();
                string strSQL = "UPDATE tbl_Customer SET Company_Name=@Company_Name, Address=@Address, City=@City, State=@State, Zip=@Zip, Office_Phone=@Office_Phone, " +
                                "Contact_Phone=@Contact_Phone, Office_Fax=@Office_Fax, Email=@Email, Billing_Terms=@Billing_Terms WHERE Customer_Id_Number=@Customer_Id_Number;";
                // @Customer_Id_Number from the shared builder picks the row in the WHERE. No
                // company or status parameter is needed, because those columns are not in the SET
                // list.
                db.SQL_UPDATE(strSQL, Customer_Parameters(Customer));
                return 1;
            }
            catch (Exception ex)
            {
                new ErrorManager().DisplayError(ex, "Update_Customer() - objCustomer.cs", "Unable to save the customer.");
                return -1;
            }
        }

        /// <summary>
        /// Builds the parameters shared by insert and update, one for each field plus the id. The
        /// NVarChar sizes are 100 for name, city, state and zip, 200 for the address, 25 for the
        /// phones and fax, and 150 for the e-mail.
        /// </summary>
        private SqlCeCommand Customer_Parameters(objCustomer Customer)
        {
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer.Customer_Id_Number;
            cmd.Parameters.Add(new SqlCeParameter("@Company_Name", SqlDbType.NVarChar, 100)).Value = Customer.Company_Name;
            cmd.Parameters.Add(new SqlCeParameter("@Address", SqlDbType.NVarChar, 200)).Value = Customer.Address;
            cmd.Parameters.Add(new SqlCeParameter("@City", SqlDbType.NVarChar, 100)).Value = Customer.City;
            cmd.Parameters.Add(new SqlCeParameter("@State", SqlDbType.NVarChar, 100)).Value = Customer.State;
            cmd.Parameters.Add(new SqlCeParameter("@Zip", SqlDbType.NVarChar, 100)).Value = Customer.Zip;
            cmd.Parameters.Add(new SqlCeParameter("@Office_Phone", SqlDbType.NVarChar, 25)).Value = Customer.Office_Phone;
            cmd.Parameters.Add(new SqlCeParameter("@Contact_Phone", SqlDbType.NVarChar, 25)).Value = Customer.Contact_Phone;
            cmd.Parameters.Add(new SqlCeParameter("@Office_Fax", SqlDbType.NVarChar, 25)).Value = Customer.Office_Fax;
            cmd.Parameters.Add(new SqlCeParameter("@Email", SqlDbType.NVarChar, 150)).Value = Customer.Email;
            cmd.Parameters.Add(new SqlCeParameter("@Billing_Terms", SqlDbType.Int)).Value = Customer.Billing_Terms;
            return cmd;
        }

        #endregion

        #region Customer Lists

        /// <summary>
        /// The company's customers with their address and phones, for the customer list.
        /// </summary>
        public DataTable Load_All_Customers()
        {
            // With no try here, a failed query throws to the caller. Customers of every
            // Company_Status are listed, because the query does not filter on it.
            Database.Database db = new Database.Database();
            string strSQL = "SELECT Customer_Id_Number, Company_Name, Address, City, State, Zip, Office_Phone, Office_Fax FROM tbl_Customer WHERE Company_Id_Number=@Company_Id_Number;";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return db.SQL_SELECT(strSQL, cmd);
        }

        /// <summary>
        /// The company's customers by id and name, for lists to pick from.
        /// </summary>
        public DataTable Load_All_Customers_List()
        {
            Database.Database db = new Database.Database();
            // Only id and name are selected, which are the two columns CustomerComboBox fills for
            // its extra row.
            string strSQL = "SELECT Customer_Id_Number, Company_Name FROM tbl_Customer WHERE Company_Id_Number=@Company_Id_Number;";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return db.SQL_SELECT(strSQL, cmd);
        }

        /// <summary>
        /// Puts a "create new" entry at index 0, whose Customer_Id_Number is Guid.Empty, before
        /// the company's customers.
        /// </summary>
        public DataTable CustomerComboBox()
        {
            // The extra row is added to the returned table only, never to tbl_Customer.
            DataTable results = Load_All_Customers_List();
            DataRow newRow = results.NewRow();
            newRow["Customer_Id_Number"] = Guid.Empty;
            newRow["Company_Name"] = "-  Create a New Customer  -";
            // Inserting at index 0 puts the entry first in a bound list, whatever order the
            // customers come back in, since the query has no ORDER BY.
            results.Rows.InsertAt(newRow, 0);
            return results;
        }

        #endregion

        #region Balance and Terms

        /// <summary>
        /// Used only by GetCustomerBalance to turn the SUM into a decimal.
        /// </summary>
        General.General_Functions GF = new General.General_Functions();

        /// <summary>
        /// Returns the sum of Total + Tax over the customer's invoices with status 1, as
        /// objJob.GetJobBalance does for one job. Returns 0 when there are none.
        /// </summary>
        public decimal GetCustomerBalance(Guid Customer_Id_Number)
        {
            Database.Database db = new Database.Database();
            decimal customerBalance = 0;
            // The customer is reached through the job each invoice belongs to.
            string strSQL = "SELECT SUM(TI.Total + TI.Tax) AS InvoiceTotals FROM tbl_Job AS TJ INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TJ.Customer_Id_Number=@Customer_Id_Number AND TI.Status=@Status";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Id_Number;
            // Only status 1 (unpaid) is summed, so paid (3), partly paid (9), voided and credit
            // invoices add nothing. For example, unpaid invoices of 100 + 8 tax and 50 + 4 tax
            // give 162.
            cmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = (int)InvoiceStatus.Unpaid;
            DataTable results = db.SQL_SELECT(strSQL, cmd);

            // SUM with no GROUP BY returns one row even when no invoice matches, and that row
            // holds NULL. The DBNull test is what turns this case into 0.
            if (results.Rows.Count > 0 && results.Rows[0]["InvoiceTotals"] != DBNull.Value)
            {
                customerBalance = GF.Cdecimal(results.Rows[0]["InvoiceTotals"]);
            }

            return customerBalance;
        }

        /// <summary>
        /// The customer's Billing_Terms code (see BillingTerm); 0, due on receipt, when unknown.
        /// </summary>
        public int GetCustomerBillingTerms(Guid Customer_Id_Number)
        {
            Database.Database db = new Database.Database();
            string strSQL = "SELECT Billing_Terms FROM tbl_Customer WHERE Customer_Id_Number=@Customer_Id_Number;";
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Id_Number;
            DataTable results = db.SQL_SELECT(strSQL, cmd);

            if (results.Rows.Count > 0 && results.Rows[0]["Billing_Terms"] != DBNull.Value)
            {
                return Convert.ToInt32(results.Rows[0]["Billing_Terms"]);
            }
            // Also the result for an unknown customer, because then no row is found.
            return (int)BillingTerm.DueOnReceipt;
        }

        #endregion
    }
}
