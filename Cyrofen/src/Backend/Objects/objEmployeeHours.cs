/*
 * Holds one employee hours record and reads and writes rows of tbl_Employee_Job_Hours: it inserts
 * a record, finds a row's id by matching its other columns, lists an employee's rows, deletes a
 * row by id, and turns the integer pay type into a label. Each data method creates its own
 * Database, builds a SqlCeCommand whose parameter names match the placeholders in its SQL text,
 * and passes both to SQL_INSERT, SQL_SELECT or SQL_DELETE. The properties only carry values.
 * InsertEmployeeHours reads them from its argument rather than from the instance it is called on.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Cyrofen.Backend.Database;

namespace Cyrofen.Backend.Objects
{
    class objEmployeeHours
    {
        // variables
        private Guid _Employee_Job_Hours_Id_Number;
        private Guid _Employee_Id_Number;
        private decimal _Hours;
        private DateTime _CreationDate;
        private Guid _User_Id_Number;
        private string _Note;
        private string _Item_Name;
        private string _Reference_Number;
        /// <summary>
        /// Integer pay code; getPayTypeStatus gives names to the values 0 to 4.
        /// </summary>
        private int _Pay_Type;

        // getters and setters
        public Guid Employee_Job_Hours_Id_Number { get { return _Employee_Job_Hours_Id_Number; } set { _Employee_Job_Hours_Id_Number = value; } }
        public Guid Employee_Id_Number { get { return _Employee_Id_Number; } set { _Employee_Id_Number = value; } }
        public decimal Hours { get { return _Hours; } set { _Hours = value; } }
        public DateTime CreationDate { get { return _CreationDate; } set { _CreationDate = value; } }
        public Guid User_Id_Number { get { return _User_Id_Number; } set { _User_Id_Number = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public string Item_Name { get { return _Item_Name; } set { _Item_Name = value; } }
        public string Reference_Number { get { return _Reference_Number; } set { _Reference_Number = value; } }
        public int Pay_Type { get { return _Pay_Type; } set { _Pay_Type = value; } }

        /*
         *  Insert a new employee hour object
         */

        public int InsertEmployeeHours(objEmployeeHours oEmployeeHours)
        {
            // A fresh Database is made on every call, so no connection object is kept on this
            // class between calls.
            Database.Database Database = new Database.Database();
            // Any exception while building parameters or inserting is swallowed and reported only
            // as -1; success returns 1, so callers see no error detail.
            try
            {
                string sSQL = string.Empty;
                sSQL = "INSERT INTO tbl_Employee_Job_Hours (Employee_Job_Hours_Id_Number, Employee_Id_Number, Hours, CreationDate, User_Id_Number, Note, Item_Name, Reference_Number, Pay_Type ) Values (@Employee_Job_Hours_Id_Number, @Employee_Id_Number, @Hours, @CreationDate, @User_Id_Number, @Note, @Item_Name, @Reference_Number, @Pay_Type );";
                SqlCeCommand SqlCmd = new SqlCeCommand();
                // Parameters are bound by name, so their order does not need to follow the column
                // list; every value comes from oEmployeeHours, not from this.
                SqlCmd.Parameters.Add(new SqlCeParameter("@Employee_Job_Hours_Id_Number", SqlDbType.UniqueIdentifier)).Value = oEmployeeHours.Employee_Job_Hours_Id_Number;
                SqlCmd.Parameters.Add(new SqlCeParameter("@Employee_Id_Number", SqlDbType.UniqueIdentifier)).Value = oEmployeeHours.Employee_Id_Number;
                // The decimal Hours is sent as SqlDbType.Float, a double type;
                // getEmployeeJobHoursId binds its hours the same way before comparing with
                // equality.
                SqlCmd.Parameters.Add(new SqlCeParameter("@Hours", SqlDbType.Float)).Value = oEmployeeHours.Hours;
                SqlCmd.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value = oEmployeeHours.CreationDate;
                SqlCmd.Parameters.Add(new SqlCeParameter("@User_Id_Number", SqlDbType.UniqueIdentifier)).Value = oEmployeeHours.User_Id_Number;
                SqlCmd.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar)).Value = oEmployeeHours.Note;
                SqlCmd.Parameters.Add(new SqlCeParameter("@Item_Name", SqlDbType.NVarChar)).Value = oEmployeeHours.Item_Name;
                SqlCmd.Parameters.Add(new SqlCeParameter("@Reference_Number", SqlDbType.NVarChar)).Value = oEmployeeHours.Reference_Number;
                SqlCmd.Parameters.Add(new SqlCeParameter("@Pay_Type", SqlDbType.Int)).Value = oEmployeeHours.Pay_Type;
                Database.SQL_INSERT(sSQL, SqlCmd);
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /*
         *  Getter for a guid using the provided variables 
         */

        public Guid getEmployeeJobHoursId(Guid inEmployee_Id, decimal inHours, DateTime inDate, string inReference_Number, string inItem_Name)
        {
            // Unlike the insert, this method has no try/catch, so database errors reach the
            // caller.
            Database.Database Database = new Database.Database();
            string sSQL = "";
            // All five values must match exactly, including the full CreationDate; if two entries
            // share them, only the first row returned is used.
            sSQL += "SELECT Employee_Job_Hours_Id_Number FROM tbl_Employee_Job_Hours WHERE Employee_Id_Number=@Employee_Id_Number AND Hours=@Hours AND CreationDate=@Date AND Reference_Number=@Reference_Number AND Item_Name=@Item_Name;";
            SqlCeCommand SqlCmd = new SqlCeCommand();
            SqlCmd.Parameters.Add(new SqlCeParameter("@Employee_Id_Number", SqlDbType.UniqueIdentifier)).Value = inEmployee_Id;
            SqlCmd.Parameters.Add(new SqlCeParameter("@Hours", SqlDbType.Float)).Value = inHours;
            SqlCmd.Parameters.Add(new SqlCeParameter("@Date", SqlDbType.DateTime)).Value = inDate;
            SqlCmd.Parameters.Add(new SqlCeParameter("@Reference_Number", SqlDbType.NVarChar)).Value = inReference_Number;
            SqlCmd.Parameters.Add(new SqlCeParameter("@Item_Name", SqlDbType.NVarChar)).Value = inItem_Name;
            DataTable dt = Database.SQL_SELECT(sSQL, SqlCmd);
            Guid g = Guid.Empty;
            // With no matching row, or a null id in the first row, the result stays Guid.Empty,
            // which callers can test for "not found".
            if (dt.Rows.Count > 0 && dt.Rows[0]["Employee_Job_Hours_Id_Number"] != DBNull.Value)
            {
                // The cell comes back as object, so it is turned into text and parsed back into a
                // Guid.
                g = new Guid(dt.Rows[0]["Employee_Job_Hours_Id_Number"].ToString());
            }
            return g;
        }

        /*
         *  Get employee hours
         */

        public DataTable getEmployeeHours(Guid inEmployee_Id)
        {
            Database.Database Database = new Database.Database();
            string sSQL = "";
            // Selects every column for all of the employee's rows and returns the table from
            // SQL_SELECT unchanged.
            sSQL += "SELECT * FROM tbl_Employee_Job_Hours WHERE Employee_Id_Number=@Employee_Id_Number;";
            SqlCeCommand SqlCmd = new SqlCeCommand();
            SqlCmd.Parameters.Add(new SqlCeParameter("@Employee_Id_Number", SqlDbType.UniqueIdentifier)).Value = inEmployee_Id;
            return Database.SQL_SELECT(sSQL, SqlCmd);
        }

        /// <summary>
        /// Removes the single row with this id; an id with no row deletes nothing, and no result or
        /// status is returned, nor are errors caught.
        /// </summary>
        public void DeleteEmployeeHoursEntry(Guid inEmployeeJobHoursId)
        {
            Database.Database Database = new Database.Database();
            string sSQL = "";
            sSQL += "DELETE FROM tbl_Employee_Job_Hours WHERE Employee_Job_Hours_Id_Number=@Employee_Job_Hours_Id_Number;";
            SqlCeCommand SqlCmd = new SqlCeCommand();
            SqlCmd.Parameters.Add(new SqlCeParameter("@Employee_Job_Hours_Id_Number", SqlDbType.UniqueIdentifier)).Value = inEmployeeJobHoursId;
            Database.SQL_DELETE(sSQL, SqlCmd);
        }

        public string getPayTypeStatus(int Pay_Type)
        {
            // Starts empty so that any code outside 0 to 4 returns an empty string; for example, 7
            // gives "".
            string sStatus = "";

            switch (Pay_Type)
            {
                case 0: //Regular
                    sStatus = "Regular";
                    break;
                case 1: //OverTime
                    sStatus = "Overtime";
                    break;
                case 2: //Holiday
                    sStatus = "Holiday";
                    break;
                case 3: //Sick
                    sStatus = "Sick";
                    break;
                case 4: //Vacation
                    sStatus = "Vacation";
                    break;
            }

            return sStatus;
        }
    }
}
