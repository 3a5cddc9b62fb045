// Stand-in for System.Data.OleDb, which Mono does not implement, compiled into the program so
// that these classes take the place of Mono's (warning CS0436). Each command goes on to
// PostgreSQL through Npgsql; each "?" of the SQL is bound, in order, to the parameter added for
// it, sent untyped so that the server infers its type from where it stands, as the OLE DB
// provider takes text for a date or a number.
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal readonly NpgsqlConnection connection;

		public OleDbConnection(string connectionString)
		{
			connection = new NpgsqlConnection(connectionString);
		}

		public void Open()
		{
			connection.Open();
		}

		public void Close()
		{
			connection.Close();
		}
	}

	public class OleDbParameterCollection
	{
		internal readonly List<object> values = new List<object>();

		public void AddWithValue(string name, object value)
		{
			values.Add(value);
		}

		public void Clear()
		{
			values.Clear();
		}
	}

	public class OleDbCommand : IDisposable
	{
		public OleDbConnection Connection;
		public string CommandText;
		public readonly OleDbParameterCollection Parameters = new OleDbParameterCollection();

		public OleDbCommand()
		{
		}

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		internal NpgsqlCommand ToNpgsql()
		{
			NpgsqlCommand command = new NpgsqlCommand("", Connection.connection);
			StringBuilder sql = new StringBuilder();
			bool quoted = false;
			foreach (char c in CommandText)
			{
				if (c == '\'')
					quoted = !quoted;
				if (c != '?' || quoted)
				{
					sql.Append(c);
					continue;
				}
				string name = "p" + command.Parameters.Count;
				object value = Parameters.values[command.Parameters.Count];
				command.Parameters.Add(new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = value == null || value is DBNull ? (object)DBNull.Value : Convert.ToString(value, CultureInfo.InvariantCulture) });
				sql.Append('@').Append(name);
			}
			command.CommandText = sql.ToString();
			return command;
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(ToNpgsql().ExecuteReader());
		}

		public int ExecuteNonQuery()
		{
			using (NpgsqlCommand command = ToNpgsql())
				return command.ExecuteNonQuery();
		}

		public void Dispose()
		{
		}
	}

	public class OleDbDataReader
	{
		private readonly NpgsqlDataReader reader;

		internal OleDbDataReader(NpgsqlDataReader reader)
		{
			this.reader = reader;
		}

		public bool Read()
		{
			return reader.Read();
		}

		public string GetString(int ordinal)
		{
			return reader.GetString(ordinal);
		}

		public void Close()
		{
			reader.Close();
		}
	}

	public class OleDbDataAdapter
	{
		public readonly OleDbCommand SelectCommand;

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			SelectCommand = selectCommand;
		}

		public OleDbDataAdapter(string selectCommandText, OleDbConnection connection) : this(new OleDbCommand(selectCommandText, connection))
		{
		}

		public int Fill(DataSet dataSet)
		{
			return Fill(dataSet, "Table");
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			using (NpgsqlCommand command = SelectCommand.ToNpgsql())
				return new NpgsqlDataAdapter(command).Fill(dataSet, srcTable);
		}
	}
}
