// Part of the stand-in for the Jet/ACE OLE DB provider over SQLite (see JetOleDb.cs).
// JetEngine opens the SQLite file a connection string names, sets up each connection so that it
// answers as Jet does (MSysObjects, Yes/No and Date/Time columns), runs translated statements and
// converts values both ways; JetValues holds the value rules and JetFunctions the Jet functions
// SQLite lacks.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetValues
    {
        // Dates are stored as this text: it sorts and compares as the dates do.
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private static readonly string[] ExactDateFormats =
        {
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFF",
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy/M/d H:mm:ss", "yyyy/M/d H:mm", "yyyy/M/d",
        };

        public static string DateText(DateTime d)
        {
            return d.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        public static bool IsDateText(string s)
        {
            if (s == null || s.Length != 19 || s[4] != '-' || s[7] != '-' || s[10] != ' ' || s[13] != ':' || s[16] != ':') return false;
            DateTime d;
            return DateTime.TryParseExact(s, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
        }

        public static bool TryParseDate(string s, CultureInfo culture, out DateTime d)
        {
            s = (s ?? "").Trim();
            if (s.Length == 0) { d = default(DateTime); return false; }
            if (DateTime.TryParseExact(s, ExactDateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return true;
            if (culture != null && DateTime.TryParse(s, culture, DateTimeStyles.None, out d)) return true;
            if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return true;
            return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
        }

        /// <summary>A value SQLite returned, read as a date (Jet dates are doubles: days since 1899-12-30).</summary>
        public static bool TryAsDate(object v, out DateTime d)
        {
            d = default(DateTime);
            if (v is DateTime) { d = (DateTime)v; return true; }
            if (v is string) return TryParseDate((string)v, null, out d);
            if (v is long || v is double || v is int || v is decimal)
            {
                try { d = DateTime.FromOADate(Convert.ToDouble(v, CultureInfo.InvariantCulture)); return true; }
                catch (ArgumentException) { return false; }
            }
            return false;
        }

        public static long BoolValue(bool b) { return b ? -1L : 0L; }

        public static OleDbType InferType(object v)
        {
            if (v == null || v is DBNull) return OleDbType.Empty;
            switch (Type.GetTypeCode(v.GetType()))
            {
                case TypeCode.Boolean: return OleDbType.Boolean;
                case TypeCode.Char: return OleDbType.Char;
                case TypeCode.SByte: return OleDbType.TinyInt;
                case TypeCode.Byte: return OleDbType.UnsignedTinyInt;
                case TypeCode.Int16: return OleDbType.SmallInt;
                case TypeCode.UInt16: return OleDbType.UnsignedSmallInt;
                case TypeCode.Int32: return OleDbType.Integer;
                case TypeCode.UInt32: return OleDbType.UnsignedInt;
                case TypeCode.Int64: return OleDbType.BigInt;
                case TypeCode.UInt64: return OleDbType.UnsignedBigInt;
                case TypeCode.Single: return OleDbType.Single;
                case TypeCode.Double: return OleDbType.Double;
                case TypeCode.Decimal: return OleDbType.Decimal;
                case TypeCode.DateTime: return OleDbType.DBTimeStamp;
                case TypeCode.String: return OleDbType.VarWChar;
            }
            if (v is byte[]) return OleDbType.VarBinary;
            if (v is Guid) return OleDbType.Guid;
            if (v is TimeSpan) return OleDbType.DBTime;
            return OleDbType.Variant;
        }

        /// <summary>The value SQLite is given for a parameter, converted as OleDb converts it to the parameter's type.</summary>
        public static object ToDb(OleDbParameter p)
        {
            object v = p.Value;
            if (v is DBNull) return DBNull.Value;
            OleDbType type = p.OleDbType;
            try
            {
                switch (type)
                {
                    case OleDbType.Char: case OleDbType.VarChar: case OleDbType.LongVarChar:
                    case OleDbType.WChar: case OleDbType.VarWChar: case OleDbType.LongVarWChar: case OleDbType.BSTR:
                        string s = v is string ? (string)v : v is DateTime ? DateText((DateTime)v) : Convert.ToString(v, CultureInfo.CurrentCulture);
                        if (p.Size > 0 && s.Length > p.Size) s = s.Substring(0, p.Size);   // OleDb sends at most Size characters
                        return s;
                    case OleDbType.TinyInt: case OleDbType.UnsignedTinyInt: case OleDbType.SmallInt: case OleDbType.UnsignedSmallInt:
                    case OleDbType.Integer: case OleDbType.UnsignedInt: case OleDbType.BigInt: case OleDbType.UnsignedBigInt:
                        if (v is bool) return BoolValue((bool)v);
                        return Convert.ToInt64(v, CultureInfo.CurrentCulture);
                    case OleDbType.Single:
                        // A Single keeps the digits it shows: 12.3f is stored as 12.3, not 12.300000190734863.
                        float f = Convert.ToSingle(v, CultureInfo.CurrentCulture);
                        return double.Parse(f.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                    case OleDbType.Double: case OleDbType.Decimal: case OleDbType.Currency: case OleDbType.Numeric: case OleDbType.VarNumeric:
                        if (v is float) goto case OleDbType.Single;
                        return Convert.ToDouble(v, CultureInfo.CurrentCulture);
                    case OleDbType.Boolean:
                        if (v is string) return BoolValue(ParseBool((string)v));
                        return BoolValue(Convert.ToBoolean(v, CultureInfo.CurrentCulture));
                    case OleDbType.Date: case OleDbType.DBDate: case OleDbType.DBTime: case OleDbType.DBTimeStamp: case OleDbType.Filetime:
                        if (v is DateTime) return DateText((DateTime)v);
                        if (v is TimeSpan) return DateText(new DateTime(1899, 12, 30).Add((TimeSpan)v));
                        DateTime d;
                        if (v is string && TryParseDate((string)v, CultureInfo.CurrentCulture, out d)) return DateText(d);
                        if (!(v is string)) return DateText(DateTime.FromOADate(Convert.ToDouble(v, CultureInfo.CurrentCulture)));
                        throw new FormatException();
                    case OleDbType.Guid:
                        return v is Guid ? ((Guid)v).ToString("B").ToUpperInvariant() : Convert.ToString(v, CultureInfo.InvariantCulture);
                    case OleDbType.Binary: case OleDbType.VarBinary: case OleDbType.LongVarBinary:
                        return (byte[])v;
                    default:
                        return FromClr(v);
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                throw new InvalidCastException("Failed to convert parameter value from a " + v.GetType().Name + " to a " + type + ".", e);
            }
        }

        private static bool ParseBool(string s)
        {
            s = s.Trim();
            long n;
            if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return n != 0;
            switch (s.ToLowerInvariant())
            {
                case "true": case "yes": case "on": return true;
                case "false": case "no": case "off": return false;
            }
            throw new FormatException();
        }

        private static object FromClr(object v)
        {
            if (v is bool) return BoolValue((bool)v);
            if (v is DateTime) return DateText((DateTime)v);
            if (v is float) return double.Parse(((float)v).ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            if (v is double || v is decimal) return Convert.ToDouble(v, CultureInfo.InvariantCulture);
            if (v is byte || v is sbyte || v is short || v is ushort || v is int || v is uint || v is long || v is Enum)
                return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            if (v is ulong) return (long)(ulong)v;
            if (v is char) return v.ToString();
            if (v is Guid) return ((Guid)v).ToString("B").ToUpperInvariant();
            if (v is byte[] || v is string) return v;
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        /// <summary>The .NET type Jet gives a column of this declared type; null when the type says nothing.</summary>
        public static Type TypeOfDecl(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return null;
            string d = decl.Trim().ToUpperInvariant();
            int paren = d.IndexOf('(');
            if (paren >= 0) d = d.Substring(0, paren).Trim();
            switch (d)
            {
                case "INTEGER": case "INT": case "LONG": case "COUNTER": case "AUTOINCREMENT": case "INTEGER4": case "MEDIUMINT": return typeof(int);
                case "SMALLINT": case "SHORT": case "INTEGER2": return typeof(short);
                case "TINYINT": case "BYTE": case "INTEGER1": return typeof(byte);
                case "BIGINT": return typeof(long);
                case "REAL": case "SINGLE": case "FLOAT4": case "IEEESINGLE": return typeof(float);
                case "DOUBLE": case "FLOAT": case "FLOAT8": case "IEEEDOUBLE": case "NUMBER": return typeof(double);
                case "CURRENCY": case "MONEY": case "DECIMAL": case "NUMERIC": case "DEC": return typeof(decimal);
                case "DATETIME": case "DATE": case "TIME": case "TIMESTAMP": return typeof(DateTime);
                case "BIT": case "YESNO": case "LOGICAL": case "LOGICAL1": case "BOOLEAN": case "BOOL": return typeof(bool);
                case "BINARY": case "VARBINARY": case "LONGBINARY": case "IMAGE": case "OLEOBJECT": case "GENERAL": case "BLOB": return typeof(byte[]);
                // GUID and UNIQUEIDENTIFIER columns come back as strings in this stub, unlike Jet
                // through OleDb, which returns a System.Guid for a Replication ID column.
                case "TEXT": case "VARCHAR": case "CHAR": case "CHARACTER": case "NCHAR": case "NVARCHAR": case "NTEXT": case "MEMO":
                case "LONGTEXT": case "LONGCHAR": case "NOTE": case "STRING": case "ALPHANUMERIC": case "CLOB": case "GUID": case "UNIQUEIDENTIFIER":
                    return typeof(string);
            }
            return null;
        }

        /// <summary>A value read from SQLite, as Jet returns it for a column of type t.</summary>
        public static object FromDb(object v, Type t)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (t == null || t == typeof(object)) return v;
            try
            {
                if (t == typeof(string))
                {
                    if (v is string) return v;
                    if (v is byte[]) return Encoding.Unicode.GetString((byte[])v);
                    if (v is DateTime) return DateText((DateTime)v);
                    return Convert.ToString(v, CultureInfo.InvariantCulture);
                }
                if (t == typeof(DateTime))
                {
                    DateTime d;
                    return TryAsDate(v, out d) ? (object)d : DBNull.Value;
                }
                if (t == typeof(bool))
                {
                    if (v is bool) return v;
                    if (v is string) return ParseBool((string)v);
                    return Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0;
                }
                if (t == typeof(byte[]))
                    return v is byte[] ? v : Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                if (v is bool) v = BoolValue((bool)v);
                if (t == typeof(int) || t == typeof(short) || t == typeof(byte) || t == typeof(long))
                {
                    if (v is double || v is float || v is decimal)
                        v = Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture));
                }
                return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return DBNull.Value;
            }
        }

        /// <summary>The type of a result column no declared type names (an expression): from the values.</summary>
        public static Type InferColumn(List<object[]> rows, int i)
        {
            bool any = false, allDates = true, anyString = false, anyReal = false, anyInt = false, anyBlob = false, fitsInt = true;
            foreach (object[] row in rows)
            {
                object v = row[i];
                if (v == null || v is DBNull) continue;
                any = true;
                if (v is string) { anyString = true; if (!IsDateText((string)v)) allDates = false; continue; }
                allDates = v is DateTime && allDates;
                if (v is DateTime) continue;
                if (v is double || v is float || v is decimal) anyReal = true;
                else if (v is long || v is int || v is short || v is byte || v is bool)
                {
                    anyInt = true;
                    long l = v is bool ? BoolValue((bool)v) : Convert.ToInt64(v, CultureInfo.InvariantCulture);
                    if (l < int.MinValue || l > int.MaxValue) fitsInt = false;
                }
                else if (v is byte[]) anyBlob = true;
            }
            if (!any) return typeof(string);
            if (allDates) return typeof(DateTime);
            if (anyString) return typeof(string);
            if (anyBlob) return typeof(byte[]);
            if (anyReal) return typeof(double);
            if (anyInt) return fitsInt ? typeof(int) : typeof(long);
            return typeof(string);
        }

        public static OleDbType OleDbTypeOf(Type t)
        {
            if (t == typeof(int)) return OleDbType.Integer;
            if (t == typeof(short)) return OleDbType.SmallInt;
            if (t == typeof(byte)) return OleDbType.UnsignedTinyInt;
            if (t == typeof(long)) return OleDbType.BigInt;
            if (t == typeof(float)) return OleDbType.Single;
            if (t == typeof(double)) return OleDbType.Double;
            // DECIMAL and NUMERIC columns are also reported as Currency here, since TypeOfDecl
            // maps them to decimal along with CURRENCY, while Jet reports a Decimal column as
            // Numeric.
            if (t == typeof(decimal)) return OleDbType.Currency;
            if (t == typeof(DateTime)) return OleDbType.Date;
            if (t == typeof(bool)) return OleDbType.Boolean;
            if (t == typeof(byte[])) return OleDbType.Binary;
            return OleDbType.WChar;
        }

        // Jet's CStr: numbers as they read, dates in the regional short-date (and time) form.
        public static string CStr(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is string)
            {
                string s = (string)v;
                DateTime d;
                if (IsDateText(s) && DateTime.TryParseExact(s, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                    return d.TimeOfDay == TimeSpan.Zero ? d.ToString("d", CultureInfo.CurrentCulture) : d.ToString("G", CultureInfo.CurrentCulture);
                return s;
            }
            if (v is double) return ((double)v).ToString("G15", CultureInfo.CurrentCulture);
            if (v is byte[]) return Encoding.Unicode.GetString((byte[])v);
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        // VBA/Jet Format(value, format) for the date and number formats.
        public static string Format(object v, string fmt)
        {
            if (v == null || v is DBNull) return null;
            if (string.IsNullOrEmpty(fmt)) return CStr(v);
            DateTime d;
            string named = NamedFormat(fmt);
            if (named != null) fmt = named;
            if (IsDateFormat(fmt))
            {
                bool isDate = v is string ? TryParseDate((string)v, CultureInfo.CurrentCulture, out d) : TryAsDate(v, out d);
                return isDate ? FormatDate(d, fmt) : CStr(v);
            }
            double x;
            // Text that is not a number comes back unchanged, and a number gets .NET's formatting
            // for the pattern, so VBA's text formats such as > (upper case) and @ have no effect
            // here, unlike Jet's Format.
            if (v is string)
            {
                if (!double.TryParse((string)v, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out x)) return (string)v;
            }
            else if (v is byte[]) return CStr(v);
            else x = Convert.ToDouble(v, CultureInfo.InvariantCulture);
            return x.ToString(fmt, CultureInfo.CurrentCulture);
        }

        private static string NamedFormat(string fmt)
        {
            // VBA's named formats Yes/No, True/False and On/Off are not among these in this stub.
            switch (fmt.Trim().ToLowerInvariant())
            {
                case "general date": return "\u0001G";
                case "long date": return "\u0001D";
                case "short date": return "\u0001d";
                case "long time": return "\u0001T";
                case "short time": return "hh:nn";
                case "medium time": return "\u0001hh:mm tt";
                case "general number": return "G";
                case "fixed": return "0.00";
                case "standard": return "#,##0.00";
                case "percent": return "0.00%";
                case "scientific": return "0.00E+00";
                case "currency": return "C";
            }
            return null;
        }

        private static bool IsDateFormat(string fmt)
        {
            if (fmt.Length > 0 && fmt[0] == '\u0001') return true;
            bool date = false;
            foreach (char c in fmt)
            {
                char l = char.ToLowerInvariant(c);
                if (l == '#' || l == '0') return false;
                if (l == 'y' || l == 'm' || l == 'd' || l == 'h' || l == 'n' || l == 's') date = true;
            }
            return date;
        }

        private static string FormatDate(DateTime d, string fmt)
        {
            if (fmt[0] == '\u0001') return d.ToString(fmt.Substring(1), CultureInfo.CurrentCulture);
            var sb = new StringBuilder();
            bool lastWasHour = false;
            for (int i = 0; i < fmt.Length;)
            {
                char c = fmt[i];
                char l = char.ToLowerInvariant(c);
                int run = 1;
                while (i + run < fmt.Length && char.ToLowerInvariant(fmt[i + run]) == l && "ymdhns".IndexOf(l) >= 0) run++;
                switch (l)
                {
                    case 'y':
                        sb.Append(run >= 3 ? d.Year.ToString("0000", CultureInfo.InvariantCulture) : run == 2 ? (d.Year % 100).ToString("00", CultureInfo.InvariantCulture) : d.DayOfYear.ToString(CultureInfo.InvariantCulture));
                        break;
                    case 'm':
                        if (lastWasHour && run <= 2)
                            sb.Append(run == 2 ? d.Minute.ToString("00", CultureInfo.InvariantCulture) : d.Minute.ToString(CultureInfo.InvariantCulture));
                        else
                            sb.Append(run >= 4 ? d.ToString("MMMM", CultureInfo.CurrentCulture) : run == 3 ? d.ToString("MMM", CultureInfo.CurrentCulture) : run == 2 ? d.Month.ToString("00", CultureInfo.InvariantCulture) : d.Month.ToString(CultureInfo.InvariantCulture));
                        break;
                    case 'd':
                        sb.Append(run >= 4 ? d.ToString("dddd", CultureInfo.CurrentCulture) : run == 3 ? d.ToString("ddd", CultureInfo.CurrentCulture) : run == 2 ? d.Day.ToString("00", CultureInfo.InvariantCulture) : d.Day.ToString(CultureInfo.InvariantCulture));
                        break;
                    case 'h':
                        sb.Append(run >= 2 ? d.Hour.ToString("00", CultureInfo.InvariantCulture) : d.Hour.ToString(CultureInfo.InvariantCulture));
                        break;
                    case 'n':
                        sb.Append(run >= 2 ? d.Minute.ToString("00", CultureInfo.InvariantCulture) : d.Minute.ToString(CultureInfo.InvariantCulture));
                        break;
                    case 's':
                        sb.Append(run >= 2 ? d.Second.ToString("00", CultureInfo.InvariantCulture) : d.Second.ToString(CultureInfo.InvariantCulture));
                        break;
                    case '\\':
                        if (i + 1 < fmt.Length) { sb.Append(fmt[i + 1]); run = 2; }
                        break;
                    case '"':
                        int e = fmt.IndexOf('"', i + 1);
                        if (e < 0) e = fmt.Length;
                        sb.Append(fmt, i + 1, Math.Max(0, e - i - 1));
                        run = e - i + 1;
                        break;
                    // The letters q and w (quarter and weekday in VBA's Format) fall to this case
                    // and are copied as they stand in this stub.
                    default:
                        sb.Append(c);
                        break;
                }
                if (l == 'h') lastWasHour = true;
                else if (l != ':' && l != ' ') lastWasHour = false;
                i += run;
            }
            return sb.ToString();
        }
    }

    // Jet functions that SQLite lacks (JetSql renames the calls). A function signals Jet's error
    // by returning the exception; SQLite then fails the statement with its message.
    [SqliteFunction(Name = "jet_isnull", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetIsNullFunction : SqliteFunction
    {
        public override object Invoke(object[] args) { return args[0] == null || args[0] is DBNull ? -1L : 0L; }
    }

    [SqliteFunction(Name = "jet_cstr", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetCStrFunction : SqliteFunction
    {
        public override object Invoke(object[] args) { return (object)JetValues.CStr(args[0]) ?? DBNull.Value; }
    }

    [SqliteFunction(Name = "jet_cdate", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetCDateFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            object v = args[0];
            if (v == null || v is DBNull) return DBNull.Value;
            DateTime d;
            if (JetValues.TryAsDate(v, out d)) return JetValues.DateText(d);
            return new OleDbException("Data type mismatch in criteria expression.", null);
        }
    }

    // Used by the Date/Time column triggers: Jet stores what it is given as a date; '' is taken as no date.
    [SqliteFunction(Name = "jet_datenorm", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetDateNormFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            object v = args[0];
            if (v == null || v is DBNull || (v is string && ((string)v).Trim().Length == 0)) return DBNull.Value;
            DateTime d;
            if (JetValues.TryAsDate(v, out d)) return JetValues.DateText(d);
            return new OleDbException("Data type mismatch in criteria expression.", null);
        }
    }

    [SqliteFunction(Name = "jet_cint", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetCIntFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            object v = args[0];
            if (v == null || v is DBNull) return DBNull.Value;
            double x;
            if (v is string)
            {
                if (!double.TryParse(((string)v).Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out x))
                    return new OleDbException("Data type mismatch in criteria expression.", null);
            }
            else if (v is byte[]) return new OleDbException("Data type mismatch in criteria expression.", null);
            else x = Convert.ToDouble(v, CultureInfo.InvariantCulture);
            x = Math.Round(x, MidpointRounding.ToEven);
            if (x < short.MinValue || x > short.MaxValue) return new OleDbException("Overflow", null);
            return (long)x;
        }
    }

    [SqliteFunction(Name = "jet_format", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal sealed class JetFormatFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args.Length < 1 || args.Length > 2) return new OleDbException("Wrong number of arguments used with function in query expression 'Format'.", null);
            string fmt = args.Length > 1 && !(args[1] is DBNull) && args[1] != null ? Convert.ToString(args[1], CultureInfo.InvariantCulture) : null;
            return (object)JetValues.Format(args[0], fmt) ?? DBNull.Value;
        }
    }

    [SqliteFunction(Name = "jet_date", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal sealed class JetDateFunction : SqliteFunction
    {
        public override object Invoke(object[] args) { return JetValues.DateText(DateTime.Today); }
    }

    [SqliteFunction(Name = "jet_now", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal sealed class JetNowFunction : SqliteFunction
    {
        public override object Invoke(object[] args) { return JetValues.DateText(DateTime.Now); }
    }

    // T-SQL's year/month/day and left/right (JetSql renames them under T-SQL).
    [SqliteFunction(Name = "ts_year", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class TSqlYearFunction : SqliteFunction
    {
        public override object Invoke(object[] args) { return TSqlPart(args[0], 'y'); }

        internal static object TSqlPart(object v, char part)
        {
            DateTime d;
            if (v == null || v is DBNull) return DBNull.Value;
            if (!JetValues.TryAsDate(v, out d)) return new OleDbException("Conversion failed when converting date and/or time from character string.", null);
            return (long)(part == 'y' ? d.Year : part == 'm' ? d.Month : d.Day);
        }
    }

    [SqliteFunction(Name = "ts_month", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class TSqlMonthFunction : SqliteFunction
    {
        public override object Invoke(object[] args) { return TSqlYearFunction.TSqlPart(args[0], 'm'); }
    }

    [SqliteFunction(Name = "ts_day", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class TSqlDayFunction : SqliteFunction
    {
        public override object Invoke(object[] args) { return TSqlYearFunction.TSqlPart(args[0], 'd'); }
    }

    [SqliteFunction(Name = "ts_left", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class TSqlLeftFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull || args[1] == null || args[1] is DBNull) return DBNull.Value;
            string s = JetValues.CStr(args[0]);
            // A negative length gives an empty string here, in ts_right as well, unlike SQL
            // Server, whose LEFT and RIGHT raise an error for it.
            int n = Math.Max(0, Convert.ToInt32(args[1], CultureInfo.InvariantCulture));
            return s.Length <= n ? s : s.Substring(0, n);
        }
    }

    [SqliteFunction(Name = "ts_right", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class TSqlRightFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull || args[1] == null || args[1] is DBNull) return DBNull.Value;
            string s = JetValues.CStr(args[0]);
            int n = Math.Max(0, Convert.ToInt32(args[1], CultureInfo.InvariantCulture));
            return s.Length <= n ? s : s.Substring(s.Length - n);
        }
    }

    internal static class JetEngine
    {
        private static readonly object Gate = new object();
        private static bool functionsRegistered;

        private static void RegisterFunctions()
        {
            lock (Gate)
            {
                if (functionsRegistered) return;
                foreach (Type t in new[] { typeof(JetIsNullFunction), typeof(JetCStrFunction), typeof(JetCDateFunction), typeof(JetDateNormFunction),
                                           typeof(JetCIntFunction), typeof(JetFormatFunction), typeof(JetDateFunction), typeof(JetNowFunction),
                                           typeof(TSqlYearFunction), typeof(TSqlMonthFunction), typeof(TSqlDayFunction), typeof(TSqlLeftFunction), typeof(TSqlRightFunction) })
                    SqliteFunction.RegisterFunction(t);
                functionsRegistered = true;
            }
        }

        public static string Setting(string connectionString, string key)
        {
            foreach (KeyValuePair<string, string> kv in ParseConnectionString(connectionString))
                if (string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase)) return kv.Value;
            return null;
        }

        private static List<KeyValuePair<string, string>> ParseConnectionString(string cs)
        {
            var list = new List<KeyValuePair<string, string>>();
            if (string.IsNullOrEmpty(cs)) return list;
            int i = 0;
            while (i < cs.Length)
            {
                int eq = cs.IndexOf('=', i);
                if (eq < 0) break;
                string key = cs.Substring(i, eq - i).Trim().TrimStart(';').Trim();
                i = eq + 1;
                while (i < cs.Length && cs[i] == ' ') i++;
                string value;
                if (i < cs.Length && (cs[i] == '"' || cs[i] == '\''))
                {
                    char q = cs[i];
                    int e = cs.IndexOf(q, i + 1);
                    if (e < 0) e = cs.Length;
                    value = cs.Substring(i + 1, e - i - 1);
                    i = e + 1;
                    int semi = cs.IndexOf(';', Math.Min(i, cs.Length));
                    i = semi < 0 ? cs.Length : semi + 1;
                }
                else
                {
                    int semi = cs.IndexOf(';', i);
                    if (semi < 0) semi = cs.Length;
                    value = cs.Substring(i, semi - i).Trim();
                    i = semi + 1;
                }
                list.Add(new KeyValuePair<string, string>(key, value));
            }
            return list;
        }

        /// <summary>The file a connection string's Data Source names, as a path on this machine.</summary>
        public static string FilePath(string connectionString)
        {
            string ds = Setting(connectionString, "Data Source");
            if (string.IsNullOrEmpty(ds)) return ds ?? "";
            return ResolvePath(ds);
        }

        // Windows paths: backslashes become slashes, and each part is found whatever its case
        // (SQLite opens the file natively, so Mono's MONO_IOMAP does not apply here).
        private static string ResolvePath(string path)
        {
            if (Path.DirectorySeparatorChar != '/') return path;
            string p = path.Replace('\\', '/');
            while (p.Contains("//")) p = p.Replace("//", "/");
            if (File.Exists(p) || Directory.Exists(p)) return Path.GetFullPath(p);
            string full = Path.GetFullPath(p);
            string[] parts = full.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string cur = "/";
            foreach (string part in parts)
            {
                string next = Path.Combine(cur, part);
                if (!File.Exists(next) && !Directory.Exists(next) && Directory.Exists(cur))
                {
                    foreach (string entry in Directory.GetFileSystemEntries(cur))
                        if (string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase)) { next = entry; break; }
                }
                cur = next;
            }
            return cur;
        }

        public static SqliteConnection Open(string connectionString, bool tsql = false)
        {
            string path = FilePath(connectionString);
            if (string.IsNullOrEmpty(path))
                throw new OleDbException("No Data Source in the connection string.", null);
            if (!File.Exists(path))
                throw new OleDbException("Could not find file '" + path + "'.", null);
            RegisterFunctions();
            var b = new SqliteConnectionStringBuilder();
            b.DataSource = path;
            b.FailIfMissing = true;
            var sc = new SqliteConnection(b.ConnectionString);
            try
            {
                sc.Open();
                Prepare(sc, tsql);
            }
            catch (SqliteException e)
            {
                sc.Dispose();
                throw Wrap(e);
            }
            return sc;
        }

        private static void Exec(SqliteConnection sc, string sql)
        {
            using (SqliteCommand c = sc.CreateCommand())
            {
                c.CommandText = sql;
                c.ExecuteNonQuery();
            }
        }

        private static string Quote(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }

        // Per connection: Jet's system table list, and temporary triggers that store Yes/No values as
        // Jet does (-1/0, never null) and anything written to a Date/Time column as a date.
        private static void Prepare(SqliteConnection sc, bool tsql)
        {
            Exec(sc, "PRAGMA busy_timeout=30000");
            // This MSysObjects is a temporary view over the SQLite catalogue: Flags, Id and
            // ParentId are always 0, the date, Connect and Owner columns are null, and only tables
            // and views appear. Jet's own MSysObjects holds real ids, dates and flags, and has
            // rows for its other objects too.
            Exec(sc, "CREATE TEMP VIEW IF NOT EXISTS MSysObjects AS SELECT name COLLATE NOCASE AS Name, " +
                     "CASE type WHEN 'table' THEN 1 ELSE 5 END AS Type, 0 AS Flags, 0 AS Id, 0 AS ParentId, " +
                     "NULL AS DateCreate, NULL AS DateUpdate, NULL AS Connect, NULL AS [Database], NULL AS ForeignName, NULL AS Owner " +
                     "FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite!_%' ESCAPE '!'");
            PrepareTables(sc, tsql);
        }

        // The triggers for each table; again after the program changes the schema (tables made later).
        // Under T-SQL (SQL Server's bit) true is stored as 1, under Jet as -1.
        private static void PrepareTables(SqliteConnection sc, bool tsql = false)
        {
            string on = tsql ? "1" : "-1";
            var tables = new List<string>();
            using (SqliteCommand c = sc.CreateCommand())
            {
                c.CommandText = "SELECT name FROM main.sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!'";
                using (SqliteDataReader r = c.ExecuteReader())
                    while (r.Read()) tables.Add(r.GetString(0));
            }
            var sb = new StringBuilder();
            foreach (string table in tables)
            {
                var conds = new List<string>();
                var sets = new List<string>();
                foreach (KeyValuePair<string, string> col in Columns(sc, table))
                {
                    Type t = JetValues.TypeOfDecl(col.Value);
                    string q = Quote(col.Key);
                    if (t == typeof(bool))
                    {
                        conds.Add("NEW." + q + " IS NULL OR NEW." + q + " NOT IN (0," + on + ")");
                        sets.Add(q + "=CASE WHEN " + q + " IS NULL THEN 0 WHEN typeof(" + q + ")='text' THEN (CASE WHEN upper(trim(" + q +
                                 ")) IN ('','0','FALSE','NO','OFF') THEN 0 ELSE " + on + " END) WHEN " + q + "=0 THEN 0 ELSE " + on + " END");
                    }
                    else if (t == typeof(DateTime))
                    {
                        conds.Add("NEW." + q + " IS NOT NULL AND (typeof(NEW." + q + ")<>'text' OR NEW." + q +
                                  " NOT GLOB '[0-9][0-9][0-9][0-9]-[0-1][0-9]-[0-3][0-9] [0-2][0-9]:[0-5][0-9]:[0-5][0-9]')");
                        sets.Add(q + "=jet_datenorm(" + q + ")");
                    }
                }
                if (conds.Count == 0) continue;
                string when = "(" + string.Join(") OR (", conds) + ")";
                string body = " BEGIN UPDATE " + Quote(table) + " SET " + string.Join(", ", sets) + " WHERE rowid=NEW.rowid; END;";
                foreach (string ev in new[] { "INSERT", "UPDATE" })
                    sb.Append("DROP TRIGGER IF EXISTS temp.").Append(Quote("jet_" + ev.ToLowerInvariant() + "_" + table)).Append(";\n")
                      .Append("CREATE TEMP TRIGGER ").Append(Quote("jet_" + ev.ToLowerInvariant() + "_" + table))
                      .Append(" AFTER ").Append(ev).Append(" ON main.").Append(Quote(table)).Append(" WHEN ").Append(when).Append(body).Append('\n');
            }
            if (sb.Length > 0) Exec(sc, sb.ToString());
        }

        public static List<KeyValuePair<string, string>> Columns(SqliteConnection sc, string table)
        {
            var cols = new List<KeyValuePair<string, string>>();
            using (SqliteCommand c = sc.CreateCommand())
            {
                c.CommandText = "PRAGMA main.table_info(" + Quote(table) + ")";
                using (SqliteDataReader r = c.ExecuteReader())
                    while (r.Read()) cols.Add(new KeyValuePair<string, string>(Convert.ToString(r["name"]), Convert.ToString(r["type"])));
            }
            return cols;
        }

        public static OleDbException Wrap(Exception e)
        {
            string msg = e.Message ?? "";
            if (msg.StartsWith("SQLite error", StringComparison.Ordinal))
            {
                int nl = msg.IndexOf('\n');
                msg = nl >= 0 ? msg.Substring(nl + 1) : msg;
            }
            // The message is SQLite's own, with its first line dropped, so errors such as a syntax
            // error read differently in this stub than the messages Jet gives.
            return new OleDbException(msg.Trim(), e);
        }

        private static SqliteCommand Command(OleDbCommand cmd, JetStatement st, string sql)
        {
            SqliteCommand sq = cmd.Connection.Inner.CreateCommand();
            sq.CommandText = sql;
            OleDbParameterCollection ps = cmd.Parameters;
            if (ps.Count < st.Slots.Count && !cmd.Connection.TSql)
                throw new OleDbException("No value given for one or more required parameters.", null);
            for (int i = 0; i < st.Slots.Count; i++)   // by position, as OleDb (by name under T-SQL); further parameters are not used
            {
                // Under T-SQL each placeholder takes the parameter with the same name, ignoring a
                // leading @ and case, and the count check above is skipped. OleDb binds parameters
                // by position whatever their names.
                OleDbParameter p = cmd.Connection.TSql ? ByName(ps, st.Slots[i]) : ps[i];
                if (p.Value == null)
                    throw new OleDbException("Parameter " + (string.IsNullOrEmpty(p.ParameterName) ? "?_" + (i + 1) : p.ParameterName) + " has no default value.", null);
                object value = JetValues.ToDb(p);
                if (cmd.Connection.TSql && (p.Value is bool || p.OleDbType == OleDbType.Boolean) && value is long) value = (long)value != 0 ? 1L : 0L;
                var sp = new SqliteParameter("$p" + (i + 1).ToString(CultureInfo.InvariantCulture), value);
                sq.Parameters.Add(sp);
            }
            return sq;
        }

        private static OleDbParameter ByName(OleDbParameterCollection ps, string name)
        {
            foreach (OleDbParameter p in ps)
                if (string.Equals(p.ParameterName.Trim().TrimStart('@'), name, StringComparison.OrdinalIgnoreCase)) return p;
            throw new OleDbException("Must declare the scalar variable \"@" + name + "\".", null);
        }

        private static JetStatement Statement(OleDbCommand cmd)
        {
            if (cmd.Connection == null)
                throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
            string text = cmd.CommandText ?? "";
            // A StoredProcedure command throws in this stub, unlike OleDb over Jet, which runs the
            // saved query that CommandText names.
            if (cmd.CommandType == CommandType.TableDirect) text = "SELECT * FROM [" + text + "]";
            else if (cmd.CommandType == CommandType.StoredProcedure)
                throw new NotSupportedException("Stored queries are not part of the Jet stand-in.");
            return JetSql.Translate(text, cmd.Connection.TSql);
        }

        public static int ExecuteNonQuery(OleDbCommand cmd)
        {
            JetStatement st = Statement(cmd);
            try
            {
                if (st.SelectIntoTable != null)
                {
                    int rows = SelectInto(cmd, st);
                    PrepareTables(cmd.Connection.Inner, cmd.Connection.TSql);
                    return rows;
                }
                int n;
                using (SqliteCommand sq = Command(cmd, st, st.Sql))
                    n = sq.ExecuteNonQuery();
                if (st.ChangesSchema) PrepareTables(cmd.Connection.Inner, cmd.Connection.TSql);
                return n;
            }
            catch (SqliteException e) { throw Wrap(e); }
        }

        public static OleDbDataReader ExecuteReader(OleDbCommand cmd, CommandBehavior behavior)
        {
            JetStatement st = Statement(cmd);
            try
            {
                if (st.SelectIntoTable != null)
                {
                    int n = SelectInto(cmd, st);
                    PrepareTables(cmd.Connection.Inner, cmd.Connection.TSql);
                    return new OleDbDataReader(new string[0], new Type[0], new string[0], new List<object[]>(), n, behavior, cmd.Connection);
                }
                if (st.ChangesSchema)
                {
                    int n = ExecuteNonQuery(cmd);
                    return new OleDbDataReader(new string[0], new Type[0], new string[0], new List<object[]>(), n, behavior, cmd.Connection);
                }
                using (SqliteCommand sq = Command(cmd, st, st.Sql))
                using (SqliteDataReader r = sq.ExecuteReader())
                {
                    int n = r.FieldCount;
                    var names = new string[n];
                    var decls = new string[n];
                    var types = new Type[n];
                    int expr = 1000;
                    for (int i = 0; i < n; i++)
                    {
                        string name = r.GetName(i) ?? "";
                        decls[i] = r.GetDataTypeName(i) ?? "";
                        types[i] = JetValues.TypeOfDecl(decls[i]);
                        bool plain = name.Length > 0;
                        foreach (char c in name) if (!char.IsLetterOrDigit(c) && c != '_') { plain = false; break; }
                        // A name with a space or any sign other than an underscore, even one given
                        // by an alias, is replaced by an Expr name here, unlike Jet, which keeps
                        // an alias as written.
                        names[i] = plain ? name : "Expr" + (expr++).ToString(CultureInfo.InvariantCulture);   // Jet's names for unnamed expressions
                    }
                    var rows = new List<object[]>();
                    while (r.Read())
                    {
                        var row = new object[n];
                        for (int i = 0; i < n; i++) row[i] = Raw(r, i);
                        rows.Add(row);
                    }
                    for (int i = 0; i < n; i++)
                    {
                        if (types[i] == null) types[i] = JetValues.InferColumn(rows, i);
                        foreach (object[] row in rows) row[i] = JetValues.FromDb(row[i], types[i]);
                    }
                    return new OleDbDataReader(names, types, decls, rows, r.RecordsAffected, behavior, cmd.Connection);
                }
            }
            catch (SqliteException e) { throw Wrap(e); }
        }

        private static object Raw(SqliteDataReader r, int i)
        {
            try { return r.GetValue(i); }
            catch (FormatException) { }
            catch (InvalidCastException) { }
            catch (OverflowException) { }
            try { return r.GetString(i); }
            catch (Exception) { return DBNull.Value; }
        }

        // SELECT ... INTO t: Jet makes t with the selected columns' types and fills it.
        private static int SelectInto(OleDbCommand cmd, JetStatement st)
        {
            var cols = new List<string>();
            using (SqliteCommand sq = Command(cmd, st, st.Sql))
            using (SqliteDataReader r = sq.ExecuteReader(CommandBehavior.SchemaOnly))
            {
                var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < r.FieldCount; i++)
                {
                    string name = r.GetName(i);
                    string unique = name;
                    for (int k = 1; !seen.Add(unique); k++) unique = name + k.ToString(CultureInfo.InvariantCulture);
                    string decl = r.GetDataTypeName(i);
                    cols.Add(Quote(unique) + (string.IsNullOrEmpty(decl) ? "" : " " + decl));
                }
            }
            string table = Quote(st.SelectIntoTable);
            Exec(cmd.Connection.Inner, "CREATE TABLE " + table + " (" + string.Join(", ", cols) + ")");
            try
            {
                using (SqliteCommand sq = Command(cmd, st, "INSERT INTO " + table + " " + st.Sql))
                    return sq.ExecuteNonQuery();
            }
            catch
            {
                Exec(cmd.Connection.Inner, "DROP TABLE " + table);
                throw;
            }
        }

        public static DataTable Schema(OleDbConnection conn, Guid schema, object[] restrictions)
        {
            SqliteConnection sc = conn.Inner;
            Func<int, string> restriction = i => restrictions != null && i < restrictions.Length && restrictions[i] != null && !(restrictions[i] is DBNull)
                ? Convert.ToString(restrictions[i], CultureInfo.InvariantCulture) : null;
            var tables = new List<KeyValuePair<string, string>>();
            using (SqliteCommand c = sc.CreateCommand())
            {
                c.CommandText = "SELECT name, type FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite!_%' ESCAPE '!' ORDER BY name";
                using (SqliteDataReader r = c.ExecuteReader())
                    while (r.Read()) tables.Add(new KeyValuePair<string, string>(r.GetString(0), r.GetString(1) == "view" ? "VIEW" : "TABLE"));
            }
            if (schema == OleDbSchemaGuid.Tables)
            {
                // Only MSysObjects is listed as a SYSTEM TABLE here, unlike Jet, which also lists
                // its other MSys tables.
                tables.Add(new KeyValuePair<string, string>("MSysObjects", "SYSTEM TABLE"));
                var dt = new DataTable("Tables");
                dt.Columns.Add("TABLE_CATALOG", typeof(string));
                dt.Columns.Add("TABLE_SCHEMA", typeof(string));
                dt.Columns.Add("TABLE_NAME", typeof(string));
                dt.Columns.Add("TABLE_TYPE", typeof(string));
                dt.Columns.Add("TABLE_GUID", typeof(Guid));
                dt.Columns.Add("DESCRIPTION", typeof(string));
                dt.Columns.Add("TABLE_PROPID", typeof(long));
                dt.Columns.Add("DATE_CREATED", typeof(DateTime));
                dt.Columns.Add("DATE_MODIFIED", typeof(DateTime));
                string name = restriction(2), type = restriction(3);
                foreach (KeyValuePair<string, string> t in tables)
                {
                    if (name != null && !string.Equals(name, t.Key, StringComparison.OrdinalIgnoreCase)) continue;
                    if (type != null && !string.Equals(type, t.Value, StringComparison.OrdinalIgnoreCase)) continue;
                    // TABLE_GUID, DESCRIPTION, TABLE_PROPID and both dates stay null in every row
                    // here, while Jet fills DATE_CREATED and DATE_MODIFIED for its tables.
                    DataRow row = dt.NewRow();
                    row["TABLE_NAME"] = t.Key;
                    row["TABLE_TYPE"] = t.Value;
                    dt.Rows.Add(row);
                }
                return dt;
            }
            if (schema == OleDbSchemaGuid.Columns)
            {
                var dt = new DataTable("Columns");
                dt.Columns.Add("TABLE_CATALOG", typeof(string));
                dt.Columns.Add("TABLE_SCHEMA", typeof(string));
                dt.Columns.Add("TABLE_NAME", typeof(string));
                dt.Columns.Add("COLUMN_NAME", typeof(string));
                dt.Columns.Add("COLUMN_GUID", typeof(Guid));
                dt.Columns.Add("COLUMN_PROPID", typeof(long));
                dt.Columns.Add("ORDINAL_POSITION", typeof(long));
                dt.Columns.Add("COLUMN_HASDEFAULT", typeof(bool));
                dt.Columns.Add("COLUMN_DEFAULT", typeof(string));
                dt.Columns.Add("COLUMN_FLAGS", typeof(long));
                dt.Columns.Add("IS_NULLABLE", typeof(bool));
                dt.Columns.Add("DATA_TYPE", typeof(int));
                dt.Columns.Add("TYPE_GUID", typeof(Guid));
                dt.Columns.Add("CHARACTER_MAXIMUM_LENGTH", typeof(long));
                dt.Columns.Add("CHARACTER_OCTET_LENGTH", typeof(long));
                dt.Columns.Add("NUMERIC_PRECISION", typeof(int));
                dt.Columns.Add("NUMERIC_SCALE", typeof(short));
                dt.Columns.Add("DATETIME_PRECISION", typeof(long));
                dt.Columns.Add("DESCRIPTION", typeof(string));
                string tableName = restriction(2), columnName = restriction(3);
                foreach (KeyValuePair<string, string> t in tables)
                {
                    if (tableName != null && !string.Equals(tableName, t.Key, StringComparison.OrdinalIgnoreCase)) continue;
                    long ordinal = 1;
                    foreach (KeyValuePair<string, string> col in Columns(sc, t.Key))
                    {
                        long pos = ordinal++;
                        if (columnName != null && !string.Equals(columnName, col.Key, StringComparison.OrdinalIgnoreCase)) continue;
                        Type type = JetValues.TypeOfDecl(col.Value) ?? typeof(string);
                        DataRow row = dt.NewRow();
                        row["TABLE_NAME"] = t.Key;
                        row["COLUMN_NAME"] = col.Key;
                        row["ORDINAL_POSITION"] = pos;
                        // Every column is reported as nullable and without a default in this stub,
                        // whatever its declaration says, unlike Jet, which reports each column's
                        // own settings.
                        row["COLUMN_HASDEFAULT"] = false;
                        row["IS_NULLABLE"] = true;
                        row["DATA_TYPE"] = (int)JetValues.OleDbTypeOf(type);
                        if (type == typeof(string))
                        {
                            long size = 0;
                            int open = col.Value.IndexOf('('), close = col.Value.IndexOf(')');
                            if (open > 0 && close > open) long.TryParse(col.Value.Substring(open + 1, close - open - 1), out size);
                            row["CHARACTER_MAXIMUM_LENGTH"] = size > 0 ? size : 0;
                        }
                        dt.Rows.Add(row);
                    }
                }
                return dt;
            }
            // Any other schema, such as Indexes or Procedures, throws here, while OleDb over Jet
            // answers those too.
            throw new ArgumentException("The Jet stand-in answers the Tables and Columns schemas only.");
        }
    }
}
