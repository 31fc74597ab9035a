/*
 * Holds a statement's id and creation date, and inserts a tbl_Statement row carrying only the date
 * from the object passed in; the id is neither sent nor read back.
 */
using System;
using System.Data.SqlServerCe;
using Cyrofen.Backend;

namespace Cyrofen.Backend.Objects
{
	class objStatement
	{
		private int _Statement_Id_Number;
		private DateTime _CreationDate;
		public int Statement_Id_Number
		{
			get { return _Statement_Id_Number; }
			set { _Statement_Id_Number = value; }
		}
		public DateTime CreationDate
		{
			get { return _CreationDate; }
			set { _CreationDate = value; }
		}

		#region Insert

		/// <summary>
		/// Returns 1 or -1 like the other insert methods. The argument, not this instance, supplies
		/// the date.
		/// </summary>
		public int CreateStatement(objStatement statement)
		{
			Database.Database db = new Database.Database();

			try
			{
				string strSQL = string.Empty;
				// The date is pasted in as text from DateTime.ToString(), so its format follows
				// the current culture, and the command passed below has no parameters.
				strSQL = "INSERT INTO tbl_Statement (Creation_Date ) Values " +
					"('" + statement.CreationDate.ToString() + "');";
				db.SQL_INSERT(strSQL, new SqlCeCommand());

				return 1;
			}
			catch
			{
				// Any exception, including one from a null argument, ends up here as -1.
				return -1;
			}
		}

		#endregion
	}
}
