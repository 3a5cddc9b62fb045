using System;
using System.Configuration;
using System.Data.OleDb;

namespace ZalraTo
{
	/// <summary>
	/// What every screen shares: the database connection and the current fiscal year, both read
	/// from App.config.
	/// </summary>
	public class FrontClass
	{
		public static OleDbConnection dbConnection = new OleDbConnection(ConfigurationManager.ConnectionStrings["ZalraTo"].ConnectionString);
		/// <summary>
		/// "start|end" of the fiscal year.
		/// </summary>
		public static string CurrentFiscalYear = ConfigurationManager.AppSettings["CurrentFiscalYear"];

		/// <summary>
		/// The date as the text the SQL compares with date columns.
		/// </summary>
		public static string getDate(DateTime date)
		{
			return date.ToString("yyyy-MM-dd");
		}
	}
}
