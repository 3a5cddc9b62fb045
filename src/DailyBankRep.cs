/*
 * Shows a daily bank report for one date picked on a small dialog. Clicking the button runs three
 * ledger queries, all restricted to account codes from '265000' up to but not including '300000'.
 * Their results go into one DataSet, which is bound to a DailyBankReport displayed in the
 * CRViewer1 of a new Form1. On success the dialog closes; on any error it shows the message and
 * stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;

using System.Data;
using System.Data.OleDb;

using ZalraTo;
using ZalraTo.Reports;

namespace ZalraTo
{
    public class DailyBankRep: System.Windows.Forms.Form
    {
		/// <summary>
        /// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// The only input: its Value, formatted by FrontClass.getDate, sets the date in all three
        /// queries.
        /// </summary>
        private DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Button cmdDailyrep;
         #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        public DailyBankRep()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DailyBankRep));
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.cmdDailyrep = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Checked = false;
            this.dateTimePicker1.CustomFormat = "";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(40, 24);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(88, 20);
            this.dateTimePicker1.TabIndex = 3;
            // 
            // cmdDailyrep
            // 
            this.cmdDailyrep.AllowDrop = true;
            this.cmdDailyrep.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdDailyrep.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.cmdDailyrep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdDailyrep.Location = new System.Drawing.Point(144, 24);
            this.cmdDailyrep.Name = "cmdDailyrep";
            this.cmdDailyrep.Size = new System.Drawing.Size(96, 24);
            this.cmdDailyrep.TabIndex = 2;
            this.cmdDailyrep.Text = "Show Report";
            this.cmdDailyrep.Click += new System.EventHandler(this.cmdDailyrep_Click);
            // 
            // DailyBankRep
            // 
            this.AcceptButton = this.cmdDailyrep;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(288, 77);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.dateTimePicker1,
                                                                          this.cmdDailyrep});
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DailyBankRep";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Daily Bank Report";
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Builds the queries, fills the DataSet, then creates and shows the viewer. A failure at
        /// any step is caught and shown, and the dialog is not closed.
        /// </summary>
        private void cmdDailyrep_Click(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();

            try
            {
                // Account codes are compared as text, so '265000' is included and '300000' is
                // excluded.
                string sqlCmd = "SELECT  acc1.Name, Ledger.*, acc2.Name AS Ac2Name " +

                             " FROM Ledger INNER JOIN AccountMaster acc1 ON Ledger.ACC  = acc1.codeNo LEFT OUTER JOIN AccountMaster acc2 ON " +
                             " Ledger.Ac2 = acc2.codeNo " +
                             " where Ledger.ACC >= '265000' and Ledger.ACC < '300000' " +
                             " and Ledger.Date = '" + FrontClass.getDate(dateTimePicker1.Value) + "'" +
                             " ORDER BY " +
                             " Ledger.R, " +
                             " Ledger.VR";


                // Opening balance per account is the sum of debits minus credits strictly before
                // the chosen date.
                string sqlCmd1 = "select sum(AmountDebit)-sum(AmountCredit) as OpeningBalance,ACC,Name from Ledger INNER JOIN AccountMaster acc1 ON Ledger.ACC  = acc1.codeNo where Ledger.ACC >= '265000' and Ledger.ACC < '300000' and Date <'" + FrontClass.getDate(dateTimePicker1.Value) +"' group by ledger.acc, acc1.Name";

                // Uses <= where the opening query uses <. For an account with entries on that day,
                // closing minus opening equals that day's debits minus credits.
                string sqlCmd2 = "select sum(AmountDebit)-sum(AmountCredit) as ClosingBalance,ACC ,Name from Ledger INNER JOIN AccountMaster acc1 ON Ledger.ACC  = acc1.codeNo where Ledger.ACC >= '265000' and Ledger.ACC < '300000' and Date <='" + FrontClass.getDate(dateTimePicker1.Value) + "' group by ledger.acc, acc1.Name";


                 OleDbDataAdapter da = new OleDbDataAdapter (sqlCmd,FrontClass.dbConnection);
                 OleDbDataAdapter da1 = new OleDbDataAdapter (sqlCmd1,FrontClass.dbConnection);
                 OleDbDataAdapter da2 = new OleDbDataAdapter (sqlCmd2,FrontClass.dbConnection);
          


                 // Each adapter fills its own named table in the same DataSet, so one
                 // SetDataSource call passes all three result sets to the report.
                 da.Fill(ds, "Ledger");
                 da1.Fill(ds,"element1");
                 da2.Fill(ds,"ClosingBalance");


                DailyBankReport Daily = new DailyBankReport();
                Form1 Frm = new Form1();
                Frm.MdiParent = Form.ActiveForm;
                Frm.Show();
                Daily.SetDataSource(ds);
                Frm.CRViewer1.ReportSource = Daily;
                Frm.CRViewer1.Show();
                
                // Reached only after the report is shown.
                this.Close();
            }
            catch (Exception Ex)
            {

                MessageBox.Show(Ex.Message);
            }
            
        }
    }
}
