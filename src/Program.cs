/*
 * Opens the shared database connection and quits with the error if that fails. It then runs the
 * main window and closes the connection when that window exits.
 */
using System;
using System.Windows.Forms;

namespace ZalraTo
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			try
			{
				FrontClass.dbConnection.Open();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Database");
				return;
			}
			Application.Run(new frmMain());
			FrontClass.dbConnection.Close();
		}
	}
}
