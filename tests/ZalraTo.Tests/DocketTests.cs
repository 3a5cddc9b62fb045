/*
 * Opens FrmDocketStatusNew from the menu for docket D1, seeded with plan, order, delivery, return,
 * sale, issue and inventory rows. Each test presses one of the three buttons and matches fragments
 * of the viewer's text with regular expressions. The viewer prints each table under its name as
 * rows joined by " | ". The last test types a docket number that is not in the seed and checks
 * that every button refuses it.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using Xunit;

namespace ZalraTo.Tests
{
	public class DocketTests
	{
		const string DocketD1 = "INSERT INTO AccountMaster VALUES ('P1', 'Party One'), ('G1', 'Goods');" +
			"INSERT INTO CompanyFirstDetail VALUES ('P1', 'Mall Road', NULL, 'Lahore');" +
			"INSERT INTO DocketMaster VALUES ('D1', '2026-12-01', '2026-11-30', 'Boxes', 'P1', 'R-7');" +
			"INSERT INTO Docket VALUES (1, 'D1', 'G1', 'Boxes 10x10', 100, 100, 'pcs', 1000, 10);" +
			"INSERT INTO Stock VALUES ('I1', 'Ink', 'kg', 'L', '5kg', 'Tin', 'pc'), ('I2', 'Glue', 'kg', 'S', '1kg', 'Can', 'pc'), ('G1', 'Goods', 'pcs', '', '', '', '');" +
			"INSERT INTO Planned VALUES ('D1', 'G1', 100);" +
			"INSERT INTO DeleiveryChalanMaster VALUES ('A1', 'D1', '2026-12-10', 'Street');" +
			"INSERT INTO DeleiveryChalan VALUES ('A1', 1, 'lot', 70);" +
			"INSERT INTO returnVoucher VALUES (1, 5);" +
			"INSERT INTO Sales (vnum, Date, sno, DEBIT, CREDIT, Quantity, Amount) VALUES ('S1', '2026-12-11', 1, 'P1', 'G1', 60, 600);" +
			"INSERT INTO RequisitionSlipMaster VALUES ('RQ1', 'D1');" +
			"INSERT INTO IssueSlipMaster VALUES ('IS1', 'RQ1', '2026-12-02'), ('IS2', 'RQ1', '2026-12-03');" +
			"INSERT INTO IssueSlip VALUES ('IS1', 'I1', 10), ('IS1', 'I2', 2), ('IS2', 'I1', 5);" +
			"INSERT INTO inventory VALUES ('I1', '2026-12-04', 3, 'D1');";

		/// <summary>
		/// Sets the combo box's Text rather than choosing an item, so a number missing from the
		/// list, such as D9, can be entered too.
		/// </summary>
		static FrmDocketStatusNew Open(Ui ui, string docket)
		{
			FrmDocketStatusNew form = ui.Open<FrmDocketStatusNew>("mnuDocketStatus");
			Ui.Find<ComboBox>(form, "cmbDocketNo").Text = docket;
			return form;
		}

		[Fact]
		public void ViewStatusShowsPlanQuantitiesBalancesAndSales()
		{
			using (Ui ui = new Ui(DocketD1))
			{
				FrmDocketStatusNew form = Open(ui, "D1");
				Assert.Null(Ui.Click(form, "cmdEnter"));
				string report = Ui.Find<CrystalReportViewer>(form, "CRViewer").Text;
				// The Planned row comes through unchanged: docket D1, product G1, quantity 100.
				Assert.Matches(@"\[DocketPlan\]\s+.*\s+D1 \| G1 \| 100\s", report);
				// The 35 equals 100 ordered less 70 delivered plus 5 returned, and the 400 equals
				// the 1000 docket amount less the 600 sold. The party column joins the name and
				// address parts and drops the null one.
				Assert.Matches(@"\[DocketStatus\]\s+.*\s+D1 \| .* \| 100 \| 35 \| .* \| Party One Mall Road Lahore \| R-7 \| 400 \|", report);
				// Sale S1 must appear in the docketSales subreport's table, which is printed after
				// the main report's tables.
				Assert.Matches(@"Subreport docketSales\s+\[Table\]\s+.*\s+S1 \|", report);
				Assert.StartsWith("RPTDocketStatus", report);
			}
		}

		[Fact]
		public void ViewIssuesShowsTheGridThenFoldsIssuesAndReceiptsPerItem()
		{
			using (Ui ui = new Ui(DocketD1))
			{
				FrmDocketStatusNew form = Open(ui, "D1");
				// The modal grid shows 4 rows, which matches the three IssueSlip lines plus the
				// one inventory row for D1.
				Assert.Equal("Docket Issues: 4 rows", Ui.Click(form, "cmdIssue"));
				string report = Ui.Find<CrystalReportViewer>(form, "CRViewer").Text;
				// Items are folded per code. I1 totals 10 + 5 = 15 issued with 3 received, and I2
				// totals 2 issued with 0 received. G1 has no issues, so it does not appear. \s*$
				// requires ItemSummary to be the last table printed.
				Assert.Matches(@"\[ItemSummary\]\s+.*\s+I1 \| Ink \| kg \| L 5kg \| Tin \| pc \| 15 \| 3\s+I2 \| Glue \| kg \| S 1kg \| Can \| pc \| 2 \| 0\s*$", report);
				Assert.StartsWith("RPTDocketIssues", report);
			}
		}

		[Fact]
		public void ViewVouchersShowsTheDocketsDeliveryVouchers()
		{
			using (Ui ui = new Ui(DocketD1))
			{
				FrmDocketStatusNew form = Open(ui, "D1");
				Assert.Null(Ui.Click(form, "button1"));
				string report = Ui.Find<CrystalReportViewer>(form, "CRViewer").Text;
				// The voucher row lists delivery A1's 70 pcs against docket D1 and the party's
				// name.
				Assert.Matches(@"\[DocketStatus\]\s+.*\s+1 \| D1 \| .* \| A1 \| .* \| 70 \| pcs \| Party One", report);
				Assert.StartsWith("RPTDocketVouchers", report);
			}
		}

		[Fact]
		public void EachButtonRefusesAnUnknownDocketNumber()
		{
			using (Ui ui = new Ui(DocketD1))
			{
				// D9 is not in the seed, so each button must refuse before it sets any report, and
				// ReportSource stays null.
				FrmDocketStatusNew form = Open(ui, "D9");
				foreach (string button in new[] { "cmdEnter", "cmdIssue", "button1" })
					Assert.Equal("Error: Invalid Docket Number", Ui.Click(form, button));
				Assert.Null(Ui.Find<CrystalReportViewer>(form, "CRViewer").ReportSource);
			}
		}
	}
}
