// A stand-in for SQL Server and its client (System.Data.SqlClient), which the pharmacy program's
// multi-workstation edition uses (014 PS_DB.cs, CP_DB; the CP_*/HC_* DALs of 013). There is no SQL
// Server here: this file is compiled as source into the program (stubs/SqlClient/SqlClient.props,
// with the Jet stand-in whose engine it shares, stubs/OleDb), in namespace System.Data.SqlClient,
// where its types take the place of the framework's. It has only the types and members the code calls.
//
// The connection string's Data Source must be this machine ((local), ., localhost, 127.0.0.1 or its
// name, with or without \instance); its Initial Catalog names the SQLite file the data lives in.
// User ID and Password are not checked. The DALs' T-SQL stays as written: JetSql.cs (tsql) rewrites
// only what SQLite does not do the same way, and parameters are bound by name, as SQL Server does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using System.IO;

namespace System.Data.SqlClient
{
    public sealed class SqlException : DbException
    {
        internal SqlException(string message, Exception inner) : base(message, inner) { }
    }

    public sealed class SqlConnection : DbConnection
    {
        private string connectionString = "";
        internal readonly OleDbConnection Inner = new OleDbConnection { TSql = true };

        public SqlConnection() { }

        public SqlConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? ""; }
        }

        public override string Database { get { return JetEngine.Setting(connectionString, "Initial Catalog") ?? ""; } }

        public override string DataSource { get { return JetEngine.Setting(connectionString, "Data Source") ?? ""; } }

        /// <summary>
        /// Fixed here, whereas SqlClient reports the version of the server it actually reached.
        /// </summary>
        public override string ServerVersion { get { return "09.00.0000"; } }

        public override ConnectionState State { get { return Inner.State; } }

        public override void Open()
        {
            // Unlike SqlClient, which connects over the network, this refuses any server but this
            // machine, and the Initial Catalog read next is taken as a file path rather than a
            // database name on a server.
            string server = (DataSource.Split('\\')[0]).Trim();
            if (!(server == "(local)" || server == "." || server == "localhost" || server == "127.0.0.1" ||
                  string.Equals(server, Environment.MachineName, StringComparison.OrdinalIgnoreCase)))
                throw new SqlException("A network-related or instance-specific error occurred while establishing a connection to SQL Server. The server was not found or was not accessible.", null);
            string file = Database;
            if (!File.Exists(file))
                throw new SqlException("Cannot open database \"" + file + "\" requested by the login. The login failed.", null);
            Inner.ConnectionString = "Data Source=\"" + file + "\"";
            try { Inner.Open(); }
            catch (OleDbException e) { throw new SqlException(e.Message, e); }
        }

        public override void Close() { Inner.Close(); }

        /// <summary>
        /// SqlClient switches to the named database on the same server; this stub always throws.
        /// </summary>
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException("The SQL Server stand-in opens one database."); }

        public new SqlTransaction BeginTransaction() { return new SqlTransaction(this); }

        /// <summary>
        /// The requested isolation level is ignored, and IsolationLevel below always reports
        /// ReadCommitted, where SqlClient begins and reports the level asked for.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return BeginTransaction(); }

        protected override DbCommand CreateDbCommand() { return new SqlCommand(null, this); }
    }

    public sealed class SqlTransaction : DbTransaction
    {
        private readonly SqlConnection connection;
        internal readonly OleDbTransaction Inner;

        internal SqlTransaction(SqlConnection connection)
        {
            this.connection = connection;
            Inner = connection.Inner.BeginTransaction();
        }

        public new SqlConnection Connection { get { return connection; } }

        protected override DbConnection DbConnection { get { return connection; } }

        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }

        public override void Commit() { Inner.Commit(); }

        public override void Rollback() { Inner.Rollback(); }
    }

    public sealed class SqlParameter : DbParameter
    {
        private SqlDbType sqlDbType = SqlDbType.Variant;
        private string name = "";

        public SqlParameter() { }

        public SqlParameter(string parameterName, SqlDbType dbType) { name = parameterName; sqlDbType = dbType; }

        public SqlParameter(string parameterName, SqlDbType dbType, int size) : this(parameterName, dbType) { Size = size; }

        public SqlParameter(string parameterName, object value) { name = parameterName; Value = value; }

        public SqlDbType SqlDbType { get { return sqlDbType; } set { sqlDbType = value; } }

        /// <summary>
        /// DbType always reads as Object and setting it does nothing; in SqlClient, setting DbType
        /// also sets SqlDbType.
        /// </summary>
        public override DbType DbType { get { return DbType.Object; } set { } }

        public override void ResetDbType() { sqlDbType = SqlDbType.Variant; }

        public override ParameterDirection Direction { get; set; }

        public override bool IsNullable { get; set; }

        public override string ParameterName { get { return name; } set { name = value ?? ""; } }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; }

        public override object Value { get; set; }

        // The same parameter for the engine, with the OleDb type that stores the value as SQL Server keeps it.
        internal OleDbParameter ToOleDb()
        {
            var p = new OleDbParameter(name, Value) { Size = Size };
            switch (sqlDbType)
            {
                case SqlDbType.Char: case SqlDbType.NChar: case SqlDbType.VarChar: case SqlDbType.NVarChar: case SqlDbType.Text: case SqlDbType.NText:
                    p.OleDbType = OleDbType.VarWChar; break;
                case SqlDbType.Int: p.OleDbType = OleDbType.Integer; break;
                case SqlDbType.SmallInt: p.OleDbType = OleDbType.SmallInt; break;
                case SqlDbType.TinyInt: p.OleDbType = OleDbType.UnsignedTinyInt; break;
                case SqlDbType.BigInt: p.OleDbType = OleDbType.BigInt; break;
                case SqlDbType.Bit: p.OleDbType = OleDbType.Boolean; break;
                case SqlDbType.Float: p.OleDbType = OleDbType.Double; break;
                case SqlDbType.Real: p.OleDbType = OleDbType.Single; break;
                case SqlDbType.Decimal: case SqlDbType.Money: case SqlDbType.SmallMoney: p.OleDbType = OleDbType.Decimal; break;
                case SqlDbType.DateTime: case SqlDbType.SmallDateTime: case SqlDbType.Date: p.OleDbType = OleDbType.DBTimeStamp; break;
            }
            return p;
        }
    }

    public sealed class SqlParameterCollection : DbParameterCollection
    {
        private readonly List<SqlParameter> items = new List<SqlParameter>();

        internal SqlParameterCollection() { }

        public SqlParameter Add(SqlParameter value) { items.Add(value); return value; }

        public override int Add(object value) { items.Add((SqlParameter)value); return items.Count - 1; }

        public override void AddRange(Array values) { foreach (object v in values) Add(v); }

        public void AddRange(SqlParameter[] values) { AddRange((Array)values); }

        public override void Clear() { items.Clear(); }

        public override int Count { get { return items.Count; } }

        public override object SyncRoot { get { return ((ICollection)items).SyncRoot; } }

        public override bool Contains(object value) { return value is SqlParameter && items.Contains((SqlParameter)value); }

        public override bool Contains(string value) { return IndexOf(value) >= 0; }

        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }

        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        public override int IndexOf(object value) { return value is SqlParameter ? items.IndexOf((SqlParameter)value) : -1; }

        public override int IndexOf(string parameterName) { return items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }

        public override void Insert(int index, object value) { items.Insert(index, (SqlParameter)value); }

        public override void Remove(object value) { items.Remove((SqlParameter)value); }

        public override void RemoveAt(int index) { items.RemoveAt(index); }

        public override void RemoveAt(string parameterName) { RemoveAt(IndexOf(parameterName)); }

        protected override DbParameter GetParameter(int index) { return items[index]; }

        /// <summary>
        /// An unknown name gives index -1 here, so List throws ArgumentOutOfRangeException, where
        /// SqlClient throws IndexOutOfRangeException naming the parameter.
        /// </summary>
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }

        protected override void SetParameter(int index, DbParameter value) { items[index] = (SqlParameter)value; }

        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (SqlParameter)value; }
    }

    public sealed class SqlCommand : DbCommand
    {
        private readonly SqlParameterCollection parameters = new SqlParameterCollection();

        public SqlCommand() { }

        public SqlCommand(string cmdText, SqlConnection connection) { CommandText = cmdText; Connection = connection; }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public new SqlConnection Connection { get; set; }

        public new SqlTransaction Transaction { get; set; }

        public new SqlParameterCollection Parameters { get { return parameters; } }

        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (SqlConnection)value; } }

        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        protected override DbTransaction DbTransaction { get { return Transaction; } set { Transaction = (SqlTransaction)value; } }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        /// <summary>
        /// Does nothing, where SqlClient tries to stop the running command.
        /// </summary>
        public override void Cancel() { }

        /// <summary>
        /// Does nothing, where SqlClient prepares the statement on the server.
        /// </summary>
        public override void Prepare() { }

        protected override DbParameter CreateDbParameter() { return new SqlParameter(); }

        /// <summary>
        /// CommandTimeout is never passed on, so it has no effect here, where SqlClient defaults to
        /// 30 seconds and stops a command that runs longer.
        /// </summary>
        private OleDbCommand Engine()
        {
            // Stored procedures, which SqlClient runs on the server, always fail here with the
            // message SQL Server gives for one it cannot find.
            if (CommandType == CommandType.StoredProcedure)
                throw new SqlException("Could not find stored procedure '" + CommandText + "'.", null);
            var c = new OleDbCommand(CommandText, Connection == null ? null : Connection.Inner);
            if (Transaction != null) c.Transaction = Transaction.Inner;
            foreach (SqlParameter p in parameters) c.Parameters.Add(p.ToOleDb());
            return c;
        }

        public override int ExecuteNonQuery()
        {
            try { return Engine().ExecuteNonQuery(); }
            catch (OleDbException e) { throw new SqlException(e.Message, e); }
        }

        public override object ExecuteScalar()
        {
            try { return Engine().ExecuteScalar(); }
            catch (OleDbException e) { throw new SqlException(e.Message, e); }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            try { return Engine().ExecuteReader(behavior); }
            catch (OleDbException e) { throw new SqlException(e.Message, e); }
        }
    }

    public sealed class SqlDataAdapter : DbDataAdapter, IDbDataAdapter
    {
        private SqlCommand selectCommand, insertCommand, updateCommand, deleteCommand;

        public SqlDataAdapter(SqlCommand selectCommand) { this.selectCommand = selectCommand; }

        public new SqlCommand SelectCommand { get { return selectCommand; } set { selectCommand = value; } }

        IDbCommand IDbDataAdapter.SelectCommand { get { return selectCommand; } set { selectCommand = (SqlCommand)value; } }

        IDbCommand IDbDataAdapter.InsertCommand { get { return insertCommand; } set { insertCommand = (SqlCommand)value; } }

        IDbCommand IDbDataAdapter.UpdateCommand { get { return updateCommand; } set { updateCommand = (SqlCommand)value; } }

        IDbCommand IDbDataAdapter.DeleteCommand { get { return deleteCommand; } set { deleteCommand = (SqlCommand)value; } }
    }
}
