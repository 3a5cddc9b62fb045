/*
 * Opens each report screen from the main menu over a small seeded ledger, presses its button and
 * checks the text of the newest viewer. That text starts with the report class name, then its text
 * objects, tables and subreports. Seed dates fall in December 2026, with some rows just outside
 * the chosen day or period, so each test also shows what the report leaves out. The last test sets
 * the viewer directly from each cached report class and needs no database.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalraTo.Reports;

namespace ZalraTo.Tests
{
	public class ReportTests
	{
		[Fact]
		public void DailyBankReportShowsTheDayWithOpeningBalanceBeforeItAndClosingBalanceUpToIt()
		{
			// For 14 December, the opening balance uses only V0 from the day before: 500 − 200 =
			// 300. The closing balance adds V1: 300 + 100 = 400. V2 falls on the 15th, and V9 is
			// on the day but in account 300000, so neither appears.
			using (Ui ui = new Ui("INSERT INTO AccountMaster VALUES ('270000', 'Bank A'), ('300000', 'Capital');" +
				"INSERT INTO Ledger (ACC, Date, R, VR, AmountDebit, AmountCredit) VALUES ('270000', '2026-12-13', 1, 'V0', 500, 200)," +
				"('270000', '2026-12-14', 1, 'V1', 100, 0), ('270000', '2026-12-15', 1, 'V2', 1000, 0), ('300000', '2026-12-14', 2, 'V9', 7, 0)"))
			{
				DailyBankRep form = ui.Open<DailyBankRep>("mnuDailyBank");
				Ui.Find<DateTimePicker>(form, "dateTimePicker1").Value = new DateTime(2026, 12, 14);
				Assert.Null(Ui.Click(form, "cmdDailyrep"));
				string report = Ui.Report();
				Assert.StartsWith("DailyBankReport", report);
				Assert.Contains("| V1 |", report);
				Assert.DoesNotContain("V0", report);
				Assert.DoesNotContain("V9", report);
				Assert.Matches(@"\[element1\]\s+.*\s+300 \| 270000 \| Bank A", report);
				Assert.Matches(@"\[ClosingBalance\]\s+.*\s+400 \| 270000 \| Bank A", report);
				// The date screen disposes of itself once the report is shown.
				Assert.True(form.IsDisposed);
			}
		}

		/// <summary>
		/// Account 510001 has credits of 900 on 14 December 2026 and 50 on 1 January 2027. The
		/// group account is 510000.
		/// </summary>
		const string Revenue = "INSERT INTO AccountMaster VALUES ('510', 'Revenue'), ('510000', 'Revenue Group'), ('510001', 'Cash Sales');" +
			"INSERT INTO Ledger (ACC, Date, AmountDebit, AmountCredit) VALUES ('510001', '2026-12-14', 0, 900), ('510001', '2027-01-01', 0, 50);";

		[Fact]
		public void ProfitAndLossSummarizedShowsEachGroupUnderItsGroupAccount()
		{
			using (Ui ui = new Ui(Revenue))
			{
				PandL form = ui.Open<PandL>("mnuProfitLoss");
				Ui.Find<TextBox>(form, "txtTitle").Text = "P&L 2026";
				Assert.Null(Ui.Click(form, "cmdShow"));
				string report = Ui.Report();
				// The title typed into txtTitle appears as text object Text1 of CRProfitLoss.
				Assert.StartsWith("CRProfitLoss" + Environment.NewLine + "Text1: P&L 2026", report);
				// 950 = 900 + 50, so the summarized report counts both ledger rows whatever their
				// dates. It shows them only under the group, and never names Cash Sales.
				Assert.Contains("510000 | Revenue Group | 0 | 950", report);
				Assert.DoesNotContain("Cash Sales", report);
			}
		}

		[Fact]
		public void ProfitAndLossDetailedShowsGroupsAndAccountsCutToSixCharacters()
		{
			// The extra row posts 950 to 510001001. Cut to six characters, that code becomes
			// 510001.
			using (Ui ui = new Ui(Revenue + "INSERT INTO Ledger (ACC, Date, AmountDebit, AmountCredit) VALUES ('510001001', '2026-12-14', 0, 950);"))
			{
				PandL form = ui.Open<PandL>("mnuProfitLoss");
				Assert.Null(Ui.Click(form, "button1"));
				string report = Ui.Report();
				// button1 uses a fixed title that begins with this text; txtTitle is left
				// untouched here.
				Assert.StartsWith("CRProfitLoss" + Environment.NewLine + "Text1: Profit and Loss Account for the period of ", report);
				// The group total is 900 + 50 + 950 = 1900. The 510001 line appears twice with 950
				// each time: once from 900 + 50 on 510001 itself and once from 510001001.
				Assert.Contains("510000 | Revenue Group | 0 | 1900", report);
				Assert.Equal(2, report.Split('\n').Count(line => line.Trim() == "510001 | Cash Sales | 0 | 950"));
			}
		}

		[Fact]
		public void DailyActivityReportShowsTheDayInItsFiveSubreports()
		{
			using (Ui ui = new Ui("INSERT INTO AccountMaster VALUES ('P1', 'Party'), ('G1', 'Goods');" +
				"INSERT INTO DocketMaster (FD, Date, Party_Code) VALUES ('D1', '2026-12-14', 'P1');" +
				"INSERT INTO Docket (sno, FD, ProdCode, Qty) VALUES (1, 'D1', 'G1', 100);" +
				"INSERT INTO DeleiveryChalanMaster VALUES ('A1', 'D1', '2026-12-14', 'Street');" +
				"INSERT INTO DeleiveryChalan VALUES ('A1', 1, 'first lot', 70);" +
				"INSERT INTO Sales (vnum, Date, sno, DEBIT, CREDIT, Amount) VALUES ('S1', '2026-12-14', 1, 'P1', 'G1', 600), ('S2', '2026-12-13', 1, 'P1', 'G1', 1);" +
				"INSERT INTO Purchase (Date, INV, DebitAccount, CreditAccount, Amount) VALUES ('2026-12-14', 'INV1', 'G1', 'P1', 300);" +
				"INSERT INTO Stock (StockACC, name) VALUES ('I1', 'Ink');" +
				"INSERT INTO IssueSlipMaster VALUES ('IS1', 'RQ1', '2026-12-14');" +
				"INSERT INTO IssueSlip VALUES ('IS1', 'I1', 4);"))
			{
				ParaDaily form = ui.Open<ParaDaily>("mnuDailyActivity");
				Ui.Find<DateTimePicker>(form, "ctrlDate").Value = new DateTime(2026, 12, 14);
				Assert.Null(Ui.Click(form, "cmdShow"));
				string report = Ui.Report();
				// The chosen date prints as day, short month name and year.
				Assert.Contains("txtDateSec1: 14-Dec-2026", report);
				// Each of Daily's five subreports gets its own table, printed under the
				// subreport's name in constructor order.
				Assert.Matches(@"Subreport DelChalan\s+\[ChalanRegister\]\s+.*\s+A1 \| D1 \|", report);
				Assert.Matches(@"Subreport Dockets\s+\[DocketRegister\]\s+.*\s+1 \| D1 \|", report);
				Assert.Matches(@"Subreport Sales\s+\[Sales\]\s+.*\s+S1 \|.*\s+Subreport Purchases\s+\[Purchase\]\s+.*\s+.* \| INV1 \|", report);
				Assert.Matches(@"Subreport IssueRegister\s+\[IssueRegister\]\s+.*\s+IS1 \| RQ1 \|", report);
			}
		}

		/// <summary>
		/// trading1 links purchases account 610 and revenue account 510. Within December 2026,
		/// revenue account 510001 takes the 900 credit but not the 50 from January 2027, and
		/// purchases account 610001 takes the 300 debit.
		/// </summary>
		const string Trading = "INSERT INTO AccountMaster VALUES ('510', 'Revenue'), ('610', 'Purchases');" +
			"INSERT INTO trading1 VALUES (1, 'Gross Profit', '610', '510', '410', 'Y');" +
			"INSERT INTO Ledger (ACC, Date, AmountDebit, AmountCredit) VALUES ('510001', '2026-12-14', 0, 900), ('510001', '2027-01-05', 0, 50), ('610001', '2026-12-01', 300, 0);";

		/// <summary>
		/// Opens the period screen from the given menu item, sets 1–31 December 2026 and returns
		/// the viewer's text. The menu item decides the caption and so which report runs.
		/// </summary>
		static string PeriodReport(Ui ui, string menuItem)
		{
			rptPnLPara form = ui.Open<rptPnLPara>(menuItem);
			Ui.Find<DateTimePicker>(form, "DtpFrom").Value = new DateTime(2026, 12, 1);
			Ui.Find<DateTimePicker>(form, "DtpTo").Value = new DateTime(2026, 12, 31);
			Assert.Null(Ui.Click(form, "btnViewRpt"));
			return Ui.Report();
		}

		[Fact]
		public void TradingAccountRunsUnderTheTradingCaption()
		{
			using (Ui ui = new Ui(Trading))
			{
				string report = PeriodReport(ui, "mnuTrading");
				Assert.StartsWith("CRTrading" + Environment.NewLine + "Text1: SEPARATE TRADING ACCOUNT ", report);
				// The ledger's six-character accounts are reported under their three-character
				// parents 510 and 610. Only the in-period 900 counts.
				Assert.Matches(@"\[trading_view\]\s+.*\s+(.*\s+)?1 \| 510 \| Revenue \| 0 \| 900\s", report);
				Assert.Contains("1 | 610 | Purchases | 300 | 0", report);
				Assert.Matches(@"\[trading1\]\s+.*\s+1 \| Gross Profit \|", report);
			}
		}

		[Fact]
		public void ProfitAndLossForAPeriodRunsUnderAnyOtherCaption()
		{
			using (Ui ui = new Ui(Trading))
			{
				string report = PeriodReport(ui, "mnuProfitLossPeriod");
				// With dates ending 31 December 2026, the heading gives the year end as 30 June
				// 2027.
				Assert.StartsWith("CRPandL" + Environment.NewLine + "txtYear: FOR THE YEAR ENDED 2027-06-30", report);
				// The gross profit row sets 300 of purchases against 900 of revenue, both in the
				// period.
				Assert.Matches(@"\[PandLGProfit\]\s+.*\s+1 \| Gross Profit \| 300 \| 900\s+\[PandLExpenses\]\s+.*\s+(.*\s+)?510 \| Revenue \| 0 \| 900", report);
				Assert.Contains("Subreport GProfit", report);
			}
		}

		[Fact]
		public void CachedReportsHandTheViewerANewReportOfTheirKind()
		{
			Form1 form = new Form1();
			// Each Cached class's CreateReport must give a new report of the class named without
			// the "Cached" prefix. The viewer stub prints that class name first.
			foreach (object cached in new object[] { new CachedBankReport(), new CachedBankReport1(), new CachedBankReportN(), new CachedAllPayable(), new CachedChequePrinting(), new CachedChart_of_Account(), new CachedChart_of_Account1() })
			{
				form.CRViewer1.ReportSource = cached;
				Assert.StartsWith(cached.GetType().Name.Substring("Cached".Length) + Environment.NewLine, form.CRViewer1.Text);
			}
			// The form is never shown, so Ui.Dispose would not find it; it is disposed here
			// instead.
			form.Dispose();
		}
	}
}
