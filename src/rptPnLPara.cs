/*
 * Collects a date range and a report title, then, on the button click, runs one of two ledger
 * queries through OleDb, fills a DataSet and shows it in a Crystal Reports viewer form. The click
 * handler picks the query from the form's caption. The caption "Trading" runs Trading, and any
 * other caption runs PandL, so the designer caption "Profit and Loss" leads to PandL unless a
 * caller changes Text. Each query is bound to the two pickers through AddDateRange, whose
 * parameter order has to match the order of the ? marks in the SQL. Errors are caught and shown as
 * a message box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.OleDb;

namespace ZalraTo
{	
	/// <summary>
	/// Summary description for rptPnLPara.
	/// </summary>
	public class rptPnLPara : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DateTimePicker DtpFrom;
		private System.Windows.Forms.DateTimePicker DtpTo;
		private System.Windows.Forms.Label LblFrom;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnViewRpt;
		private System.Windows.Forms.TextBox txtTitle;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public rptPnLPara()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on explicit disposal; base.Dispose runs either
			// way.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.DtpFrom = new System.Windows.Forms.DateTimePicker();
            this.DtpTo = new System.Windows.Forms.DateTimePicker();
            this.LblFrom = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnViewRpt = new System.Windows.Forms.Button();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // DtpFrom
            // 
            this.DtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DtpFrom.Location = new System.Drawing.Point(136, 48);
            this.DtpFrom.Name = "DtpFrom";
            this.DtpFrom.Size = new System.Drawing.Size(86, 20);
            this.DtpFrom.TabIndex = 0;
            // 
            // DtpTo
            // 
            this.DtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DtpTo.Location = new System.Drawing.Point(264, 48);
            this.DtpTo.Name = "DtpTo";
            this.DtpTo.Size = new System.Drawing.Size(88, 20);
            this.DtpTo.TabIndex = 1;
            // 
            // LblFrom
            // 
            this.LblFrom.Location = new System.Drawing.Point(96, 48);
            this.LblFrom.Name = "LblFrom";
            this.LblFrom.Size = new System.Drawing.Size(32, 19);
            this.LblFrom.TabIndex = 2;
            this.LblFrom.Text = "From";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(240, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "To";
            // 
            // btnViewRpt
            // 
            this.btnViewRpt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewRpt.Location = new System.Drawing.Point(200, 88);
            this.btnViewRpt.Name = "btnViewRpt";
            this.btnViewRpt.Size = new System.Drawing.Size(80, 23);
            this.btnViewRpt.TabIndex = 4;
            this.btnViewRpt.Text = "View Report";
            this.btnViewRpt.Click += new System.EventHandler(this.btnViewRpt_Click);
            // 
            // txtTitle
            // 
            this.txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTitle.Location = new System.Drawing.Point(9, 16);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(440, 20);
            this.txtTitle.TabIndex = 5;
            this.txtTitle.Text = "SEPARATE TRADING ACCOUNT ";
            this.txtTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
            // 
            // rptPnLPara
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(464, 117);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.btnViewRpt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LblFrom);
            this.Controls.Add(this.DtpTo);
            this.Controls.Add(this.DtpFrom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "rptPnLPara";
            this.Text = "Profit and Loss";
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// OleDb binds ? placeholders by position, not by name, so these names only document the
		/// order. The values fill two BETWEEN ? AND ? pairs in turn: from, to, from, to. Any query
		/// passed here needs exactly four ? marks in that layout, or the values land in the wrong
		/// places or are missing. BETWEEN includes both ends of the range.
		/// </summary>
		private void AddDateRange(OleDbCommand command)
		{
			command.Parameters.AddWithValue("@From1", FrontClass.getDate(DtpFrom.Value));
			command.Parameters.AddWithValue("@To1", FrontClass.getDate(DtpTo.Value));
			command.Parameters.AddWithValue("@From2", FrontClass.getDate(DtpFrom.Value));
			command.Parameters.AddWithValue("@To2", FrontClass.getDate(DtpTo.Value));
		}

		/// <summary>
		/// Puts the main query in table trading_view and the trading1 rows marked show='Y' in table
		/// trading1, both in one DataSet given to CRTrading. The report's Text1 heading takes the
		/// title box text.
		/// </summary>
		private void Trading()
		{
			DataSet myDataSet=new DataSet();
			try
			{ 
			     // Ledger totals are taken twice, per three-character ACC prefix and per full ACC,
			     // then unioned, so code 501002 gives rows 501 and 501002. The AccountMaster join
			     // keeps only ACC values that exist as codeNo. Rows match trading1 when the prefix
			     // equals its expences or revenue code. A second branch adds '400' plus stocks
			     // with LastYearBalance as debit, so stocks 123 reads codeNo 123000 and yields ACC
			     // 400123. A third branch adds '300' plus the stocks totals with debit and credit
			     // swapped, taken over all dates.
			     String sql="SELECT dbo.trading1.id, BalanceSheet.ACC, dbo.AccountMaster.Name, BalanceSheet.amountDebit, BalanceSheet.amountCredit  "+
                            "FROM dbo.trading1 INNER JOIN  "+
							"(SELECT SUBSTRING(ACC, 1, 3) AS ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  "+ 
							"FROM dbo.Ledger  "+
                            "WHERE ledger.date BETWEEN ? AND ? " +
							"GROUP BY SUBSTRING(ACC, 1, 3)  "+
							"UNION  "+
							"SELECT ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  "+
							"FROM dbo.Ledger  "+
                            "WHERE ledger.date BETWEEN ? AND ? " +
							"GROUP BY ACC) BalanceSheet ON dbo.trading1.expences = SUBSTRING(BalanceSheet.ACC, 1, 3) OR  "+
							"dbo.trading1.revenue = SUBSTRING(BalanceSheet.ACC, 1, 3) INNER JOIN  "+
							"dbo.AccountMaster ON BalanceSheet.ACC = dbo.AccountMaster.codeNo  "+
							"UNION  "+
							"SELECT dbo.trading1.id, '400' + dbo.Trading1.stocks AS ACC, dbo.AccountMaster.Name, AccountMaster.LastYearBalance AS AmountDebit,  "+
							"0 AS amountCredit  "+
							"FROM dbo.trading1 INNER JOIN  "+
							"dbo.AccountMaster ON dbo.Trading1.stocks + '000' = dbo.AccountMaster.codeNo  "+
							"UNION  "+
                            "SELECT dbo.trading1.id, '300' + BalanceSheet.ACC AS ACC, dbo.AccountMaster.Name, BalanceSheet.amountCredit AS amountDebit,  " +
                            "BalanceSheet.amountDebit AS AmountCredit  " +
                            "FROM dbo.trading1 INNER JOIN  " +
                            "(SELECT SUBSTRING(ACC, 1, 3) AS ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  " +
                            "FROM dbo.Ledger  " +
                            "GROUP BY SUBSTRING(ACC, 1, 3)  " +
                            "UNION  " +
                            "SELECT ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  " +
                            "FROM dbo.Ledger  " +
                            "GROUP BY ACC) BalanceSheet ON dbo.trading1.stocks = BalanceSheet.ACC INNER JOIN  " +
                            "dbo.AccountMaster ON BalanceSheet.ACC + '000' = dbo.AccountMaster.codeNo";
                // Takes no parameters, so its adapter gets no AddDateRange call.
                string sql2 = "Select * from trading1 where show='Y'";

			     OleDbDataAdapter myDataAdapter=new OleDbDataAdapter(sql,FrontClass.dbConnection);
			     AddDateRange(myDataAdapter.SelectCommand);
			   OleDbDataAdapter myDataAdapter2=new OleDbDataAdapter(sql2,FrontClass.dbConnection);
			     // Fill opens the connection if it is closed and closes it afterwards. The names
			     // given here become the DataSet table names handed to the report.
			     myDataAdapter.Fill(myDataSet,"trading_view");
					myDataAdapter2.Fill(myDataSet,"trading1");
                  ZalraTo.Reports.CRTrading cr = new ZalraTo.Reports.CRTrading();
				 cr.SetDataSource(myDataSet);
				  ((TextObject)cr.Section2.ReportObjects["Text1"]).Text=this.txtTitle.Text;
                  Form1 frmView = new Form1();
                  // MdiParent is set before Show so the viewer opens as a child of whichever form
                  // is active at that moment. The report source is attached after the form is
                  // shown.
                  frmView.MdiParent = ActiveForm;
                  frmView.Show();
                 frmView.CRViewer1.ReportSource = cr;
                 frmView.CRViewer1.Show();


				
			}
			catch(Exception c)
			{
				// Any failure in the query, the fill or the report setup ends here and is not
				// rethrown. A viewer already shown before the failure stays open.
				System.Windows.Forms.MessageBox.Show(c.Message);
			}
		}
		/// <summary>
		/// Builds the profit and loss report from two tables in one DataSet, PandLGProfit and
		/// PandLExpenses.
		/// </summary>
		private void PandL()
		{
			DataSet myDataSet=new DataSet();
			try
			{
                // Wraps the same union used by Trading as derived table a. It then sums debit and
                // credit per trading1 id together with that row's Description, so each trading
                // line collapses to one row. As in Trading, only the first, date-filtered branch
                // holds the four ? marks.
                string sql = " SELECT     a.id AS ACC, b.Description AS Name, SUM(a.amountDebit) AS DebitAmount, SUM(a.amountCredit) AS CreditAmount  " +
                            "FROM (SELECT dbo.trading1.id, BalanceSheet.ACC, dbo.AccountMaster.Name, BalanceSheet.amountDebit, BalanceSheet.amountCredit  " +
                            "FROM dbo.trading1 INNER JOIN  " +
                            "(SELECT SUBSTRING(ACC, 1, 3) AS ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  " +
                            "FROM dbo.Ledger  " +
                            "WHERE ledger.date BETWEEN ? AND ? " +
                            "GROUP BY SUBSTRING(ACC, 1, 3)  " +
                            "UNION  " +
                            "SELECT ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  " +
                            "FROM dbo.Ledger  " +
                            "WHERE ledger.date BETWEEN ? AND ? " +
                            "GROUP BY ACC) BalanceSheet ON dbo.trading1.expences = SUBSTRING(BalanceSheet.ACC, 1, 3) OR  " +
                            "dbo.trading1.revenue = SUBSTRING(BalanceSheet.ACC, 1, 3) INNER JOIN  " +
                            "dbo.AccountMaster ON BalanceSheet.ACC = dbo.AccountMaster.codeNo  " +
                            "UNION  " +
                            "SELECT dbo.trading1.id, '400' + dbo.Trading1.stocks AS ACC, dbo.AccountMaster.Name, AccountMaster.LastYearBalance AS AmountDebit,  " +
                            "0 AS amountCredit  " +
                            "FROM dbo.trading1 INNER JOIN  " +
                            "dbo.AccountMaster ON dbo.Trading1.stocks + '000' = dbo.AccountMaster.codeNo  " +
                            "UNION  " +
                            "SELECT dbo.trading1.id, '300' + BalanceSheet.ACC AS ACC, dbo.AccountMaster.Name, BalanceSheet.amountCredit AS amountDebit,  " +
                            "BalanceSheet.amountDebit AS AmountCredit  " +
                            "FROM dbo.trading1 INNER JOIN  " +
                            "(SELECT SUBSTRING(ACC, 1, 3) AS ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  " +
                            "FROM dbo.Ledger  " +
                            "GROUP BY SUBSTRING(ACC, 1, 3)  " +
                            "UNION  " +
                            "SELECT ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  " +
                            "FROM dbo.Ledger  " +
                            "GROUP BY ACC) BalanceSheet ON dbo.trading1.stocks = BalanceSheet.ACC INNER JOIN  " +
                            "dbo.AccountMaster ON BalanceSheet.ACC + '000' = dbo.AccountMaster.codeNo) a INNER JOIN  " +
                            "trading1 b ON a.id = b.id  " +
                            "GROUP BY a.id, b.Description ";
                // Date-filtered ledger totals, by prefix and by full code, kept where the first
                // ACC character sorts above '4' as text and debit plus credit is positive. For
                // example, codes starting with 5 pass, while codes starting with 4 do not.
                string sql2 = "SELECT BalanceSheet.ACC, B.Name, BalanceSheet.amountDebit as DebitAmount, BalanceSheet.amountCredit as CreditAmount "+
                               "FROM (SELECT SUBSTRING(ACC, 1, 3) AS ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  "+ 
							   "FROM dbo.Ledger  "+
                               "WHERE ledger.date BETWEEN ? AND ? "+
							   "GROUP BY SUBSTRING(ACC, 1, 3)  "+
							   "UNION  "+
							   "SELECT ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  "+
							   "FROM dbo.Ledger  "+
							   "WHERE ledger.date BETWEEN ? AND ? "+
							   "GROUP BY ACC)BalanceSheet  "+
							   "INNER JOIN  "+
							   "AccountMaster B ON BalanceSheet.ACC = B.codeNo  "+
							   "where subString(acc,1,1)>'4' and (BalanceSheet.amountDebit + BalanceSheet.amountCredit)>0 "; 
				

				OleDbDataAdapter myDataAdapter=new OleDbDataAdapter(sql,FrontClass.dbConnection);
				AddDateRange(myDataAdapter.SelectCommand);
                OleDbDataAdapter myDataAdapter2 = new OleDbDataAdapter(sql2, FrontClass.dbConnection);
				// sql2 has its own four ? marks, so it needs its own set of date parameters.
				AddDateRange(myDataAdapter2.SelectCommand);
				myDataAdapter.Fill(myDataSet,"PandLGProfit");
				myDataAdapter2.Fill(myDataSet,"PandLExpenses");

                ZalraTo.Reports.CRPandL cr = new ZalraTo.Reports.CRPandL();
                // The GProfit subreport and the main report receive the same DataSet.
                cr.OpenSubreport("GProfit").SetDataSource(myDataSet);
                cr.SetDataSource(myDataSet);
                ((TextObject)cr.Section2.ReportObjects["txtYear"]).Text = "FOR THE YEAR ENDED " + FrontClass.CurrentFiscalYear.Split('|')[1];
                Form1 frmView = new Form1();
                frmView.MdiParent = ActiveForm;
                frmView.Show();
                frmView.CRViewer1.ReportSource = cr;
                frmView.CRViewer1.Show();			
			}
			catch(Exception c)
			{
				System.Windows.Forms.MessageBox.Show(c.Message);
			}
		}

		private void btnViewRpt_Click(object sender, System.EventArgs e)
		{
			// Exact, case-sensitive caption compare; any caption other than "Trading" falls
			// through to PandL.
			if(this.Text=="Trading")
			{
				Trading();
			}
			else
			{
				PandL();
			
			}
		}

		private void txtTitle_TextChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
