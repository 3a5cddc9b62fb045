/*
 * Lets the user pick a docket number and view one of three Crystal reports about it in the
 * embedded viewer. The Load handler fills the combo box with FD values from DocketMaster. Each
 * button handler first checks that the typed text exactly matches a loaded item, so nothing runs
 * until that list is filled. It then fills a DataSet with named tables through the shared
 * FrontClass.dbConnection, binds the DataSet to a report and assigns it to CRViewer. Any exception
 * is shown in a message box, and the viewer keeps whatever report it had before.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using ZalraTo.Reports;

namespace ZalraTo
{
	public class FrmDocketStatusNew : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdIssue;
		private System.Windows.Forms.Button cmdEnter;
		/// <summary>
		/// Its trimmed text is the docket key passed to every query, and each handler accepts it
		/// only when it exactly matches one of the loaded items.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbDocketNo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Each button handler replaces ReportSource, so only the last requested report is shown.
		/// </summary>
		private CrystalDecisions.Windows.Forms.CrystalReportViewer CRViewer;
		public string reportName;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; the docket list is filled later by the Load handler.
		/// </summary>
		public FrmDocketStatusNew()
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
			// Managed components are released only on an explicit Dispose; the base call runs in
			// both cases.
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
			this.cmdIssue = new System.Windows.Forms.Button();
			this.cmdEnter = new System.Windows.Forms.Button();
			this.cmbDocketNo = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.CRViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdIssue
			// 
			this.cmdIssue.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdIssue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdIssue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdIssue.Location = new System.Drawing.Point(448, 56);
			this.cmdIssue.Name = "cmdIssue";
			this.cmdIssue.Size = new System.Drawing.Size(104, 24);
			this.cmdIssue.TabIndex = 5;
			this.cmdIssue.Text = "View Issues";
			this.cmdIssue.UseVisualStyleBackColor = false;
			this.cmdIssue.Click += new System.EventHandler(this.cmdIssue_Click);
			// 
			// cmdEnter
			// 
			this.cmdEnter.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdEnter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdEnter.Location = new System.Drawing.Point(336, 56);
			this.cmdEnter.Name = "cmdEnter";
			this.cmdEnter.Size = new System.Drawing.Size(104, 24);
			this.cmdEnter.TabIndex = 4;
			this.cmdEnter.Text = "View Status";
			this.cmdEnter.UseVisualStyleBackColor = false;
			this.cmdEnter.Click += new System.EventHandler(this.cmdEnter_Click);
			// 
			// cmbDocketNo
			// 
			this.cmbDocketNo.Location = new System.Drawing.Point(168, 56);
			this.cmbDocketNo.Name = "cmbDocketNo";
			this.cmbDocketNo.Size = new System.Drawing.Size(144, 21);
			this.cmbDocketNo.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(196, 33);
			this.label1.TabIndex = 7;
			this.label1.Text = "Docket Status";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(32, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 23);
			this.label2.TabIndex = 8;
			this.label2.Text = "Select Docket Number";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CRViewer
			// 
			this.CRViewer.ActiveViewIndex = -1;
			this.CRViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.CRViewer.BackColor = System.Drawing.Color.Gainsboro;
			this.CRViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.CRViewer.DisplayGroupTree = false;
			this.CRViewer.Location = new System.Drawing.Point(0, 96);
			this.CRViewer.Name = "CRViewer";
			this.CRViewer.SelectionFormula = "";
			this.CRViewer.ShowGroupTreeButton = false;
			this.CRViewer.ShowTextSearchButton = false;
			this.CRViewer.Size = new System.Drawing.Size(804, 456);
			this.CRViewer.TabIndex = 9;
			this.CRViewer.ViewTimeSelectionFormula = "";
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.Gainsboro;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.Location = new System.Drawing.Point(558, 56);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(104, 24);
			this.button1.TabIndex = 10;
			this.button1.Text = "View Vouchers";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// FrmDocketStatusNew
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(804, 557);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.CRViewer);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbDocketNo);
			this.Controls.Add(this.cmdIssue);
			this.Controls.Add(this.cmdEnter);
			this.Name = "FrmDocketStatusNew";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RptDocketStatusNew";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FrmDocketStatusNew_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void cmdEnter_Click(object sender, System.EventArgs e)
		{
			// FindStringExact returns -1 when the trimmed text is not a full item, e.g. a partial
			// "FD1" when the list holds only "FD10".
			if(cmbDocketNo.FindStringExact(cmbDocketNo.Text.Trim())==-1)
				MessageBox.Show("Invalid Docket Number","Error");
			else
			{
				try
				{
					DataSet ds=new DataSet();
					string docketNo = cmbDocketNo.Text.Trim();
					string sqlDocketQuantity="Select P.DocketID, P.ProdID, S.name, P.Quantity from Planned P, Stock S where P.docketID=? AND S.StockACC = P.ProdID";
					string sqlDocketPlan = "Select * from TView where DocketID=?";
					
					// Per docket line, Balance is ordered quantity minus summed deliveries plus
					// summed returns; e.g. Qty 100, delivered 70, returned 5 gives 35. BalanceRs
					// is Amount minus summed Sales amounts. ISNULL turns missing child rows into
					// 0. R groups returnVoucher by sno, so the LEFT JOIN adds at most one row per
					// line and keeps lines with no returns.
					string sqlDocketStat = "SELECT     Docket.FD, DocketMaster.Date AS Docket_date, ISNULL(Docket.Amount, 0) AS OrderRs, Docket.ProdCode, Docket.ProdDesc AS Name, ISNULL"+
                   "  ((SELECT     SUM(AMOUNT)"+
                    " FROM         Sales"+
                    " WHERE     (sno = Docket.sno)), 0) AS SuppliedRs, ISNULL(Docket.Qty, 0) AS Qty_Ordered, ISNULL(Docket.Qty, 0) - ISNULL"+
                    "  ((SELECT     SUM(Qty)"+
                    " FROM         DeleiveryChalan"+
                    " WHERE     (Docket.sno = sno)), 0)+ISNULL(R.Qty,0) AS Balance, DocketMaster.ODate AS Date, ISNULL"+
                    "  ((SELECT     SUM(Qty)"+
                   " FROM         DeleiveryChalan AS DeleiveryChalan_1"+
                    " WHERE     (Docket.sno = sno)), 0) AS Qty_Issued, Docket.unit AS Unit, AccountMaster_1.Name + ISNULL(' ' + CompanyDetails.Address_1, '')"+  
                    "  + ISNULL(' ' + CompanyDetails.Address_2, '') + ISNULL(' ' + CompanyDetails.city, '') AS Party, DocketMaster.RefNum, ISNULL(Docket.Amount, 0)"+
                    "  - ISNULL"+
                    "  ((SELECT     SUM(AMOUNT)"+
                    " FROM         Sales AS Sales_1"+
                    " WHERE     (sno = Docket.sno)), 0) AS BalanceRs, ISNULL(Docket.Rate, 0) AS Rate, DocketMaster.ODate AS OrderDate "+
                    "  , ISNULL(R.qty, 0) AS Returned "+
                    " FROM         Docket INNER JOIN "+
                    "  DocketMaster ON Docket.FD = DocketMaster.FD INNER JOIN "+
                    "  AccountMaster AS AccountMaster_1 ON DocketMaster.Party_Code = AccountMaster_1.codeNo INNER JOIN "+
                    "  CompanyFirstDetail AS CompanyDetails ON AccountMaster_1.codeNo = CompanyDetails.code LEFT OUTER JOIN "+
                    "  (SELECT        sno, SUM(qty) AS Qty "+
                    " FROM            returnVoucher "+
                    " GROUP BY sno) AS R ON dbo.Docket.sno = R.sno "+
                    " WHERE     (Docket.FD = ?) ";

					// OleDb binds by the position of each ? marker, not by the parameter name, so
					// each AddWithValue must match its marker in order.
					OleDbDataAdapter da=new OleDbDataAdapter(sqlDocketPlan,FrontClass.dbConnection);
					da.SelectCommand.Parameters.AddWithValue("@DocketID", docketNo);
					da.Fill(ds,"DocketPlan");

					OleDbDataAdapter da2 = new OleDbDataAdapter(sqlDocketQuantity,FrontClass.dbConnection);
					da2.SelectCommand.Parameters.AddWithValue("@DocketID", docketNo);
					da2.Fill(ds,"DocketNo");

					OleDbDataAdapter da3 = new OleDbDataAdapter(sqlDocketStat,FrontClass.dbConnection);
					da3.SelectCommand.Parameters.AddWithValue("@FD", docketNo);
					da3.Fill(ds,"DocketStatus");

                    // Built by concatenation instead of a parameter; doubling single quotes keeps
                    // a docket number containing an apostrophe inside the SQL literal. Rows are
                    // sorted newest first.
                    string productSales = "Select vnum,Sales.Date,ProdDesc,Quantity,Pieces,price,STX,addSTX,Sales.Amount,Sales.Rate "+
                   " from sales inner join " +
                   "   docket on sales.sno=docket.sno"+
                   "	  Where docket.fd='" + docketNo.Replace("'", "''") + "' " +
                   "  order by date desc ";
                    // Runs through Connection.executeQuery rather than an adapter on
                    // FrontClass.dbConnection, and its result goes only to the subreport.
                    var tableProductSales=Connection.executeQuery(productSales);

					RPTDocketStatus ReportDocket=new RPTDocketStatus();
					ReportDocket.SetDataSource(ds);
                    // The subreport is looked up by name; if that lookup or any query above fails,
                    // the catch below shows the message.
                    ReportDocket.Subreports["docketSales"].SetDataSource(tableProductSales);
					CRViewer.ReportSource=ReportDocket;
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message,"Error");
				}
				
			}
			
			
		}

		/// <summary>
		/// Fills the docket list that all three button handlers validate against.
		/// </summary>
		private void FrmDocketStatusNew_Load(object sender, System.EventArgs e)
		{
			// Repaints the containing control before the query runs.
			this.Parent.Refresh();
			OleDbDataReader dr=null;
			try
			{
				cmbDocketNo.Items.Add("Temp Item");
				cmbDocketNo.Items.Clear();
				// There is no ORDER BY, so items appear in the order the database returns them.
				string myCmd ="select FD from DocketMaster ";
				OleDbCommand myOleDbCommand =new OleDbCommand(myCmd,FrontClass.dbConnection);
				dr=myOleDbCommand.ExecuteReader();
				while (dr.Read()==true)
				{
					// GetString requires FD to be a non-null string. Otherwise it throws, and the
					// list keeps only the items read so far.
					cmbDocketNo.Items.Add(dr.GetString(0));
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// Also when Read or GetString throws, so the reader does not stay open on the
				// shared connection.
				if(dr!=null)
					dr.Close();
			}
		}

		/// <summary>
		/// Shows a modal grid of issued and received items, then binds the raw rows plus a per-item
		/// summary to the issues report.
		/// </summary>
		private void cmdIssue_Click(object sender, System.EventArgs e)
		{
			if(cmbDocketNo.FindStringExact(cmbDocketNo.Text.Trim())==-1)
				MessageBox.Show("Invalid Docket Number","Error");
			else
			{
				try
				{
                    DataSet ds = new DataSet();
                    string docketNo = cmbDocketNo.Text.Trim();

                    // The first branch sums quantities issued through requisition and issue slips,
                    // with Received set to 0. The second sums inventory receipts, with Issued set
                    // to 0. Both are grouped per date and item. Ordering by Received descending
                    // puts receipt rows first.
                    string myQuery = "Select * from ( SELECT dbo.DocketMaster.FD, dbo.DocketMaster.OrderDesc, dbo.issueSlipMaster.date, dbo.IssueSlip.ItemCode, Sum(dbo.IssueSlip.Quantity) as Issued, 0 as Received, " +
" dbo.Stock.name, dbo.Stock.unit , dbo.Stock.Size +' ' + dbo.Stock.Weight as Size,Stock.Packing, Stock.PackingUnit " +
"    FROM    dbo.DocketMaster INNER JOIN " +
"    dbo.RequisitionSlipMaster ON dbo.DocketMaster.FD = dbo.RequisitionSlipMaster.DocketNo INNER JOIN " +
"    dbo.IssueSlipMaster ON dbo.RequisitionSlipMaster.RqNo = dbo.IssueSlipMaster.RqNo INNER JOIN " +
"    dbo.IssueSlip ON dbo.IssueSlipMaster.IssueSlipNumber = dbo.IssueSlip.IssueSlipNumber INNER JOIN " +
"    dbo.Stock ON dbo.IssueSlip.ItemCode = dbo.Stock.StockACC INNER JOIN " +
"   AccountMaster ON DocketMaster.Party_Code = AccountMaster.codeNo " +
"   where DocketMaster.FD=? Group by  dbo.DocketMaster.FD, dbo.DocketMaster.OrderDesc,dbo.issueSlipMaster.date,  dbo.IssueSlip.ItemCode, dbo.Stock.name, dbo.Stock.unit , dbo.Stock.Size +' ' + dbo.Stock.Weight ,Stock.Packing, Stock.PackingUnit " +
" UNION ALL " +
" Select dbo.DocketMaster.FD, dbo.DocketMaster.OrderDesc,inventory.date, inventory.codeno as ItemCode, 0 as Issued, sum(Qty) as Received, " +
" dbo.Stock.name, dbo.Stock.unit , dbo.Stock.Size +' ' + dbo.Stock.Weight as Size,Stock.Packing, Stock.PackingUnit " +
"    from inventory INNER JOIN " +
"    dbo.Stock ON inventory.codeno = dbo.Stock.StockACC INNER JOIN " +
" DocketMaster ON dbo.DocketMaster.FD = inventory.DocketNo " +
"   where dbo.DocketMaster.FD=? " +
" Group by dbo.DocketMaster.FD, dbo.DocketMaster.OrderDesc,inventory.date, inventory.codeno , " +
" dbo.Stock.name, dbo.Stock.unit , dbo.Stock.Size +' ' + dbo.Stock.Weight ,Stock.Packing, Stock.PackingUnit " +
" ) A " +
" ORDER BY Received desc";
					OleDbDataAdapter da=new OleDbDataAdapter(myQuery,FrontClass.dbConnection);
					// The query has two ? markers, one per UNION branch, so the same docket number
					// is added twice in that order.
					da.SelectCommand.Parameters.AddWithValue("@IssuedFD", docketNo);
					da.SelectCommand.Parameters.AddWithValue("@ReceivedFD", docketNo);
					da.Fill(ds,"DocketIssues");
                    // ShowDialog blocks, so the report below is built only after the grid dialog
                    // is closed.
                    frmDataTable dt = new frmDataTable(ds.Tables["DocketIssues"], "Docket Issues", "ItemCode");
                    dt.ShowDialog();

                    // a summary table 
                    DataTable tableItemsSummary = new DataTable();
                    tableItemsSummary.Columns.Add("ItemCode",typeof(string));
                    tableItemsSummary.Columns.Add("Name", typeof(string));
                    tableItemsSummary.Columns.Add("Unit", typeof(string));
                    tableItemsSummary.Columns.Add("Size", typeof(string));
                    tableItemsSummary.Columns.Add("Packing", typeof(string));
                    tableItemsSummary.Columns.Add("PackingUnit", typeof(string));
                    tableItemsSummary.Columns.Add("Issued", typeof(decimal));
                    tableItemsSummary.Columns.Add("Received", typeof(decimal));

                    // Merges rows by item code. The first row for a code copies its descriptive
                    // columns, and later rows add their Issued and Received. E.g. item A issued 10
                    // on one date and received 4 on another becomes one row with 10 and 4. The
                    // casts require both query columns to come back as decimal.
                    foreach(DataRow r in ds.Tables["DocketIssues"].Rows)
                    {
                        string itemCode=r["itemCode"].ToString();
                        // Apostrophes are doubled so an item code containing one stays a valid
                        // filter literal. Only this loop adds rows, and only when none match, so
                        // at most one row is found.
                        var rows=tableItemsSummary.Select("itemcode='"+itemCode.Replace("'", "''")+"'");
                        
                        if(rows.Length==0)
                        {
                            tableItemsSummary.Rows.Add(r["ItemCode"], r["Name"], r["Unit"], r["Size"],r["Packing"], r["PackingUnit"], r["Issued"], r["Received"]);
                        }
                        else if(rows.Length==1)
                        {
                            rows[0]["issued"]=(decimal) rows[0]["issued"]+(decimal) r["issued"];
                            rows[0]["Received"] = (decimal)rows[0]["Received"] + (decimal)r["Received"];
                        }
                    }
                    // The name identifies this table in the DataSet passed to the report, next to
                    // DocketIssues.
                    tableItemsSummary.TableName = "ItemSummary";
                    ds.Tables.Add(tableItemsSummary);

					RPTDocketIssues rpt=new RPTDocketIssues();
					rpt.SetDataSource(ds);
					CRViewer.ReportSource=rpt;
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message,"Error");
				}
				
			}
		}

		/// <summary>
		/// Fills the same plan and planned-quantity tables as the status view. Here DocketStatus
		/// holds one row per delivery challan line, ordered by AdviceNo.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if(cmbDocketNo.FindStringExact(cmbDocketNo.Text.Trim())==-1)
				MessageBox.Show("Invalid Docket Number","Error");
			else
			{
				try
				{
                System.Data.DataSet ds = new DataSet();
				string docketNo = cmbDocketNo.Text.Trim();
				string sqlDocketQuantity="Select P.DocketID, P.ProdID, S.name, P.Quantity from Planned P, Stock S where P.docketID=? AND S.StockACC = P.ProdID";
				string sqlDocketPlan = "Select * from TView where DocketID=?";
					
				// AccountMaster is joined twice: on ProdCode for the Name column, and as Party on
				// the docket's Party_Code for PartyName. The inner joins leave out docket lines
				// that have no delivery challan.
				string sqlDocketStat = "SELECT Docket.sno, Docket.FD, DocketMaster.Date AS Docket_date, DocketMaster.OrderDesc, Docket.ProdCode, "+
 " AccountMaster.Name, dbo.Docket.ProdDesc, Docket.Qty AS Qty_ordered, Docket.Balance, DeleiveryChalan.AdviceNo,  DeleiveryChalanMaster.Date, "+
 " DeleiveryChalan.Qty AS Qty_issued, Docket.unit,Party.Name as PartyName "+		
 " FROM DeleiveryChalan INNER JOIN   Docket ON DeleiveryChalan.sno = Docket.sno INNER JOIN "+
 "		DocketMaster ON Docket.FD = DocketMaster.FD INNER JOIN "+
 "     DeleiveryChalanMaster ON DeleiveryChalan.AdviceNo = DeleiveryChalanMaster.AdviceNo INNER JOIN "+
 "    AccountMaster ON Docket.ProdCode = AccountMaster.codeNo INNER JOIN "+
 "   AccountMaster Party ON DocketMaster.Party_Code = Party.codeNo " +
		                      
 " where Docket.FD=? Order by  DeleiveryChalan.AdviceNo";

				OleDbDataAdapter da=new OleDbDataAdapter(sqlDocketPlan,FrontClass.dbConnection);
				da.SelectCommand.Parameters.AddWithValue("@DocketID", docketNo);
				da.Fill(ds,"DocketPlan");

				OleDbDataAdapter da2 = new OleDbDataAdapter(sqlDocketQuantity,FrontClass.dbConnection);
				da2.SelectCommand.Parameters.AddWithValue("@DocketID", docketNo);
				da2.Fill(ds,"DocketNo");

				OleDbDataAdapter da3 = new OleDbDataAdapter(sqlDocketStat,FrontClass.dbConnection);
				da3.SelectCommand.Parameters.AddWithValue("@FD", docketNo);
				da3.Fill(ds,"DocketStatus");
                                

				// Replaces whatever report the viewer held with the vouchers report.
				RPTDocketVouchers ReportDocket=new RPTDocketVouchers();
				ReportDocket.SetDataSource(ds);
				CRViewer.ReportSource=ReportDocket;
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message,"Error");
				}

			}
		}

		
	}
}
