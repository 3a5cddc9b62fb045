/*
 * Test helper shared by every test class. Its static constructor opens the shared FrontClass
 * connection once for the run, and the screens use that connection. Each instance empties every
 * table the screens read, runs the test's inserts over a separate Npgsql connection to the ZalraTo
 * database, and shows a new main window. Open and Click both route through Said, so message boxes
 * are recorded and closed instead of blocking. Tests run one at a time because they share one
 * database and one connection.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using Xunit;
using ZalraTo;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalraTo.Tests
{
	/// <summary>
	/// The main window over a database that holds only the rows a test inserts.
	/// </summary>
	public class Ui : IDisposable
	{
		static Ui()
		{
			FrontClass.dbConnection.Open();
		}

		public readonly frmMain Main = new frmMain();

		public Ui(string inserts)
		{
			using (NpgsqlConnection db = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ZalraTo"].ConnectionString))
			{
				db.Open();
				// Truncate and inserts run as one command, so each test starts with exactly its
				// own rows. A table newly read by a screen must be added to this list.
				new NpgsqlCommand("TRUNCATE AccountMaster, CompanyFirstDetail, Ledger, trading1, Stock, DocketMaster, Docket, Planned, DeleiveryChalanMaster, DeleiveryChalan, returnVoucher, Sales, Purchase, RequisitionSlipMaster, IssueSlipMaster, IssueSlip, inventory, Deductions, PaymentDeductions; " + inserts, db).ExecuteNonQuery();
			}
			Main.Show();
		}

		public T Open<T>(string menuItem) where T : Form
		{
			// Searches top-level items and their drop-down items together. Single throws when no
			// item, or more than one item, has the name.
			Main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripMenuItem>().Concat(new[] { m })).Single(m => m.Name == menuItem).PerformClick();
			// Takes the last open child of type T, which the tests expect to be the one just
			// opened.
			return Main.MdiChildren.OfType<T>().Last();
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches all nested controls. An unknown name gives an empty array, and the index
			// then throws.
			return (T)parent.Controls.Find(name, true)[0];
		}

		public static string Click(Control parent, string button)
		{
			return Said(() => Find<Button>(parent, button).PerformClick());
		}

		/// <summary>
		/// Runs the action, closing each message box or dialog that it shows, and returns what
		/// they said (null if none showed).
		/// </summary>
		public static string Said(Action action)
		{
			List<string> said = new List<string>();
			// A Windows Forms timer ticks only while a message loop runs. A modal box's own loop
			// runs inside action(), so every 50 ms the tick can read and close whatever box is
			// open.
			using (Timer timer = new Timer())
			{
				timer.Interval = 50;
				timer.Tick += delegate
				{
					foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
					{
						// A message box is recognised by its non-public msgbox_text field. Any
						// other modal form is reported by the row count of its first grid.
						FieldInfo message = modal.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						DataGridView grid = modal.Controls.OfType<DataGridView>().FirstOrDefault();
						// For example "Error: Invalid Docket Number" or "Docket Issues: 4 rows".
						said.Add(modal.Text + ": " + (message != null ? message.GetValue(modal) : grid.Rows.Count + " rows"));
						modal.Close();
					}
				};
				timer.Start();
				action();
			}
			// Several boxes are joined with newlines in the order they were closed.
			return said.Count == 0 ? null : string.Join("\n", said);
		}

		/// <summary>
		/// What the newest report viewer window shows.
		/// </summary>
		public static string Report()
		{
			// Takes the last Form1 among the open forms, expected to be the newest report window.
			return Application.OpenForms.OfType<Form1>().Last().CRViewer1.Text;
		}

		public void Dispose()
		{
			// ToArray copies the list first, because disposing a form removes it from OpenForms
			// while the loop is still running.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				form.Dispose();
		}
	}
}
