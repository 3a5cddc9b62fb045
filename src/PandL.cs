/*
 * Builds a profit and loss report from BalanceSheet amounts joined to AccountMaster names. Each of
 * the two buttons fills a "BalanceSheet" table through FrontClass.dbConnection and binds it to a
 * CRProfitLoss report. The title typed in txtTitle is copied into the report's Text1 object. The
 * report then opens in a new Form1 viewer and this form closes. Any error shows its message and
 * leaves this form open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
using ZalraTo.Reports;

namespace ZalraTo
{
	/// <summary>
	/// Summary description for PandL.
	/// </summary>
	public class PandL : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdShow;
		private System.Windows.Forms.TextBox txtTitle;
		/// <summary>
		/// Detailed button; its handler differs from the Summarized one only in how ACC is turned
		/// into the codeNo it joins on.
		/// </summary>
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.Container components = null;

		public PandL()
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
			this.cmdShow = new System.Windows.Forms.Button();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdShow
			// 
			this.cmdShow.Location = new System.Drawing.Point(216, 64);
			this.cmdShow.Name = "cmdShow";
			this.cmdShow.Size = new System.Drawing.Size(80, 24);
			this.cmdShow.TabIndex = 1;
			this.cmdShow.Text = "&Summarized";
			this.cmdShow.Click += new System.EventHandler(this.cmdShow_Click);
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(16, 32);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(568, 20);
			this.txtTitle.TabIndex = 0;
			this.txtTitle.Text = "Profit and Loss Account for the period of ";
			this.txtTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(303, 64);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 24);
			this.button1.TabIndex = 2;
			this.button1.Text = "&Detailed";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// PandL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(600, 93);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.button1,
																		  this.txtTitle,
																		  this.cmdShow});
			this.MaximizeBox = false;
			this.Name = "PandL";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Profit and Loss";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Wired to the "Summarized" button.
		/// </summary>
		private void cmdShow_Click(object sender, System.EventArgs e)
		{
			DataSet objds = new DataSet();
			try
			{
				// Summarized view: the full ACC with "000" appended must equal codeNo, so an ACC
				// of "123" joins to codeNo "123000". Because the join is inner, rows with no
				// matching AccountMaster entry are dropped.
				string sql = "SELECT ACC+'000' as ACC,AccountMaster.Name as Name,AmountDebit AS DebitAmount,AmountCredit AS CreditAmount " +
					"FROM  BalanceSheet inner join Accountmaster on ACC+'000'=codeNo order by ACC";
				OleDbDataAdapter adapter = new OleDbDataAdapter(sql, FrontClass.dbConnection);
				adapter.Fill(objds,"BalanceSheet");
				CRProfitLoss objrpt    = new CRProfitLoss();
				objrpt.SetDataSource(objds);
				((TextObject)objrpt.Section2.ReportObjects["Text1"]).Text = this.txtTitle.Text;                
				// The viewer form is shown before it is given the report, so it appears first and
				// then gets its report source.
				Form1 objfrm          = new Form1();
				objfrm.Show();
				objfrm.CRViewer1.ReportSource = objrpt;
				objfrm.CRViewer1.Show();
				// Closing here happens only after the viewer has the report, because Form1 is a
				// separate window that stays open on its own.
				this.Close();
			}
			catch(Exception ex)
			{
				// Catches failures from the query, the report load or the viewer, and keeps this
				// form open so the user can try again.
				MessageBox.Show (ex.Message);
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			DataSet objds = new DataSet();
			try
			{
				// Detailed view: the first six characters of ACC plus "000" are matched to a
				// codeNo; rows that come out identical after the cut all stay. For example,
				// an ACC of "123456" gives "123456000", and left(...,6) keeps "123456".
				string sql = "SELECT left(ACC+'000',6) as ACC,AccountMaster.Name as Name,AmountDebit AS DebitAmount,AmountCredit AS CreditAmount " +
					"FROM  BalanceSheet inner join Accountmaster on left(ACC+'000',6)=codeNo order by ACC";
				OleDbDataAdapter adapter = new OleDbDataAdapter(sql, FrontClass.dbConnection);
				adapter.Fill(objds,"BalanceSheet");
				CRProfitLoss objrpt    = new CRProfitLoss();
				objrpt.SetDataSource(objds);
				((TextObject)objrpt.Section2.ReportObjects["Text1"]).Text = this.txtTitle.Text;                
				Form1 objfrm          = new Form1();
				objfrm.Show();
				objfrm.CRViewer1.ReportSource = objrpt;
				objfrm.CRViewer1.Show();
				this.Close();
			}
			catch(Exception ex)
			{
				MessageBox.Show (ex.Message);
			}
		}
	}
}
