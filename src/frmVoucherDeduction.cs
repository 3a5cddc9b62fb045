/*
 * Lists, adds and deletes deduction rows for one voucher. When deductionType is "Payment" every
 * query uses the PaymentDeductions table; any other value, including null, uses deductions. All
 * commands run on FrontClass.dbConnection. The account combo is filled once at construction.
 * Picking an account looks up its name through the shared oCmd and NewoReader, and each add or
 * delete reloads the grid through UpdateDataGrid.
 */
#region

using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace ZalraTo
{
    public class frmVoucherDeduction : Form
    {
        /// <summary>
        /// Shared by FillControls and the account-name lookup. UpdateDataGrid replaces it with a
        /// fresh command, and later lookups run on that one.
        /// </summary>
        private OleDbCommand oCmd;
        private ComboBox cmbACC;

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

        private TextBox txtAmount;
        private Button cmdDelete;

        #region Windows Form Designer generated code

        private Button cmdAdd;
        private Label lblACC;
        private int voucherId;
        /// <summary>
        /// Shared reader for oCmd queries. Each user closes it after reading so the next query can
        /// run.
        /// </summary>
        private OleDbDataReader NewoReader;
        private DataGridView deductionGridView;
        /// <summary>
        /// Chooses the deduction table; compared only against "Payment".
        /// </summary>
        private string deductionType;

        #endregion


        public frmVoucherDeduction(int VoucherID, string formType)
        {
            deductionType = formType;
            oCmd = new OleDbCommand();
            InitializeComponent();
            FillControls();
            // voucherId must be set before UpdateDataGrid, which filters the grid rows by this
            // voucher id.
            voucherId = VoucherID;
            UpdateDataGrid();
        }

        /// <summary>
        /// Leaves voucherId at 0 and deductionType null, and loads no grid rows.
        /// </summary>
        public frmVoucherDeduction()
        {
            oCmd = new OleDbCommand();
            InitializeComponent();
            FillControls();
        }

        private void FillControls()
        {
            // The query excludes type 'C' accounts. Grouping lists each codeNo once, in code
            // order.
            var S = "SELECT codeNo from AccountMaster where  type <> 'C' group by codeNo order by codeNo";
            try
            {
                oCmd.Connection = FrontClass.dbConnection;
                oCmd.CommandText = S;
                NewoReader = oCmd.ExecuteReader();
                while (NewoReader.Read())
                    cmbACC.Items.Add(NewoReader.GetString(0));
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
            finally
            {
                // Runs on success and on error, so the shared reader is closed before oCmd runs
                // another query. It is null if the query itself failed.
                if (NewoReader != null)
                    NewoReader.Close();
            }
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbACC = new System.Windows.Forms.ComboBox();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.lblACC = new System.Windows.Forms.Label();
            this.deductionGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.deductionGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbACC
            // 
            this.cmbACC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbACC.FormattingEnabled = true;
            this.cmbACC.Location = new System.Drawing.Point(12, 204);
            this.cmbACC.Name = "cmbACC";
            this.cmbACC.Size = new System.Drawing.Size(131, 21);
            this.cmbACC.TabIndex = 1;
            this.cmbACC.SelectedIndexChanged += new System.EventHandler(this.cmbACC_SelectedIndexChanged);
            // 
            // txtAmount
            // 
            this.txtAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAmount.Location = new System.Drawing.Point(235, 204);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(100, 20);
            this.txtAmount.TabIndex = 2;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDelete.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdDelete.Location = new System.Drawing.Point(186, 231);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(69, 23);
            this.cmdDelete.TabIndex = 29025;
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.UseVisualStyleBackColor = false;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAdd.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdAdd.Location = new System.Drawing.Point(261, 231);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(74, 23);
            this.cmdAdd.TabIndex = 29026;
            this.cmdAdd.Text = "Add";
            this.cmdAdd.UseVisualStyleBackColor = false;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // lblACC
            // 
            this.lblACC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblACC.Location = new System.Drawing.Point(13, 236);
            this.lblACC.Name = "lblACC";
            this.lblACC.Size = new System.Drawing.Size(167, 22);
            this.lblACC.TabIndex = 29027;
            this.lblACC.Text = "label1";
            // 
            // deductionGridView
            // 
            this.deductionGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deductionGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.deductionGridView.Location = new System.Drawing.Point(12, 12);
            this.deductionGridView.Name = "deductionGridView";
            this.deductionGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.deductionGridView.Size = new System.Drawing.Size(323, 186);
            this.deductionGridView.TabIndex = 29028;
            // 
            // frmVoucherDeduction
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(347, 268);
            this.Controls.Add(this.deductionGridView);
            this.Controls.Add(this.lblACC);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.cmbACC);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVoucherDeduction";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Deductions";
            this.Load += new System.EventHandler(this.frmVoucherDeduction_Load);
            ((System.ComponentModel.ISupportInitialize)(this.deductionGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void frmVoucherDeduction_Load(object sender, EventArgs e)
        {
        }

        private void cmbACC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!cmbACC.Focused)
                {
                    cmbACC.Text = cmbACC.Text;
                }
                // isnull turns a null Name into a single space. An unknown code returns no row, so
                // the label is set to an empty string.
                var S = "SELECT isnull(Name,' ') from AccountMaster where  codeNo = ?";
                oCmd.CommandText = S;
                oCmd.Parameters.Clear();
                oCmd.Parameters.AddWithValue("?", Convert.ToString(cmbACC.SelectedItem));
                NewoReader = oCmd.ExecuteReader();
                var accountName = "";

                // Only the first row is read; the loop exits after it.
                while (NewoReader.Read())
                {
                    accountName = NewoReader.GetString(0);
                    break;
                }
                NewoReader.Close();
                lblACC.Text = accountName;
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
                NewoReader.Close();
            }
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Only an empty account is rejected here. The amount text goes to the insert as
            // entered.
            if (cmbACC.Text == "")
            {
                MessageBox.Show("Please Select a valid account for this tranasction", "Error");
                return;
            }
            try
            {
                var oStrInsert = "";
                if (deductionType == "Payment") oStrInsert = "insert into PaymentDeductions (VoucherID,ACC,Amount) values(?, ?, ?)";
                else oStrInsert = "insert into deductions (VoucherID,ACC,Amount) values(?, ?, ?)";

                int recordAffected;
                using (var insertCmd = new OleDbCommand(oStrInsert, FrontClass.dbConnection))
                {
                    // OleDb parameters are matched by position, so these three calls must stay in
                    // the order VoucherID, ACC, Amount.
                    insertCmd.Parameters.AddWithValue("?", voucherId.ToString());
                    insertCmd.Parameters.AddWithValue("?", cmbACC.Text);
                    insertCmd.Parameters.AddWithValue("?", txtAmount.Text);
                    recordAffected = insertCmd.ExecuteNonQuery();
                }

                // On a failed insert the method returns before ClearAllChildControls, so the
                // entered account and amount stay in place for another try.
                if (recordAffected < 1)
                {
                    MessageBox.Show("Error ! While Performing Entry", "Error Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Stop);
                    return;
                }
                UpdateDataGrid();
                ClearAllChildControls();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        private void ClearAllChildControls()
        {
            txtAmount.Text = "";
            cmbACC.Text = "";
        }

        private void UpdateDataGrid()
        {
            // A new command each call. It also becomes the shared oCmd used by later account
            // lookups.
            oCmd = new OleDbCommand();
            oCmd.Connection = FrontClass.dbConnection;

            var ds = new DataSet();

            if (deductionType == "Payment")
                oCmd.CommandText =
                    "Select PaymentDeductions.ID,AccountMaster.Name,PaymentDeductions.Amount  from PaymentDeductions inner join AccountMaster  on PaymentDeductions.ACC=AccountMaster.CodeNo  where VoucherID='" +
                    voucherId.ToString() + "'";
            else
                oCmd.CommandText =
                    "Select Deductions.ID,AccountMaster.Name,Deductions.Amount  from Deductions inner join AccountMaster  on Deductions.ACC=AccountMaster.CodeNo  where VoucherID='" +
                    voucherId.ToString() + "'";

            var da = new OleDbDataAdapter(oCmd);
            da.Fill(ds);
            // The column order ID, Name, Amount puts the ID in cell 0, which cmdDelete_Click
            // reads.
            deductionGridView.DataSource = ds.Tables[0];
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            var deductionId = "0";
            var count = 0;
            var deleted = 0;
            // With only the blank new-entry row left (Rows.Count of 1), nothing is deleted.
            // Otherwise each selected row is deleted in its own command. An error on one row is
            // shown and the loop moves on to the next row.
            while (count < deductionGridView.SelectedRows.Count && deductionGridView.Rows.Count > 1)
            {
                // The blank new-entry row has no ID and is skipped.
                if (deductionGridView.SelectedRows[count].IsNewRow)
                {
                    count += 1;
                    continue;
                }
                deductionId = deductionGridView.SelectedRows[count].Cells[0].Value.ToString();

                try
                {
                    var S = "";
                    if (deductionType == "Payment")
                        S = "delete from PaymentDeductions  where ID=?";
                    else
                        S = "delete from deductions  where ID=?";
                    using (var deleteCmd = new OleDbCommand(S, FrontClass.dbConnection))
                    {
                        deleteCmd.Parameters.AddWithValue("?", deductionId);
                        // Adds up the rows the database reports as removed. For example, two
                        // selected rows that both delete give a total of 2.
                        deleted += deleteCmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message);
                }

                count += 1;
            }
            // Shown even when the total is 0. The grid is then reloaded to drop the deleted rows.
            MessageBox.Show("DELETED! Total " + deleted.ToString() + " rows deleted", "Error Message",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            UpdateDataGrid();
        }
    }
}
