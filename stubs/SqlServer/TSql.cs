// The T-SQL that the project's database scripts and inline SQL use, run on SQLite. Part of the SQL
// Server stand-in (see Program.cs). It covers: batches split on GO; CREATE TABLE (IDENTITY, DEFAULT
// GETDATE()); CREATE PROC[EDURE] with defaults and OUTPUT parameters; DECLARE, SET, THROW and
// SELECT @v = ...; IF/ELSE, BEGIN/END, RETURN; INSERT, UPDATE, DELETE and SELECT (joins, grouping,
// CTEs, TOP n, EXISTS); SCOPE_IDENTITY(), GETDATE(), NEWID(), ISNULL, LEN, CAST/CONVERT (DATE, TIME
// too), DATEDIFF(MINUTE), DATEADD(DAY), DATEPART(WEEKDAY); N'' literals and [bracketed] names; and
// sp_executesql for parameterised text commands. Statements end with ';', END, ELSE or the batch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public class TSqlException : Exception
    {
        public readonly int Number;
        public TSqlException(int number, string message) : base(message) { Number = number; }
    }

    public class ColumnInfo { public string Name, Type; }
    public class ResultSet { public List<ColumnInfo> Columns = new List<ColumnInfo>(); public List<object[]> Rows = new List<object[]>(); }

    enum K { Word, Var, Str, Num, Sym }
    class Tok
    {
        public K Kind; public string Text;
        public bool Is(string w) => (Kind == K.Word || Kind == K.Sym) && string.Equals(Text, w, StringComparison.OrdinalIgnoreCase);
        public override string ToString() => Text;
    }

    abstract class Stmt { }
    class Block : Stmt { public List<Stmt> Body = new List<Stmt>(); }
    class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
    class DeclareStmt : Stmt { public List<(string Name, string Type, List<Tok> Init)> Vars = new List<(string, string, List<Tok>)>(); }
    class SetStmt : Stmt { public string Name; public List<Tok> Expr; }
    class ReturnStmt : Stmt { }
    class ThrowStmt : Stmt { public List<Tok> Args; }
    class SqlStmt : Stmt { public List<Tok> Toks; }
    class NoopStmt : Stmt { }

    class ProcParam { public string Name, Type; public List<Tok> Default; public bool Output; }
    class Procedure { public string Name; public List<ProcParam> Params = new List<ProcParam>(); public Stmt Body; }

    class Var { public string Type; public object Value; }
    class ReturnSignal : Exception { }

    public class Database
    {
        readonly string name;
        readonly SqliteConnection conn;
        readonly Dictionary<string, Procedure> procs = new Dictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase);
        readonly object gate = new object();
        static bool registered;

        public Database(string name, string file)
        {
            this.name = name;
            lock (typeof(Database))
            {
                if (!registered)
                {
                    SqliteFunction.RegisterFunction(typeof(DateDiffFn));
                    SqliteFunction.RegisterFunction(typeof(DateAddFn));
                    SqliteFunction.RegisterFunction(typeof(DatePartFn));
                    registered = true;
                }
            }
            conn = new SqliteConnection("Data Source=" + file);
            conn.Open();
        }

        public void RunScript(string sql) => ExecuteBatch(sql);

        public List<object> ExecuteBatch(string sql)
        {
            var results = new List<object>();
            lock (gate)
            {
                foreach (string batch in System.Text.RegularExpressions.Regex.Split(sql, @"^\s*GO\s*$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    var toks = Tokenize(batch);
                    if (toks.Count == 0) continue;
                    int p = 0;
                    if (toks[0].Is("CREATE") && (toks[1].Is("PROC") || toks[1].Is("PROCEDURE")))
                    {
                        var proc = ParseProcedure(toks);
                        procs[proc.Name] = proc;
                        continue;
                    }
                    var block = new Block();
                    while (p < toks.Count) block.Body.Add(ParseStmt(toks, ref p));
                    Run(block, new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase), results);
                }
            }
            return results;
        }

        public List<object> ExecuteProcedure(string procName, List<RpcParam> args)
        {
            var results = new List<object>();
            var vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            lock (gate)
            {
                if (procName == "sp_executesql")
                {
                    string text = (string)args[0].Value;
                    // The second argument, the parameter declaration text, is not read. Values are
                    // bound as sent rather than converted to their declared types, as SQL Server
                    // would do.
                    foreach (var a in args.Skip(2)) vars[a.Name] = new Var { Type = "SQL_VARIANT", Value = Plain(a.Value) };
                    var toks = Tokenize(text);
                    var block = new Block();
                    int p = 0;
                    while (p < toks.Count) block.Body.Add(ParseStmt(toks, ref p));
                    Run(block, vars, results);
                    foreach (var a in args.Skip(2)) if (a.Output) a.Value = vars[a.Name].Value;
                    return results;
                }
                string key = procName.Trim();
                if (key.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) key = key.Substring(4);
                key = key.Trim('[', ']');
                if (!procs.TryGetValue(key, out Procedure proc))
                    throw new TSqlException(2812, "Could not find stored procedure '" + procName.Trim() + "'.");
                foreach (var a in args)
                    if (!proc.Params.Any(pp => string.Equals(pp.Name, a.Name, StringComparison.OrdinalIgnoreCase)))
                        throw new TSqlException(8145, a.Name + " is not a parameter for procedure " + proc.Name + ".");
                foreach (var pp in proc.Params)
                {
                    var a = args.FirstOrDefault(x => string.Equals(x.Name, pp.Name, StringComparison.OrdinalIgnoreCase));
                    object v;
                    if (a != null) v = a.Value;
                    else if (pp.Default != null) v = Eval(pp.Default, vars);
                    else throw new TSqlException(201, "Procedure or function '" + proc.Name + "' expects parameter '" + pp.Name + "', which was not supplied.");
                    vars[pp.Name] = new Var { Type = pp.Type, Value = Coerce(v, pp.Type) };
                }
                Run(proc.Body, vars, results);
                foreach (var a in args) if (a.Output) a.Value = vars[a.Name].Value;
            }
            return results;
        }

        void Run(Stmt s, Dictionary<string, Var> vars, List<object> results)
        {
            try { Exec(s, vars, results); }
            catch (ReturnSignal) { }
        }

        // ---------------------------------------------------------------- tokenizer

        static List<Tok> Tokenize(string s)
        {
            var t = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < s.Length && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? s.Length : e + 2; continue; }
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    var sb = new StringBuilder();
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    t.Add(new Tok { Kind = K.Str, Text = sb.ToString() });
                    continue;
                }
                if (c == '[') { int e = s.IndexOf(']', i); t.Add(new Tok { Kind = K.Word, Text = s.Substring(i + 1, e - i - 1) }); i = e + 1; continue; }
                if (c == '@' || c == '#' || char.IsLetter(c) || c == '_')
                {
                    int st = i++;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    string w = s.Substring(st, i - st);
                    t.Add(new Tok { Kind = c == '@' ? K.Var : K.Word, Text = w });
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    t.Add(new Tok { Kind = K.Num, Text = s.Substring(st, i - st) });
                    continue;
                }
                string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                if (two == "<=" || two == ">=" || two == "<>" || two == "!=") { t.Add(new Tok { Kind = K.Sym, Text = two }); i += 2; continue; }
                t.Add(new Tok { Kind = K.Sym, Text = c.ToString() });
                i++;
            }
            return t;
        }

        // ---------------------------------------------------------------- parser

        static readonly string[] StmtStart = { "BEGIN", "SELECT", "INSERT", "UPDATE", "DELETE", "SET", "DECLARE", "RETURN", "IF", "WITH", "CREATE", "DROP", "THROW" };

        static bool StartsStmt(Tok x) => StmtStart.Any(k => x.Is(k));

        Procedure ParseProcedure(List<Tok> t)
        {
            int p = 1;
            p++;
            var proc = new Procedure { Name = t[p++].Text };
            if (string.Equals(proc.Name, "dbo", StringComparison.OrdinalIgnoreCase) && t[p].Is(".")) { p++; proc.Name = t[p++].Text; }
            bool paren = t[p].Is("(");
            if (paren) p++;
            while (t[p].Kind == K.Var)
            {
                var pp = new ProcParam { Name = t[p++].Text };
                pp.Type = ReadType(t, ref p);
                if (t[p].Is("=")) { p++; pp.Default = new List<Tok>(); while (!t[p].Is(",") && !t[p].Is("AS") && !t[p].Is(")") && !t[p].Is("OUTPUT") && !t[p].Is("OUT")) pp.Default.Add(t[p++]); }
                if (t[p].Is("OUTPUT") || t[p].Is("OUT")) { pp.Output = true; p++; }
                proc.Params.Add(pp);
                if (t[p].Is(",")) p++;
            }
            if (paren && t[p].Is(")")) p++;
            if (!t[p].Is("AS")) throw new TSqlException(102, "Incorrect syntax near '" + t[p] + "' in procedure " + proc.Name + ".");
            p++;
            var body = new Block();
            while (p < t.Count) body.Body.Add(ParseStmt(t, ref p));
            proc.Body = body;
            return proc;
        }

        static string ReadType(List<Tok> t, ref int p)
        {
            string type = t[p++].Text.ToUpperInvariant();
            if (p < t.Count && t[p].Is("("))
            {
                var sb = new StringBuilder("(");
                p++;
                while (!t[p].Is(")")) sb.Append(t[p++].Text);
                p++;
                type += sb.Append(')').ToString();
            }
            return type;
        }

        Stmt ParseStmt(List<Tok> t, ref int p)
        {
            Tok f = t[p];
            if (f.Is(";")) { p++; return new NoopStmt(); }
            if (f.Is("BEGIN"))
            {
                p++;
                var b = new Block();
                while (!t[p].Is("END")) b.Body.Add(ParseStmt(t, ref p));
                p++;
                Semi(t, ref p);
                return b;
            }
            if (f.Is("IF"))
            {
                p++;
                var cond = new List<Tok>();
                int depth = 0;
                while (depth > 0 || !StartsStmt(t[p]))
                {
                    if (t[p].Is("(")) depth++;
                    if (t[p].Is(")")) depth--;
                    cond.Add(t[p++]);
                }
                Stmt body = ParseStmt(t, ref p);
                var st = new IfStmt { Cond = cond, Then = body };
                if (p < t.Count && t[p].Is("ELSE")) { p++; st.Else = ParseStmt(t, ref p); }
                return st;
            }
            if (f.Is("DECLARE"))
            {
                p++;
                var d = new DeclareStmt();
                while (true)
                {
                    string n = t[p++].Text;
                    if (t[p].Is("AS")) p++;
                    string type = ReadType(t, ref p);
                    List<Tok> init = null;
                    if (p < t.Count && t[p].Is("=")) { p++; init = Until(t, ref p, true); }
                    d.Vars.Add((n, type, init));
                    if (p < t.Count && t[p].Is(",")) { p++; continue; }
                    break;
                }
                Semi(t, ref p);
                return d;
            }
            if (f.Is("SET") && p + 1 < t.Count && t[p + 1].Kind == K.Var)
            {
                string n = t[p + 1].Text;
                p += 3;
                var e = Until(t, ref p, false);
                Semi(t, ref p);
                return new SetStmt { Name = n, Expr = e };
            }
            if (f.Is("THROW")) { p++; var a = Until(t, ref p, false); Semi(t, ref p); return new ThrowStmt { Args = a }; }
            // SET statements other than variable assignments, such as NOCOUNT or DATEFIRST, are
            // parsed and ignored, unlike in SQL Server.
            if (f.Is("SET")) { p++; Until(t, ref p, false); Semi(t, ref p); return new NoopStmt(); }
            if (f.Is("RETURN"))
            {
                p++;
                // The value of RETURN n is dropped, whereas SQL Server hands it back as the
                // procedure's return status.
                if (p < t.Count && !t[p].Is(";") && !t[p].Is("END") && !t[p].Is("ELSE")) Until(t, ref p, false);
                Semi(t, ref p);
                return new ReturnStmt();
            }
            var toks = Until(t, ref p, false);
            Semi(t, ref p);
            return new SqlStmt { Toks = toks };
        }

        static void Semi(List<Tok> t, ref int p) { if (p < t.Count && t[p].Is(";")) p++; }

        // Tokens up to ';', END or ELSE at depth 0 (CASE ... END kept whole); with comma, also ','.
        static List<Tok> Until(List<Tok> t, ref int p, bool comma)
        {
            var r = new List<Tok>();
            int depth = 0, cases = 0;
            while (p < t.Count)
            {
                Tok x = t[p];
                if (depth == 0 && cases == 0 && (x.Is(";") || x.Is("END") || x.Is("ELSE") || (comma && x.Is(",")))) break;
                if (depth == 0 && cases == 0 && r.Count > 0 && ((x.Is("IF") && !r.Last().Is("TABLE")) || x.Is("DECLARE") || x.Is("RETURN") || x.Is("THROW") || (x.Is("BEGIN") && !r.Last().Is("BEGIN")))) break;
                if (x.Is("(")) depth++;
                if (x.Is(")")) depth--;
                if (x.Is("CASE")) cases++;
                if (x.Is("END") && cases > 0) cases--;
                r.Add(x);
                p++;
            }
            return r;
        }

        // ---------------------------------------------------------------- interpreter

        void Exec(Stmt s, Dictionary<string, Var> vars, List<object> results)
        {
            switch (s)
            {
                case Block b: foreach (var x in b.Body) Exec(x, vars, results); break;
                case IfStmt i:
                    if (Truth(Eval(i.Cond, vars))) Exec(i.Then, vars, results);
                    else if (i.Else != null) Exec(i.Else, vars, results);
                    break;
                case DeclareStmt d:
                    foreach (var v in d.Vars)
                        vars[v.Name] = new Var { Type = v.Type, Value = v.Init == null ? null : Coerce(Eval(v.Init, vars), v.Type) };
                    break;
                case SetStmt st:
                    if (!vars.TryGetValue(st.Name, out Var sv)) throw new TSqlException(137, "Must declare the scalar variable \"" + st.Name + "\".");
                    sv.Value = Coerce(Eval(st.Expr, vars), sv.Type);
                    break;
                case ReturnStmt _: throw new ReturnSignal();
                case ThrowStmt th:
                    {
                        int c1 = th.Args.FindIndex(z => z.Is(",")), c2 = th.Args.FindLastIndex(z => z.Is(","));
                        // The third argument (state) is not used, and the number is not checked
                        // against the 50000 floor that SQL Server requires.
                        throw new TSqlException(Convert.ToInt32(Eval(th.Args.GetRange(0, c1), vars)), Convert.ToString(Eval(th.Args.GetRange(c1 + 1, c2 - c1 - 1), vars)));
                    }
                case SqlStmt q: RunSql(q.Toks, vars, results); break;
            }
        }

        static bool Truth(object v) => v != null && !(v is DBNull) && Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0;

        object Eval(List<Tok> expr, Dictionary<string, Var> vars)
        {
            var toks = new List<Tok> { new Tok { Kind = K.Word, Text = "SELECT" }, new Tok { Kind = K.Sym, Text = "(" } };
            toks.AddRange(expr);
            toks.Add(new Tok { Kind = K.Sym, Text = ")" });
            using (var cmd = Command(toks, vars))
            {
                object v = Sqlite(() => cmd.ExecuteScalar());
                return v is DBNull ? null : v;
            }
        }

        void RunSql(List<Tok> toks, Dictionary<string, Var> vars, List<object> results)
        {
            if (toks.Count == 0) return;
            bool isSelect = toks[0].Is("SELECT") || toks[0].Is("WITH");
            var assigns = new List<string>();
            if (toks[0].Is("SELECT"))
            {
                // SELECT @a = x, @b = y FROM ... : run the select without the targets, keep the last row
                var rewritten = new List<Tok>();
                int depth = 0;
                bool inList = true, itemStart = true;
                for (int i = 0; i < toks.Count; i++)
                {
                    Tok x = toks[i];
                    if (x.Is("(")) depth++;
                    if (x.Is(")")) depth--;
                    if (depth == 0 && (x.Is("FROM") || x.Is("WHERE") || x.Is("ORDER") || x.Is("GROUP"))) inList = false;
                    if (inList && depth == 0 && itemStart && x.Kind == K.Var && i + 1 < toks.Count && toks[i + 1].Is("="))
                    {
                        assigns.Add(x.Text);
                        i++;
                        itemStart = false;
                        continue;
                    }
                    itemStart = inList && depth == 0 && (x.Is(",") || x.Is("SELECT") || x.Is("DISTINCT") || (i > 0 && toks[i - 1].Is("TOP")));
                    rewritten.Add(x);
                }
                if (assigns.Count > 0) toks = rewritten;
            }
            using (var cmd = Command(toks, vars))
            {
                if (!isSelect && assigns.Count == 0)
                {
                    int n = Sqlite(() => cmd.ExecuteNonQuery());
                    if (toks[0].Is("INSERT") || toks[0].Is("UPDATE") || toks[0].Is("DELETE")) results.Add((long)n);
                    return;
                }
                var rs = new ResultSet();
                Sqlite(() =>
                {
                    using (var r = cmd.ExecuteReader())
                    {
                        for (int i = 0; i < r.FieldCount; i++) rs.Columns.Add(new ColumnInfo { Name = r.GetName(i), Type = r.GetDataTypeName(i) });
                        while (r.Read())
                        {
                            var row = new object[r.FieldCount];
                            for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                            rs.Rows.Add(row);
                        }
                    }
                    return 0;
                });
                if (assigns.Count > 0)
                {
                    if (rs.Rows.Count > 0)
                        for (int i = 0; i < assigns.Count; i++)
                        {
                            if (!vars.TryGetValue(assigns[i], out Var v)) throw new TSqlException(137, "Must declare the scalar variable \"" + assigns[i] + "\".");
                            v.Value = Coerce(rs.Rows.Last()[i], v.Type);
                        }
                    return;
                }
                for (int i = 0; i < rs.Columns.Count; i++)
                    rs.Columns[i].Type = ColumnType(rs.Columns[i].Type, rs.Rows.Select(r => r[i]));
                results.Add(rs);
            }
        }

        // The declared type where the column is a table column, else one that fits the values.
        static string ColumnType(string declared, IEnumerable<object> values)
        {
            string d = (declared ?? "").Replace(" ", "").ToUpperInvariant();
            if (d != "" && d != "INTEGER" && d != "REAL" && d != "TEXT" && d != "BLOB" && d != "NUMERIC") return d;
            var vs = values.Where(v => v != null).ToList();
            if (vs.Count == 0) return d == "" ? "NVARCHAR" : d;
            if (vs.Any(v => v is string)) return "NVARCHAR";
            if (vs.Any(v => v is byte[])) return "VARBINARY";
            if (vs.Any(v => v is double || v is decimal || v is float)) return "FLOAT";
            return "BIGINT";
        }

        static T Sqlite<T>(Func<T> f)
        {
            try { return f(); }
            catch (SqliteException ex) { throw new TSqlException(ex.Message.Contains("constraint") ? 2627 : 50000, ex.Message); }
        }

        SqliteCommand Command(List<Tok> toks, Dictionary<string, Var> vars)
        {
            var cmd = conn.CreateCommand();
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            cmd.CommandText = Translate(toks, used);
            foreach (string u in used)
            {
                if (!vars.TryGetValue(u, out Var v)) throw new TSqlException(137, "Must declare the scalar variable \"" + u + "\".");
                object val = v.Value;
                if (val is decimal m) val = (double)m;
                if (val is DateTime dt) val = dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                if (val is TimeSpan ts) val = ts.ToString(@"hh\:mm\:ss");
                if (val is bool b) val = b ? 1L : 0L;
                cmd.Parameters.Add(new SqliteParameter(u, val ?? DBNull.Value));
            }
            return cmd;
        }

        static string Quote(string s) => "'" + s.Replace("'", "''") + "'";

        // T-SQL tokens to SQLite text; variables stay @names and are bound as parameters.
        static string Translate(List<Tok> t, HashSet<string> used)
        {
            var o = new List<string>();
            var tops = new Stack<(int Depth, string N)>();
            bool createTable = t.Count > 1 && t[0].Is("CREATE") && t[1].Is("TABLE");
            bool identityCol = false;
            int depth = 0;
            for (int i = 0; i < t.Count; i++)
            {
                Tok x = t[i];
                Tok next = i + 1 < t.Count ? t[i + 1] : null;
                if (x.Is("("))
                {
                    depth++;
                    o.Add("(");
                    continue;
                }
                if (x.Is(")"))
                {
                    while (tops.Count > 0 && tops.Peek().Depth == depth) o.Add("LIMIT " + tops.Pop().N);
                    depth--;
                    o.Add(")");
                    continue;
                }
                switch (x.Kind)
                {
                    case K.Str: o.Add(Quote(x.Text)); continue;
                    case K.Num: o.Add(x.Text); continue;
                    case K.Var: used.Add(x.Text); o.Add(x.Text); continue;
                    case K.Sym:
                        if (createTable && depth == 1 && x.Is(",")) identityCol = false;
                        o.Add(x.Text == "!=" ? "<>" : x.Text); continue;
                }
                string w = x.Text.ToUpperInvariant();
                if (w == "DBO" && next != null && next.Is(".")) { i++; continue; }
                if (w == "TOP")
                {
                    string n;
                    if (next.Is("(")) { n = t[i + 2].Text; if (t[i + 2].Kind == K.Var) used.Add(n); i += 3; }
                    else { n = next.Text; if (next.Kind == K.Var) used.Add(n); i += 1; }
                    tops.Push((depth, n));
                    continue;
                }
                if (createTable)
                {
                    if (w == "IDENTITY")
                    {
                        // the column's type becomes INTEGER PRIMARY KEY AUTOINCREMENT
                        int k = o.Count - 1;
                        while (k >= 0 && o[k] != "(" && o[k] != ",") k--;
                        // The seed and increment of IDENTITY(seed, inc) are skipped. AUTOINCREMENT
                        // always starts at 1 and steps by 1, unlike SQL Server, which follows
                        // them.
                        o.RemoveRange(k + 2, o.Count - k - 2);
                        o.Add("INTEGER PRIMARY KEY AUTOINCREMENT");
                        if (next != null && next.Is("(")) { int d = 0; do { i++; if (t[i].Is("(")) d++; if (t[i].Is(")")) d--; } while (d > 0); }
                        identityCol = true;
                        continue;
                    }
                    if (identityCol && w == "PRIMARY") { i++; continue; }
                    if (w == "MAX") { o.Add("4000"); continue; }
                    if (w == "DEFAULT" && next != null && next.Is("GETDATE")) { o.Add("DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime'))"); i += 3; continue; }
                }
                if (w == "GETDATE" && next != null && next.Is("(")) { o.Add("strftime('%Y-%m-%d %H:%M:%f','now','localtime')"); i += 2; continue; }
                // This gives 32 lowercase hex digits without hyphens, unlike the hyphenated
                // uniqueidentifier that SQL Server's NEWID() returns.
                if (w == "NEWID" && next != null && next.Is("(")) { o.Add("lower(hex(randomblob(16)))"); i += 2; continue; }
                if (w == "SCOPE_IDENTITY") { o.Add("last_insert_rowid()"); i += 2; continue; }
                if (w == "ISNULL") { o.Add("IFNULL"); continue; }
                // SQLite's LENGTH counts trailing spaces, which SQL Server's LEN leaves out.
                if (w == "LEN") { o.Add("LENGTH"); continue; }
                if ((w == "DATEDIFF" || w == "DATEADD" || w == "DATEPART") && next != null && next.Is("("))
                {
                    o.Add(w); o.Add("("); o.Add(Quote(t[i + 2].Text.ToLowerInvariant()));
                    depth++;
                    i += 2;
                    continue;
                }
                if ((w == "CONVERT" || w == "CAST") && next != null && next.Is("("))
                {
                    // CONVERT(type, x) and CAST(x AS type); DATE and TIME become SQLite's date() and time()
                    int end = i + 1, d = 0;
                    do { if (t[end].Is("(")) d++; if (t[end].Is(")")) d--; end++; } while (d > 0);
                    var inner = t.GetRange(i + 2, end - i - 3);
                    List<Tok> expr, type;
                    if (w == "CONVERT")
                    {
                        int c = inner.FindIndex(z => z.Is(","));
                        type = inner.GetRange(0, c);
                        expr = inner.GetRange(c + 1, inner.Count - c - 1);
                        int style = expr.FindLastIndex(z => z.Is(","));
                        if (style >= 0 && !expr.Take(style).Any(z => z.Is("("))) expr = expr.GetRange(0, style);
                    }
                    else
                    {
                        int a = inner.FindLastIndex(z => z.Is("AS"));
                        expr = inner.GetRange(0, a);
                        type = inner.GetRange(a + 1, inner.Count - a - 1);
                    }
                    string ty = string.Join("", type.Select(z => z.Text)).ToUpperInvariant().Replace("(MAX)", "");
                    string e = Translate(expr, used);
                    if (ty == "DATE") o.Add("date(" + e + ")");
                    else if (ty.StartsWith("TIME")) o.Add("time(" + e + ")");
                    else if (ty.StartsWith("DATETIME")) o.Add("strftime('%Y-%m-%d %H:%M:%f'," + e + ")");
                    else if (ty.Contains("CHAR")) o.Add("CAST(" + e + " AS TEXT)");
                    else o.Add("CAST(" + e + " AS " + ty + ")");
                    i = end - 1;
                    continue;
                }
                o.Add(x.Kind == K.Word && !IsKeywordish(x.Text) ? "\"" + x.Text + "\"" : x.Text);
            }
            while (tops.Count > 0) o.Add("LIMIT " + tops.Pop().N);
            return string.Join(" ", o);
        }

        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT","FROM","WHERE","AND","OR","NOT","NULL","IS","IN","EXISTS","INSERT","INTO","VALUES","UPDATE","SET","DELETE","JOIN","LEFT","RIGHT","INNER","OUTER","CROSS","ON",
            "GROUP","BY","ORDER","ASC","DESC","HAVING","AS","CASE","WHEN","THEN","ELSE","END","DISTINCT","UNION","ALL","WITH","LIKE","BETWEEN","CREATE","TABLE","PRIMARY","KEY",
            "DEFAULT","UNIQUE","DROP","IF","INDEX","REFERENCES","FOREIGN","CHECK","LIMIT","OFFSET","COUNT","SUM","MIN","MAX","AVG","ABS","ROUND","COALESCE","IFNULL","NULLIF","IIF",
            "LENGTH","UPPER","LOWER","TRIM","LTRIM","RTRIM","REPLACE","SUBSTRING","SUBSTR","INT","INTEGER","BIGINT","SMALLINT","TINYINT","BIT","NVARCHAR",
            "VARCHAR","NCHAR","CHAR","NTEXT","TEXT","DATETIME","DATE","TIME","DECIMAL","NUMERIC","FLOAT","REAL","VARBINARY","IMAGE","AUTOINCREMENT","ESCAPE","TOP","CAST","COLLATE","NOCASE"
        };
        static bool IsKeywordish(string w) => Keywords.Contains(w);

        // ---------------------------------------------------------------- values

        static object Plain(object v)
        {
            if (v is DateTime dt) return dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (v is TimeSpan ts) return ts.ToString(@"hh\:mm\:ss");
            if (v is decimal m) return (double)m;
            if (v is int i) return (long)i;
            return v;
        }

        // A value as a variable of the declared T-SQL type holds it.
        static object Coerce(object v, string type)
        {
            if (v == null || v is DBNull) return null;
            string t = (type ?? "").ToUpperInvariant();
            var inv = CultureInfo.InvariantCulture;
            try
            {
                if (t.Contains("INT") || t == "BIT")
                {
                    if (v is string s) { s = s.Trim(); if (t == "BIT" && (s.ToLower() == "true" || s.ToLower() == "false")) return s.ToLower() == "true" ? 1L : 0L; return long.Parse(s, inv); }
                    if (v is bool b) return b ? 1L : 0L;
                    long l = Convert.ToInt64(v is double d ? Math.Truncate(d) : v, inv);
                    return t == "BIT" ? (l != 0 ? 1L : 0L) : l;
                }
                if (t.StartsWith("DECIMAL") || t.StartsWith("NUMERIC") || t.StartsWith("FLOAT") || t.StartsWith("REAL"))
                    return Convert.ToDouble(v is string s2 ? double.Parse(s2, inv) : v, inv);
                if (t == "DATE") return (v is DateTime d1 ? d1 : DateTime.Parse(v.ToString(), inv)).ToString("yyyy-MM-dd", inv);
                if (t.StartsWith("DATETIME")) return (v is DateTime d2 ? d2 : DateTime.Parse(v.ToString(), inv)).ToString("yyyy-MM-dd HH:mm:ss.fff", inv);
                if (t.StartsWith("TIME")) return (v is TimeSpan ts ? ts : v is DateTime d3 ? d3.TimeOfDay : TimeSpan.Parse(v.ToString(), inv)).ToString(@"hh\:mm\:ss");
                if (t.Contains("CHAR") || t.Contains("TEXT")) return v is string ? v : TdsWriter.Text(Plain(v));
                return Plain(v);
            }
            catch (FormatException) { throw new TSqlException(8114, "Error converting data type " + v.GetType().Name + " to " + type + "."); }
            catch (OverflowException) { throw new TSqlException(8115, "Arithmetic overflow error converting to " + type + "."); }
        }

        internal static DateTime ParseDate(object v)
        {
            string s = v.ToString();
            if (s.Length <= 8 && s.Contains(":")) return new DateTime(1900, 1, 1) + TimeSpan.Parse(s, CultureInfo.InvariantCulture);
            return DateTime.Parse(s, CultureInfo.InvariantCulture);
        }
    }

    // DATEDIFF(MINUTE, ...), DATEADD(DAY, ...) and DATEPART(WEEKDAY, ...): the units the scripts use.
    [SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
    class DateDiffFn : SqliteFunction
    {
        public override object Invoke(object[] a)
        {
            if (a[1] is DBNull || a[2] is DBNull) return null;
            DateTime x = Database.ParseDate(a[1]), y = Database.ParseDate(a[2]);
            // The unit argument a[0] is ignored, so the result is always in minutes, where SQL
            // Server counts in whatever unit is named.
            return (Trunc(y) - Trunc(x)) / TimeSpan.TicksPerMinute;
        }
        static long Trunc(DateTime d) => d.Ticks - d.Ticks % TimeSpan.TicksPerMinute;
    }

    [SqliteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
    class DateAddFn : SqliteFunction
    {
        /// <summary>
        /// This always adds days, whatever unit is named, unlike SQL Server's DATEADD.
        /// </summary>
        public override object Invoke(object[] a) =>
            a[1] is DBNull || a[2] is DBNull ? null : Database.ParseDate(a[2]).AddDays(Convert.ToInt32(a[1])).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
    }

    [SqliteFunction(Name = "DATEPART", Arguments = 2, FuncType = FunctionType.Scalar)]
    class DatePartFn : SqliteFunction
    {
        /// <summary>
        /// This always gives the weekday, Sunday 1 to Saturday 7, whatever unit is named. That
        /// matches SQL Server only under DATEFIRST 7, and SET DATEFIRST has no effect here.
        /// </summary>
        public override object Invoke(object[] a) => a[1] is DBNull ? null : (object)((long)Database.ParseDate(a[1]).DayOfWeek + 1);
    }
}
