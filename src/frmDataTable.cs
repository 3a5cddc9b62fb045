/*
 * The caller supplies one DataTable, a title and a key column. The grid binds to a sorted view of
 * that table, and the form neither edits rows nor adds them.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ZalraTo
{
	/// <summary>
	/// Shows a table in a grid, ordered by its key column.
	/// </summary>
	public class frmDataTable : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGridView dataGridView1;

		public frmDataTable(DataTable table, string title, string keyColumn)
		{
			InitializeComponent();
			this.Text = title;
			// An empty row filter keeps every row. CurrentRows leaves out rows already deleted
			// from the table.
			this.dataGridView1.DataSource = new DataView(table, "", keyColumn, DataViewRowState.CurrentRows);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.TabIndex = 0;
			// 
			// frmDataTable
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 466);
			this.Controls.Add(this.dataGridView1);
			this.Name = "frmDataTable";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
