// Stand-in for System.Data.SqlClient: SQL Server cannot run here, so every connection goes to the
// PostgreSQL database of db/ through Npgsql. The connection string stays in SQL Server form.
using System;
using System.Data;
using Npgsql;

namespace System.Data.SqlClient
{
    // Public, like SqlTransaction: DATurno.Inserta_TurnosDias takes both in a public signature.
    public class SqlConnection : IDisposable
    {
        internal NpgsqlConnection Npgsql;

        public SqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return Npgsql == null ? ConnectionState.Closed : Npgsql.State; }
        }

        /// <summary>
        /// Maps Data Source (host[,port]), Initial Catalog, User ID and Password onto Npgsql's keywords.
        /// </summary>
        internal static string ToNpgsql(string connectionString)
        {
            var sql = new SqlConnectionStringBuilder(connectionString);
            var pg = new NpgsqlConnectionStringBuilder();
            string[] server = sql.DataSource.Split(',');
            pg.Host = server[0].Split('\\')[0];
            if (server.Length > 1) pg.Port = int.Parse(server[1]);
            pg.Database = sql.InitialCatalog;
            pg.Username = sql.UserID;
            pg.Password = sql.Password;
            pg.Timeout = Math.Max(1, Math.Min(sql.ConnectTimeout, 1024));
            return pg.ConnectionString;
        }

        public void Open()
        {
            if (Npgsql == null) Npgsql = new NpgsqlConnection(ToNpgsql(ConnectionString));
            Npgsql.Open();
        }

        public SqlTransaction BeginTransaction()
        {
            return new SqlTransaction(Npgsql.BeginTransaction());
        }

        public void Close()
        {
            if (Npgsql != null) Npgsql.Close();
        }

        public void Dispose()
        {
            if (Npgsql != null) Npgsql.Dispose();
            Npgsql = null;
        }
    }

    public class SqlTransaction
    {
        internal readonly NpgsqlTransaction Npgsql;

        internal SqlTransaction(NpgsqlTransaction transaction)
        {
            Npgsql = transaction;
        }

        public void Commit() { Npgsql.Commit(); }
        public void Rollback() { Npgsql.Rollback(); }
    }
}
