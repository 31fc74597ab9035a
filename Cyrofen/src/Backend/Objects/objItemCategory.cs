/*
 * Reads the id and name of every item category from tbl_Item_Category and returns them as a
 * DataTable through Database.SQL_SELECT.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using Cyrofen.Backend.Database;
using System.Web.Services;
using System.Deployment.Application;
using System.Windows.Forms;
using Cyrofen.Backend.General;

namespace Cyrofen.Backend.Objects
{
    class objItemCategory
    {
        public DataTable GetAllItemCategories()
        {
            Database.Database Data = new Database.Database();

            String S = "";

            S = S += "SELECT Item_Category_Id_Number,Name FROM tbl_Item_Category ;";

            // The query has no parameters, so an empty command is passed alongside the text.
            SqlCeCommand cmd = new SqlCeCommand();

            return Data.SQL_SELECT(S,cmd);


        }
    }
}
