// A stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb with Microsoft.Jet.OLEDB.4.0 or
// Microsoft.ACE.OLEDB.12.0 on an Access .mdb file), over SQLite through Mono.Data.Sqlite.
//
// Neither Jet nor ACE exists under Mono, and Mono's own System.Data.OleDb does not work, so this
// file (with JetSql.cs and JetEngine.cs beside it) is compiled as source into each program that uses
// OleDb, in namespace System.Data.OleDb, where its types take the place of the framework's (the
// project silences CS0436 for them; stubs/OleDb/JetOleDb.props does both). It has only the types and
// members the program's code calls.
//
// The connection string's Data Source names the database file, an SQLite file under the Access name
// (RHPS_DB\RHPS_DB.mdb ...), whatever the Provider or "Jet OLEDB:Database Password". The program's SQL
// text is Jet SQL and stays as it is: JetSql.cs rewrites only what SQLite does not already do the same
// way, and JetEngine.cs makes values read back as Jet gives them (dates as DateTime, Yes/No as bool,
// Long as Int32, Single as Single ...). What it does and does not do is listed at the top of each file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Types of System.Data.OleDb that run Jet SQL against an SQLite database. An OleDbConnection
    /// gets its SqliteConnection from JetEngine.Open and exposes it through Inner only while open,
    /// so transactions and commands need an open connection. Commands pass themselves to JetEngine
    /// to execute. Results come back as an OleDbDataReader over rows already held in memory. A
    /// parameter belongs to at most one collection at a time, tracked by its Parent field. A reader
    /// opened with CommandBehavior.CloseConnection closes its connection when it is closed.
    /// </summary>
    public enum OleDbType
    {
        Empty = 0, SmallInt = 2, Integer = 3, Single = 4, Double = 5, Currency = 6, Date = 7, BSTR = 8, IDispatch = 9,
        Error = 10, Boolean = 11, Variant = 12, IUnknown = 13, Decimal = 14, TinyInt = 16, UnsignedTinyInt = 17,
        UnsignedSmallInt = 18, UnsignedInt = 19, BigInt = 20, UnsignedBigInt = 21, Filetime = 64, Guid = 72,
        Binary = 128, Char = 129, WChar = 130, Numeric = 131, DBDate = 133, DBTime = 134, DBTimeStamp = 135,
        PropVariant = 138, VarNumeric = 139, VarChar = 200, LongVarChar = 201, VarWChar = 202, LongVarWChar = 203,
        VarBinary = 204, LongVarBinary = 205,
    }

    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
        public static readonly Guid Columns = new Guid("c8b52214-5cf3-11ce-ade5-00aa0044773d");
    }

    [Serializable]
    public sealed class OleDbException : DbException
    {
        /// <summary>
        /// Every exception made here has the fixed HResult E_FAIL (0x80004005) and no Errors
        /// collection, whereas the framework's OleDbException takes its HResult and its list of
        /// OleDbError entries from the provider.
        /// </summary>
        internal OleDbException(string message, Exception inner) : base(message, inner)
        {
            HResult = unchecked((int)0x80004005);
        }
    }

    public sealed class OleDbConnection : DbConnection, ICloneable
    {
        private string connectionString = "";
        private SqliteConnection inner;
        private ConnectionState state = ConnectionState.Closed;

        public OleDbConnection() { }

        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                if (state != ConnectionState.Closed)
                    throw new InvalidOperationException("Not allowed to change the 'ConnectionString' property. The connection's current state is open.");
                connectionString = value ?? "";
            }
        }

        public override string Database { get { return ""; } }

        /// <summary>The database file, as a path on this machine.</summary>
        public override string DataSource { get { return JetEngine.FilePath(connectionString); } }

        public string Provider { get { return JetEngine.Setting(connectionString, "Provider") ?? ""; } }

        /// <summary>
        /// This is a fixed value, returned even while the connection is closed. The framework's
        /// OleDbConnection asks the provider for it and throws InvalidOperationException when the
        /// connection is closed.
        /// </summary>
        public override string ServerVersion { get { return "04.00.0000"; } }

        public override ConnectionState State { get { return state; } }

        /// <summary>Set by the SQL Server stand-in (stubs/SqlClient): T-SQL text, bit as 1/0.</summary>
        internal bool TSql { get; set; }

        internal SqliteConnection Inner
        {
            get
            {
                if (state != ConnectionState.Open)
                    throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
                return inner;
            }
        }

        public override void Open()
        {
            if (state == ConnectionState.Open)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            inner = JetEngine.Open(connectionString, TSql);
            state = ConnectionState.Open;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (inner != null)
            {
                inner.Dispose();
                inner = null;
            }
            if (state != ConnectionState.Closed)
            {
                state = ConnectionState.Closed;
                OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string value)
        {
            throw new NotSupportedException("A Jet database has one database.");
        }

        public new OleDbTransaction BeginTransaction() { return new OleDbTransaction(this, IsolationLevel.ReadCommitted); }

        public new OleDbTransaction BeginTransaction(IsolationLevel isolationLevel) { return new OleDbTransaction(this, isolationLevel); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return BeginTransaction(isolationLevel); }

        public new OleDbCommand CreateCommand() { return new OleDbCommand(null, this); }

        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        /// <summary>The Tables and Columns schemas, as Jet lists them.</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            return JetEngine.Schema(this, schema, restrictions);
        }

        object ICloneable.Clone() { return new OleDbConnection(connectionString); }
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        private OleDbConnection connection;
        private SqliteTransaction inner;
        private readonly IsolationLevel isolationLevel;

        internal OleDbTransaction(OleDbConnection connection, IsolationLevel isolationLevel)
        {
            this.connection = connection;
            this.isolationLevel = isolationLevel;
            // The isolation level is only stored and returned by IsolationLevel. The SQLite
            // transaction begins with its own default, whereas the framework's OleDbTransaction
            // passes the level to the provider.
            inner = connection.Inner.BeginTransaction();
        }

        public new OleDbConnection Connection { get { return connection; } }

        protected override DbConnection DbConnection { get { return connection; } }

        public override IsolationLevel IsolationLevel { get { return isolationLevel; } }

        public override void Commit()
        {
            if (inner == null) throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
            inner.Commit();
            inner = null;
        }

        public override void Rollback()
        {
            if (inner == null) throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
            inner.Rollback();
            inner = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && inner != null)
            {
                try { inner.Rollback(); } catch (SqliteException) { }
                inner = null;
            }
            base.Dispose(disposing);
        }
    }

    public sealed class OleDbParameter : DbParameter, ICloneable
    {
        private string name;
        private string sourceColumn;
        private OleDbType? oleDbType;
        private ParameterDirection direction = ParameterDirection.Input;
        private DataRowVersion sourceVersion = DataRowVersion.Current;
        internal OleDbParameterCollection Parent;

        public OleDbParameter() { }

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public OleDbParameter(string name, OleDbType dataType)
        {
            ParameterName = name;
            OleDbType = dataType;
        }

        public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType)
        {
            Size = size;
        }

        public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn) : this(name, dataType, size)
        {
            SourceColumn = srcColumn;
        }

        /// <summary>The type the value is converted to; from the value when not set.</summary>
        public OleDbType OleDbType
        {
            get { return oleDbType ?? JetValues.InferType(Value); }
            set { oleDbType = value; }
        }

        public override DbType DbType
        {
            get
            {
                switch (OleDbType)
                {
                    case OleDbType.SmallInt: return DbType.Int16;
                    case OleDbType.Integer: return DbType.Int32;
                    case OleDbType.BigInt: return DbType.Int64;
                    case OleDbType.TinyInt: return DbType.SByte;
                    case OleDbType.UnsignedTinyInt: return DbType.Byte;
                    case OleDbType.Single: return DbType.Single;
                    case OleDbType.Double: return DbType.Double;
                    case OleDbType.Currency: return DbType.Currency;
                    case OleDbType.Decimal: case OleDbType.Numeric: case OleDbType.VarNumeric: return DbType.Decimal;
                    case OleDbType.Boolean: return DbType.Boolean;
                    case OleDbType.Date: case OleDbType.DBTimeStamp: case OleDbType.Filetime: return DbType.DateTime;
                    case OleDbType.DBDate: return DbType.Date;
                    case OleDbType.DBTime: return DbType.Time;
                    case OleDbType.Guid: return DbType.Guid;
                    case OleDbType.Binary: case OleDbType.VarBinary: case OleDbType.LongVarBinary: return DbType.Binary;
                    case OleDbType.Char: case OleDbType.VarChar: case OleDbType.LongVarChar: return DbType.AnsiString;
                    case OleDbType.WChar: case OleDbType.VarWChar: case OleDbType.LongVarWChar: case OleDbType.BSTR: return DbType.String;
                    default: return DbType.Object;
                }
            }
            set
            {
                switch (value)
                {
                    case DbType.Int16: OleDbType = OleDbType.SmallInt; break;
                    case DbType.Int32: OleDbType = OleDbType.Integer; break;
                    case DbType.Int64: OleDbType = OleDbType.BigInt; break;
                    case DbType.Byte: OleDbType = OleDbType.UnsignedTinyInt; break;
                    case DbType.SByte: OleDbType = OleDbType.TinyInt; break;
                    case DbType.Single: OleDbType = OleDbType.Single; break;
                    case DbType.Double: OleDbType = OleDbType.Double; break;
                    case DbType.Currency: OleDbType = OleDbType.Currency; break;
                    case DbType.Decimal: OleDbType = OleDbType.Decimal; break;
                    case DbType.Boolean: OleDbType = OleDbType.Boolean; break;
                    case DbType.Date: OleDbType = OleDbType.DBDate; break;
                    case DbType.Time: OleDbType = OleDbType.DBTime; break;
                    case DbType.DateTime: case DbType.DateTime2: OleDbType = OleDbType.DBTimeStamp; break;
                    case DbType.Guid: OleDbType = OleDbType.Guid; break;
                    case DbType.Binary: OleDbType = OleDbType.VarBinary; break;
                    case DbType.AnsiString: case DbType.AnsiStringFixedLength: OleDbType = OleDbType.VarChar; break;
                    case DbType.String: case DbType.StringFixedLength: OleDbType = OleDbType.VarWChar; break;
                    default: OleDbType = OleDbType.Variant; break;
                }
            }
        }

        public override void ResetDbType() { oleDbType = null; }

        public override ParameterDirection Direction { get { return direction; } set { direction = value; } }

        public override bool IsNullable { get; set; }

        public override string ParameterName { get { return name ?? ""; } set { name = value; } }

        /// <summary>For strings, at most this many characters are sent (0: all).</summary>
        public override int Size { get; set; }

        public override string SourceColumn { get { return sourceColumn ?? ""; } set { sourceColumn = value; } }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get { return sourceVersion; } set { sourceVersion = value; } }

        public override object Value { get; set; }

        public override string ToString() { return ParameterName; }

        object ICloneable.Clone()
        {
            var p = new OleDbParameter { name = name, sourceColumn = sourceColumn, oleDbType = oleDbType, direction = direction, sourceVersion = sourceVersion };
            p.IsNullable = IsNullable;
            p.Size = Size;
            p.SourceColumnNullMapping = SourceColumnNullMapping;
            p.Value = Value is ICloneable ? ((ICloneable)Value).Clone() : Value;
            return p;
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        internal OleDbParameterCollection() { }

        public new OleDbParameter this[int index] { get { return items[index]; } set { SetParameter(index, value); } }

        public new OleDbParameter this[string parameterName] { get { return (OleDbParameter)GetParameter(parameterName); } set { SetParameter(parameterName, value); } }

        public override int Count { get { return items.Count; } }

        public override bool IsFixedSize { get { return false; } }

        public override bool IsReadOnly { get { return false; } }

        public override bool IsSynchronized { get { return false; } }

        public override object SyncRoot { get { return ((ICollection)items).SyncRoot; } }

        private OleDbParameter Adopt(object value)
        {
            if (value == null) throw new ArgumentNullException("value", "The OleDbParameterCollection only accepts non-null OleDbParameter type objects.");
            var p = value as OleDbParameter;
            if (p == null) throw new InvalidCastException("The OleDbParameterCollection only accepts non-null OleDbParameter type objects, not " + value.GetType().Name + " objects.");
            if (p.Parent != null)
            {
                if (p.Parent == this) throw new ArgumentException("The OleDbParameter is already contained by this OleDbParameterCollection.");
                throw new ArgumentException("The OleDbParameter is already contained by another OleDbParameterCollection.");
            }
            p.Parent = this;
            return p;
        }

        public OleDbParameter Add(OleDbParameter value)
        {
            items.Add(Adopt(value));
            return value;
        }

        public override int Add(object value)
        {
            items.Add(Adopt(value));
            return items.Count - 1;
        }

        public OleDbParameter Add(string parameterName, OleDbType oleDbType) { return Add(new OleDbParameter(parameterName, oleDbType)); }

        public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size) { return Add(new OleDbParameter(parameterName, oleDbType, size)); }

        public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size, string sourceColumn) { return Add(new OleDbParameter(parameterName, oleDbType, size, sourceColumn)); }

        public OleDbParameter AddWithValue(string parameterName, object value) { return Add(new OleDbParameter(parameterName, value)); }

        public override void AddRange(Array values)
        {
            if (values == null) throw new ArgumentNullException("values");
            foreach (object v in values) Add(v);
        }

        public void AddRange(OleDbParameter[] values) { AddRange((Array)values); }

        public override void Clear()
        {
            foreach (OleDbParameter p in items) p.Parent = null;
            items.Clear();
        }

        public override bool Contains(object value) { return value is OleDbParameter && items.Contains((OleDbParameter)value); }

        public override bool Contains(string value) { return IndexOf(value) >= 0; }

        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }

        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        protected override DbParameter GetParameter(int index) { return items[index]; }

        protected override DbParameter GetParameter(string parameterName)
        {
            int i = IndexOf(parameterName);
            if (i < 0) throw new IndexOutOfRangeException("An OleDbParameter with ParameterName '" + parameterName + "' is not contained by this OleDbParameterCollection.");
            return items[i];
        }

        public override int IndexOf(object value) { return value is OleDbParameter ? items.IndexOf((OleDbParameter)value) : -1; }

        public override int IndexOf(string parameterName)
        {
            for (int i = 0; i < items.Count; i++)
                if (string.Equals(items[i].ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        public override void Insert(int index, object value) { items.Insert(index, Adopt(value)); }

        public override void Remove(object value)
        {
            var p = value as OleDbParameter;
            if (p != null && items.Remove(p)) p.Parent = null;
        }

        public override void RemoveAt(int index)
        {
            items[index].Parent = null;
            items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName) { RemoveAt(IndexOf(parameterName)); }

        protected override void SetParameter(int index, DbParameter value)
        {
            OleDbParameter p = Adopt(value);
            items[index].Parent = null;
            items[index] = p;
        }

        protected override void SetParameter(string parameterName, DbParameter value) { SetParameter(IndexOf(parameterName), value); }
    }

    public sealed class OleDbCommand : DbCommand, ICloneable
    {
        private string commandText = "";
        private OleDbConnection connection;
        private OleDbTransaction transaction;
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
        private int commandTimeout = 30;
        private CommandType commandType = CommandType.Text;
        private UpdateRowSource updatedRowSource = UpdateRowSource.Both;

        public OleDbCommand() { }

        public OleDbCommand(string cmdText) { CommandText = cmdText; }

        public OleDbCommand(string cmdText, OleDbConnection connection) : this(cmdText) { Connection = connection; }

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection) { Transaction = transaction; }

        public override string CommandText { get { return commandText; } set { commandText = value ?? ""; } }

        public override int CommandTimeout { get { return commandTimeout; } set { commandTimeout = value; } }

        public override CommandType CommandType { get { return commandType; } set { commandType = value; } }

        public new OleDbConnection Connection { get { return connection; } set { connection = value; } }

        protected override DbConnection DbConnection { get { return connection; } set { connection = (OleDbConnection)value; } }

        public new OleDbParameterCollection Parameters { get { return parameters; } }

        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        public new OleDbTransaction Transaction { get { return transaction; } set { transaction = value; } }

        protected override DbTransaction DbTransaction { get { return transaction; } set { transaction = (OleDbTransaction)value; } }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get { return updatedRowSource; } set { updatedRowSource = value; } }

        /// <summary>
        /// This does nothing here, whereas the framework's OleDbCommand asks the provider to stop a
        /// command that is running.
        /// </summary>
        public override void Cancel() { }

        /// <summary>
        /// This does nothing here and does not check the connection either. The framework's
        /// OleDbCommand prepares the text with the provider and throws InvalidOperationException
        /// when the connection is not open.
        /// </summary>
        public override void Prepare() { }

        public new OleDbParameter CreateParameter() { return new OleDbParameter(); }

        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        public override int ExecuteNonQuery() { return JetEngine.ExecuteNonQuery(this); }

        public override object ExecuteScalar()
        {
            using (OleDbDataReader r = ExecuteReader())
                return r.FieldCount > 0 && r.Read() ? r.GetValue(0) : null;
        }

        public new OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior) { return JetEngine.ExecuteReader(this, behavior); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }

        object ICloneable.Clone()
        {
            var c = new OleDbCommand(commandText, connection, transaction) { commandTimeout = commandTimeout, commandType = commandType };
            foreach (OleDbParameter p in parameters) c.Parameters.Add((OleDbParameter)((ICloneable)p).Clone());
            return c;
        }
    }

    /// <summary>The rows of a result, read in full when the command runs.</summary>
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly string[] names;
        private readonly Type[] types;
        private readonly string[] declaredTypes;
        private readonly List<object[]> rows;
        private readonly int recordsAffected;
        private readonly CommandBehavior behavior;
        private readonly OleDbConnection connection;
        private int position = -1;
        private bool closed;

        internal OleDbDataReader(string[] names, Type[] types, string[] declaredTypes, List<object[]> rows, int recordsAffected, CommandBehavior behavior, OleDbConnection connection)
        {
            this.names = names;
            this.types = types;
            this.declaredTypes = declaredTypes;
            this.rows = rows;
            this.recordsAffected = recordsAffected;
            this.behavior = behavior;
            this.connection = connection;
        }

        private object[] Current
        {
            get
            {
                if (closed) throw new InvalidOperationException("Invalid attempt to read when reader is closed.");
                if (position < 0 || position >= rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
                return rows[position];
            }
        }

        public override int Depth { get { return 0; } }

        public override int FieldCount { get { return names.Length; } }

        public override bool HasRows { get { return rows.Count > 0; } }

        public override bool IsClosed { get { return closed; } }

        public override int RecordsAffected { get { return recordsAffected; } }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }

        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override bool Read()
        {
            if (closed) throw new InvalidOperationException("Invalid attempt to call Read when reader is closed.");
            if ((behavior & CommandBehavior.SchemaOnly) != 0) return false;
            if ((behavior & CommandBehavior.SingleRow) != 0 && position >= 0) { position = rows.Count; return false; }
            if (position < rows.Count) position++;
            return position < rows.Count;
        }

        public override bool NextResult() { return false; }

        public override void Close()
        {
            if (closed) return;
            closed = true;
            if ((behavior & CommandBehavior.CloseConnection) != 0 && connection != null) connection.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override string GetName(int ordinal) { return names[ordinal]; }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < names.Length; i++) if (names[i] == name) return i;
            for (int i = 0; i < names.Length; i++) if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        public override Type GetFieldType(int ordinal) { return types[ordinal]; }

        public override string GetDataTypeName(int ordinal)
        {
            switch (JetValues.OleDbTypeOf(types[ordinal]))
            {
                case OleDbType.Integer: return "DBTYPE_I4";
                case OleDbType.SmallInt: return "DBTYPE_I2";
                case OleDbType.UnsignedTinyInt: return "DBTYPE_UI1";
                case OleDbType.BigInt: return "DBTYPE_I8";
                case OleDbType.Single: return "DBTYPE_R4";
                case OleDbType.Double: return "DBTYPE_R8";
                case OleDbType.Currency: return "DBTYPE_CY";
                case OleDbType.Date: return "DBTYPE_DATE";
                case OleDbType.Boolean: return "DBTYPE_BOOL";
                case OleDbType.Binary: return "DBTYPE_BYTES";
                // Every type not listed above is reported as DBTYPE_WVARCHAR, whereas the
                // framework's reader gives the provider's own type name for each column.
                default: return "DBTYPE_WVARCHAR";
            }
        }

        public override object GetValue(int ordinal) { return Current[ordinal]; }

        public override int GetValues(object[] values)
        {
            object[] row = Current;
            int n = Math.Min(values.Length, row.Length);
            Array.Copy(row, values, n);
            return n;
        }

        public override bool IsDBNull(int ordinal) { return Current[ordinal] is DBNull; }

        public override bool GetBoolean(int ordinal) { return (bool)GetValue(ordinal); }

        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal), CultureInfo.InvariantCulture); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var data = (byte[])GetValue(ordinal);
            if (buffer == null) return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override char GetChar(int ordinal) { return GetString(ordinal)[0]; }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string s = GetString(ordinal);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - dataOffset));
            s.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }

        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture); }

        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture); }

        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture); }

        public override Guid GetGuid(int ordinal) { object v = GetValue(ordinal); return v is Guid ? (Guid)v : new Guid(Convert.ToString(v, CultureInfo.InvariantCulture)); }

        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture); }

        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture); }

        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture); }

        public override string GetString(int ordinal) { return (string)GetValue(ordinal); }

        public override IEnumerator GetEnumerator() { return new DbEnumerator(this, (behavior & CommandBehavior.CloseConnection) != 0); }

        public override DataTable GetSchemaTable()
        {
            var dt = new DataTable("SchemaTable");
            dt.Columns.Add("ColumnName", typeof(string));
            dt.Columns.Add("ColumnOrdinal", typeof(int));
            dt.Columns.Add("ColumnSize", typeof(int));
            dt.Columns.Add("NumericPrecision", typeof(short));
            dt.Columns.Add("NumericScale", typeof(short));
            dt.Columns.Add("DataType", typeof(Type));
            dt.Columns.Add("ProviderType", typeof(int));
            dt.Columns.Add("IsLong", typeof(bool));
            dt.Columns.Add("AllowDBNull", typeof(bool));
            dt.Columns.Add("IsReadOnly", typeof(bool));
            dt.Columns.Add("IsRowVersion", typeof(bool));
            dt.Columns.Add("IsUnique", typeof(bool));
            dt.Columns.Add("IsKey", typeof(bool));
            dt.Columns.Add("IsAutoIncrement", typeof(bool));
            dt.Columns.Add("BaseSchemaName", typeof(string));
            dt.Columns.Add("BaseCatalogName", typeof(string));
            dt.Columns.Add("BaseTableName", typeof(string));
            dt.Columns.Add("BaseColumnName", typeof(string));
            for (int i = 0; i < names.Length; i++)
            {
                DataRow row = dt.NewRow();
                row["ColumnName"] = names[i];
                row["ColumnOrdinal"] = i;
                // ColumnSize is 255 for strings and 8 for every other type. AllowDBNull is always
                // true, the key and uniqueness flags are always false, and precision, scale and
                // base table are left empty. The framework's reader fills all of these from the
                // provider's column metadata.
                row["ColumnSize"] = types[i] == typeof(string) ? 255 : 8;
                row["DataType"] = types[i];
                row["ProviderType"] = (int)JetValues.OleDbTypeOf(types[i]);
                row["IsLong"] = string.Equals(declaredTypes[i], "TEXT", StringComparison.OrdinalIgnoreCase);
                row["AllowDBNull"] = true;
                row["IsReadOnly"] = false;
                row["IsRowVersion"] = false;
                row["IsUnique"] = false;
                row["IsKey"] = false;
                row["IsAutoIncrement"] = false;
                row["BaseColumnName"] = names[i];
                dt.Rows.Add(row);
            }
            return dt;
        }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter, IDbDataAdapter, ICloneable
    {
        private OleDbCommand selectCommand, insertCommand, updateCommand, deleteCommand;

        public OleDbDataAdapter() { }

        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            SelectCommand = new OleDbCommand(selectCommandText, new OleDbConnection(selectConnectionString));
        }

        private OleDbDataAdapter(OleDbDataAdapter from) : base(from) { }

        public new OleDbCommand SelectCommand { get { return selectCommand; } set { selectCommand = value; } }

        public new OleDbCommand InsertCommand { get { return insertCommand; } set { insertCommand = value; } }

        public new OleDbCommand UpdateCommand { get { return updateCommand; } set { updateCommand = value; } }

        public new OleDbCommand DeleteCommand { get { return deleteCommand; } set { deleteCommand = value; } }

        IDbCommand IDbDataAdapter.SelectCommand { get { return selectCommand; } set { selectCommand = (OleDbCommand)value; } }

        IDbCommand IDbDataAdapter.InsertCommand { get { return insertCommand; } set { insertCommand = (OleDbCommand)value; } }

        IDbCommand IDbDataAdapter.UpdateCommand { get { return updateCommand; } set { updateCommand = (OleDbCommand)value; } }

        IDbCommand IDbDataAdapter.DeleteCommand { get { return deleteCommand; } set { deleteCommand = (OleDbCommand)value; } }

        object ICloneable.Clone() { return new OleDbDataAdapter(this); }
    }
}
