/*
 * Every menu handler builds a new screen and passes it to ShowChild, so clicking a menu item twice
 * opens two separate windows. The trading and the period profit-and-loss items both open
 * rptPnLPara and differ only in the caption set before it is shown. The two deduction items first
 * ask for a voucher number in a Visual Basic input box. They open frmVoucherDeduction only when
 * that number parses as an integer, and they pass the form type along with it.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace ZalraTo
{
	/// <summary>
	/// The MDI main window; its menu opens each screen as a child.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnuReports;
		private System.Windows.Forms.ToolStripMenuItem mnuDailyBank;
		private System.Windows.Forms.ToolStripMenuItem mnuDailyActivity;
		private System.Windows.Forms.ToolStripMenuItem mnuProfitLoss;
		private System.Windows.Forms.ToolStripMenuItem mnuTrading;
		private System.Windows.Forms.ToolStripMenuItem mnuProfitLossPeriod;
		private System.Windows.Forms.ToolStripMenuItem mnuDocketStatus;
		private System.Windows.Forms.ToolStripMenuItem mnuVouchers;
		private System.Windows.Forms.ToolStripMenuItem mnuDeductions;
		private System.Windows.Forms.ToolStripMenuItem mnuPaymentDeductions;

		public frmMain()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuReports = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDailyBank = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDailyActivity = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuProfitLoss = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTrading = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuProfitLossPeriod = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDocketStatus = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuVouchers = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDeductions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPaymentDeductions = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuReports,
			this.mnuDocketStatus,
			this.mnuVouchers});
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.TabIndex = 0;
			// 
			// mnuReports
			// 
			this.mnuReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuDailyBank,
			this.mnuDailyActivity,
			this.mnuProfitLoss,
			this.mnuTrading,
			this.mnuProfitLossPeriod});
			this.mnuReports.Name = "mnuReports";
			this.mnuReports.Text = "&Reports";
			// 
			// mnuDailyBank
			// 
			this.mnuDailyBank.Name = "mnuDailyBank";
			this.mnuDailyBank.Text = "Daily &Bank Report";
			this.mnuDailyBank.Click += new System.EventHandler(this.mnuDailyBank_Click);
			// 
			// mnuDailyActivity
			// 
			this.mnuDailyActivity.Name = "mnuDailyActivity";
			this.mnuDailyActivity.Text = "Daily &Activity Report";
			this.mnuDailyActivity.Click += new System.EventHandler(this.mnuDailyActivity_Click);
			// 
			// mnuProfitLoss
			// 
			this.mnuProfitLoss.Name = "mnuProfitLoss";
			this.mnuProfitLoss.Text = "&Profit and Loss";
			this.mnuProfitLoss.Click += new System.EventHandler(this.mnuProfitLoss_Click);
			// 
			// mnuTrading
			// 
			this.mnuTrading.Name = "mnuTrading";
			this.mnuTrading.Text = "&Trading Account";
			this.mnuTrading.Click += new System.EventHandler(this.mnuTrading_Click);
			// 
			// mnuProfitLossPeriod
			// 
			this.mnuProfitLossPeriod.Name = "mnuProfitLossPeriod";
			this.mnuProfitLossPeriod.Text = "Profit and Loss for a P&eriod";
			this.mnuProfitLossPeriod.Click += new System.EventHandler(this.mnuProfitLossPeriod_Click);
			// 
			// mnuDocketStatus
			// 
			this.mnuDocketStatus.Name = "mnuDocketStatus";
			this.mnuDocketStatus.Text = "&Docket Status";
			this.mnuDocketStatus.Click += new System.EventHandler(this.mnuDocketStatus_Click);
			// 
			// mnuVouchers
			// 
			this.mnuVouchers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuDeductions,
			this.mnuPaymentDeductions});
			this.mnuVouchers.Name = "mnuVouchers";
			this.mnuVouchers.Text = "&Vouchers";
			// 
			// mnuDeductions
			// 
			this.mnuDeductions.Name = "mnuDeductions";
			this.mnuDeductions.Text = "&Deductions";
			this.mnuDeductions.Click += new System.EventHandler(this.mnuDeductions_Click);
			// 
			// mnuPaymentDeductions
			// 
			this.mnuPaymentDeductions.Name = "mnuPaymentDeductions";
			this.mnuPaymentDeductions.Text = "&Payment Deductions";
			this.mnuPaymentDeductions.Click += new System.EventHandler(this.mnuPaymentDeductions_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1000, 700);
			this.Controls.Add(this.menuStrip1);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "frmMain";
			this.Text = "ZalraTo";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Makes the form an MDI child, so it opens inside this window and is listed in
		/// MdiChildren, where the tests look for it.
		/// </summary>
		private void ShowChild(Form child)
		{
			child.MdiParent = this;
			child.Show();
		}

		private void mnuDailyBank_Click(object sender, System.EventArgs e)
		{
			ShowChild(new DailyBankRep());
		}

		private void mnuDailyActivity_Click(object sender, System.EventArgs e)
		{
			ShowChild(new ParaDaily());
		}

		private void mnuProfitLoss_Click(object sender, System.EventArgs e)
		{
			ShowChild(new PandL());
		}

		private void mnuTrading_Click(object sender, System.EventArgs e)
		{
			// rptPnLPara runs the trading account only under this exact caption.
			rptPnLPara frm = new rptPnLPara();
			frm.Text = "Trading";
			ShowChild(frm);
		}

		/// <summary>
		/// Left with its designer caption, rptPnLPara renders the profit and loss report; the tests
		/// see it as CRPandL.
		/// </summary>
		private void mnuProfitLossPeriod_Click(object sender, System.EventArgs e)
		{
			ShowChild(new rptPnLPara());
		}

		private void mnuDocketStatus_Click(object sender, System.EventArgs e)
		{
			ShowChild(new FrmDocketStatusNew());
		}

		/// <summary>
		/// formType is both the input box title and the form's type argument. The deduction tests
		/// show "Payment" and "Voucher" keeping separate rows.
		/// </summary>
		private void ShowDeductions(string formType)
		{
			int voucherId;
			// Cancelling the box gives an empty string, which fails TryParse, as does text such as
			// "12a", so nothing opens. A value such as "-5" does parse and opens a form.
			if (int.TryParse(Interaction.InputBox("Voucher number", formType), out voucherId))
				ShowChild(new frmVoucherDeduction(voucherId, formType));
		}

		private void mnuDeductions_Click(object sender, System.EventArgs e)
		{
			ShowDeductions("Voucher");
		}

		private void mnuPaymentDeductions_Click(object sender, System.EventArgs e)
		{
			ShowDeductions("Payment");
		}
	}
}
