/*
 * Represents one row of tbl_Sales_Tax_Code and also performs the SQL Server CE insert, update,
 * disable and select operations for that table. Each data method creates its own Database object.
 * It builds a SqlCeCommand that holds only typed parameters and passes the SQL text alongside that
 * command to SQL_INSERT, SQL_UPDATE or SQL_SELECT. The data to write comes from the
 * objSalesTaxCode argument rather than from the instance itself, so any instance can act as the
 * gateway. Status ties the methods together: getAllActiveTaxCodes lists rows with Status 0, and
 * DisableTaxCode sets Status to 2.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Cyrofen.Backend.Objects
{
    using System;

    internal class objSalesTaxCode
    {
        /// <summary>
        /// Used by Load_TaxCode to turn the stored Percentage column value back into a decimal.
        /// </summary>
        Cyrofen.Backend.General.General_Functions GF = new Cyrofen.Backend.General.General_Functions();
        private Guid _Sales_Tax_Code_Id_Number;
        private Guid _Sales_Tax_Agency_Id_Number;
        private String _Code_Name;
        /// <summary>
        /// Stored through a parameter typed SqlDbType.Float on insert and update, although the
        /// property itself is decimal.
        /// </summary>
        private Decimal _Percentage;
        private String _Note;
        private DateTime _Date;
        /// <summary>
        /// 0 makes the row appear in getAllActiveTaxCodes, and DisableTaxCode writes 2. Other
        /// values are stored as given.
        /// </summary>
        private Int32 _Status;

        public Guid Sales_Tax_Code_Id_Number
        {
            get { return _Sales_Tax_Code_Id_Number; }
            set { _Sales_Tax_Code_Id_Number = value; }
        }

        public Guid Sales_Tax_Agency_Id_Number
        {
            get { return _Sales_Tax_Agency_Id_Number; }
            set { _Sales_Tax_Agency_Id_Number = value; }
        }

        public String Code_Name
        {
            get { return _Code_Name; }
            set { _Code_Name = value; }
        }

        public Decimal Percentage
        {
            get { return _Percentage; }
            set { _Percentage = value; }
        }

        public String Note
        {
            get { return _Note; }
            set { _Note = value; }
        }

        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        public Int32 Status
        {
            get { return _Status; }
            set { _Status = value; }
        }  

  
        /// <summary>
        /// Writes every property of TaxCode, including its own id, so the caller must assign
        /// Sales_Tax_Code_Id_Number first. It returns 1 once SQL_INSERT returns. Any exception
        /// shows a message box and returns -1.
        /// </summary>
        public int InsertTaxCode(Cyrofen.Backend.Objects.objSalesTaxCode TaxCode)
        {
            //insert
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            try
            {
                string SQL_Query = string.Empty;

                SQL_Query = "INSERT INTO tbl_Sales_Tax_Code (Sales_Tax_Code_Id_Number, Sales_Tax_Agency_Id_Number, Code_Name, Percentage, Note, Date, Status ) Values (@Sales_Tax_Code_Id_Number, @Sales_Tax_Agency_Id_Number, @Code_Name, @Percentage, @Note, @Date, @Status );";

                // The command carries only the parameters. SQL_INSERT receives the query text as a
                // separate argument.
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Code_Id_Number", SqlDbType.UniqueIdentifier)).Value = TaxCode.Sales_Tax_Code_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Agency_Id_Number", SqlDbType.UniqueIdentifier)).Value = TaxCode.Sales_Tax_Agency_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Code_Name", SqlDbType.NVarChar)).Value = TaxCode.Code_Name;
                cmd.Parameters.Add(new SqlCeParameter("@Percentage", SqlDbType.Float)).Value = TaxCode.Percentage;
                cmd.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar)).Value = TaxCode.Note;
                cmd.Parameters.Add(new SqlCeParameter("@Date", SqlDbType.DateTime)).Value = TaxCode.Date;
                cmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = TaxCode.Status;
                db.SQL_INSERT(SQL_Query, cmd);

                return 1;

            }
            catch (Exception Er)
            {
                MessageBox.Show("Er: " + Er.Message);
                return -1;
            }

        }


        /// <summary>
        /// Matches the row by the TaxCodeID argument, so the id column itself is never changed. It
        /// returns 1 once SQL_UPDATE returns, even if no row matched. It returns 0 on any
        /// exception, with no message shown, which differs from InsertTaxCode's -1.
        /// </summary>
        public int UpdateTaxCode(Cyrofen.Backend.Objects.objSalesTaxCode TaxCode, Guid TaxCodeID)
        {
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            try
            {
                string SQL_Query2 = "";

                SQL_Query2 += "UPDATE tbl_Sales_Tax_Code SET " +

                    "Sales_Tax_Agency_Id_Number=@Sales_Tax_Agency_Id_Number," +
                    "Code_Name=@Code_Name," +
                    "Percentage=@Percentage," +
                    "Note=@Note," +
                    "Date=@Date," +
                    "Status=@Status " +
                    "WHERE Sales_Tax_Code_Id_Number=@TaxCodeID;";

                SqlCeCommand cmd = new SqlCeCommand();

                cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Agency_Id_Number", SqlDbType.UniqueIdentifier)).Value = TaxCode.Sales_Tax_Agency_Id_Number;
                cmd.Parameters.Add(new SqlCeParameter("@Code_Name", SqlDbType.NVarChar)).Value = TaxCode.Code_Name;
                cmd.Parameters.Add(new SqlCeParameter("@Percentage", SqlDbType.Float)).Value = TaxCode.Percentage;
                cmd.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar)).Value = TaxCode.Note;
                cmd.Parameters.Add(new SqlCeParameter("@Date", SqlDbType.DateTime)).Value = TaxCode.Date;
                cmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = TaxCode.Status;
                cmd.Parameters.Add(new SqlCeParameter("@TaxCodeID", SqlDbType.UniqueIdentifier)).Value = TaxCodeID;
                db.SQL_UPDATE(SQL_Query2, cmd);

                return 1;
            }
            catch
            {
                return 0;
            }

        }


        /// <summary>
        /// Sets Status to 2 for the row whose id equals TaxCodeID, which drops that row from
        /// getAllActiveTaxCodes. There is no catch here, so database exceptions reach the caller.
        /// </summary>
        public void DisableTaxCode(Cyrofen.Backend.Objects.objSalesTaxCode TaxCode, Guid TaxCodeID)
        {
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            string SQL_Query2 = "";

            SQL_Query2 += "UPDATE tbl_Sales_Tax_Code SET " +
               "Status=@Status  WHERE Sales_Tax_Code_Id_Number=@Sales_Tax_Code_Id_Number;";

            SqlCeCommand cmd = new SqlCeCommand();

            cmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int)).Value = 2;
            cmd.Parameters.Add(new SqlCeParameter("@Sales_Tax_Code_Id_Number", SqlDbType.UniqueIdentifier)).Value = TaxCodeID;
            db.SQL_UPDATE(SQL_Query2, cmd);

        }

        /// <summary>
        /// Reads only the first returned row. If no row has that id, dt.Rows[0] throws, and the
        /// exception reaches the caller.
        /// </summary>
        public Cyrofen.Backend.Objects.objSalesTaxCode Load_TaxCode(Guid Sales_Tax_Code_Id_Number)
        {
            Cyrofen.Backend.Objects.objSalesTaxCode TaxCode = new Cyrofen.Backend.Objects.objSalesTaxCode();
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();

            string SQL_Query2 = "";

            SQL_Query2 += "SELECT * FROM tbl_Sales_Tax_Code WHERE Sales_Tax_Code_Id_Number=@Sales_Tax_Code_Id_Number;";

            SqlCeCommand cmd2 = new SqlCeCommand();

            cmd2.Parameters.Add(new SqlCeParameter("@Sales_Tax_Code_Id_Number", SqlDbType.UniqueIdentifier)).Value = Sales_Tax_Code_Id_Number;
           
            DataTable dt = db.SQL_SELECT(SQL_Query2, cmd2);

            // The agency id is rebuilt by parsing the column value's string form as a Guid.
            TaxCode.Sales_Tax_Agency_Id_Number = new Guid(dt.Rows[0]["Sales_Tax_Agency_Id_Number"].ToString());

            TaxCode.Code_Name = dt.Rows[0]["Code_Name"].ToString();
            TaxCode.Percentage = GF.Cdecimal(dt.Rows[0]["Percentage"]);
            TaxCode.Note =  dt.Rows[0]["Note"].ToString();
            TaxCode.Date =Convert.ToDateTime( dt.Rows[0]["Date"]);
            // The value is converted to Int16 and then widened to Int32. A stored status outside
            // the Int16 range would throw OverflowException.
            TaxCode.Status = Convert.ToInt16( dt.Rows[0]["Status"]);          

            return TaxCode;
        }


        /// <summary>
        /// Returns every row with Status 0, using a command without parameters. Rows disabled to
        /// Status 2 are excluded.
        /// </summary>
        public DataTable getAllActiveTaxCodes()
        {
            Cyrofen.Backend.Database.Database db = new Cyrofen.Backend.Database.Database();
            string SQL_Query = "";
            SQL_Query += "SELECT * FROM tbl_Sales_Tax_Code WHERE Status=0";
            SqlCeCommand cmd = new SqlCeCommand();

            return db.SQL_SELECT(SQL_Query, cmd);
        }



    }
}
