/*
 * Builds a daily activity report for the single date picked in ctrlDate. The date is first turned
 * into a string by FrontClass.getDate. Five queries then each fill their own DataSet and are
 * bound, one each, to a named subreport of a Daily report. Those sections are delivery chalans,
 * dockets, sales, purchases and issue slips. The main section's txtDateSec1 shows the date as
 * dd-MMM-yyyy. A Form1 viewer is created and shown before the queries run, and it gets the report
 * as its source last.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;

namespace ZalraTo
{
	/// <summary>
	/// Summary description for Paradaily.
	/// </summary>
	public class ParaDaily : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label HeadingLbl;
		private System.Windows.Forms.Button cmdShow;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Picks the report date; its Value feeds both the query parameter string and the printed
		/// heading.
		/// </summary>
		private System.Windows.Forms.DateTimePicker ctrlDate;
		public ParaDaily()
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
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ParaDaily));
			this.HeadingLbl = new System.Windows.Forms.Label();
			this.ctrlDate = new System.Windows.Forms.DateTimePicker();
			this.cmdShow = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// HeadingLbl
			// 
			this.HeadingLbl.AutoSize = true;
			this.HeadingLbl.BackColor = System.Drawing.Color.Transparent;
			this.HeadingLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.HeadingLbl.ForeColor = System.Drawing.SystemColors.WindowText;
			this.HeadingLbl.Location = new System.Drawing.Point(8, 8);
			this.HeadingLbl.Name = "HeadingLbl";
			this.HeadingLbl.Size = new System.Drawing.Size(201, 27);
			this.HeadingLbl.TabIndex = 29023;
			this.HeadingLbl.Text = "Daily Activity Report";
			this.HeadingLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ctrlDate
			// 
			this.ctrlDate.CustomFormat = "dd/MM/yyyy";
			this.ctrlDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ctrlDate.Location = new System.Drawing.Point(32, 58);
			this.ctrlDate.Name = "ctrlDate";
			this.ctrlDate.Size = new System.Drawing.Size(96, 20);
			this.ctrlDate.TabIndex = 29024;
			// 
			// cmdShow
			// 
			this.cmdShow.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdShow.Location = new System.Drawing.Point(176, 56);
			this.cmdShow.Name = "cmdShow";
			this.cmdShow.Size = new System.Drawing.Size(104, 24);
			this.cmdShow.TabIndex = 29025;
			this.cmdShow.Text = "Show";
			this.cmdShow.Click += new System.EventHandler(this.cmdShow_Click);
			// 
			// ParaDaily
			// 
			this.AcceptButton = this.cmdShow;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(304, 101);
			this.Controls.Add(this.cmdShow);
			this.Controls.Add(this.ctrlDate);
			this.Controls.Add(this.HeadingLbl);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ParaDaily";
			this.Text = "Daily Report";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Also runs when Enter is pressed, since cmdShow is the form's AcceptButton.
		/// </summary>
		private void cmdShow_Click(object sender, System.EventArgs e)
		{
			// This one string is bound to every query's parameter, so all five sections cover the
			// same day.
			string dt  = FrontClass.getDate(ctrlDate.Value);
			ZalraTo.Reports.Daily objrpt =  new ZalraTo.Reports.Daily();
			Form1 objfrm = new Form1();
			// Form.ActiveForm is whatever form is active at the click. If it is null the viewer
			// opens as a normal window. If it is set, it must be an MDI container or the
			// assignment throws.
			objfrm.MdiParent = Form.ActiveForm;
			objfrm.Show();
			DataSet objds = new DataSet();
			//-------------------------------------- Delievery Chalan Data ------------------------
			string strsql = "SELECT DeleiveryChalanMaster.AdviceNo, DeleiveryChalanMaster.FD, DeleiveryChalanMaster.Date, DeleiveryChalanMaster.address, " +
				"Docket.ProdCode, AccountMaster.Name, DeleiveryChalan.descrip, DeleiveryChalan.Qty" +
				"\tFROM DeleiveryChalanMaster INNER JOIN DeleiveryChalan ON " +
				"\tDeleiveryChalanMaster.AdviceNo = DeleiveryChalan.AdviceNo " +
				"INNER JOIN Docket ON DeleiveryChalan.sno = Docket.sno " +
				"INNER JOIN AccountMaster ON Docket.ProdCode = AccountMaster.codeNo  where DeleiveryChalanMaster.Date = ? order by DeleiveryChalanMaster.Date,DeleiveryChalanMaster.AdviceNo ";
			OleDbDataAdapter adapter = new OleDbDataAdapter(strsql, FrontClass.dbConnection);
			// OleDb binds "?" markers by position, not by name. Each query here has exactly one
			// marker, so a single value fills it.
			adapter.SelectCommand.Parameters.AddWithValue("?", dt);
			adapter.Fill(objds,"ChalanRegister");
			// The subreport is looked up by name, and each section gets its own DataSet, so the
			// five sources never share tables.
			objrpt.OpenSubreport("DelChalan").SetDataSource(objds);
			//--------------------------------------Docket Data ----------------------------------
			string strsql1 = "SELECT dbo.Docket.sno, dbo.Docket.FD, dbo.DocketMaster.Date AS Docket_date, " +
				"  dbo.DocketMaster.OrderDesc, dbo.Docket.ProdCode, dbo.AccountMaster.Name, dbo.Docket.ProdDesc,  " +
				"  dbo.Docket.Qty AS Qty_ordered, dbo.Docket.Balance, dbo.Docket.unit" +
				" FROM dbo.Docket INNER JOIN " +
				"  dbo.AccountMaster ON dbo.Docket.ProdCode = dbo.AccountMaster.codeNo INNER JOIN " +
				" dbo.DocketMaster ON dbo.Docket.FD = dbo.DocketMaster.FD where dbo.DocketMaster.Date = ?  order by dbo.DocketMaster.Date";
			// Dockets join DocketMaster on FD to filter by the master's Date. Inner joins drop
			// docket lines whose ProdCode has no AccountMaster row.
			DataSet objds1 = new DataSet();
			OleDbDataAdapter adapter1 = new OleDbDataAdapter(strsql1, FrontClass.dbConnection);
			adapter1.SelectCommand.Parameters.AddWithValue("?", dt);
			adapter1.Fill(objds1,"DocketRegister");
			objrpt.OpenSubreport("Dockets").SetDataSource(objds1);
			//-------------------------------------Sales Data ------------------
			DataSet objds2 = new DataSet();
			// AccountMaster is joined twice, as B and C, to name both the DEBIT and CREDIT codes
			// of a sale. A sale missing either name is left out.
			string sqls = "SELECT A.*, B.Name AS DebitName, C.Name AS CreditName FROM Sales A INNER JOIN AccountMaster B ON A.DEBIT = B.codeNo INNER JOIN AccountMaster C ON A.CREDIT = C.codeNo where A.date= ? order by A.Date ";
			OleDbDataAdapter adapter2 = new OleDbDataAdapter(sqls, FrontClass.dbConnection);
			adapter2.SelectCommand.Parameters.AddWithValue("?", dt);
			adapter2.Fill(objds2,"Sales");
			objrpt.OpenSubreport("Sales").SetDataSource(objds2);

			//------------------------------ Purchase -------------------------
			DataSet objds3 = new DataSet();
			// Purchase uses the same double join: AccountMaster supplies the debit name and its
			// alias AccountMaster_1 the credit name. Both codes are also returned, the debit one
			// as Expr1.
			string sqlp = "SELECT     Purchase.Date, Purchase.INV AS VNum, Purchase.Rate, Purchase.Qty, Purchase.Pieces, Purchase.Price, Purchase.Amount, " +
			              "Purchase.RateStx, Purchase.Stx, Purchase.AddStxRate, Purchase.ExciseDuty, Purchase.IE, AccountMaster_1.Name AS CreditName, " +
						  "AccountMaster.Name AS DebitName, Purchase.DebitAccount, Purchase.CreditAccount, AccountMaster_1.codeNo, AccountMaster.codeNo AS Expr1 " +
						  "FROM         Purchase INNER JOIN AccountMaster ON Purchase.DebitAccount = AccountMaster.codeNo INNER JOIN " +
						  "AccountMaster AccountMaster_1 ON Purchase.CreditAccount = AccountMaster_1.codeNo where purchase.date = ? order by purchase.date";
			OleDbDataAdapter adapter3 = new OleDbDataAdapter(sqlp, FrontClass.dbConnection);
			adapter3.SelectCommand.Parameters.AddWithValue("?", dt);
			adapter3.Fill(objds3,"Purchase");
			objrpt.OpenSubreport("Purchases").SetDataSource(objds3);

			//------------------------- Issue Slip ----------------------------
			DataSet objds4 = new DataSet();
			// Issue slip item names come from Stock, matched on StockACC, instead of
			// AccountMaster. Results are ordered by date, then slip number.
			string sqlni = "SELECT IssueSlipMaster.IssueSlipNumber, IssueSlipMaster.RqNo,IssueSlipMaster.Date,IssueSlip.ItemCode, " +
				           "Stock.name, IssueSlip.Quantity " +
						   "FROM IssueSlipMaster INNER JOIN IssueSlip ON IssueSlipMaster.IssueSlipNumber = IssueSlip.IssueSlipNumber  " +
						   "INNER JOIN Stock ON  IssueSlip.ItemCode = Stock.StockACC  where IssueSlipMaster.Date = ?  order by IssueSlipMaster.Date,IssueSlipMaster.IssueSlipNumber ";

			OleDbDataAdapter adapter4 = new OleDbDataAdapter(sqlni, FrontClass.dbConnection);
			adapter4.SelectCommand.Parameters.AddWithValue("?", dt);
			adapter4.Fill(objds4,"IssueRegister");
			// After all five subreports are bound, the date heading is set on the main report and
			// the report is handed to the viewer.
			objrpt.OpenSubreport("IssueRegister").SetDataSource(objds4);

			((TextObject)objrpt.Section1.ReportObjects["txtDateSec1"]).Text = ctrlDate.Value.ToString("dd-MMM-yyyy");
			//---------------------------- Following passes the instance of the report to be displayed
			objfrm.CRViewer1.ReportSource = objrpt;
			//----------------------------- Commnad to display ----------------------
			objfrm.CRViewer1.Show();
		}
	}
}
