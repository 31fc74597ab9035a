/*
 * Looks up rows of tbl_States through Database.SQL_SELECT, either one state's name by its id
 * number or every id, name and abbreviation. Each method creates its own Database and hands over
 * the SQL text together with a SqlCeCommand that carries any parameters. The three properties hold
 * one state's values, but neither query method reads or sets them.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Cyrofen.Backend.Database;

namespace Cyrofen.Backend.Objects
{
internal class objState
{
    private int _State_Id_Number;

    private string _Name;

    private string _Abbrev;

    public int State_Id_Number
    {
        get
        {
            return _State_Id_Number;
        }
        set
        {
            _State_Id_Number = value;
        }
    }

    public string Name
    {
        get
        {
            return _Name;
        }
        set
        {
            _Name = value;
        }
    }

    public string Abbrev
    {
        get
        {
            return _Abbrev;
        }
        set
        {
            _Abbrev = value;
        }
    }

    /// <summary>
    /// Gets the current state name with state id number.
    /// </summary>
    /// <param name="State_Id_Number">The state id number.</param>
    /// <returns>A string containing the current state name.</returns>
    public string getStateName(int State_Id_Number)
    {
        Database.Database db = new Database.Database();
        string CurrentStateName = "";
        string strSQL = "";

        try
        {
            strSQL += "SELECT Name FROM tbl_States WHERE State_Id_Number=@State_Id_Number";

            SqlCeCommand cmd = new SqlCeCommand();
            // The id is sent as an Int parameter instead of being pasted into the SQL text.
            cmd.Parameters.Add(new SqlCeParameter("@State_Id_Number", SqlDbType.Int)).Value = State_Id_Number;

            DataTable dt = db.SQL_SELECT(strSQL, cmd);
            // With no matching row, or a null Name, the result stays "", so an unknown id returns
            // "".
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["Name"] != DBNull.Value)
                {
                    CurrentStateName = dt.Rows[0]["Name"].ToString();
                }
            }

            return CurrentStateName;
        }
        catch
        {
            // Any exception also returns "", the same value as a missing state.
            return "";
        }
    }

    /// <summary>
    /// Gets all states from table.
    /// </summary>
    /// <returns>Returns a DataTable containing a State List.</returns>
    public DataTable getAllStates()
    {
        Database.Database db = new Database.Database();
        string strSQL = "";

        strSQL += "SELECT State_Id_Number, Name, Abbrev FROM tbl_States ";

        // A command with no parameters is still passed, since SQL_SELECT takes one. Here no catch
        // is present, so exceptions reach the caller.
        SqlCeCommand cmd = new SqlCeCommand();

        return db.SQL_SELECT(strSQL, cmd);
    }
}
}
