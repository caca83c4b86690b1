// STAND-IN for the Jet OLE DB provider (System.Data.OleDb with Microsoft.Jet.OLEDB.4.0), which is
// Windows-only and which Mono does not implement. It is compiled into IO.Data.dll, where these types
// take the place of System.Data's (warning CS0436), and it hands the work on to SQLite through
// Mono.Data.Sqlite. Only the members IO.Data.cs calls are here; they do what Jet does for that code.
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Only two members, where System.Data's OleDbType has many more.
    /// </summary>
    public enum OleDbType
    {
        Numeric,
        WChar
    }

    /// <summary>
    /// Carries only a message and an inner exception, without the Errors collection that
    /// System.Data's OleDbException exposes.
    /// </summary>
    public class OleDbException : DbException
    {
        public OleDbException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Not disposable here, unlike System.Data's OleDbConnection, so a using block cannot close it.
    /// </summary>
    public class OleDbConnection
    {
        private string connectionstring = "";
        private SqliteConnection connection;

        public OleDbConnection()
        {
        }

        public OleDbConnection(string ConnectionString)
        {
            connectionstring = ConnectionString;
        }

        public string ConnectionString
        {
            get { return connectionstring; }
            set { connectionstring = value; }
        }

        internal bool IsOpen
        {
            get { return connection != null; }
        }

        internal SqliteConnection Sqlite
        {
            get
            {
                if (connection == null)
                    throw new InvalidOperationException("The connection is closed.");
                return connection;
            }
        }

        // the database file is the Data Source, relative to the working directory, as Jet takes it
        public void Open()
        {
            // Only Data Source is read, and any Provider keyword is ignored. Calling Open on an
            // open connection opens a new SQLite connection over the old one, where the real class
            // throws InvalidOperationException.
            Match source = Regex.Match(connectionstring, "Data Source=\"?([^\";]*)\"?", RegexOptions.IgnoreCase);
            SqliteConnection opened = new SqliteConnection("Data Source=" + source.Groups[1].Value + ";FailIfMissing=True");
            try
            {
                opened.Open();
            }
            catch (SqliteException ex)
            {
                throw new OleDbException("Could not find file '" + source.Groups[1].Value + "'.", ex);
            }
            connection = opened;
        }

        public void Close()
        {
            if (connection != null)
                connection.Close();
            connection = null;
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(this);
        }
    }

    public class OleDbParameter
    {
        private object value;

        // bound by position: the name and the type are not needed
        public OleDbParameter(string name, OleDbType dataType)
        {
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }

    public class OleDbParameterCollection
    {
        private List<OleDbParameter> parameters = new List<OleDbParameter>();

        public int Count
        {
            get { return parameters.Count; }
        }

        internal List<OleDbParameter> List
        {
            get { return parameters; }
        }

        public OleDbParameter Add(OleDbParameter value)
        {
            parameters.Add(value);
            return value;
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter(parameterName, OleDbType.WChar);
            parameter.Value = value;
            return Add(parameter);
        }
    }

    public class OleDbCommand
    {
        private OleDbConnection connection;
        private string commandtext = "";
        private CommandType commandtype = CommandType.Text;
        private OleDbParameterCollection parameters = new OleDbParameterCollection();

        internal OleDbCommand(OleDbConnection Connection)
        {
            connection = Connection;
        }

        internal OleDbConnection Connection
        {
            get { return connection; }
        }

        public string CommandText
        {
            get { return commandtext; }
            set { commandtext = value; }
        }

        /// <summary>
        /// The value is stored but never consulted when the command runs. In the real command,
        /// StoredProcedure and TableDirect change what is executed.
        /// </summary>
        public CommandType CommandType
        {
            get { return commandtype; }
            set { commandtype = value; }
        }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Prepare())
                return Run(command.ExecuteNonQuery);
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = Prepare())
                return Run(command.ExecuteScalar);
        }

        // the results are read whole, so that no statement stays open on the connection
        public OleDbDataReader ExecuteReader()
        {
            using (SqliteCommand command = Prepare())
                return Run(() => Read(command));
        }

        private static OleDbDataReader Read(SqliteCommand command)
        {
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                List<DataTable> results = new List<DataTable>();
                do
                {
                    if (reader.FieldCount > 0)
                        results.Add(Load(reader));
                } while (reader.NextResult());
                return new OleDbDataReader(results, reader.RecordsAffected);
            }
        }

        // SQLite's errors are the provider's
        private static T Run<T>(Func<T> work)
        {
            try
            {
                return work();
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }

        // Jet's numbers are at most Long Integers: SQLite's 64-bit integers come back as int
        private static DataTable Load(SqliteDataReader reader)
        {
            DataTable table = new DataTable();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                Type type = reader.GetFieldType(i);
                table.Columns.Add(reader.GetName(i), type == typeof(long) ? typeof(int) : type);
            }
            while (reader.Read())
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (!reader.IsDBNull(i))
                        row[i] = Convert.ChangeType(reader.GetValue(i), table.Columns[i].DataType);
                }
                table.Rows.Add(row);
            }
            return table;
        }

        // parameters bind by position, to ? and to @name markers whatever their names
        private SqliteCommand Prepare()
        {
            SqliteCommand command = connection.Sqlite.CreateCommand();
            command.CommandText = Translate(commandtext);
            foreach (OleDbParameter parameter in parameters.List)
            {
                SqliteParameter bound = new SqliteParameter();
                bound.Value = parameter.Value ?? DBNull.Value;
                command.Parameters.Add(bound);
            }
            return command;
        }

        // Access's DELETE * FROM t is DELETE FROM t; @name markers outside quotes become ?
        private static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"^\s*DELETE\s+\*\s+FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
            StringBuilder translated = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < sql.Length; i++)
            {
                if (sql[i] == '\'')
                    quoted = !quoted;
                if (!quoted && sql[i] == '@')
                {
                    translated.Append('?');
                    while (i + 1 < sql.Length && (char.IsLetterOrDigit(sql[i + 1]) || sql[i + 1] == '_'))
                        i++;
                    continue;
                }
                translated.Append(sql[i]);
            }
            return translated.ToString();
        }
    }

    /// <summary>
    /// Does not implement IDataReader or IDisposable, unlike System.Data's OleDbDataReader.
    /// </summary>
    public class OleDbDataReader
    {
        private List<DataTable> results;
        private int recordsaffected;
        private int table = 0;
        private int row = -1;

        internal OleDbDataReader(List<DataTable> Results, int RecordsAffected)
        {
            results = Results;
            recordsaffected = RecordsAffected;
        }

        internal List<DataTable> Results
        {
            get { return results; }
        }

        public bool HasRows
        {
            get { return table < results.Count && results[table].Rows.Count > 0; }
        }

        public int FieldCount
        {
            get { return table < results.Count ? results[table].Columns.Count : 0; }
        }

        public int RecordsAffected
        {
            get { return recordsaffected; }
        }

        public bool Read()
        {
            if (table >= results.Count)
                return false;
            row++;
            return row < results[table].Rows.Count;
        }

        public object GetValue(int ordinal)
        {
            return results[table].Rows[row][ordinal];
        }

        public bool NextResult()
        {
            table++;
            row = -1;
            return table < results.Count;
        }

        // null when the statement returned no records, as OLE DB gives it
        public DataTable GetSchemaTable()
        {
            if (table >= results.Count)
                return null;
            // Has only ColumnName and DataType columns, where the real schema table also describes
            // ordinal, size, nullability and more.
            DataTable schema = new DataTable("SchemaTable");
            schema.Columns.Add("ColumnName", typeof(string));
            schema.Columns.Add("DataType", typeof(Type));
            foreach (DataColumn column in results[table].Columns)
                schema.Rows.Add(column.ColumnName, column.DataType);
            return schema;
        }
    }

    public class OleDbDataAdapter
    {
        private OleDbCommand selectcommand;

        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            selectcommand = selectConnection.CreateCommand();
            selectcommand.CommandText = selectCommandText;
        }

        public OleDbCommand SelectCommand
        {
            get { return selectcommand; }
            set { selectcommand = value; }
        }

        // a closed connection is opened for the fill and closed after it
        public int Fill(DataSet dataSet)
        {
            OleDbConnection connection = selectcommand.Connection;
            bool closed = !connection.IsOpen;
            if (closed)
                connection.Open();
            try
            {
                int rows = 0;
                foreach (DataTable result in selectcommand.ExecuteReader().Results)
                {
                    result.TableName = dataSet.Tables.Count == 0 ? "Table" : "Table" + dataSet.Tables.Count;
                    dataSet.Tables.Add(result);
                    rows += result.Rows.Count;
                }
                return rows;
            }
            finally
            {
                if (closed)
                    connection.Close();
            }
        }
    }
}
