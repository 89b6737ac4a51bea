// Part of the stand-in for the Jet/ACE OLE DB provider over SQLite (see JetOleDb.cs).
// JetSql turns the Access (Jet) SQL text the program writes into SQLite SQL, changing only what
// SQLite does not already do the same way:
//   - parameters: OleDb binds them by position, whatever their @names; each distinct @name is one
//     positional slot in order of first appearance, each `?` is its own slot, and a bare name in a
//     VALUES(...) list (which Jet cannot resolve) is a parameter too; all become $p1, $p2, ...
//   - @@IDENTITY -> last_insert_rowid(); true/false -> -1/0 (Jet's Yes/No values);
//   - SELECT [DISTINCT] TOP n ... -> SELECT [DISTINCT] ... LIMIT n (per sub-query; Jet's ties are not kept);
//   - SELECT ... INTO t FROM ... is recognised (executed by JetEngine as CREATE TABLE + INSERT);
//   - `+` next to a string literal or a string function is Jet's string concatenation -> `||`; `&` -> `||`;
//   - IsNull(x), CStr, CDate, CInt, Format, Date() -> jet_* functions (JetFunctions.cs); Mid -> substr; Len -> length;
//   - "double-quoted" strings -> 'single-quoted'; #date# literals -> the stored date text.
// With tsql (the SQL Server stand-in, stubs/SqlClient) it takes SQL Server's T-SQL instead, where
// parameters go by name (each distinct @name is one slot) and, beside `+` and TOP as above:
//   - dbo.x -> x; `delete t` -> `delete from t`; `truncate table t` -> `delete from t`; `alias = expr` in a select list -> `expr AS alias`;
//   - isnull(a,b) -> ifnull; len -> length; substring -> substr; year/month/day/left/right -> ts_*; getdate -> jet_now;
//     scope_identity -> last_insert_rowid;
//   - cast(x as varchar(n)) is text for `+`; date literals ('1753-01-01 00:00:00.000', '2026/1/2 0:00:00') -> the stored date text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace System.Data.OleDb
{
    internal sealed class JetStatement
    {
        public string Sql;
        public List<string> Slots = new List<string>();   // parameter name per positional slot (null for ?)
        public string SelectIntoTable;                     // target of SELECT ... INTO, else null
        public bool ChangesSchema;                         // CREATE, ALTER, DROP or SELECT ... INTO
    }

    internal static class JetSql
    {
        private enum K { Ws, Str, Ident, Bracket, Num, Param, Op }

        private sealed class Tok
        {
            public K Kind;
            public string Text;
            public string Pre = "";   // text inserted before this token
            public string Name;       // parameter name (Param), null for ?
            public Tok(K kind, string text) { Kind = kind; Text = text; }
        }

        private static readonly Dictionary<string, string> FunctionNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "isnull", "jet_isnull" }, { "cstr", "jet_cstr" }, { "cdate", "jet_cdate" }, { "cint", "jet_cint" },
            { "format", "jet_format" }, { "mid", "substr" }, { "len", "length" },
        };

        // Functions whose result is a string: a `+` next to one of these is a concatenation.
        private static readonly HashSet<string> StringFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "jet_cstr", "jet_format", "substr", "upper", "lower", "trim", "ltrim", "rtrim", "replace",
        };

        private static readonly Dictionary<string, string> TSqlFunctionNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "isnull", "ifnull" }, { "len", "length" }, { "substring", "substr" }, { "year", "ts_year" }, { "month", "ts_month" },
            { "day", "ts_day" }, { "left", "ts_left" }, { "right", "ts_right" }, { "getdate", "jet_now" }, { "scope_identity", "last_insert_rowid" },
        };

        private static readonly HashSet<string> SelectListEnds = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "from", "into", "where", "order", "group", "union", "having",
        };

        private static readonly HashSet<string> NotParameters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "null", "true", "false", "not", "and", "or", "is", "like", "in", "between", "case", "when", "then", "else", "end", "select",
        };

        public static JetStatement Translate(string jet, bool tsql = false)
        {
            List<Tok> t = Tokenize(jet ?? "");
            if (tsql) TSql(t);
            var st = new JetStatement();

            // One statement only, as Jet: a trailing ';' is allowed.
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Kind == K.Op && t[i].Text == ";")
                {
                    for (int j = i + 1; j < t.Count; j++)
                        if (t[j].Kind != K.Ws && !(t[j].Kind == K.Op && t[j].Text == ";"))
                            throw new OleDbException("Characters found after end of SQL statement.", null);
                    t[i].Text = "";
                }
            }

            int[] depth = Depths(t);

            // SELECT ... INTO table
            int first = NextSig(t, -1);
            if (first >= 0 && IsWord(t[first], "select"))
            {
                for (int i = first + 1; i < t.Count; i++)
                {
                    if (depth[i] == 0 && IsWord(t[i], "into"))
                    {
                        int n = NextSig(t, i);
                        if (n < 0 || (t[n].Kind != K.Ident && t[n].Kind != K.Bracket))
                            throw new OleDbException("Syntax error in SELECT ... INTO statement.", null);
                        st.SelectIntoTable = Unbracket(t[n].Text);
                        t[i].Text = ""; t[n].Text = "";
                        break;
                    }
                }
            }

            st.ChangesSchema = st.SelectIntoTable != null || (first >= 0 && (IsWord(t[first], "create") || IsWord(t[first], "alter") || IsWord(t[first], "drop")));

            // Bare names in VALUES(...) are parameters to Jet.
            for (int i = 0; i < t.Count && !tsql; i++)
            {
                if (!IsWord(t[i], "values")) continue;
                int open = NextSig(t, i);
                if (open < 0 || t[open].Text != "(") continue;
                int d = depth[open];
                for (int j = open + 1; j < t.Count && depth[j] > d; j++)
                {
                    // Jet treats any name it cannot resolve as a parameter, wherever it appears in
                    // the statement, but this stub does so only for bare names directly inside
                    // VALUES(...), so an unknown name elsewhere stays a column reference for
                    // SQLite to reject.
                    if (t[j].Kind != K.Ident || depth[j] != d + 1 || NotParameters.Contains(t[j].Text)) continue;
                    int p = PrevSig(t, j), n = NextSig(t, j);
                    if (p >= 0 && t[p].Text == ".") continue;
                    if (n >= 0 && (t[n].Text == "(" || t[n].Text == ".")) continue;
                    t[j].Kind = K.Param; t[j].Name = t[j].Text;
                }
            }

            // Parameters, identities, booleans, functions, operators.
            var slotOf = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < t.Count; i++)
            {
                Tok k = t[i];
                if (k.Kind == K.Param)
                {
                    int slot;
                    if (k.Name == null || !slotOf.TryGetValue(k.Name, out slot))
                    {
                        slot = st.Slots.Count;
                        st.Slots.Add(k.Name);
                        if (k.Name != null) slotOf[k.Name] = slot;
                    }
                    k.Text = "$p" + (slot + 1).ToString(CultureInfo.InvariantCulture);
                }
                else if (k.Kind == K.Ident)
                {
                    int p = PrevSig(t, i), n = NextSig(t, i);
                    bool afterDot = p >= 0 && t[p].Text == ".";
                    bool call = n >= 0 && t[n].Text == "(";
                    if (afterDot) continue;
                    string lower = k.Text.ToLowerInvariant();
                    if (tsql)
                    {
                        string mapped;
                        // SQL Server's ISNULL gives its result the type of the first argument and
                        // truncates a longer replacement to fit, while SQLite's ifnull returns the
                        // replacement whole.
                        if (call && TSqlFunctionNames.TryGetValue(k.Text, out mapped)) k.Text = mapped;
                    }
                    else if (!call && (lower == "true" || lower == "false"))
                    {
                        k.Text = lower == "true" ? "-1" : "0";
                    }
                    else if (call && !(p >= 0 && (IsWord(t[p], "into") || IsWord(t[p], "table") || IsWord(t[p], "from") || IsWord(t[p], "join") || IsWord(t[p], "update"))))
                    {
                        string mapped;
                        if (FunctionNames.TryGetValue(k.Text, out mapped)) k.Text = mapped;
                        else if (lower == "date" || lower == "now")
                        {
                            int close = NextSig(t, n);
                            if (close >= 0 && t[close].Text == ")") k.Text = "jet_" + lower;
                        }
                    }
                }
                else if (k.Kind == K.Op && k.Text == "&")
                {
                    // Jet's & treats a Null operand as an empty string, but SQLite's || gives null
                    // when either side is null, so `'a' & Null` is null here, not 'a' as in Jet.
                    k.Text = "||";
                }
            }

            // `+` next to a string is Jet's concatenation.
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Kind != K.Op || t[i].Text != "+") continue;
                int p = PrevSig(t, i), n = NextSig(t, i);
                if (p < 0 || n < 0) continue;
                bool left = t[p].Kind == K.Str || (t[p].Text == ")" && IsStringCall(t, MatchOpen(t, depth, p)));
                bool right = t[n].Kind == K.Str || (t[n].Kind == K.Ident && StringFunctions.Contains(t[n].Text) && NextSig(t, n) >= 0 && t[NextSig(t, n)].Text == "(");
                if (left || right) t[i].Text = "||";
            }

            // TOP n -> LIMIT n at the end of that SELECT.
            var tail = new Tok(K.Ws, "");
            t.Add(tail);
            depth = Depths(t);
            for (int i = 0; i < t.Count; i++)
            {
                if (!IsWord(t[i], "select")) continue;
                int j = NextSig(t, i);
                // Jet's DISTINCTROW drops only rows that repeat whole records of the source
                // tables, not just the selected fields; as DISTINCT here it can return fewer rows
                // when a join selects some columns only.
                if (j >= 0 && IsWord(t[j], "distinctrow")) t[j].Text = "DISTINCT";
                if (j >= 0 && (IsWord(t[j], "distinct") || IsWord(t[j], "all"))) j = NextSig(t, j);
                if (j < 0 || !IsWord(t[j], "top")) continue;
                int n = NextSig(t, j);
                // SQL Server also accepts TOP (n) and TOP (@n); here anything but a bare number
                // after TOP throws.
                if (n < 0 || t[n].Kind != K.Num)
                    throw new OleDbException("The SELECT statement includes a reserved word or an argument name that is misspelled or missing, or the punctuation is incorrect.", null);
                int pct = NextSig(t, n);
                // Jet and SQL Server both accept TOP n PERCENT and return that share of the rows,
                // while this stub throws instead.
                if (pct >= 0 && IsWord(t[pct], "percent"))
                    throw new OleDbException("TOP n PERCENT is not supported by this stand-in.", null);
                string count = t[n].Text;
                t[j].Text = ""; t[n].Text = "";
                int end = t.Count - 1;
                for (int e = i + 1; e < t.Count; e++)
                {
                    if (t[e].Kind == K.Op && t[e].Text == ")" && depth[e] == depth[i]) { end = e; break; }
                }
                t[end].Pre += " LIMIT " + count + " ";
            }

            var sb = new StringBuilder();
            foreach (Tok k in t) sb.Append(k.Pre).Append(k.Text);
            st.Sql = sb.ToString();
            return st;
        }

        private static bool IsStringCall(List<Tok> t, int open)
        {
            if (open < 0) return false;
            int f = PrevSig(t, open);
            if (f >= 0 && IsWord(t[f], "cast"))
            {
                int[] depth = Depths(t);
                for (int i = open + 1; i < t.Count && depth[i] > depth[open]; i++)
                    if (depth[i] == depth[open] + 1 && IsWord(t[i], "as"))
                    {
                        int ty = NextSig(t, i);
                        return ty >= 0 && (t[ty].Text.ToLowerInvariant().Contains("char") || IsWord(t[ty], "text"));
                    }
            }
            return f >= 0 && t[f].Kind == K.Ident && (StringFunctions.Contains(t[f].Text) || t[f].Text == "ts_left" || t[f].Text == "ts_right");
        }

        // The T-SQL forms SQLite lacks (see the top of the file), before the rewrites both dialects share.
        private static void TSql(List<Tok> t)
        {
            int[] depth = Depths(t);
            for (int i = 0; i < t.Count; i++)
            {
                Tok k = t[i];
                int n = NextSig(t, i);
                if ((IsWord(k, "dbo") || k.Text == "[dbo]") && n >= 0 && t[n].Text == ".") { k.Text = ""; t[n].Text = ""; }
                else if (IsWord(k, "delete") && n >= 0 && !IsWord(t[n], "from")) k.Text = "DELETE FROM";
                else if (IsWord(k, "truncate") && n >= 0 && IsWord(t[n], "table")) { k.Text = "DELETE"; t[n].Text = "FROM"; }
                else if (k.Kind == K.Str && k.Text.Length >= 10 && char.IsDigit(k.Text[1]) && (k.Text[5] == '-' || k.Text[5] == '/'))
                {
                    DateTime d;
                    string text = k.Text.Substring(1, k.Text.Length - 2);
                    // Only these five layouts become date text. SQL Server converts many other
                    // string layouts to dates implicitly, but here they stay plain text.
                    if (DateTime.TryParseExact(text, new[] { "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.fff", "yyyy/M/d", "yyyy/M/d H:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                        k.Text = "'" + JetValues.DateText(d) + "'";
                }
                else if (IsWord(k, "select"))
                {
                    // Each item of this select list: `alias = expr` becomes `expr AS alias`.
                    int j = n;
                    if (j >= 0 && (IsWord(t[j], "distinct") || IsWord(t[j], "all"))) j = NextSig(t, j);
                    if (j >= 0 && IsWord(t[j], "top")) j = NextSig(t, NextSig(t, j));
                    while (j >= 0)
                    {
                        int eq = NextSig(t, j);
                        bool alias = (t[j].Kind == K.Ident || t[j].Kind == K.Bracket) && eq >= 0 && t[eq].Text == "=" && !(PrevSig(t, j) >= 0 && t[PrevSig(t, j)].Text == ".");
                        int e = j;
                        while (e < t.Count && !(depth[e] == depth[i] && (t[e].Text == "," || (t[e].Text == ")" && e > i) || (t[e].Kind == K.Ident && SelectListEnds.Contains(t[e].Text))))) e++;
                        if (alias)
                        {
                            string name = t[j].Text;
                            t[j].Text = ""; t[eq].Text = "";
                            if (e < t.Count) t[e].Pre += " AS " + name + " ";
                            else t[t.Count - 1].Text += " AS " + name;
                        }
                        if (e >= t.Count || t[e].Text != ",") break;
                        j = NextSig(t, e);
                    }
                }
            }
        }

        // The '(' that opens the ')' at index close (see Depths).
        private static int MatchOpen(List<Tok> t, int[] depth, int close)
        {
            for (int i = close - 1; i >= 0; i--)
                if (t[i].Kind == K.Op && t[i].Text == "(" && depth[i] == depth[close] - 1)
                    return i;
            return -1;
        }

        // depth[i]: the number of '(' still open before token i; a ')' counts as inside its own
        // parentheses, so a '(' at depth d is closed by the next ')' at depth d + 1.
        private static int[] Depths(List<Tok> t)
        {
            var d = new int[t.Count];
            int cur = 0;
            for (int i = 0; i < t.Count; i++)
            {
                d[i] = cur;
                if (t[i].Kind == K.Op && t[i].Text == "(") cur++;
                else if (t[i].Kind == K.Op && t[i].Text == ")") { cur--; d[i] = cur + 1; }
            }
            return d;
        }

        private static bool IsWord(Tok k, string w)
        {
            return k.Kind == K.Ident && string.Equals(k.Text, w, StringComparison.OrdinalIgnoreCase);
        }

        private static int NextSig(List<Tok> t, int i)
        {
            for (int j = i + 1; j < t.Count; j++) if (t[j].Kind != K.Ws && t[j].Text.Length > 0) return j;
            return -1;
        }

        private static int PrevSig(List<Tok> t, int i)
        {
            for (int j = i - 1; j >= 0; j--) if (t[j].Kind != K.Ws && t[j].Text.Length > 0) return j;
            return -1;
        }

        private static string Unbracket(string s)
        {
            return s.Length >= 2 && s[0] == '[' && s[s.Length - 1] == ']' ? s.Substring(1, s.Length - 2) : s;
        }

        private static bool IsIdentStart(char c) { return char.IsLetter(c) || c == '_'; }
        private static bool IsIdentPart(char c) { return char.IsLetterOrDigit(c) || c == '_'; }

        private static List<Tok> Tokenize(string s)
        {
            var list = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(s[i])) i++;
                    list.Add(new Tok(K.Ws, s.Substring(start, i - start)));
                }
                else if (c == '\'' || c == '"')
                {
                    var sb = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= n) throw new OleDbException("Syntax error in string in query expression '" + s + "'.", null);
                        if (s[i] == c)
                        {
                            if (i + 1 < n && s[i + 1] == c) { sb.Append(c); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Tok(K.Str, "'" + sb.ToString().Replace("'", "''") + "'"));
                }
                else if (c == '[' || c == '`')
                {
                    char close = c == '[' ? ']' : '`';
                    int e = s.IndexOf(close, i + 1);
                    if (e < 0) throw new OleDbException("Invalid bracketing of name '" + s.Substring(i) + "'.", null);
                    list.Add(new Tok(K.Bracket, "[" + s.Substring(i + 1, e - i - 1) + "]"));
                    i = e + 1;
                }
                else if (c == '#')
                {
                    int e = s.IndexOf('#', i + 1);
                    DateTime d;
                    if (e < 0 || !JetValues.TryParseDate(s.Substring(i + 1, e - i - 1), CultureInfo.InvariantCulture, out d))
                        throw new OleDbException("Syntax error in date in query expression '" + s + "'.", null);
                    list.Add(new Tok(K.Str, "'" + JetValues.DateText(d) + "'"));
                    i = e + 1;
                }
                else if (c == '@' && i + 1 < n && s[i + 1] == '@')
                {
                    i += 2;
                    while (i < n && IsIdentPart(s[i])) i++;
                    string name = s.Substring(start, i - start);
                    // SQL Server has many other @@ functions, such as @@ROWCOUNT, but this stub
                    // accepts @@IDENTITY alone and throws on the rest in both dialects.
                    if (!string.Equals(name, "@@identity", StringComparison.OrdinalIgnoreCase))
                        throw new OleDbException("Unknown system variable " + name + ".", null);
                    list.Add(new Tok(K.Ident, "last_insert_rowid")); // followed by "()"
                    list.Add(new Tok(K.Op, "("));
                    list.Add(new Tok(K.Op, ")"));
                }
                else if (c == '@' && i + 1 < n && IsIdentStart(s[i + 1]))
                {
                    i++;
                    while (i < n && IsIdentPart(s[i])) i++;
                    list.Add(new Tok(K.Param, s.Substring(start, i - start)) { Name = s.Substring(start + 1, i - start - 1) });
                }
                else if (c == '?')
                {
                    i++;
                    list.Add(new Tok(K.Param, "?"));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '+' || s[i + 1] == '-') && i + 2 < n && char.IsDigit(s[i + 2]))))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(s[i])) i++;
                    }
                    list.Add(new Tok(K.Num, s.Substring(start, i - start)));
                }
                else if (IsIdentStart(c))
                {
                    while (i < n && IsIdentPart(s[i])) i++;
                    list.Add(new Tok(K.Ident, s.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < n && s[i + 1] == '-')
                {
                    while (i < n && s[i] != '\n') i++;
                    list.Add(new Tok(K.Ws, " "));
                }
                else
                {
                    string two = i + 1 < n ? s.Substring(i, 2) : null;
                    if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "||")
                    {
                        list.Add(new Tok(K.Op, two));
                        i += 2;
                    }
                    else
                    {
                        list.Add(new Tok(K.Op, c.ToString()));
                        i++;
                    }
                }
            }
            return list;
        }
    }
}
