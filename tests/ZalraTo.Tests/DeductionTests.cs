/*
 * Tests frmVoucherDeduction for voucher 42 inside a fresh main window. The Accounts seed holds two
 * type 'A' accounts and one type 'C' account, plus one Deductions row that belongs to voucher 7,
 * not 42. Each test checks the account list, adding and deleting a deduction, and the grid's row
 * counts. Messages returned by Ui.Click are compared word for word, spelling included.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZalraTo.Tests
{
	public class DeductionTests
	{
		const string Accounts = "INSERT INTO AccountMaster (codeNo, Name, type) VALUES ('720', 'Freight', 'A'), ('710', 'Tax', 'A'), ('100', 'Customer', 'C');" +
			"INSERT INTO Deductions (VoucherID, ACC, Amount) VALUES (7, '710', 1);";

		/// <summary>
		/// Builds the form directly instead of going through the menu, which would stop at the
		/// voucher number input box.
		/// </summary>
		static frmVoucherDeduction Open(Ui ui, string formType)
		{
			frmVoucherDeduction form = new frmVoucherDeduction(42, formType);
			form.MdiParent = ui.Main;
			form.Show();
			return form;
		}

		[Fact]
		public void PaymentDeductionIsAddedToTheVoucherAndDeleted()
		{
			using (Ui ui = new Ui(Accounts))
			{
				frmVoucherDeduction form = Open(ui, "Payment");
				ComboBox account = Ui.Find<ComboBox>(form, "cmbACC");
				DataGridView grid = Ui.Find<DataGridView>(form, "deductionGridView");
				// Only type 'A' accounts are listed, ordered by code. That is why 710 comes before
				// 720 even though 720 was inserted first.
				Assert.Equal(new[] { "710", "720" }, account.Items.Cast<string>());
				// Index 1 is 720, so the label must then show its name, Freight.
				account.SelectedIndex = 1;
				Assert.Equal("Freight", Ui.Find<Label>(form, "lblACC").Text);
				Ui.Find<TextBox>(form, "txtAmount").Text = "12.50";
				// Null means Add showed no message box. The cleared account box and the new grid
				// row are the proof that the add worked.
				Assert.Null(Ui.Click(form, "cmdAdd"));
				Assert.Equal("", account.Text);
				Assert.Equal(new object[] { "Freight", 12.50m }, new[] { grid.Rows[0].Cells[1].Value, grid.Rows[0].Cells[2].Value });
				grid.Rows[0].Selected = true;
				// Delete reports its count in a message box. Afterwards the grid is back to the
				// single row it had before the add.
				Assert.Equal("Error Message: DELETED! Total 1 rows deleted", Ui.Click(form, "cmdDelete"));
				Assert.Equal(1, grid.Rows.Count);
			}
		}

		[Fact]
		public void OtherTypesUseDeductionsAndAddRefusesAnEmptyAccount()
		{
			using (Ui ui = new Ui(Accounts))
			{
				frmVoucherDeduction form = Open(ui, "Voucher");
				DataGridView grid = Ui.Find<DataGridView>(form, "deductionGridView");
				// With no account chosen, Add refuses with this message and leaves the grid at one
				// row.
				Assert.Equal("Error: Please Select a valid account for this tranasction", Ui.Click(form, "cmdAdd"));
				Assert.Equal(1, grid.Rows.Count);
				Ui.Find<ComboBox>(form, "cmbACC").SelectedIndex = 0;
				Ui.Find<TextBox>(form, "txtAmount").Text = "3";
				Assert.Null(Ui.Click(form, "cmdAdd"));
				Assert.Equal(2, grid.Rows.Count);
				Assert.Equal("Tax", grid.Rows[0].Cells[1].Value);
				// A "Payment" form for the same voucher still shows one row, so the "Voucher"
				// deduction just added does not appear there.
				Assert.Equal(1, Ui.Find<DataGridView>(Open(ui, "Payment"), "deductionGridView").Rows.Count);
			}
		}

		[Fact]
		public void FormOpensWithoutAVoucherAndWhenTheAccountsCannotBeRead()
		{
			using (Ui ui = new Ui(Accounts))
			{
				frmVoucherDeduction form = null;
				// The parameterless constructor must fill the account list without showing any
				// message.
				Assert.Null(Ui.Said(() => form = new frmVoucherDeduction()));
				Assert.Equal(2, Ui.Find<ComboBox>(form, "cmbACC").Items.Count);
				form.Dispose();
				// Closing the shared connection makes the account query fail. The form must report
				// that and still open with an empty list. The finally block reopens the connection
				// because the later tests share it.
				FrontClass.dbConnection.Close();
				try
				{
					Assert.NotNull(Ui.Said(() => form = Open(ui, "Voucher")));
					Assert.Empty(Ui.Find<ComboBox>(form, "cmbACC").Items);
				}
				finally
				{
					FrontClass.dbConnection.Open();
				}
			}
		}
	}
}
