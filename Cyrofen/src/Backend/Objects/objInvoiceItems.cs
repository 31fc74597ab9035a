/*
 * Stores, lists and removes invoice lines in tbl_Invoice_Items in a SQL Server Compact database.
 * Each data-access method creates its own Database.Database and a parameterized SqlCeCommand. It
 * then passes the SQL text and that command to SQL_INSERT, SQL_DELETE or SQL_SELECT, so no
 * connection or state is kept between calls. The insert writes the object passed to it after
 * running it through Validation.CleanDataForSQL, not the instance it is called on. The insert and
 * both deletes report failure through return codes, while the select lets exceptions through.
 */
using System;

using System.Data;
using System.Data.SqlServerCe;
using Cyrofen.Backend.Database;
using Cyrofen.Backend.General;
namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// One line item of an invoice, plus the data-access methods for tbl_Invoice_Items.
    /// </summary>
    class objInvoiceItems
    {

        #region PrivateVariables

            /// <summary>
            /// The line's own key, matched by DeleteInvoiceItem.
            /// </summary>
            Guid _invoiceItemID;
            /// <summary>
            /// Links the line to its invoice; DeleteInvoiceItems and getAllInvoiceItems filter on
            /// this value.
            /// </summary>
            Guid _invoiceID;
            String _item;
            String _reference;
            /// <summary>
            /// A Decimal rather than an integer, so fractional quantities pass through to the
            /// Decimal column unchanged.
            /// </summary>
            Decimal _quantity;
            Decimal _gpPercentage;
            Decimal _price;
            Decimal _cost;
            Decimal _tax;
            /// <summary>
            /// Nothing in this class fills the two dates. Left unset, they hold DateTime.MinValue,
            /// which is earlier than a database DateTime column accepts, so the insert fails and
            /// returns -1.
            /// </summary>
            DateTime _modifiedDate;
            DateTime _creationDate;

        #endregion PrivateVariables

        #region PublicProperties

            public Guid invoiceItemID
            {
                get { return _invoiceItemID; }
                set { _invoiceItemID = value; }
            }

            public Guid invoiceID
            {
                get { return _invoiceID; }
                set { _invoiceID = value; }
            }


            public String item
            {
                get { return _item; }
                set { _item = value; }
            }

            public String reference
            {
                get { return _reference; }
                set { _reference = value; }
            }

            public Decimal gpPercentage
            {
                get { return _gpPercentage; }
                set { _gpPercentage = value; }
            }

            public Decimal quantity
            {
                get { return _quantity; }
                set { _quantity = value; }
            }
            public Decimal price
            {
                get { return _price; }
                set { _price = value; }
            }

            public Decimal cost
            {
                get { return _cost; }
                set { _cost = value; }
            }
            public Decimal tax
            {
                get { return _tax; }
                set { _tax = value; }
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

        #endregion PublicProperties

        #region DataAccessLayer

        /// <summary>
        /// Returns 1 once SQL_INSERT returns and -1 if anything throws. The item id and both dates
        /// must be set by the caller.
        /// </summary>
        public int InsertInvoiceItem(objInvoiceItems item)
        {
            // Created before the try, so an exception from this constructor reaches the caller
            // instead of becoming -1.
            Database.Database DB = new Database.Database();

            try
            {
                Validation V = new Validation();
                // The parameters below are read from the object CleanDataForSQL returns, so any
                // changes it makes are what gets stored.
                item = (objInvoiceItems) V.CleanDataForSQL(item);

                String query = string.Empty;
                query = "INSERT INTO tbl_Invoice_Items (Invoice_Items_Id_Number, Invoice_Id_Number, Item_Name, Reference_Number, GP_Percentage, Price, Cost, Tax, Quantity, ModifiedDate, CreationDate ) Values (@Invoice_Items_Id_Number, @Invoice_Id_Number, @Item_Name, @Reference_Number, @GP_Percentage, @Price, @Cost, @Tax, @Quantity, @ModifiedDate, @CreationDate );";
                // Parameters are bound by name, so the order they are added in does not have to
                // follow the column list in the query.
                SqlCeCommand command = new SqlCeCommand();
                // Both ids are written as given; an unset Guid is stored as Guid.Empty rather than
                // rejected.
                command.Parameters.Add(new SqlCeParameter("@Invoice_Items_Id_Number", SqlDbType.UniqueIdentifier)).Value = item.invoiceItemID;
                command.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value = item.invoiceID;
                command.Parameters.Add(new SqlCeParameter("@Item_Name", SqlDbType.NVarChar)).Value = item.item;
                command.Parameters.Add(new SqlCeParameter("@Reference_Number", SqlDbType.NVarChar)).Value = item.reference;
                // Quantity and GP percentage are stored as Decimal, while price, cost and tax are
                // stored as Money.
                command.Parameters.Add(new SqlCeParameter("@GP_Percentage", SqlDbType.Decimal)).Value = item.gpPercentage;
                command.Parameters.Add(new SqlCeParameter("@Price", SqlDbType.Money)).Value = item.price;

                command.Parameters.Add(new SqlCeParameter("@Cost", SqlDbType.Money)).Value = item.cost;
                command.Parameters.Add(new SqlCeParameter("@Tax", SqlDbType.Money)).Value = item.tax;

                command.Parameters.Add(new SqlCeParameter("@Quantity", SqlDbType.Decimal)).Value = item.quantity;
                command.Parameters.Add(new SqlCeParameter("@ModifiedDate", SqlDbType.DateTime)).Value = item.modifiedDate;
                command.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime)).Value = item.creationDate;

                // How many rows were inserted is not checked; 1 only means SQL_INSERT returned
                // without throwing.
                DB.SQL_INSERT(query, command);
                return 1;
            }
            catch (Exception exp)
            {
                // The exception is dropped, so a caller cannot tell a validation failure from a
                // database failure.
                return -1;
            }

        }

        /// <summary>
        /// Deletes a single line by its own id. Returns 0 if anything throws.
        /// </summary>
        public int DeleteInvoiceItem(Guid Invoice_Item_Id)
        {
            try
            {
                Database.Database DB = new Database.Database();

                string Delete_Query = "";
                // Nothing here checks how many rows were removed, so an id with no matching row
                // still gives 1 unless SQL_DELETE throws.
                Delete_Query += "DELETE FROM tbl_Invoice_Items  WHERE Invoice_Items_Id_Number=@Invoice_Items_Id_Number;";

                SqlCeCommand command = new SqlCeCommand();
                command.Parameters.Add(new SqlCeParameter("@Invoice_Items_Id_Number", SqlDbType.UniqueIdentifier)).Value = Invoice_Item_Id;

                DB.SQL_DELETE(Delete_Query, command);

                return 1;
            }
            catch (Exception exp)
            {
                // Failure is 0 here but -1 in InsertInvoiceItem, so each caller must test for the
                // code of the method it calls.
                return 0;
            }
        }

        /// <summary>
        /// Deletes every line belonging to the invoice. An invoice with no lines is not treated
        /// differently.
        /// </summary>
        public int DeleteInvoiceItems(Guid Invoice_Id)
        {
            try
            {
                Database.Database DB = new Database.Database();

                string Delete_Query = "";
                // Removes lines by the parent invoice id, so one call can delete many rows or
                // none.
                Delete_Query += "DELETE FROM tbl_Invoice_Items  WHERE Invoice_Id_Number=@Invoice_Id_Number;";

                SqlCeCommand command = new SqlCeCommand();
                command.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value = Invoice_Id;

                DB.SQL_DELETE(Delete_Query, command);

                return 1;
            }
            catch (Exception exp)
            {
            }
            // Reached only through the catch, because the try block always returns 1 on success.
            return 0;
        }

        /// <summary>
        /// Has no try/catch, so a database error reaches the caller, unlike the other methods. The
        /// invoice id and dates are not selected.
        /// </summary>
        public DataTable getAllInvoiceItems(Guid invoiceID)
        {
            Database.Database DB = new Database.Database();

            String Query = "";
            // The result keeps the database column names, such as Item_Name and GP_Percentage,
            // rather than the property names, and its rows are not turned back into
            // objInvoiceItems objects.
            Query += "SELECT Invoice_Items_Id_Number, Item_Name, Price, GP_Percentage, Quantity, Cost, Tax, Reference_Number FROM tbl_Invoice_Items WHERE Invoice_Id_Number=@Invoice_Id_Number;";

            SqlCeCommand command = new SqlCeCommand();
            // An invoice id with no lines still runs the query; whatever SQL_SELECT returns for an
            // empty result is passed straight back.
            command.Parameters.Add(new SqlCeParameter("@Invoice_Id_Number", SqlDbType.UniqueIdentifier)).Value = invoiceID;

            return DB.SQL_SELECT(Query, command);
        }

        #endregion DataAccessLayer

    }
}
