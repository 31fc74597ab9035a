/*
 * Stores and reads estimate lines in tbl_Estimate_Items through parameterized SqlCeCommand
 * objects. A caller fills an objEstimateItems through its properties and passes it to
 * InsertEstimateItem or UpdateEstimateItem; deletes and the list query take a Guid instead. Each
 * method creates its own Database instance and hands it the SQL text and the command through
 * SQL_INSERT, SQL_UPDATE, SQL_DELETE or SQL_SELECT, so no connection or other state carries over
 * between calls. The methods read only their arguments, never this instance's fields, so any
 * instance can make the call. Writes report 1 for success and -1 or 0 for failure depending on the
 * method, while the read lets exceptions reach the caller.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;
using Cyrofen.Backend.Database;

namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// One line of an estimate, stored in tbl_Estimate_Items and keyed by estimateItemID, with
    /// estimateID pointing to the owning estimate.
    /// </summary>
    class objEstimateItems
    {
        /// <summary>
        /// Matched against Estimate_Items_Id_Number by UpdateEstimateItem and DeleteEstimateItem,
        /// so it must hold the stored id of an existing line for those calls to touch a row.
        /// </summary>
        private Guid _estimateItemID;
        /// <summary>
        /// Written to Estimate_Id_Number. This is the value DeleteEstimateItems and
        /// getAllEstimateItems select on.
        /// </summary>
        private Guid _estimateID;
        private string _item;
        private string _reference;
        private decimal _quantity;
        /// <summary>
        /// Only stored and read back here. No price or cost is worked out from it in this class.
        /// </summary>
        private decimal _gpPercentage;
        private decimal _price;
        private decimal _cost;
        private decimal _tax;
        /// <summary>
        /// Nothing in this class stamps the date, so the caller must set it before an insert or
        /// update. The unset DateTime value, year 0001, lies below the 1753 lower bound of the SQL
        /// datetime type.
        /// </summary>
        private DateTime _creationDate;

        public Guid estimateItemID
        {
            get { return _estimateItemID; }
            set { _estimateItemID = value; }
        }
        public Guid estimateID
        {
            get { return _estimateID; }
            set { _estimateID = value; }
        }
        public string item
        {
            get { return _item; }
            set { _item = value; }
        }
        public string reference
        {
            get { return _reference; }
            set { _reference = value; }
        }
        public decimal gpPercentage
        {
            get { return _gpPercentage; }
            set { _gpPercentage = value; }
        }
        public decimal quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
        public decimal price
        {
            get { return _price; }
            set { _price = value; }
        }
        public decimal cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        public decimal tax
        {
            get { return _tax; }
            set { _tax = value; }
        }
        public DateTime creationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        /// <summary>
        /// Stores the item passed in, not this instance. Returns 1 on success and -1 after showing
        /// the error.
        /// </summary>
        public int InsertEstimateItem(objEstimateItems item)
        {
            // Created before the try, so an exception from the Database constructor reaches the
            // caller instead of producing the message box and -1.
            Database.Database oDatabase = new Database.Database();
            try
            {
                String sSQL = String.Empty;
                sSQL = "INSERT INTO tbl_Estimate_Items (Estimate_Items_Id_Number, " +
                    "Estimate_Id_Number, Item_Name, Reference_Number, GP_Percentage, Price, Cost, Tax, Quantity, CreationDate ) Values (@Estimate_Items_Id_Number, " +
                    "@Estimate_Id_Number, @Item_Name, @Reference_Number, @GP_Percentage, @Price, @Cost, @Tax, @Quantity, @CreationDate );";

                // The command holds only parameters. The SQL text goes to SQL_INSERT as a separate
                // argument.
                SqlCeCommand oCommText = new SqlCeCommand();
                // The parameter names here follow the column names. Each placeholder in sSQL needs
                // a parameter with exactly the same name, but their order does not matter.
                oCommText.Parameters.Add(new SqlCeParameter("@Estimate_Items_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = item.estimateItemID;
                oCommText.Parameters.Add(new SqlCeParameter("@Estimate_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = item.estimateID;
                oCommText.Parameters.Add(new SqlCeParameter("@Item_Name", System.Data.SqlDbType.NVarChar)).Value = item.item;
                oCommText.Parameters.Add(new SqlCeParameter("@Reference_Number", System.Data.SqlDbType.NVarChar)).Value = item.reference;
                oCommText.Parameters.Add(new SqlCeParameter("@GP_Percentage", System.Data.SqlDbType.Decimal)).Value = item.gpPercentage;
                oCommText.Parameters.Add(new SqlCeParameter("@Price", System.Data.SqlDbType.Money)).Value = item.price;
                oCommText.Parameters.Add(new SqlCeParameter("@Cost", System.Data.SqlDbType.Money)).Value = item.cost;
                oCommText.Parameters.Add(new SqlCeParameter("@Tax", System.Data.SqlDbType.Money)).Value = item.tax;
                oCommText.Parameters.Add(new SqlCeParameter("@Quantity", System.Data.SqlDbType.Decimal)).Value = item.quantity;
                oCommText.Parameters.Add(new SqlCeParameter("@CreationDate", System.Data.SqlDbType.DateTime)).Value = item.creationDate;
                
                // Any exception thrown inside SQL_INSERT, such as a duplicate id or an
                // out-of-range date, lands in the catch below.
                oDatabase.SQL_INSERT(sSQL, oCommText);
                return 1;
            }
            catch (Exception ex)
            {
                // A failure is shown to the user right here, so callers should not show a second
                // message for the same -1.
                MessageBox.Show("There was an error adding items to the estimate. " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Overwrites every column, including Estimate_Id_Number and CreationDate, with the values
        /// on item. A partly filled item replaces stored values with the field defaults. Changing
        /// estimateID moves the line to another estimate.
        /// </summary>
        public int UpdateEstimateItem(objEstimateItems item)
        {
            // Unlike InsertEstimateItem, the Database is created inside the try and failures are
            // swallowed without a message. The method returns 0 rather than -1, so a caller
            // testing for -1 will miss an error here.
            try
            {
                Database.Database oDatabase = new Database.Database();

                string sSQL = "";
                // The placeholders here take the property names (@estimateID, @item and so on),
                // not the column names used by the insert. A new column needs its placeholder and
                // its parameter added together.
                sSQL += "UPDATE tbl_Estimate_Items SET Estimate_Id_Number=@estimateID, Item_Name=@item, Reference_Number=@reference, GP_Percentage=@gpPercentage, Quantity=@quantity, Price=@price, Cost=@cost, " +
                        "Tax=@tax, CreationDate=@creationDate WHERE Estimate_Items_Id_Number=@estimateItemID;";

                SqlCeCommand oComm = new SqlCeCommand();
                oComm.Parameters.Add(new SqlCeParameter("@estimateID", System.Data.SqlDbType.UniqueIdentifier)).Value = item.estimateID;
                oComm.Parameters.Add(new SqlCeParameter("@item", System.Data.SqlDbType.NVarChar)).Value = item.item;
                oComm.Parameters.Add(new SqlCeParameter("@reference", System.Data.SqlDbType.NVarChar)).Value = item.reference;
                oComm.Parameters.Add(new SqlCeParameter("@gpPercentage", System.Data.SqlDbType.Decimal)).Value = item.gpPercentage;
                oComm.Parameters.Add(new SqlCeParameter("@quantity", System.Data.SqlDbType.Decimal)).Value = item.quantity;
                oComm.Parameters.Add(new SqlCeParameter("@price", System.Data.SqlDbType.Money)).Value = item.price;
                oComm.Parameters.Add(new SqlCeParameter("@cost", System.Data.SqlDbType.Money)).Value = item.cost;
                oComm.Parameters.Add(new SqlCeParameter("@tax", System.Data.SqlDbType.Money)).Value = item.tax;
                oComm.Parameters.Add(new SqlCeParameter("@creationDate", System.Data.SqlDbType.DateTime)).Value = item.creationDate;
                oComm.Parameters.Add(new SqlCeParameter("@estimateItemID", System.Data.SqlDbType.UniqueIdentifier)).Value = item.estimateItemID;

                // The result of SQL_UPDATE is not read, so an estimateItemID that matches no row
                // still returns 1.
                oDatabase.SQL_UPDATE(sSQL, oComm);

                return 1;
            }
            catch (Exception)
            {
            }
            // Reached only through the empty catch. A successful update has already returned 1.
            return 0;
        }

        /// <summary>
        /// Removes a single line by its own id. Compare DeleteEstimateItems, which removes all
        /// lines of an estimate.
        /// </summary>
        public int DeleteEstimateItem(Guid Estimate_Item_Id)
        {
            try
            {
                Database.Database oDatabase = new Database.Database();

                string sSQL = "";
                sSQL += "DELETE FROM tbl_Estimate_Items  WHERE Estimate_Items_Id_Number=@Estimate_Items_Id_Number;";

                SqlCeCommand oComm = new SqlCeCommand();
                oComm.Parameters.Add(new SqlCeParameter("@Estimate_Items_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Estimate_Item_Id;

                // As with the update, a delete that matches no row still returns 1.
                oDatabase.SQL_DELETE(sSQL, oComm);
                return 1;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 when the delete ran and 0 when it threw.
        /// </summary>
        public int DeleteEstimateItems(Guid Estimate_Id)
        {
            try
            {
                Database.Database oDatabase = new Database.Database();

                string sSQL = "";
                // Removes every line of the estimate in one statement, whatever their count, and
                // does nothing to the tbl_Estimate row itself.
                sSQL += "DELETE FROM tbl_Estimate_Items  WHERE Estimate_Id_Number=@Estimate_Id_Number;";

                SqlCeCommand oComm = new SqlCeCommand();
                oComm.Parameters.Add(new SqlCeParameter("@Estimate_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = Estimate_Id;

                oDatabase.SQL_DELETE(sSQL, oComm);
                // An estimate with no lines still returns 1.
                return 1;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Because of the inner join, lines are returned only while their estimate still exists in
        /// tbl_Estimate. Each row carries the estimate id but not the line's own id.
        /// </summary>
        public DataTable getAllEstimateItems(Guid estimateID)
        {
            // There is no try here, so a failure in the constructor or in SQL_SELECT reaches the
            // caller as an exception.
            Database.Database oDatabase = new Database.Database();
            string sSQL = "";

            // Estimate_Id_Number is read from tbl_Estimate (TE), not from the item row. Both
            // values are equal because of the join condition. Callers that read columns by
            // position depend on this order.
            sSQL += "SELECT TE.Estimate_Id_Number, TEI.Item_Name, TEI.Reference_Number, TEI.Quantity, TEI.GP_Percentage, TEI.Price, TEI.Cost, TEI.Tax, TEI.CreationDate ";
            sSQL += "FROM tbl_Estimate AS TE INNER JOIN ";
            // The WHERE clause filters on TE, so an estimateID with no tbl_Estimate row gives an
            // empty table, even if stray lines with that id exist.
            sSQL += "tbl_Estimate_Items AS TEI ON TE.Estimate_Id_Number = TEI.Estimate_Id_Number WHERE TE.Estimate_Id_Number=@Estimate_Id_Number";

            SqlCeCommand oComm = new SqlCeCommand();
            oComm.Parameters.Add(new SqlCeParameter("@Estimate_Id_Number", System.Data.SqlDbType.UniqueIdentifier)).Value = estimateID;

            return oDatabase.SQL_SELECT(sSQL, oComm);
        }

    }
}
