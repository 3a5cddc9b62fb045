/*
 * Holds one report viewer docked to fill the window. Code outside the form sets the public
 * CRViewer1's ReportSource to show a report.
 */
using System;
using System.Windows.Forms;

namespace ZalraTo
{
	/// <summary>
	/// The report viewer window; the screens hand their report to CRViewer1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		public CrystalDecisions.Windows.Forms.CrystalReportViewer CRViewer1;

		public Form1()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.CRViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.SuspendLayout();
			// 
			// CRViewer1
			// 
			this.CRViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CRViewer1.Name = "CRViewer1";
			this.CRViewer1.TabIndex = 0;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.CRViewer1);
			this.Name = "Form1";
			this.Text = "Report";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
