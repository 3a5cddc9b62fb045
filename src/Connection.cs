using System;
using System.Data;
using System.Data.OleDb;

namespace ZalraTo
{
	public class Connection
	{
		/// <summary>
		/// The query's rows, read through FrontClass.dbConnection.
		/// </summary>
		public static DataTable executeQuery(string sql)
		{
			DataSet ds = new DataSet();
			OleDbDataAdapter da = new OleDbDataAdapter(sql, FrontClass.dbConnection);
			da.Fill(ds);
			return ds.Tables[0];
		}
	}
}
