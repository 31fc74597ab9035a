/*
 * Holds one estimate's values in memory and moves estimates between that shape and the
 * tbl_Estimate table of a SQL Server Compact database through the Database helper. Each method
 * creates its own Database instance and a SqlCeCommand that carries only parameters, then passes
 * the SQL text and that command to the helper's insert, update, delete or select call. The write
 * methods take the estimate to store as an argument rather than reading the instance's own fields,
 * so they can be called on any instance. Deleting first removes the estimate's items through
 * objEstimateItems and removes the estimate row only after that succeeds. Reads return DataTables,
 * or one DataSet, joined across the customer, company and job tables and filtered by a given id or
 * by objCompany.Company_Id_Number.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Cyrofen.Backend.Database;

namespace Cyrofen.Backend.Objects
{
    class objEstimates
    {
        #region vars

        /// <summary>
        /// Backing fields for the public properties below; the write methods copy the properties
        /// into SQL parameters and getEstimateInformation reads the matching columns back.
        /// </summary>
        Guid _estimateID;
        Guid _jobID;
        string _estimateName;
        /// <summary>
        /// Stored in the Creation_Date column, which is separate from the CreationDate column that
        /// _creationDate feeds, so the two dates are kept and saved independently.
        /// </summary>
        DateTime _estimateCreateDate;
        DateTime _estimateExipryDate;
        string _note;
        string _private_note;
        string _details_note;
        int _status;
        string _estimateNumber;
        /// <summary>
        /// Cost, tax and total are bound as Money, while average_gp is bound as Decimal.
        /// </summary>
        decimal _cost;
        decimal _average_gp;
        string _zip;
        decimal _tax;
        decimal _total;
        string _address;
        string _city;
        string _state;
        DateTime _modifiedDate;
        DateTime _creationDate;
        Guid _User_Id_Number;
        Guid _Sales_Tax_Group_Id_Number;

        public Guid estimateID
        {
            get { return _estimateID; }
            set { _estimateID = value; }
        }


        public Guid jobID
        {
            get { return _jobID; }
            set { _jobID = value; }
        }


        public string estimateName
        {
            get { return _estimateName; }
            set { _estimateName = value; }
        }


        public DateTime estimateCreateDate
        {
            get { return _estimateCreateDate; }
            set { _estimateCreateDate = value; }
        }


        public DateTime estimateExipryDate
        {
            get { return _estimateExipryDate; }
            set { _estimateExipryDate = value; }
        }


        public string note
        {
            get { return _note; }
            set { _note = value; }
        }

        public string private_note
        {
            get { return _private_note; }
            set { _private_note = value; }
        }

        public string details_note
        {
            get { return _details_note; }
            set { _details_note = value; }
        }


        public int status
        {
            get { return _status; }
            set { _status = value; }
        }


        public string estimateNumber
        {
            get { return _estimateNumber; }
            set { _estimateNumber = value; }
        }


        public decimal cost
        {
            get { return _cost; }
            set { _cost = value; }
        }


        public decimal average_gp
        {
            get { return _average_gp; }
            set { _average_gp = value; }
        }


        public decimal tax
        {
            get { return _tax; }
            set { _tax = value; }
        }


        public decimal total
        {
            get { return _total; }
            set { _total = value; }
        }


        public DateTime creationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }


        public DateTime modifiedDate
        {
            get { return _modifiedDate; }
            set { _modifiedDate = value; }
        }

        public Guid Sales_Tax_Group_Id_Number
        {
            get { return _Sales_Tax_Group_Id_Number; }
            set { _Sales_Tax_Group_Id_Number = value; }
        }

        public Guid User_Id_Number
        {
            get { return _User_Id_Number; }
            set { _User_Id_Number = value; }
        }
        #endregion

        #region methoids

        /// <summary>
        /// Writes every property of the given estimate as one new row, including its own
        /// ModifiedDate and User_Id_Number exactly as set, unlike UpdateEstimate, which overrides
        /// both. It returns 1 once SQL_INSERT comes back and -1 if anything throws; the exception
        /// is not rethrown, so callers learn of a failure only from the return value.
        /// </summary>
        public int InsertEstimate(objEstimates estimate)
        {
            Database.Database oDatabase = new Database.Database();
            try
            {
                string strSQL = String.Empty;
                // The column list and the VALUES list have to stay in the same order, and each @
                // placeholder must match a parameter name added below, or the insert fails and the
                // method returns -1.
                strSQL = "INSERT INTO tbl_Estimate (Estimate_Id_Number, Estimate_Number, Job_Id_Number, Description, Creation_Date, Expiration_Date, Note, Status, Cost, Average_GP, Total, Tax, Private_Note, Details_Note, CreationDate, ModifiedDate, User_Id_Number, Sales_Tax_Group_Id_Number ) Values (@Estimate_Id_Number, @Estimate_Number, @Job_Id_Number, @Description, @Creation_Date, @Expiration_Date, @Note, @Status, @Cost, @Average_GP, @Total, @Tax, @Private_Note, @Details_Note, @CreationDate, @ModifiedDate, @User_Id_Number, @Sales_Tax_Group_Id_Number );";
                // This command holds only the parameters; the SQL text travels separately as the
                // first argument to SQL_INSERT.
                SqlCeCommand paramCommand = new SqlCeCommand();

                paramCommand.Parameters.Add(new SqlCeParameter("@Estimate_Id_Number", SqlDbType.UniqueIdentifier)).Value = estimate.estimateID;
                paramCommand.Parameters.Add(new SqlCeParameter("@Estimate_Number", SqlDbType.NVarChar)).Value = estimate.estimateNumber;
                paramCommand.Parameters.Add(new SqlCeParameter("@Job_Id_Number", SqlDbType.UniqueIdentifier)).Value = estimate.jobID;
                // The estimateName property is what fills the Description column.
                paramCommand.Parameters.Add(new SqlCeParameter("@Description", SqlDbType.NVarChar)).Value = estimate.estimateName;
                paramCommand.Parameters.Add(new SqlCeParameter("@Creation_Date", SqlDbType.DateTime)).Value = estimate.estimateCreateDate;
                paramCommand.Parameters.Add(new SqlCeParameter("@Expiration_Date", SqlDbType.DateTime)).Value = estimate.estimateExipryDate;
                paramCommand.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar)).Value = estimate.note;
                paramCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = estimate.status;
                paramCommand.Parameters.Add(new SqlCeParameter("@Cost", SqlDbType.Money)).Value = estimate.cost;
                paramCommand.Parameters.Add(new SqlCeParameter("@Average_GP", SqlDbType.Decimal)).Value = estimate.average_gp;
                paramCommand.Parameters.Add(new SqlCeParameter("@Total", SqlDbType.Money)).Value = estimate.total;
                paramCommand.Parameters.Add(new SqlCeParameter("@Tax", SqlDbType.Money)).Value = estimate.tax;
                paramCommand.Parameters.Add(new SqlCeParameter("@Private_Note", SqlDbType.NVarChar)).Value = estimate.private_note;
                paramCommand.Parameters.Add(new SqlCeParameter("@Details_Note", SqlDbType.NVarChar)).Value = estimate.details_note;
                paramCommand.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value = estimate.creationDate;
                paramCommand.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = estimate.modifiedDate;
                paramCommand.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = estimate.User_Id_Number;
                paramCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Group_Id_Number", SqlDbType.UniqueIdentifier)).Value = estimate.Sales_Tax_Group_Id_Number;

                oDatabase.SQL_INSERT(strSQL, paramCommand);

                // The result is 1 whenever no exception was raised; the number of rows written is
                // not checked.
                return 1;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// The row to change is chosen by the estimateID argument, not by estimate.estimateID, so
        /// passing a different Guid rewrites that other row with this estimate's values.
        /// Estimate_Id_Number itself is never changed. ModifiedDate and User_Id_Number are not
        /// taken from the estimate but set to the current time and the current user. The method
        /// returns 1 on success and -1 after any exception.
        /// </summary>
        public int UpdateEstimate(objEstimates estimate, Guid estimateID)
        {
            try
            {
                Database.Database oDatabase = new Database.Database();

                string strSQL = "";

                strSQL += "UPDATE tbl_Estimate ";
                // Each SET placeholder name has to match a parameter added below; the names here
                // differ from those InsertEstimate uses.
                strSQL += "SET Job_Id_Number=@jobID, Description=@estimateName, Estimate_Number=@estimateNumber, Creation_Date=@estimateCreateDate, ";
                strSQL += "Expiration_Date=@estimateExipryDate, Note=@note, Status=@status, Cost=@cost, Average_GP=@average_gp, Total=@total, ";
                strSQL += "Tax=@tax, Private_Note=@private_note, Details_Note=@details_note, CreationDate=@creationDate, ModifiedDate=@modifiedDate, User_Id_Number=@UserIdNumber, Sales_Tax_Group_Id_Number=@Sales_Tax_Group_Id_Number ";
                strSQL += "WHERE Estimate_Id_Number=@estimateID;";

                SqlCeCommand paramCommand = new SqlCeCommand();

                paramCommand.Parameters.Add(new SqlCeParameter("@jobID", SqlDbType.UniqueIdentifier)).Value = estimate.jobID;
                paramCommand.Parameters.Add(new SqlCeParameter("@estimateName", SqlDbType.NVarChar)).Value = estimate.estimateName;
                paramCommand.Parameters.Add(new SqlCeParameter("@estimateNumber", SqlDbType.NVarChar)).Value = estimate.estimateNumber;
                paramCommand.Parameters.Add(new SqlCeParameter("@estimateCreateDate", SqlDbType.DateTime)).Value = estimate.estimateCreateDate;
                paramCommand.Parameters.Add(new SqlCeParameter("@estimateExipryDate", SqlDbType.DateTime)).Value = estimate.estimateExipryDate;
                paramCommand.Parameters.Add(new SqlCeParameter("@note", SqlDbType.NVarChar)).Value = estimate.note;
                paramCommand.Parameters.Add(new SqlCeParameter("@status", SqlDbType.Int)).Value = estimate.status;
                paramCommand.Parameters.Add(new SqlCeParameter("@cost", SqlDbType.Money)).Value = estimate.cost;
                paramCommand.Parameters.Add(new SqlCeParameter("@average_gp", SqlDbType.Decimal)).Value = estimate.average_gp;
                paramCommand.Parameters.Add(new SqlCeParameter("@total", SqlDbType.Money)).Value = estimate.total;
                paramCommand.Parameters.Add(new SqlCeParameter("@tax", SqlDbType.Money)).Value = estimate.tax;
                paramCommand.Parameters.Add(new SqlCeParameter("@private_note", SqlDbType.NVarChar)).Value = estimate.private_note;
                paramCommand.Parameters.Add(new SqlCeParameter("@details_note", SqlDbType.NVarChar)).Value = estimate.details_note;
                paramCommand.Parameters.Add(new SqlCeParameter("@creationDate", SqlDbType.DateTime)).Value = estimate.creationDate;
                // Every update stamps ModifiedDate with the local DateTime.Now. getRecentEstimates
                // sorts on that column, so an updated estimate moves toward the top of that list.
                paramCommand.Parameters.Add(new SqlCeParameter("@modifiedDate", SqlDbType.DateTime)).Value = DateTime.Now;
                // The user is read from Current_User at call time, so the row records whoever is
                // logged in, not the user stored on the estimate.
                paramCommand.Parameters.Add(new SqlCeParameter("@UserIdNumber", SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                paramCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Group_Id_Number", SqlDbType.UniqueIdentifier)).Value = estimate.Sales_Tax_Group_Id_Number;
                paramCommand.Parameters.Add(new SqlCeParameter("@estimateID", SqlDbType.UniqueIdentifier)).Value = estimateID;

                oDatabase.SQL_UPDATE(strSQL, paramCommand);

                return 1;
            }
            catch (Exception ex)
            {
            }
            return -1;
        }

        /// <summary>
        /// Removes an estimate and its items. Items are deleted first through
        /// objEstimateItems.DeleteEstimateItems, and the estimate row is deleted only when that
        /// call returns 1. The method returns 1 whenever no exception is thrown, including the case
        /// where the items call returned something other than 1 and the estimate row was left in
        /// place. It returns 0 only after an exception.
        /// </summary>
        public int DeleteEstimate(Guid Estimate_Id)
        {
            try
            {
                Database.Database oDatabase = new Database.Database();

                objEstimateItems estimateItems = new objEstimateItems();
                int returnVal = estimateItems.DeleteEstimateItems(Estimate_Id);



                // The order matters because tbl_Estimate_Items rows point to an estimate through
                // Estimate_Id_Number, as getEstimateItems shows. Deleting the items first means no
                // item rows are left pointing to a removed estimate.
                if (returnVal == 1)
                {
                    string strSQL = "";

                    strSQL += "DELETE FROM tbl_Estimate ";
                    strSQL += " WHERE Estimate_Id_Number=@Estimate_Id_Number;";

                    SqlCeCommand paramCommand = new SqlCeCommand();

                    paramCommand.Parameters.Add(new SqlCeParameter("@Estimate_Id_Number", SqlDbType.UniqueIdentifier)).Value = Estimate_Id;

                    oDatabase.SQL_DELETE(strSQL, paramCommand);
                }
                return 1;
            }
            catch (Exception ex)
            {
            }

            return 0;
        }

        /// <summary>
        /// Returns the largest Estimate_Number in tbl_Estimate, read as an int through
        /// Sql_SelectSingleResult. It returns 0 if the query throws.
        /// </summary>
        public int getEstimateNumber()
        {
            int estimateMax = 0;
            Database.Database oDatabase = new Database.Database();
            try
            {
                string strSQL = "";

                // The query scans every estimate in the table, with no company filter, so the
                // maximum covers all companies in the database.
                strSQL += "SELECT MAX(Estimate_Number) AS Estimate_Number FROM tbl_Estimate";

                estimateMax = oDatabase.Sql_SelectSingleResult(strSQL);

                return estimateMax;
            }
            catch (Exception ex)
            {
            }
            return estimateMax;
        }

        /// <summary>
        /// Wraps the item rows of one estimate in a new DataSet that holds the single table
        /// returned by SQL_SELECT. Unlike the write methods, there is no try/catch here, so
        /// database errors reach the caller.
        /// </summary>
        public DataSet getEstimateItems(Guid estimateID)
        {
            DataSet dsData = new DataSet();
            Database.Database oDatabase = new Database.Database();

            string strSQL = "";

            // The item rows come from tbl_Estimate_Items and are matched by their
            // Estimate_Id_Number.
            strSQL += "SELECT Estimate_Id_Number, Item_Name, Reference_Number, Quantity, Price, GP_Percentage, Cost, Tax, CreationDate FROM tbl_Estimate_Items WHERE Estimate_Id_Number=@Estimate_Id_Number";

            SqlCeCommand paramCommand = new SqlCeCommand();
            paramCommand.Parameters.Add(new SqlCeParameter("@Estimate_Id_Number", SqlDbType.UniqueIdentifier)).Value = estimateID;
            dsData.Tables.Add(oDatabase.SQL_SELECT(strSQL, paramCommand));

            return dsData;
        }

        /// <summary>
        /// Looks up one catalogue item together with its category name. Because the join is a LEFT
        /// OUTER JOIN, an item with no matching category still comes back, with a null
        /// CategoryName. The constant columns Price and remove are always 0 here, so the returned
        /// table already contains those two columns.
        /// </summary>
        public DataTable getItem(Guid ItemID)
        {
            Database.Database oDatabase = new Database.Database();

            string strSQL = "";

            strSQL += "SELECT ITM.Item_Id_Number,ITM.Reference_Number,ITM.Name,ITMCAT.Name AS CategoryName,ITM.Cost,ITM.Taxable,ITM.GP_Percentage,0 AS Price,0 AS remove FROM tbl_Items ITM LEFT OUTER JOIN tbl_Item_Category ITMCAT ON ITM.Item_Category_Id_Number =ITMCAT.Item_Category_Id_Number WHERE ITM.Item_Id_Number=@Item_Id_Number";

            SqlCeCommand paramCommand = new SqlCeCommand();
            paramCommand.Parameters.Add(new SqlCeParameter("@Item_Id_Number", SqlDbType.UniqueIdentifier)).Value = ItemID;

            return oDatabase.SQL_SELECT(strSQL, paramCommand);
        }

        /// <summary>
        /// Lists every estimate that belongs to the current company. Estimates are linked to the
        /// company through job, then customer, then company using inner joins, so an estimate whose
        /// job or customer has no matching row is left out. The company id is read from
        /// objCompany.Company_Id_Number when the method is called, so the result follows whichever
        /// company that field holds at that moment.
        /// </summary>
        public DataTable getEstimates()
        {
            Database.Database oDatabase = new Database.Database();

            string strSQL = "";

            strSQL += "SELECT TCom.Company_Id_Number, TCus.Company_Name, TJ.JobName, TE.Estimate_Id_Number, TE.Estimate_Number, TE.Description, TE.Creation_Date, TE.Total, TE.Tax ";
            strSQL += "FROM tbl_Customer AS TCus INNER JOIN tbl_Company AS TCom ON TCus.Company_Id_Number = TCom.Company_Id_Number ";
            strSQL += "INNER JOIN tbl_Job AS TJ ON TCus.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Estimate AS TE ON TJ.Job_Id_Number = TE.Job_Id_Number ";
            strSQL += "WHERE TCom.Company_Id_Number=@Company_Id_Number";

            SqlCeCommand paramCommand = new SqlCeCommand();
            paramCommand.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

            return oDatabase.SQL_SELECT(strSQL, paramCommand);
        }

        /// <summary>
        /// Returns the same columns, joins and company filter as getEstimates, sorted by
        /// ModifiedDate with the newest first. No row limit is applied, so "recent" affects only
        /// the order, not the number of rows.
        /// </summary>
        public DataTable getRecentEstimates()
        {
            Database.Database oDatabase = new Database.Database();

            string strSQL = "";

            strSQL += "SELECT TCom.Company_Id_Number, TCus.Company_Name, TJ.JobName, TE.Estimate_Id_Number, TE.Estimate_Number, TE.Description, TE.Creation_Date, TE.Total, TE.Tax ";
            strSQL += "FROM tbl_Customer AS TCus INNER JOIN tbl_Company AS TCom ON TCus.Company_Id_Number = TCom.Company_Id_Number ";
            strSQL += "INNER JOIN tbl_Job AS TJ ON TCus.Customer_Id_Number = TJ.Customer_Id_Number INNER JOIN tbl_Estimate AS TE ON TJ.Job_Id_Number = TE.Job_Id_Number ";
            strSQL += "WHERE TCom.Company_Id_Number=@Company_Id_Number ORDER BY TE.ModifiedDate DESC ";
                       
            SqlCeCommand paramCommand = new SqlCeCommand();
            paramCommand.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

            return oDatabase.SQL_SELECT(strSQL, paramCommand);
        }

        /// <summary>
        /// Returns the estimates for one job. The join through tbl_Customer means a job whose
        /// Customer_Id_Number matches no customer row returns no estimates, even if tbl_Estimate
        /// has rows for that job.
        /// </summary>
        public DataTable getEstimatesByJobs(Guid jobsID)
        {
            Database.Database oDatabase = new Database.Database();
            string strSQL = "";
            strSQL += "SELECT TE.Creation_Date, TE.Description, TE.Total, TE.Tax, TE.Estimate_Id_Number, TE.Estimate_Number ";
            strSQL += "FROM tbl_Customer AS TC INNER JOIN tbl_Job AS TJ ON TC.Customer_Id_Number = TJ.Customer_Id_Number ";
            strSQL += "INNER JOIN tbl_Estimate AS TE ON TJ.Job_Id_Number = TE.Job_Id_Number ";
            strSQL += "WHERE TJ.Job_Id_Number=@Job_Id_Number";

            SqlCeCommand paramCommand = new SqlCeCommand();
            paramCommand.Parameters.Add(new SqlCeParameter("@Job_Id_Number", SqlDbType.UniqueIdentifier)).Value = jobsID;

            return oDatabase.SQL_SELECT(strSQL, paramCommand);
        }

        /// <summary>
        /// Collects the estimates across all jobs of one customer. For example, a customer with two
        /// jobs holding three and one estimates produces four rows. A customer with no jobs
        /// produces an empty table.
        /// </summary>
        public DataTable getEstimatesByCustomer(Guid Customer_Id_Number)
        {
            Database.Database oDatabase = new Database.Database();
            string strSQL = "";
            strSQL += "SELECT TE.Creation_Date, TE.Description, TE.Total, TE.Tax, TE.Estimate_Id_Number, TE.Estimate_Number ";
            strSQL += "FROM tbl_Customer AS TC INNER JOIN tbl_Job AS TJ ON TC.Customer_Id_Number = TJ.Customer_Id_Number ";
            strSQL += "INNER JOIN tbl_Estimate AS TE ON TJ.Job_Id_Number = TE.Job_Id_Number ";
            strSQL += "WHERE TC.Customer_Id_Number=@Customer_Id_Number";

            SqlCeCommand paramCommand = new SqlCeCommand();
            paramCommand.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = Customer_Id_Number;

            return oDatabase.SQL_SELECT(strSQL, paramCommand);
        }

        /// <summary>
        /// Returns one estimate's stored fields together with the ids of its company, customer and
        /// job. The address, city, state, zip, email and billing columns come from the customer
        /// row, not from the estimate. An id that matches no estimate, or an estimate whose job,
        /// customer or company link is broken, returns a table with no rows. User_Id_Number is not
        /// among the selected columns.
        /// </summary>
        public DataTable getEstimateInformation(Guid estimateID)
        {
            Database.Database oDatabase = new Database.Database();
            string strSQL = "";
            strSQL += "SELECT TCOM.Company_Id_Number, TCUS.Customer_Id_Number, TJ.Job_Id_Number, TE.Description, TE.Creation_Date, TE.Expiration_Date, TE.Note, TE.Status, TE.Cost, TE.Average_GP, TE.Total, TE.Tax, TE.Details_Note, TE.Private_Note, TE.CreationDate, TE.Estimate_Number, TE.ModifiedDate, TE.Sales_Tax_Group_Id_Number, TE.Estimate_Id_Number, TCUS.Office_Fax, TCUS.Email, TCUS.Address, TCUS.City, TCUS.State, TCUS.Zip, TCUS.Billing_Address, TCUS.Billing_City, TCUS.Billing_State, TCUS.Billing_Zip ";
            strSQL += "FROM tbl_Estimate AS TE INNER JOIN tbl_Job AS TJ ON TE.Job_Id_Number = TJ.Job_Id_Number ";
            strSQL += "INNER JOIN tbl_Customer AS TCUS ON TJ.Customer_Id_Number = TCUS.Customer_Id_Number ";
            strSQL += "INNER JOIN tbl_Company AS TCOM ON TCUS.Company_Id_Number = TCOM.Company_Id_Number ";
            // The estimate is matched by Estimate_Id_Number alone. This query does not check
            // objCompany, so it returns the estimate whatever the current company is.
            strSQL += "WHERE TE.Estimate_Id_Number=@Estimate_Id_Number";

            SqlCeCommand paramCommand = new SqlCeCommand();
            paramCommand.Parameters.Add(new SqlCeParameter("@Estimate_Id_Number", SqlDbType.UniqueIdentifier)).Value = estimateID;

            return oDatabase.SQL_SELECT(strSQL, paramCommand);
        }
        #endregion
    }
}
