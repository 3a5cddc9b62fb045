// Stand-in for the Crystal Reports runtime (a report renderer that no package registry serves).
// It holds only the members that ZalraTo calls. A report keeps the data handed to it, and the
// viewer shows that report as plain text: its text objects, then every table of its data and of
// its subreports, row by row. No .rpt layout is read or drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace CrystalDecisions.CrystalReports.Engine
{
	public class ReportObject
	{
	}

	public class TextObject : ReportObject
	{
		public string Text = "";
	}

	public class Section
	{
		public readonly Dictionary<string, ReportObject> ReportObjects = new Dictionary<string, ReportObject>();

		public Section(params string[] textObjects)
		{
			foreach (string name in textObjects)
				ReportObjects.Add(name, new TextObject());
		}
	}

	public class ReportDocument : Component
	{
		public readonly Dictionary<string, ReportDocument> Subreports = new Dictionary<string, ReportDocument>();
		internal readonly List<Section> Sections = new List<Section>();
		internal DataTable[] Tables = new DataTable[0];

		/// <summary>
		/// Subreports here come only from the names passed in, each as an empty report, whereas the
		/// real ReportDocument takes its subreports from the loaded report file.
		/// </summary>
		public ReportDocument(params string[] subreports)
		{
			foreach (string name in subreports)
				Subreports.Add(name, new ReportDocument());
		}

		protected Section AddSection(params string[] textObjects)
		{
			Section section = new Section(textObjects);
			Sections.Add(section);
			return section;
		}

		/// <summary>
		/// This only keeps the tables for printing as text, while the real method binds the data to
		/// the report's own tables.
		/// </summary>
		public void SetDataSource(DataSet data)
		{
			Tables = data.Tables.Cast<DataTable>().ToArray();
		}

		public void SetDataSource(DataTable table)
		{
			Tables = new DataTable[] { table };
		}

		public ReportDocument OpenSubreport(string name)
		{
			return Subreports[name];
		}

		internal void Render(StringBuilder text)
		{
			foreach (Section section in Sections)
				foreach (KeyValuePair<string, ReportObject> item in section.ReportObjects)
					text.AppendLine(item.Key + ": " + ((TextObject)item.Value).Text);
			foreach (DataTable table in Tables)
			{
				text.AppendLine().AppendLine("[" + table.TableName + "]");
				text.AppendLine(string.Join(" | ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
				foreach (DataRow row in table.Rows)
					text.AppendLine(string.Join(" | ", row.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));
			}
			foreach (KeyValuePair<string, ReportDocument> subreport in Subreports)
			{
				text.AppendLine().AppendLine("Subreport " + subreport.Key);
				subreport.Value.Render(text);
			}
		}
	}

	public class ReportClass : ReportDocument
	{
		public ReportClass(params string[] subreports) : base(subreports)
		{
		}
	}
}

namespace CrystalDecisions.Shared
{
	/// <summary>
	/// Empty here; the real class carries the export format and destination settings.
	/// </summary>
	public class ExportOptions
	{
	}
}

namespace CrystalDecisions.ReportSource
{
	public class RequestContext
	{
	}

	public class CachedReportConstants
	{
		public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(1);
	}

	public interface ICachedReport
	{
		ReportDocument CreateReport();
	}
}

namespace CrystalDecisions.Windows.Forms
{
	public class CrystalReportViewer : System.Windows.Forms.TextBox
	{
		private object reportSource;
		public int ActiveViewIndex;
		public bool DisplayGroupTree;
		public string SelectionFormula;
		public bool ShowGroupTreeButton;
		public bool ShowTextSearchButton;
		public string ViewTimeSelectionFormula;

		public CrystalReportViewer()
		{
			Multiline = true;
			ReadOnly = true;
			ScrollBars = System.Windows.Forms.ScrollBars.Both;
			WordWrap = false;
			Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
		}

		/// <summary>
		/// Takes a ReportDocument, or an ICachedReport whose CreateReport makes the report.
		/// </summary>
		public object ReportSource
		{
			get { return reportSource; }
			set
			{
				ICachedReport cached = value as ICachedReport;
				ReportDocument report = cached != null ? cached.CreateReport() : (ReportDocument)value;
				StringBuilder text = new StringBuilder(report.GetType().Name + Environment.NewLine);
				report.Render(text);
				reportSource = value;
				Text = text.ToString();
			}
		}
	}
}
