/*
 * Declares the report classes that the screens load. A constructor passes any subreport names to
 * the base class and calls AddSection to make a section holding named text objects for a caller to
 * fill in. Classes with empty bodies have neither. A public Section field gives callers direct
 * access to those text objects, so each name here must match the name a caller looks up; the tests
 * read them back, as in "Text1: P&L 2026" or "txtYear: ...".
 */
using System;
using CrystalDecisions.CrystalReports.Engine;

namespace ZalraTo.Reports
{
	/// <summary>
	/// The reports, each with the sections, text objects and subreports that its callers name.
	/// </summary>
	public class DailyBankReport : ReportClass
	{
	}

	public class CRProfitLoss : ReportClass
	{
		public readonly Section Section2;

		public CRProfitLoss()
		{
			Section2 = AddSection("Text1");
		}
	}

	public class Daily : ReportClass
	{
		public readonly Section Section1;

		public Daily() : base("DelChalan", "Dockets", "Sales", "Purchases", "IssueRegister")
		{
			Section1 = AddSection("txtDateSec1");
		}
	}

	public class CRTrading : ReportClass
	{
		public readonly Section Section2;

		public CRTrading()
		{
			Section2 = AddSection("Text1");
		}
	}

	public class CRPandL : ReportClass
	{
		public readonly Section Section2;

		public CRPandL() : base("GProfit")
		{
			Section2 = AddSection("txtYear");
		}
	}

	public class RPTDocketStatus : ReportClass
	{
		public RPTDocketStatus() : base("docketSales")
		{
		}
	}

	public class RPTDocketIssues : ReportClass
	{
	}

	public class RPTDocketVouchers : ReportClass
	{
	}

	public class BankReport : ReportClass
	{
	}

	public class BankReport1 : ReportClass
	{
	}

	public class BankReportN : ReportClass
	{
	}

	public class AllPayable : ReportClass
	{
	}

	public class ChequePrinting : ReportClass
	{
	}

	public class Chart_of_Account : ReportClass
	{
	}

	public class Chart_of_Account1 : ReportClass
	{
	}
}
