/*
 * Stores employee records, and the to-do notes attached to jobs, in a SQL Server Compact database.
 * Each class holds one row's columns in properties and sends parameterized commands through a
 * Database.Database instance that it creates on every call. objJobToDo inserts a note for a job
 * and lists a job's notes. objEmployee inserts, updates and loads one employee and returns
 * company-wide employee lists for the UI. Most methods report failure as a return code, null or a
 * message box rather than rethrowing, and a date left at DateTime.MinValue is stored as NULL and
 * read back as MinValue.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Cyrofen.Backend.Database;
using Db = Cyrofen.Backend.Database;
using Cyrofen.Backend.General;
using System.Windows.Forms;


namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// A to-do note tied to one job by Job_Id_Number; its data methods take their values from
    /// arguments rather than from the instance they are called on, so any instance can be used to
    /// make the call.
    /// </summary>
    class objJobToDo
    {
        /// <summary>
        /// Filled only when read back from a query result; InsertJobToDoItem does not send it, so
        /// setting it on the object has no effect on the inserted row.
        /// </summary>
        private int _Job_ToDo_Id_Number;
        private Guid _Job_Id_Number;
        private string _Note;

        public int Job_ToDo_Id_Number
        {
            get { return _Job_ToDo_Id_Number; }
            set { _Job_ToDo_Id_Number = value; }
        }

        public Guid Job_Id_Number
        {
            get { return _Job_Id_Number; }
            set { _Job_Id_Number = value; }
        }

        public string Note
        {
            get { return _Note; }
            set { _Note = value; }
        }

        /// <summary>
        /// Inserts the job id and note of oJobToDo, not of this instance, and returns 1 once
        /// SQL_INSERT returns without throwing, or -1 if any exception occurs while building or
        /// running the command.
        /// </summary>
        public int InsertJobToDoItem(objJobToDo oJobToDo)
        {

            Database.Database DB = new Database.Database();
            try
            {
                string sqlString = string.Empty;

                // Only these two columns are listed, so every other column of tbl_Job_ToDo,
                // including the one behind Job_ToDo_Id_Number, is left for the table itself to
                // fill.
                sqlString = "INSERT INTO tbl_Job_ToDo "
                    + "(Job_Id_Number, Note "
                    + ") Values (@Job_Id_Number, @Note );";

                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
                // Each parameter name must match a placeholder in sqlString exactly, or the
                // command cannot bind it.
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Job_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oJobToDo.Job_Id_Number;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar)).Value = oJobToDo.Note;

                DB.SQL_INSERT(sqlString, cmd);

                // The value 1 is not a row count; it only means no exception reached this method.
                return 1;
            }
            catch (Exception)
            {
                return -1; ;
            }
        }

        /// <summary>
        /// Returns every column of every to-do row for the given job as a DataTable from
        /// SQL_SELECT, or null on failure, so callers must test for null before reading Rows.
        /// </summary>
        public System.Data.DataTable GetJobToDoItemsByJob(Guid Job_Id)
        {
            Database.Database DB = new Database.Database();
            try
            {
                string sqlString = string.Empty;

                sqlString = "SELECT * FROM tbl_Job_ToDo WHERE Job_Id_Number=@Job_Id_Number";
                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Job_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Job_Id;

                return DB.SQL_SELECT(sqlString, cmd);
            }
            catch (Exception)
            {
                // Any exception, from building the command or from SQL_SELECT, is swallowed and
                // turned into this null.
                return null;
            }
        }
    }


    /// <summary>
    /// One row of tbl_Employee plus the data access for it: Create_Employee and Update_Employee
    /// write the object passed in, Load_Employee builds and returns a new object, and the list
    /// queries are scoped to the company held in objCompany.Company_Id_Number.
    /// </summary>
    class objEmployee
    {
        private Guid _Employee_Id_Number;
        private Guid _Company_Id_Number;
        private string _Legal_First_Name;
        private string _Legal_Last_Name;
        private string _Nickname;
        private string _Check_Name;
        private string _Address;
        /// <summary>
        /// City, State and Zip are never written by Create_Employee and are cleared to empty
        /// strings by Update_Employee; Load_Employee folds them into Address and never sets these
        /// three properties itself.
        /// </summary>
        private string _City;
        private string _State;
        private string _Zip;
        private string _Home_Phone;
        private string _Cell_Phone;
        private string _Email;
        private string _Other;
        private string _Contact_Name;
        private string _Relationship;
        private string _First_Phone;
        private string _Second_Phone;
        private string _SSN;
        /// <summary>
        /// DateTime.MinValue, which is also the default of an unset DateTime, stands for no date
        /// here: both write methods send NULL for it and Load_Employee turns NULL back into
        /// MinValue.
        /// </summary>
        private DateTime _Start_Date;
        private DateTime _Birthday;
        private decimal _Pay_Rate;

        /// <summary>
        /// 0 is shown as Active and 1 as Inactive by getEmployeeStatus, and the active-employee
        /// queries filter on 0.
        /// </summary>
        private int _Status;
        private string _Note;

        /// <summary>
        /// CreationDate is written only by Create_Employee from the object's value; Update_Employee
        /// leaves the stored CreationDate alone and sets ModifiedDate itself.
        /// </summary>
        private DateTime _CreationDate;
        private DateTime _ModifiedDate;

        private Guid _User_Id_Number;

        public Guid Employee_Id_Number
        {
            get { return _Employee_Id_Number; }
            set { _Employee_Id_Number = value; }
        }

        public Guid Company_Id_Number
        {
            get { return _Company_Id_Number; }
            set { _Company_Id_Number = value; }
        }

        public string Legal_First_Name
        {
            get { return _Legal_First_Name; }
            set { _Legal_First_Name = value; }
        }

        public string Legal_Last_Name
        {
            get { return _Legal_Last_Name; }
            set { _Legal_Last_Name = value; }
        }

        public string Nickname
        {
            get { return _Nickname; }
            set { _Nickname = value; }
        }

        public string Check_Name
        {
            get { return _Check_Name; }
            set { _Check_Name = value; }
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

        public string Home_Phone
        {
            get { return _Home_Phone; }
            set { _Home_Phone = value; }
        }

        public string Cell_Phone
        {
            get { return _Cell_Phone; }
            set { _Cell_Phone = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        public string Other
        {
            get { return _Other; }
            set { _Other = value; }
        }

        public string Contact_Name
        {
            get { return _Contact_Name; }
            set { _Contact_Name = value; }
        }

        public string Relationship
        {
            get { return _Relationship; }
            set { _Relationship = value; }
        }

        public string First_Phone
        {
            get { return _First_Phone; }
            set { _First_Phone = value; }
        }

        public string Second_Phone
        {
            get { return _Second_Phone; }
            set { _Second_Phone = value; }
        }

        public string SSN
        {
            get { return _SSN; }
            set { _SSN = value; }
        }

        public DateTime Start_Date
        {
            get { return _Start_Date; }
            set { _Start_Date = value; }
        }

        public DateTime Birthday
        {
            get { return _Birthday; }
            set { _Birthday = value; }
        }

        public decimal Pay_Rate
        {
            get { return _Pay_Rate; }
            set { _Pay_Rate = value; }
        }

        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public string Note
        {
            get { return _Note; }
            set { _Note = value; }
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

        /// <summary>
        /// Used only by Load_Employee to convert the Pay_Rate column; one is created with each
        /// employee object.
        /// </summary>
        private General_Functions GF = new General_Functions();

        /// <summary>
        /// Inserts one row built from oEmployee, including its Employee_Id_Number, which the caller
        /// must set beforehand; returns 1 when SQL_INSERT completes and 0 when any exception is
        /// caught.
        /// </summary>
        public int Create_Employee(objEmployee oEmployee)
        {
            try
            {
                Database.Database DB = new Database.Database();

                string sqlString = "";
                // The column list and the Values list must stay equal in count and order, 24 names
                // each; City, State and Zip are not among them, so new rows get whatever the table
                // supplies for those columns.
                sqlString += "INSERT INTO tbl_Employee "
                   + "(Employee_Id_Number, Legal_First_Name, Legal_Last_Name, Nickname, Check_Name, Address, Home_Phone, Cell_Phone, Email, Other, Contact_Name, Relationship, First_Phone, Second_Phone, SSN, Start_Date, Birthday, Pay_Rate, Status, Note, Company_Id_Number, CreationDate, ModifiedDate, User_Id_Number "
                   + ") Values (@Employee_Id_Number, @Legal_First_Name, @Legal_Last_Name, @Nickname, @Check_Name, @Address, @Home_Phone, @Cell_Phone, @Email, @Other, @Contact_Name, @Relationship, @First_Phone, @Second_Phone, @SSN, @Start_Date, @Birthday, @Pay_Rate, @Status, @Note, @Company_Id_Number, @CreationDate, @ModifiedDate, @User_Id_Number );";




                // Create command objects and add parameters 
                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();

				// Each placeholder in sqlString needs exactly one parameter with the same name, so
				// adding a column means adding it to both lists above and a parameter here.
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Employee_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oEmployee.Employee_Id_Number;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Legal_First_Name", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Legal_First_Name;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Legal_Last_Name", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Legal_Last_Name;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Nickname", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Nickname;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Check_Name", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Check_Name;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Address", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Address;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Home_Phone", System.Data.SqlDbType.NChar)).Value = oEmployee.Home_Phone;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Cell_Phone", System.Data.SqlDbType.NChar)).Value = oEmployee.Cell_Phone;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Email", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Email;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Other", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Other;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Contact_Name", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Contact_Name;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Relationship", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Relationship;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@First_Phone", System.Data.SqlDbType.NChar)).Value = oEmployee.First_Phone;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Second_Phone", System.Data.SqlDbType.NChar)).Value = oEmployee.Second_Phone;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@SSN", System.Data.SqlDbType.NVarChar)).Value = oEmployee.SSN;

                // An unset Start_Date equals DateTime.MinValue, so it is sent as NULL instead of
                // as the MinValue date itself, and Load_Employee maps that NULL back to MinValue.
                if (oEmployee.Start_Date == DateTime.MinValue)
                {
                    cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Start_Date", System.Data.SqlDbType.DateTime)).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Start_Date", System.Data.SqlDbType.DateTime)).Value = oEmployee.Start_Date;
                }

                // Same rule as Start_Date: a Birthday of MinValue is stored as NULL.
                if (oEmployee.Birthday == DateTime.MinValue)
                {
                    cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Birthday", System.Data.SqlDbType.DateTime)).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Birthday", System.Data.SqlDbType.DateTime)).Value = oEmployee.Birthday;
                }

                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Pay_Rate", System.Data.SqlDbType.Money)).Value = oEmployee.Pay_Rate;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = oEmployee.Status;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Note;

				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Company_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oEmployee.Company_Id_Number;
                // Both timestamps and the user id go in exactly as the caller set them on the
                // object; nothing in this method fills them in.
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@CreationDate", System.Data.SqlDbType.DateTime)).Value = oEmployee.CreationDate;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = oEmployee.ModifiedDate;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@User_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = oEmployee.User_Id_Number;

                // SQL_INSERT receives the statement text and a command that carries only the
                // parameters; anything it throws lands in the catch below.
                DB.SQL_INSERT(sqlString, cmd);

                return 1;
            }
            catch
            {
                // The bare catch drops the exception's details, so the caller sees only 0.
                return 0;
            }
        }

        /// <summary>
        /// Overwrites the row whose Employee_Id_Number equals EmployeeID with the editable fields
        /// of oEmployee, while the object's own Employee_Id_Number, Company_Id_Number and
        /// CreationDate are not used; returns 1 when SQL_UPDATE completes and 0 on any exception.
        /// </summary>
        public int Update_Employee(objEmployee oEmployee, Guid EmployeeID)
        {
            try
            {
                Database.Database DB = new Database.Database();

                string sqlString = "";
                // City, State and Zip are set to literal empty strings on every update, so a later
                // Load_Employee finds City empty and returns Address alone. The placeholders
                // @UserIdNumber and @EmployeeID differ from their column names and must match the
                // parameter names added below.
                sqlString += "UPDATE tbl_Employee SET Legal_First_Name=@Legal_First_Name,Legal_Last_Name=@Legal_Last_Name,"
                + "Nickname=@Nickname,Check_Name=@Check_Name,Address=@Address,"
                + "City='',State='',Zip='',Home_Phone=@Home_Phone,"
                + "Cell_Phone=@Cell_Phone,Email=@Email,Other=@Other,"
                + "Contact_Name=@Contact_Name,Relationship=@Relationship,"
                + "First_Phone=@First_Phone,Second_Phone=@Second_Phone,SSN=@SSN,"
                + "Start_Date=@Start_Date,Birthday=@Birthday,Pay_Rate=@Pay_Rate,"
                + "Status=@Status,Note=@Note, ModifiedDate=@ModifiedDate, User_Id_Number=@UserIdNumber "
                + "WHERE Employee_Id_Number=@EmployeeID;";

                // Create command objects and add parameters
                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();

				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Legal_First_Name", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Legal_First_Name;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Legal_Last_Name", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Legal_Last_Name;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Nickname", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Nickname;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Check_Name", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Check_Name;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Address", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Address;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Home_Phone", System.Data.SqlDbType.NChar)).Value = oEmployee.Home_Phone;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Cell_Phone", System.Data.SqlDbType.NChar)).Value = oEmployee.Cell_Phone;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Email", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Email;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Other", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Other;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Contact_Name", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Contact_Name;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Relationship", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Relationship;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@First_Phone", System.Data.SqlDbType.NChar)).Value = oEmployee.First_Phone;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Second_Phone", System.Data.SqlDbType.NChar)).Value = oEmployee.Second_Phone;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@SSN", System.Data.SqlDbType.NVarChar)).Value = oEmployee.SSN;

                // Start_Date and Birthday follow the same MinValue-to-NULL rule as in
                // Create_Employee.
                if (oEmployee.Start_Date == DateTime.MinValue)
                {
                    cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Start_Date", System.Data.SqlDbType.DateTime)).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Start_Date", System.Data.SqlDbType.DateTime)).Value = oEmployee.Start_Date;
                }

                if (oEmployee.Birthday == DateTime.MinValue)
                {
                    cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Birthday", System.Data.SqlDbType.NChar)).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Birthday", System.Data.SqlDbType.NChar)).Value = oEmployee.Birthday;
                }

                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Pay_Rate", System.Data.SqlDbType.Money)).Value = oEmployee.Pay_Rate;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = oEmployee.Status;
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar)).Value = oEmployee.Note;
                // ModifiedDate is stamped with the current local time, and oEmployee.ModifiedDate
                // is ignored.
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@ModifiedDate", System.Data.SqlDbType.DateTime)).Value = DateTime.Now;
				// The saving user comes from Current_User.User_Id_Number, not from
				// oEmployee.User_Id_Number.
				cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@UserIdNumber", System.Data.SqlDbType.UniqueIdentifier)).Value = Current_User.User_Id_Number;
                // EmployeeID alone picks the row in the WHERE clause.
                cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier)).Value = EmployeeID;

                DB.SQL_UPDATE(sqlString, cmd);

                return 1;
            }
            catch
            {
                // Any failure, including one thrown by SQL_UPDATE, yields 0 with no message.
                return 0;
            }
        }

        /// <summary>
        /// Reads the row for Employee_Id_Number into a new objEmployee. If reading the row fails,
        /// it shows a message box and still returns the object as far as it was filled, so fields
        /// after the failing one keep their defaults (Guid.Empty, null, MinValue or 0).
        /// </summary>
        public objEmployee Load_Employee(Guid Employee_Id_Number)
        {
            objEmployee objEmp = new objEmployee();
            Database.Database DB = new Database.Database();

            string sqlString = "";
            sqlString += "SELECT * FROM tbl_Employee WHERE Employee_Id_Number=@Employee_Id_Number;";

            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Employee_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Employee_Id_Number;

            // This call sits outside the try, so an exception from SQL_SELECT reaches the caller
            // instead of the message box.
            System.Data.DataTable table = DB.SQL_SELECT(sqlString, cmd);

            try
            {
                // Only Rows[0] is read; if no row matched, this first access throws and the catch
                // shows its message, leaving Employee_Id_Number as Guid.Empty.
                objEmp.Employee_Id_Number = new Guid(table.Rows[0]["Employee_Id_Number"].ToString());
                objEmp.Legal_First_Name = table.Rows[0]["Legal_First_Name"].ToString();
                objEmp.Legal_Last_Name = table.Rows[0]["Legal_Last_Name"].ToString();
                objEmp.Nickname = table.Rows[0]["Nickname"].ToString();
                objEmp.Check_Name = table.Rows[0]["Check_Name"].ToString();

                // A DataRow gives DBNull.Value rather than null for a NULL column, and
                // Convert.ToString of DBNull gives an empty string, so both a NULL City and an
                // empty City take this branch.
                if (table.Rows[0]["City"] == null || Convert.ToString(table.Rows[0]["City"]) == "")
                {
                    objEmp.Address = table.Rows[0]["Address"].ToString(); ;
                }
                else
                {
                    // For example, Address "12 Elm St", City "Springfield", State "IL" and Zip
                    // "62701" give "12 Elm St", a newline, then "Springfield, IL 62701". The
                    // result lands only in Address, so saving this object with Update_Employee
                    // stores the combined text in the Address column and clears City.
                    objEmp.Address = Convert.ToString(table.Rows[0]["Address"]) + System.Environment.NewLine + Convert.ToString(table.Rows[0]["City"]) + ", " + Convert.ToString(table.Rows[0]["State"]) + " " + Convert.ToString(table.Rows[0]["Zip"]);
                }
                objEmp.Home_Phone = table.Rows[0]["Home_Phone"].ToString();
                objEmp.Cell_Phone = table.Rows[0]["Cell_Phone"].ToString();
                objEmp.Email = table.Rows[0]["Email"].ToString();
                objEmp.Other = table.Rows[0]["Other"].ToString();
                objEmp.Contact_Name = table.Rows[0]["Contact_Name"].ToString();
                objEmp.Relationship = table.Rows[0]["Relationship"].ToString();
                objEmp.First_Phone = table.Rows[0]["First_Phone"].ToString();
                objEmp.Second_Phone = table.Rows[0]["Second_Phone"].ToString();
                objEmp.SSN = table.Rows[0]["SSN"].ToString();
                // A NULL date becomes MinValue, the same value the write methods turn into NULL,
                // so an empty date survives a load and save unchanged.
                if (!(table.Rows[0]["Start_Date"] == DBNull.Value))
                {
                    objEmp.Start_Date = Convert.ToDateTime(table.Rows[0]["Start_Date"]);
                }
                else
                {
                    objEmp.Start_Date = DateTime.MinValue;
                }
                if (!(table.Rows[0]["Birthday"] == DBNull.Value))
                {
                    objEmp.Birthday = Convert.ToDateTime(table.Rows[0]["Birthday"]);
                }
                else
                {
                    objEmp.Birthday = DateTime.MinValue;
                }
                // Pay_Rate is the only column converted through the shared GF helper; the others
                // use ToString or Convert.
                objEmp.Pay_Rate = GF.Cdecimal(table.Rows[0]["Pay_Rate"]);
                // Status goes through Convert.ToInt16 before being widened to int, so a stored
                // value outside the Int16 range throws an OverflowException that the catch
                // reports.
                objEmp.Status = Convert.ToInt16(table.Rows[0]["Status"]);
                objEmp.Note = table.Rows[0]["Note"].ToString();

                // CreationDate, ModifiedDate and User_Id_Number have no NULL check:
                // Convert.ToDateTime of DBNull, and new Guid of an empty string, both throw and
                // end in the catch.
                objEmp.CreationDate = Convert.ToDateTime(table.Rows[0]["CreationDate"]);
                objEmp.ModifiedDate = Convert.ToDateTime(table.Rows[0]["ModifiedDate"]);
                objEmp.User_Id_Number = new Guid(table.Rows[0]["User_Id_Number"].ToString());
            }
            catch
            {
                // This message is the only report of failure; the caller gets an object back in
                // every case that reaches this point and can spot a missing row only by its
                // Guid.Empty id.
                MessageBox.Show("There was an error loading the employee");
            }

            return objEmp;
        }

        #region UI Functions
        /// <summary>
        /// Returns the company id, employee id, status and a FullName for the active employees
        /// (Status 0) of the current company; FullName is the first and last name joined by one
        /// space, and exceptions from SQL_SELECT are not caught here.
        /// </summary>
        public System.Data.DataTable getAllActiveEmployeesSimple()
        {
            Database.Database DB = new Database.Database();
            string sqlString = "";
            sqlString += "SELECT Company_Id_Number, Employee_Id_Number, Status, Legal_First_Name + ' ' + Legal_Last_Name AS FullName FROM tbl_Employee WHERE Status=@Status AND Company_Id_Number=@Company_Id_Number;";

            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            // The literal 0 is the code that getEmployeeStatus shows as "Active".
            cmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = 0;
            // objCompany.Company_Id_Number is read each time the method runs, so the list follows
            // whichever company is set at that moment.
            cmd.Parameters.Add(new SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

            return DB.SQL_SELECT(sqlString, cmd);
        }

        /// <summary>
        /// Same company filter but with no status filter, so inactive employees are included; it
        /// adds the phone and email columns to the result.
        /// </summary>
        public System.Data.DataTable getAllEmployeesSimple()
        {
            Database.Database DB = new Database.Database();
            string sqlString = "";
            sqlString += "SELECT Company_Id_Number, Employee_Id_Number,  Status, Cell_Phone, Home_Phone, Email, Legal_First_Name + ' ' + Legal_Last_Name AS FullName FROM tbl_Employee WHERE Company_Id_Number=@Company_Id_Number;";

            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

            return DB.SQL_SELECT(sqlString, cmd);
        }

        /// <summary>
        /// Returns every column of every active employee of the current company, using the same
        /// Status 0 and company filters as getAllActiveEmployeesSimple.
        /// </summary>
        public System.Data.DataTable getAllActiveEmployeesDetailed()
        {
            Database.Database DB = new Database.Database();
            string sqlString = "";
            sqlString += "SELECT * FROM tbl_Employee WHERE Status=@Status AND Company_Id_Number=@Company_Id_Number;";

            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = 0;
            cmd.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Company_Id_Number", SqlDbType.UniqueIdentifier)).Value = objCompany.Company_Id_Number;

            return DB.SQL_SELECT(sqlString, cmd);
        }

        /// <summary>
        /// Maps a stored status code to display text: 0 gives "Active", 1 gives "Inactive", and any
        /// other value gives an empty string.
        /// </summary>
        public string getEmployeeStatus(int EmployeeStatus)
        {
            string Status = "";
            switch (EmployeeStatus)
            {
                case 0:
                    Status = "Active";
                    break;
                case 1:
                    Status = "Inactive";
                    break;
            }
            return Status;
        }
        #endregion
    }
}
