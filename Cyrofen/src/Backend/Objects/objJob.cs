/*
 * Holds one job record and reads and writes the tbl_Job table of a SQL Server Compact database.
 * Each method builds an SQL string and an SqlCeCommand whose typed parameters carry the values,
 * then passes both to a new Database.Database object to run. The SQL text never holds values
 * directly. CreateJob and UpdateJob take the job to write as an argument rather than using the
 * instance, and they report 1 or -1 instead of throwing. The company-wide list queries filter on
 * objCompany.Company_Id_Number, so that company id has to be set before they are called.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// The instance fields hold only the job's data. The query methods work on their arguments or
    /// on objects they create, not on the job fields of the instance they are called on.
    /// </summary>
    class objJob
    {

        #region "Attributes"

        /// <summary>
        /// This is the row's key. CreateJob inserts it as given, so the caller supplies the Guid.
        /// UpdateJob matches on its separate jobID argument instead.
        /// </summary>
        private Guid _Job_Id_Number;
        private Guid _customerID;
        private String _jobName;
        private String _supervisorName;
        private String _supervisorPhone;
        private String _streetAddress;
        /// <summary>
        /// CreateJob and UpdateJob send none of city, state and Zip. GetJob does not fill these
        /// fields either; it folds the City, State and Zip columns into streetAddress.
        /// </summary>
        private String _state;
        private String _city;
        private String _Zip;
        private int _status;
        private DateTime _modifiedDate;
        private DateTime _creationDate;
        private DateTime _jobStartDate;
        private DateTime _jobEndDate;
        private String _notes;
        private Guid _User_Id_Number;

        #endregion

        #region "Properties"

        public Guid Job_Id_Number
        {
            get { return _Job_Id_Number; }
            set { _Job_Id_Number = value; }
        }
        public Guid customerID
        {
            get { return _customerID; }
            set { _customerID = value; }
        }
        public String jobName
        {
            get { return _jobName; }
            set { _jobName = value; }
        }
        public String supervisorName
        {
            get { return _supervisorName; }
            set { _supervisorName = value; }
        }
        public String supervisorPhone
        {
            get { return _supervisorPhone; }
            set { _supervisorPhone = value; }
        }
        public String streetAddress
        {
            get { return _streetAddress; }
            set { _streetAddress = value; }
        }
        public String state
        {
            get { return _state; }
            set { _state = value; }
        }
        public String city
        {
            get { return _city; }
            set { _city = value; }
        }
        public String Zip
        {
            get { return _Zip; }
            set { _Zip = value; }
        }
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        public DateTime modifiedDate
        {
            get { return _modifiedDate; }
            set { _modifiedDate = value; }
        }
        public DateTime creationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }
        public DateTime jobStartDate
        {
            get { return _jobStartDate; }
            set { _jobStartDate = value; }
        }
        public DateTime jobEndDate
        {
            get { return _jobEndDate; }
            set { _jobEndDate = value; }
        }
        public String notes
        {
            get { return _notes; }
            set { _notes = value; }
        }
        public Guid User_Id_Number
        {
            get { return _User_Id_Number; }
            set { _User_Id_Number = value; }
        }
        #endregion

        /// <summary>
        /// Writes thirteen columns of the given job in one INSERT, and city, state and Zip are not
        /// among them. Any exception, whether from building the command or from the insert, is
        /// caught and becomes -1. The caller therefore sees only 1, meaning no exception, or -1,
        /// with no error detail.
        /// </summary>
        public int CreateJob(objJob job)
        {
            Database.Database dbase = new Database.Database();
            try
            {
                string strSQL = String.Empty;
                strSQL = "INSERT INTO tbl_Job (Job_Id_Number, Customer_Id_Number, Supervisor_Name, Supervisor_Phone, Address, Status, ModifiedDate, CreationDate, JobStartDate, JobEndDate, Notes, JobName, User_Id_Number ) Values (@Job_Id_Number, @Customer_Id_Number, @Supervisor_Name, @Supervisor_Phone, @Address, @Status, @ModifiedDate, @CreationDate, @JobStartDate, @JobEndDate, @Notes, @JobName, @User_Id_Number );";

                // Job Table
                SqlCeCommand jobCommand = new SqlCeCommand();

                // Each name matches one placeholder in strSQL, and the SqlDbType fixes how the
                // value is sent. The phone goes as NChar, while the other strings go as NVarChar.
                jobCommand.Parameters.Add(new SqlCeParameter("@Job_Id_Number", SqlDbType.UniqueIdentifier)).Value = job.Job_Id_Number;
                jobCommand.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = job.customerID;
                jobCommand.Parameters.Add(new SqlCeParameter("@Supervisor_Name", SqlDbType.NVarChar)).Value = job.supervisorName;
                jobCommand.Parameters.Add(new SqlCeParameter("@Supervisor_Phone", SqlDbType.NChar)).Value = job.supervisorPhone;
                jobCommand.Parameters.Add(new SqlCeParameter("@Address", SqlDbType.NVarChar)).Value = job.streetAddress;
                jobCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = job.status;
                jobCommand.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = job.modifiedDate;
                jobCommand.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value = job.creationDate;
                jobCommand.Parameters.Add(new SqlCeParameter("@JobStartDate", SqlDbType.DateTime)).Value = job.jobStartDate;
                jobCommand.Parameters.Add(new SqlCeParameter("@JobEndDate", SqlDbType.DateTime)).Value = job.jobEndDate;
                jobCommand.Parameters.Add(new SqlCeParameter("@Notes", SqlDbType.NVarChar)).Value = job.notes;
                jobCommand.Parameters.Add(new SqlCeParameter("@JobName", SqlDbType.NVarChar)).Value = job.jobName;
                jobCommand.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = job.User_Id_Number;

                dbase.SQL_INSERT(strSQL, jobCommand);
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        
        /// <summary>
        /// Overwrites every listed column of the row whose key equals jobID, not job.Job_Id_Number,
        /// so the two may differ. A return of 1 only means no exception reached this method; it
        /// does not confirm that a row matched.
        /// </summary>
        public int UpdateJob(objJob job, Guid jobID)
        {
            try
            {
                // The job is passed through CleanDataForSQL and cast back. If the result is not an
                // objJob, the cast throws and the method returns -1 before anything is written.
                General.Validation validateData = new General.Validation();
                job = (objJob)validateData.CleanDataForSQL(job);

                Database.Database dbase = new Database.Database();

                #region "Job"
                // Job Table
                string strSQL = "";
                // CreationDate is in the SET list, so the value carried by the passed job replaces
                // the stored creation date.
                strSQL += "UPDATE tbl_Job SET Customer_Id_Number=@customerID, JobName=@jobName, Supervisor_Name=@supervisorName, Supervisor_Phone=@supervisorPhone, Address=@streetAddress, Status=@status, ModifiedDate=@modifiedDate, CreationDate=@creationDate, JobStartDate=@jobStartDate, JobEndDate=@jobEndDate, Notes=@notes, User_Id_Number=@User_Id_Number WHERE Job_Id_Number=@jobID;";
                SqlCeCommand jobCommand = new SqlCeCommand();
                jobCommand.Parameters.Add(new SqlCeParameter("@customerID", SqlDbType.UniqueIdentifier)).Value = job.customerID;
                jobCommand.Parameters.Add(new SqlCeParameter("@jobName", SqlDbType.NVarChar)).Value = job.jobName;
                jobCommand.Parameters.Add(new SqlCeParameter("@supervisorName", SqlDbType.NVarChar)).Value = job.supervisorName;
                jobCommand.Parameters.Add(new SqlCeParameter("@supervisorPhone", SqlDbType.NChar)).Value = job.supervisorPhone;
                jobCommand.Parameters.Add(new SqlCeParameter("@streetAddress", SqlDbType.NVarChar)).Value = job.streetAddress;
                jobCommand.Parameters.Add(new SqlCeParameter("@status", SqlDbType.Int)).Value = job.status;
                jobCommand.Parameters.Add(new SqlCeParameter("@modifiedDate", SqlDbType.DateTime)).Value = job.modifiedDate;
                jobCommand.Parameters.Add(new SqlCeParameter("@creationDate", SqlDbType.DateTime)).Value = job.creationDate;
                jobCommand.Parameters.Add(new SqlCeParameter("@jobStartDate", SqlDbType.DateTime)).Value = job.jobStartDate;
                jobCommand.Parameters.Add(new SqlCeParameter("@jobEndDate", SqlDbType.DateTime)).Value = job.jobEndDate;
                jobCommand.Parameters.Add(new SqlCeParameter("@notes", SqlDbType.NVarChar)).Value = job.notes;
                jobCommand.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = job.User_Id_Number;
                jobCommand.Parameters.Add(new SqlCeParameter("@jobID", SqlDbType.UniqueIdentifier)).Value = jobID;
                dbase.SQL_UPDATE(strSQL, jobCommand);

                #endregion

                return 1;

            }
            catch (System.Exception)
            {

            }

            // Reached only through the empty catch, when validation, the cast or the update threw.
            return -1;
        }

        /// <summary>
        /// Lists the jobs of customers that belong to the current company by joining tbl_Job to
        /// tbl_Customer. A job whose customer id has no row in tbl_Customer is dropped by the inner
        /// join. There is no try block, so database errors reach the caller.
        /// </summary>
        public DataTable GetAllJobs()
        {
            Database.Database dbase = new Database.Database();

            string strSQL = "";
            strSQL += "SELECT TC.Company_Name, TJ.JobName, TJ.Customer_Id_Number, TJ.Job_Id_Number, TC.Company_Id_Number FROM tbl_Job AS TJ INNER JOIN tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number WHERE TC.Company_Id_Number=@Company_Id_Number";
            SqlCeCommand jobCommand = new SqlCeCommand();
            jobCommand.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return dbase.SQL_SELECT(strSQL, jobCommand);
        }

        /// <summary>
        /// Uses the same join and filter as GetAllJobs. It returns four of those five columns in a
        /// different order, leaving out Customer_Id_Number.
        /// </summary>
        public DataTable GetAllJobsSimple()
        {
            Database.Database dbase = new Database.Database();

            string strSQL = "";
            strSQL += "SELECT TJ.Job_Id_Number, TJ.JobName, TC.Company_Id_Number, TC.Company_Name FROM tbl_Job AS TJ INNER JOIN tbl_Customer AS TC ON TJ.Customer_Id_Number = TC.Customer_Id_Number WHERE TC.Company_Id_Number=@Company_Id_Number";
            SqlCeCommand jobCommand = new SqlCeCommand();
            jobCommand.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return dbase.SQL_SELECT(strSQL, jobCommand);
        }

        /// <summary>
        /// Reads the row with the given key into a new objJob, with no try block. If no row
        /// matches, Rows[0] throws. A NULL in a Guid or date column also throws, because the empty
        /// string from ToString is not a valid Guid and Convert.ToDateTime rejects DBNull.
        /// </summary>
        public objJob GetJob(Guid jobID)
        {
            objJob job = new objJob();

            Database.Database dbase = new Database.Database();
            string strSQL = "";
            strSQL += "SELECT * FROM tbl_Job WHERE Job_Id_Number=@Job_Id_Number;";
            SqlCeCommand jobCommand = new SqlCeCommand();
            jobCommand.Parameters.Add(new SqlCeParameter("@Job_Id_Number", SqlDbType.UniqueIdentifier)).Value = jobID;
            DataTable results = dbase.SQL_SELECT(strSQL, jobCommand);

            job.Job_Id_Number = new Guid(results.Rows[0]["Job_Id_Number"].ToString());
            job.customerID = new Guid(results.Rows[0]["Customer_Id_Number"].ToString());
            job.jobName = Convert.ToString(results.Rows[0]["JobName"]);
            job.supervisorName = Convert.ToString(results.Rows[0]["Supervisor_Name"]);
            job.supervisorPhone = Convert.ToString(results.Rows[0]["Supervisor_Phone"]);
            // A DataRow gives DBNull, not null, for an empty column, so the first test does not
            // catch that case. Convert.ToString turns DBNull into an empty string, which the
            // second test catches.
            if (results.Rows[0]["City"] == null || Convert.ToString(results.Rows[0]["City"]) == "")
            {
                job.streetAddress = Convert.ToString(results.Rows[0]["Address"]);
            }
            else
            {
                // Builds a multi-line address. For example, Address 12 Main St, City Riverton,
                // State IL and Zip 60001 give "12 Main St", a line break, then "Riverton, IL
                // 60001". An empty State or Zip just leaves a blank gap.
                job.streetAddress = Convert.ToString(results.Rows[0]["Address"]) + Environment.NewLine + Convert.ToString(results.Rows[0]["City"]) + ", " + Convert.ToString(results.Rows[0]["State"]) + " " + Convert.ToString(results.Rows[0]["Zip"]);
            }
            job.status = Convert.ToInt32(results.Rows[0]["Status"]);
            job.jobStartDate = Convert.ToDateTime(results.Rows[0]["jobStartDate"]);
            job.jobEndDate = Convert.ToDateTime(results.Rows[0]["jobEndDate"]);
            job.notes = Convert.ToString(results.Rows[0]["Notes"]);
            job.creationDate = Convert.ToDateTime(results.Rows[0]["CreationDate"]);
            job.modifiedDate = Convert.ToDateTime(results.Rows[0]["ModifiedDate"]);
            job.User_Id_Number = new Guid(results.Rows[0]["User_Id_Number"].ToString());

            return job;
        }

        /// <summary>
        /// Returns every tbl_Job column for one customer's jobs, with no company filter.
        /// JobsComboBox relies on the Job_Id_Number, Customer_Id_Number and JobName columns of this
        /// result.
        /// </summary>
        public DataTable GetJobsByCustomerID(Guid customerID)
        {
            objJob job = new objJob();
            Database.Database dbase = new Database.Database();
            string strSQL = "";
            strSQL += "SELECT * FROM tbl_Job WHERE Customer_Id_Number=@Customer_Id_Number;";
            SqlCeCommand jobCommand = new SqlCeCommand();
            jobCommand.Parameters.Add(new SqlCeParameter("@Customer_Id_Number", SqlDbType.UniqueIdentifier)).Value = customerID;
            return dbase.SQL_SELECT(strSQL, jobCommand);
        }

        /// <summary>
        /// Adds tbl_Company to the join and returns the supervisor phone and the separate address
        /// parts for each job of the current company. Company_Name is taken from tbl_Customer, not
        /// from tbl_Company.
        /// </summary>
        public DataTable GetJobsAndCustomers()
        {
            objJob job = new objJob();
            Database.Database dbase = new Database.Database();
            string strSQL = "";
            strSQL += "SELECT TCom.Company_Id_Number, TCus.Company_Name, TJ.JobName, TJ.Job_Id_Number, TJ.Supervisor_Phone, TJ.Address, TJ.City, TJ.State, TJ.Zip FROM tbl_Job AS TJ INNER JOIN tbl_Customer AS TCus ON TJ.Customer_Id_Number = TCus.Customer_Id_Number INNER JOIN tbl_Company AS TCom ON TCus.Company_Id_Number = TCom.Company_Id_Number WHERE TCom.Company_Id_Number=@Company_Id_Number";
            SqlCeCommand jobCommand = new SqlCeCommand();
            jobCommand.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;
            return dbase.SQL_SELECT(strSQL, jobCommand);
        }

        /// <summary>
        /// Returns the sum of Total plus Tax over the job's invoices whose status is Unpaid. For
        /// example, unpaid invoices of 100 + 8 and 50 + 4 give 162, while a paid invoice adds
        /// nothing. In SQL, an invoice whose Total or Tax is NULL makes Total + Tax NULL, which SUM
        /// skips.
        /// </summary>
        public decimal GetJobBalance(Guid Job_Id_Number)
        {
            //Grab all invoices with the Job_Id_Number
            Database.Database dbase = new Database.Database();
            decimal jobBalance = 0;
            string strSQL = "";
            strSQL += "SELECT SUM(TI.Total + TI.Tax) AS InvoiceTotals FROM tbl_Job AS TJ INNER JOIN tbl_Invoice AS TI ON TJ.Job_Id_Number = TI.Job_Id_Number WHERE TJ.Job_Id_Number=@Job_Id_Number AND TI.Status=@Status";
            SqlCeCommand jobCommand = new SqlCeCommand();
            jobCommand.Parameters.Add(new SqlCeParameter("@Job_Id_Number", SqlDbType.UniqueIdentifier)).Value = Job_Id_Number;
            jobCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = (int)InvoiceStatus.Unpaid;
            DataTable results = dbase.SQL_SELECT(strSQL, jobCommand);

            // SUM over no matching rows still returns one row holding NULL. The DBNull check is
            // what turns "no unpaid invoices" into a balance of 0, and the row count check covers
            // an empty result table.
            if (results.Rows.Count > 0 && results.Rows[0]["InvoiceTotals"] != DBNull.Value)
            {
                jobBalance = jobBalance + GF.Cdecimal(results.Rows[0]["InvoiceTotals"]);
            }

            return jobBalance;
        }

        /// <summary>
        /// Returns the customer's jobs with an extra first row whose ids are Guid.Empty, so a
        /// caller can tell the create-new choice from a real job by its id. Only the three columns
        /// set here are filled, and the rest of that row stays DBNull. The row is added to the
        /// returned table only, never to the database.
        /// </summary>
        public DataTable JobsComboBox(Guid customerID)
        {
            DataTable results = GetJobsByCustomerID(customerID);
            DataRow newRow = results.NewRow();
            newRow["Job_Id_Number"] = Guid.Empty;
            newRow["Customer_Id_Number"] = Guid.Empty;
            newRow["JobName"] = "-  Create a New Job  -";
            results.Rows.InsertAt(newRow, 0);
            return results;
        }

        General.General_Functions GF = new General.General_Functions();
        
    }
}
