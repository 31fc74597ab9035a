/*
 * Holds one sales tax group row (name, city, state, zip, county, date and status) and does its
 * database work against tbl_Sales_Tax_Group and the tbl_Sales_Tax_Code_Groups link table. Each
 * method creates a new Database.Database and builds a parameterized SqlCeCommand with no command
 * text. It then passes the SQL string and that command to SQL_INSERT, SQL_UPDATE or SQL_SELECT. An
 * instance serves both as a data holder and as the gateway. The write methods take another
 * objSalesTaxGroup or plain Guids as arguments rather than reading their own fields, and
 * Load_TaxGroup returns a new instance. Status 0 is what the active-name query selects, and
 * DisableTaxGroup writes 2.
 */
using System;
using Cyrofen.Backend.Database;
using Cyrofen.Backend.General;
using Cyrofen.Backend.Threading;
using System.Data;
using System.Data.SqlServerCe;

namespace Cyrofen.Backend.Objects
{
    class objSalesTaxGroup
    {
        /// <summary>
        /// Only getSalesTaxGroupPercentageTotal uses this helper, to turn the summed percentage
        /// into a decimal.
        /// </summary>
        General_Functions GF = new General_Functions();

        private Guid _Sales_Tax_Group_Id_Number;
        public Guid Sales_Tax_Group_Id_Number
        {
            get
            {
                return _Sales_Tax_Group_Id_Number;
            }
            set
            {
                _Sales_Tax_Group_Id_Number = value;
            }
        }
        private string _Group_Name;
        public string Group_Name
        {
            get
            {
                return _Group_Name;
            }
            set
            {
                _Group_Name = value;
            }
        }
        private string _City;
        public string City
        {
            get
            {
                return _City;
            }
            set
            {
                _City = value;
            }
        }
        private Int32 _State;
        public Int32 State
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
            }
        }
        private string _Zip;
        public string Zip
        {
            get
            {
                return _Zip;
            }
            set
            {
                _Zip = value;
            }
        }
        private string _County;
        public string County
        {
            get
            {
                return _County;
            }
            set
            {
                _County = value;
            }
        }
        private DateTime _Date;
        public DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                _Date = value;
            }
        }
        /// <summary>
        /// 0 is the value getAllActiveTaxGroupNames treats as active and 2 is what DisableTaxGroup
        /// writes; no other value is given a meaning in this class.
        /// </summary>
        private Int32 _Status;
        public Int32 Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }

        /// <summary>
        /// Writes every property of TaxGroup as a new row, including its id, so the caller must set
        /// a fresh Sales_Tax_Group_Id_Number because none is generated here. Returns 1 when
        /// SQL_INSERT returns without throwing. On an exception it shows the message in a dialog
        /// and returns -1.
        /// </summary>
        public int InsertTaxGroup(objSalesTaxGroup TaxGroup)
        {
            Database.Database db = new Database.Database();
            try
            {
                String strSQL = String.Empty;
                strSQL = "INSERT INTO tbl_Sales_Tax_Group (Sales_Tax_Group_Id_Number, Group_Name, City, State, Zip, County, Date, Status )" +
                          " Values (@Sales_Tax_Group_Id_Number, @Group_Name, @City, @State, @Zip, @County, @Date, @Status );";
                // The command carries only the parameters; the SQL text travels separately as the
                // first argument to SQL_INSERT, and each parameter name must match an @
                // placeholder in strSQL.
                SqlCeCommand myCommand = new SqlCeCommand();
                myCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Group_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = TaxGroup.Sales_Tax_Group_Id_Number;
                myCommand.Parameters.Add(new SqlCeParameter("@Group_Name", System.Data.SqlDbType.NVarChar)).Value = TaxGroup.Group_Name;
                myCommand.Parameters.Add(new SqlCeParameter("@City", System.Data.SqlDbType.NVarChar)).Value = TaxGroup.City;
                myCommand.Parameters.Add(new SqlCeParameter("@State", System.Data.SqlDbType.Int)).Value = TaxGroup.State;
                myCommand.Parameters.Add(new SqlCeParameter("@Zip", System.Data.SqlDbType.NVarChar)).Value = TaxGroup.Zip;
                myCommand.Parameters.Add(new SqlCeParameter("@County", System.Data.SqlDbType.NVarChar)).Value = TaxGroup.County;
                myCommand.Parameters.Add(new SqlCeParameter("@Date", System.Data.SqlDbType.DateTime)).Value = TaxGroup.Date;
                myCommand.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = TaxGroup.Status;
                db.SQL_INSERT(strSQL, myCommand);
                return 1;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Er: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Overwrites every column except the id on the row whose id equals GroupID;
        /// TaxGroup.Sales_Tax_Group_Id_Number is not read, so the key comes only from the argument.
        /// Returns 1 if SQL_UPDATE did not throw and 0 silently if it did. The affected row count
        /// is not checked, so a GroupID that matches no row is not reported here.
        /// </summary>
        public int UpdateTaxGroup(objSalesTaxGroup TaxGroup, Guid GroupID)
        {
            Database.Database db = new Database.Database();
            try
            {
                string strSQL = "";
                strSQL += "UPDATE tbl_Sales_Tax_Group SET Group_Name=@Group_Name,City=@City,State=@State,Zip=@Zip,County=@County,Date=@Date,Status=@Status WHERE Sales_Tax_Group_Id_Number=@GroupID;";
                SqlCeCommand myCommand = new SqlCeCommand();
                myCommand.Parameters.Add(new SqlCeParameter("@Group_Name", System.Data.SqlDbType.NVarChar)).Value = TaxGroup.Group_Name;
                myCommand.Parameters.Add(new SqlCeParameter("@City", System.Data.SqlDbType.NVarChar)).Value = TaxGroup.City;
                myCommand.Parameters.Add(new SqlCeParameter("@State", System.Data.SqlDbType.Int)).Value = TaxGroup.State;
                myCommand.Parameters.Add(new SqlCeParameter("@Zip", System.Data.SqlDbType.NVarChar)).Value = TaxGroup.Zip;
                myCommand.Parameters.Add(new SqlCeParameter("@County", System.Data.SqlDbType.NVarChar)).Value = TaxGroup.County;
                myCommand.Parameters.Add(new SqlCeParameter("@Date", System.Data.SqlDbType.DateTime)).Value = TaxGroup.Date;
                myCommand.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = TaxGroup.Status;
                myCommand.Parameters.Add(new SqlCeParameter("@GroupID", System.Data.SqlDbType.UniqueIdentifier)).Value = GroupID;
                db.SQL_UPDATE(strSQL, myCommand);
                return 1;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Marks a group disabled by setting Status to 2 on the row matching GroupID, leaving the
        /// row in the table so it still appears in getAllTaxGroupsSimple. There is no try/catch, so
        /// any exception from SQL_UPDATE reaches the caller.
        /// </summary>
        public void DisableTaxGroup(objSalesTaxGroup TaxGroup, Guid GroupID)
        {
            Database.Database db = new Database.Database();
            string strSQL = "";
            strSQL += "UPDATE tbl_Sales_Tax_Group SET Status=@Status  WHERE Sales_Tax_Group_Id_Number=@Sales_Tax_Group_Id_Number;";
            SqlCeCommand myCommand = new SqlCeCommand();
            myCommand.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 2;
            myCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Group_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = GroupID;
            db.SQL_UPDATE(strSQL, myCommand);
        }

        /// <summary>
        /// Reads the row for the given id into a new instance and leaves this one unchanged. The id
        /// must exist, because with no matching row dt.Rows[0] throws. A NULL in Group_Name, City,
        /// Zip or County comes back as an empty string through ToString. The Guid, Date, State and
        /// Status conversions, by contrast, fail on NULL.
        /// </summary>
        public objSalesTaxGroup Load_TaxGroup(Guid Sales_Tax_Group_Id_Number)
        {
            Database.Database db = new Database.Database();
            objSalesTaxGroup TaxGroup = new objSalesTaxGroup();
            string strSQL = "";
            strSQL += "SELECT * FROM tbl_Sales_Tax_Group WHERE Sales_Tax_Group_Id_Number=@Sales_Tax_Group_Id_Number;";
            SqlCeCommand myCommand = new SqlCeCommand();
            myCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Group_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Sales_Tax_Group_Id_Number;
            DataTable dt = db.SQL_SELECT(strSQL, myCommand);
            TaxGroup.Sales_Tax_Group_Id_Number = new Guid(dt.Rows[0]["Sales_Tax_Group_Id_Number"].ToString());
            TaxGroup.Group_Name = dt.Rows[0]["Group_Name"].ToString();
            TaxGroup.City = dt.Rows[0]["City"].ToString();
            // Convert.ToInt16 narrows the stored Int, so values outside -32768..32767 throw
            // OverflowException; the result then widens back into the Int32 property. Status below
            // is read the same way.
            TaxGroup.State = Convert.ToInt16(dt.Rows[0]["State"]);
            TaxGroup.Zip = dt.Rows[0]["Zip"].ToString();
            TaxGroup.County = dt.Rows[0]["County"].ToString();
            TaxGroup.Date = Convert.ToDateTime(dt.Rows[0]["Date"]);
            TaxGroup.Status = Convert.ToInt16(dt.Rows[0]["Status"]);
            return (TaxGroup);
        }

        /// <summary>
        /// Returns every column of every group, disabled ones included, with no status filter and
        /// no ORDER BY.
        /// </summary>
        public DataTable getAllTaxGroupsSimple()
        {
            Database.Database db = new Database.Database();
            string strSQL = "";
            strSQL += "SELECT * FROM tbl_Sales_Tax_Group ";
            SqlCeCommand myCommand = new SqlCeCommand();
            return db.SQL_SELECT(strSQL, myCommand);
        }

        /// <summary>
        /// Finds a group id by exact match on name, date and status, so the DateTime must equal the
        /// stored value exactly. If several rows match, the first returned row wins. With no match
        /// or a NULL id the result is Guid.Empty rather than an exception, so callers test for
        /// Guid.Empty.
        /// </summary>
        public Guid getSalesTaxGroupIdNumber(string inGroup_Name, DateTime inDate, int inStatus)
        {
            Database.Database db = new Database.Database();
            string strSQL = "";
            strSQL += "SELECT Sales_Tax_Group_Id_Number FROM tbl_Sales_Tax_Group WHERE Group_Name=@Group_Name AND Date=@Date AND Status=@Status";
            SqlCeCommand myCommand = new SqlCeCommand();
            myCommand.Parameters.Add(new SqlCeParameter("@Group_Name", System.Data.SqlDbType.NVarChar)).Value = inGroup_Name;
            myCommand.Parameters.Add(new SqlCeParameter("@Date", System.Data.SqlDbType.NVarChar)).Value = inDate;
            myCommand.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = inStatus;
            DataTable dt = db.SQL_SELECT(strSQL, myCommand);
            Guid Sales_Tax_Group_Id_Number = Guid.Empty;
            if(dt.Rows.Count > 0 && dt.Rows[0]["Sales_Tax_Group_Id_Number"] != System.DBNull.Value)
            {
                Sales_Tax_Group_Id_Number = new Guid(dt.Rows[0]["Sales_Tax_Group_Id_Number"].ToString());
            }
            return (Sales_Tax_Group_Id_Number);
        }

        /// <summary>
        /// Lists the id and name of groups with Status 0. The inner joins keep only groups linked
        /// through tbl_Sales_Tax_Code_Groups to an existing tax code. Without DISTINCT, a group
        /// linked to three codes appears three times.
        /// </summary>
        public DataTable getAllActiveTaxGroupNames()
        {
            Database.Database db = new Database.Database();
            string strSQL = "";
            strSQL += "SELECT TSTG.Sales_Tax_Group_Id_Number, TSTG.Group_Name FROM tbl_Sales_Tax_Group AS TSTG INNER JOIN tbl_Sales_Tax_Code_Groups AS TSTCG ON TSTG.Sales_Tax_Group_Id_Number = TSTCG.Sales_Tax_Group_Id_Number INNER JOIN tbl_Sales_Tax_Code AS TSTC ON TSTCG.Sales_Tax_Code_Id_Number = TSTC.Sales_Tax_Code_Id_Number WHERE TSTG.Status=@Status";
            SqlCeCommand myCommand = new SqlCeCommand();
            myCommand.Parameters.Add(new SqlCeParameter("@Status", System.Data.SqlDbType.Int)).Value = 0;
            return db.SQL_SELECT(strSQL, myCommand);
        }

        /// <summary>
        /// Sums Percentage over every tax code linked to the group, whatever the code's status; for
        /// example, codes of 6.25 and 1.5 give 7.75. A group with no linked codes makes SUM return
        /// NULL, which the DBNull test turns into 0. An unknown id also gives 0, so the two cases
        /// look the same to the caller.
        /// </summary>
        public decimal getSalesTaxGroupPercentageTotal(Guid Sales_Tax_Group_Id_Number)
        {
            Database.Database db = new Database.Database();
            string strSQL = "";
            strSQL += "SELECT SUM(TSTC.Percentage) AS TotalPercentage FROM tbl_Sales_Tax_Group AS TSTG INNER JOIN tbl_Sales_Tax_Code_Groups AS TSTCG ON TSTG.Sales_Tax_Group_Id_Number = TSTCG.Sales_Tax_Group_Id_Number INNER JOIN tbl_Sales_Tax_Code AS TSTC ON TSTCG.Sales_Tax_Code_Id_Number = TSTC.Sales_Tax_Code_Id_Number WHERE TSTG.Sales_Tax_Group_Id_Number=@Sales_Tax_Group_Id_Number";
            SqlCeCommand myCommand = new SqlCeCommand();
            myCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Group_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Sales_Tax_Group_Id_Number;
            DataTable dt = db.SQL_SELECT(strSQL, myCommand);
            decimal dec = 0;
            if (dt.Rows.Count > 0 && dt.Rows[0]["TotalPercentage"] != System.DBNull.Value)
            {
                dec = GF.Cdecimal(dt.Rows[0]["TotalPercentage"]);
            }
            return (dec);
        }

        /// <summary>
        /// Flattens one agency, each of its tax codes and each group those codes belong to into one
        /// row per agency-code-group combination. Code and group columns that share a name with
        /// agency columns are aliased, such as TaxCodeStatus, GroupCity, GroupState and
        /// GroupStatus, so they don't collide. TSTC.Date keeps the name Date. Codes in no group and
        /// agencies with no codes produce no rows.
        /// </summary>
        public DataTable getAllTaxGroupsDetailedbyAgency(Guid AgencyID)
        {
            Database.Database db = new Database.Database();
            string strSQL = "";
            strSQL += "SELECT TSTA.Agency_Name, TSTA.Address, TSTA.City, TSTA.State, TSTA.Zip, TSTA.Office_Phone, TSTA.Office_Fax, TSTA.Email, TSTA.Payment_Term, TSTA.Account_Id_Number, TSTA.Status, TSTC.Code_Name, TSTC.Percentage, TSTC.Note, TSTC.Date, TSTC.Status AS TaxCodeStatus, TSTG.Group_Name, TSTG.City AS GroupCity, TSTG.State AS GroupState, TSTG.Zip AS GroupZip, TSTG.County, TSTG.Date AS GroupDate, TSTG.Status AS GroupStatus FROM tbl_Sales_Tax_Agency AS TSTA INNER JOIN tbl_Sales_Tax_Code AS TSTC ON TSTA.Sales_Tax_Agency_Id_Number = TSTC.Sales_Tax_Agency_Id_Number INNER JOIN tbl_Sales_Tax_Code_Groups AS TSTCG ON TSTC.Sales_Tax_Code_Id_Number = TSTCG.Sales_Tax_Code_Id_Number INNER JOIN tbl_Sales_Tax_Group AS TSTG ON TSTCG.Sales_Tax_Group_Id_Number = TSTG.Sales_Tax_Group_Id_Number WHERE TSTA.Sales_Tax_Agency_Id_Number=@Sales_Tax_Agency_Id_Number";
            SqlCeCommand myCommand = new SqlCeCommand();
            myCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Agency_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = AgencyID;
            return db.SQL_SELECT(strSQL, myCommand);
        }

        /// <summary>
        /// Adds one link row between a tax code and a tax group under the given link id, with all
        /// three Guids supplied by the caller. Returns 1 if SQL_INSERT did not throw and -1
        /// otherwise, without showing the error.
        /// </summary>
        public int InsertTaxCodeGroups(Guid Sales_Tax_Code_Groups_Id_Number, Guid SalesTaxCodeIdNumber, Guid SalesTaxGroupIdNumber)
        {
            Database.Database db = new Database.Database();
            try
            {
                String strSQL = String.Empty;
                strSQL = "INSERT INTO tbl_Sales_Tax_Code_Groups (Sales_Tax_Code_Groups_Id_Number, Sales_Tax_Code_Id_Number, Sales_Tax_Group_Id_Number)" +
                          " Values (@Sales_Tax_Code_Groups_Id_Number, @Sales_Tax_Code_Id_Number, @Sales_Tax_Group_Id_Number);";
                SqlCeCommand myCommand = new SqlCeCommand();
                myCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Code_Groups_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Sales_Tax_Code_Groups_Id_Number;
                myCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Code_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = SalesTaxCodeIdNumber;
                myCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Group_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = SalesTaxGroupIdNumber;
                db.SQL_INSERT(strSQL, myCommand);
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Points an existing link row, found by its own id, at the given code and group. Returns 1
        /// if SQL_UPDATE did not throw and -1 otherwise; a link id that matches no row is not
        /// detected here.
        /// </summary>
        public int UpdateTaxCodeGroups(Guid Sales_Tax_Code_Groups_Id_Number, Guid SalesTaxCodeIdNumber, Guid SalesTaxGroupIdNumber)
        {
            Database.Database db = new Database.Database();
            try
            {
                string strSQL = "";
                strSQL += "UPDATE tbl_Sales_Tax_Code_Groups SET Sales_Tax_Code_Id_Number=@Sales_Tax_Code_Id_Number, Sales_Tax_Group_Id_Number=@Sales_Tax_Group_Id_Number WHERE Sales_Tax_Code_Groups_Id_Number=@Sales_Tax_Code_Groups_Id_Number;";
                SqlCeCommand myCommand = new SqlCeCommand();
                myCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Code_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = SalesTaxCodeIdNumber;
                myCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Group_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = SalesTaxGroupIdNumber;
                myCommand.Parameters.Add(new SqlCeParameter("@Sales_Tax_Code_Groups_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Sales_Tax_Code_Groups_Id_Number;
                db.SQL_UPDATE(strSQL, myCommand);
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

    }
}
