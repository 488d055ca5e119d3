// Stand-in for System.Data.SqlClient (see SqlConnection.cs). A stored procedure call becomes
// SELECT * FROM name(param => value, ...): a parameter whose Value is null is left out, so the
// function's default applies, as SqlClient leaves it unsent; output parameters are read back from
// the function's OUT columns. Values go as untyped literals, so PostgreSQL converts them to the
// declared type, as SQL Server converts implicitly.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.SqlClient
{
    internal class SqlCommand
    {
        public SqlCommand(string cmdText, SqlConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
            Parameters = new SqlParameterCollection();
            CommandType = CommandType.Text;
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public SqlConnection Connection { get; set; }
        public SqlTransaction Transaction { get; set; }
        public SqlParameterCollection Parameters { get; private set; }

        private static bool IsOutput(SqlParameter p)
        {
            return p.Direction == ParameterDirection.Output || p.Direction == ParameterDirection.InputOutput;
        }

        private static NpgsqlParameter ToNpgsql(string name, object value)
        {
            if (value is byte[]) return new NpgsqlParameter(name, NpgsqlDbType.Bytea) { Value = value };
            var p = new NpgsqlParameter(name, NpgsqlDbType.Unknown);
            if (value == DBNull.Value) p.Value = DBNull.Value;
            else if (value is DateTime) p.Value = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture);
            else if (value is bool) p.Value = (bool)value ? "true" : "false";
            else if (value is Enum) p.Value = Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
            else p.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
            return p;
        }

        internal NpgsqlCommand ToNpgsql()
        {
            var cmd = new NpgsqlCommand { Connection = Connection.Npgsql };
            if (Transaction != null) cmd.Transaction = Transaction.Npgsql;
            if (CommandType == CommandType.StoredProcedure)
            {
                var args = new List<string>();
                foreach (SqlParameter p in Parameters.Where(p => !IsOutput(p) && p.Value != null))
                {
                    string name = "p" + cmd.Parameters.Count;
                    args.Add(p.ParameterName.TrimStart('@') + " => @" + name);
                    cmd.Parameters.Add(ToNpgsql(name, p.Value));
                }
                cmd.CommandText = "SELECT * FROM " + CommandText + "(" + string.Join(", ", args) + ")";
            }
            else
            {
                // The one T-SQL form the code sends that PostgreSQL lacks: DELETE without FROM.
                cmd.CommandText = Regex.Replace(CommandText, @"^\s*DELETE\s+(?!FROM\b)", "DELETE FROM ", RegexOptions.IgnoreCase);
                foreach (SqlParameter p in Parameters.Where(p => p.Value != null))
                    cmd.Parameters.Add(ToNpgsql(p.ParameterName.TrimStart('@'), p.Value));
            }
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            using (NpgsqlCommand cmd = ToNpgsql())
            {
                if (!Parameters.Any(IsOutput)) return cmd.ExecuteNonQuery();
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        foreach (SqlParameter p in Parameters.Where(IsOutput))
                            p.Value = reader[p.ParameterName.TrimStart('@')];
                }
                // Returns 1 whatever the function did, unlike SqlClient, whose ExecuteNonQuery
                // returns the number of rows affected.
                return 1;
            }
        }

        public SqlDataReader ExecuteReader()
        {
            return new SqlDataReader(ToNpgsql().ExecuteReader());
        }

        public object ExecuteScalar()
        {
            using (NpgsqlCommand cmd = ToNpgsql())
                return cmd.ExecuteScalar();
        }
    }

    /// <summary>
    /// Offers only Read and a by-name indexer, with no Close, Dispose or typed getters, unlike
    /// SqlClient's SqlDataReader.
    /// </summary>
    internal class SqlDataReader
    {
        private readonly NpgsqlDataReader reader;

        internal SqlDataReader(NpgsqlDataReader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Npgsql finds a column by name whatever its case, as SqlClient does.
        /// </summary>
        public object this[string name] { get { return reader[name]; } }

        public bool Read() { return reader.Read(); }
    }

    internal class SqlDataAdapter
    {
        private readonly SqlCommand command;

        public SqlDataAdapter(SqlCommand selectCommand)
        {
            command = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            using (NpgsqlCommand cmd = command.ToNpgsql())
                return new NpgsqlDataAdapter(cmd).Fill(dataSet);
        }
    }
}
