using System;
using System.Data;
using System.Data.SqlServerCe;

namespace Cyrofen.Backend.Objects
{
    /// <summary>
    /// The company's list of stock items that the invoice, estimate and credit screens offer.
    /// </summary>
    class objManageItems
    {
        /// <summary>
        /// Every item with its category name. A missing category gives a null ItemCategoryName,
        /// because of the LEFT OUTER JOIN.
        /// </summary>
        public DataTable GetAllItems()
        {
            Database.Database Data = new Database.Database();

            String S = "";

            S += "SELECT ITM.Item_Id_Number, ITM.Reference_Number AS ReferenceNumber, ITM.Name AS ItemName, ITMCAT.Name AS ItemCategoryName, ITM.Cost AS ItemCost, ITM.GP_Percentage, ITM.Taxable AS IsTaxable FROM tbl_Items ITM LEFT OUTER JOIN tbl_Item_Category ITMCAT ON ITM.Item_Category_Id_Number = ITMCAT.Item_Category_Id_Number;";

            SqlCeCommand cmd = new SqlCeCommand();

            return Data.SQL_SELECT(S, cmd);
        }
    }
}
