// Stand-in for Microsoft SQL Server used to run ImpWycBank here: one client's session, running T-SQL batches on SQLite.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn;

/// <summary>A result column: Kind i=int b=bit m=decimal f=float d=datetime s=nvarchar x=varbinary g=guid; Size in bytes (i, f) or characters (s, -1 = max).</summary>
public record Col(string Name, char Kind, int Size, byte Scale = 0, bool Pad = false);

public abstract record Outcome;
public record RowsOut(List<Col> Cols, List<object[]> Rows, bool Count) : Outcome;
public record DoneOut(long? Count, ushort CurCmd) : Outcome;
public record ErrorOut(int Number, string Message, int Line, byte Class = 16) : Outcome;
public record InfoOut(int Number, string Message) : Outcome;
public record EnvOut(byte Type, object New, object Old) : Outcome;

public class SqlError(int number, string message, byte cls = 16) : Exception(message)
{
    public int Number = number; public byte Class = cls;
}

/// <summary>One client connection's state: the catalog (a SQLite file), variables, NOCOUNT, transaction.</summary>
public class Session : IDisposable
{
    abstract record Stmt;
    record Simple(List<Tok> T) : Stmt;
    record If(List<Tok> Cond, Stmt Then, Stmt Else) : Stmt;
    record Block(List<Stmt> Body, bool Catch) : Stmt;
    class ReturnSignal : Exception { }

    static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSTANDIN_TRACE") == "1";   // prints each statement as SQLite gets it
    readonly Server server;
    public readonly string Login, LoginDb;
    public string Catalog { get; private set; }
    SqliteConnection db;
    readonly TsqlRewriter rw = new();
    readonly Dictionary<string, (string Type, object Value)> vars = new(StringComparer.OrdinalIgnoreCase);
    Dictionary<string, string> colTypes;
    List<Outcome> outs;
    bool noCount; int tranCount; long tranId; int line, lineBase;

    public Session(Server server, string login, string catalog)
    {
        this.server = server; Login = login; LoginDb = catalog;
        // @@SPID is fixed at 51 and @@ERROR always gives 0 here, whereas SQL Server gives the
        // session's own id and the error number of the previous statement.
        rw.Global = g => g switch
        {
            "@@SERVERNAME" => Lit(server.HostName), "@@VERSION" => Lit(Server.Version), "@@SPID" => "51", "@@TRANCOUNT" => tranCount.ToString(),
            "@@ERROR" => "0", "@@LANGUAGE" => "'us_english'", "@@MAX_PRECISION" => "38", "@@DATEFIRST" => "7", _ => null
        };
        rw.CatalogAlias = Attach;
        Open(catalog);
    }

    static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

    void Open(string catalog)
    {
        db?.Dispose();
        db = new SqliteConnection($"Data Source={server.CatalogPath(catalog)};Mode=ReadWriteCreate;Pooling=False");
        db.Open();
        Catalog = rw.CurrentDb = catalog; colTypes = null;
        SqlFunctions.Register(db, server.Property, Login);
        Exec("PRAGMA busy_timeout = 10000");
        foreach (var v in new[] {
            "sys_objects AS SELECT name, rowid AS object_id, rowid AS id, CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' WHEN 'trigger' THEN 'TR' ELSE 'X' END AS type, CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' WHEN 'trigger' THEN 'TR' ELSE 'X' END AS xtype, 1 AS schema_id FROM main.sqlite_master WHERE name NOT LIKE 'sqlite%'",
            "sys_tables AS SELECT * FROM sys_objects WHERE type = 'U'",
            "sys_columns AS SELECT m.rowid AS object_id, p.name AS name, p.cid + 1 AS column_id FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table','view')",
            $"information_schema_tables AS SELECT {Lit(catalog)} AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, CASE type WHEN 'table' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%'",
            $"information_schema_columns AS SELECT {Lit(catalog)} AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, p.type AS DATA_TYPE, CASE p.[notnull] WHEN 1 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table','view')" })
            Exec("CREATE TEMP VIEW IF NOT EXISTS " + v);
    }

    void Exec(string sql) { using var c = db.CreateCommand(); c.CommandText = sql; c.ExecuteNonQuery(); }

    string Attach(string catalog)
    {
        if (server.CatalogPath(catalog) is not string path || !File.Exists(path)) return null;
        using var c = db.CreateCommand();
        c.CommandText = "SELECT 1 FROM pragma_database_list WHERE name = $n COLLATE NOCASE"; c.Parameters.AddWithValue("$n", catalog);
        if (c.ExecuteScalar() == null) Exec($"ATTACH DATABASE {Lit(path)} AS [{catalog}]");
        return catalog;
    }

    public void Dispose() => db?.Dispose();
    public void Interrupt() => raw.sqlite3_interrupt(db.Handle);

    /// <summary>sp_reset_connection: what a pooled connection forgets between uses.</summary>
    public List<Outcome> Reset() => Guard(() =>
    {
        if (tranCount > 0) { Exec("ROLLBACK"); tranCount = 0; }
        vars.Clear(); noCount = false;
        if (!Catalog.Equals(LoginDb, StringComparison.OrdinalIgnoreCase)) Open(LoginDb);
    });

    /// <summary>Transaction manager requests of SqlTransaction: BEGIN, COMMIT, ROLLBACK.</summary>
    public List<Outcome> TranRequest(string what) => Guard(() => Tran(what));

    List<Outcome> Guard(Action a)
    {
        outs = new();
        try { a(); }
        catch (ReturnSignal) { }
        catch (SqlError e) { outs.Add(new ErrorOut(e.Number, e.Message, line, e.Class)); }
        catch (Exception e) { var x = Translate(e.Message); outs.Add(new ErrorOut(x.Number, x.Message, line, x.Class)); }
        return outs;
    }

    // ---------- batches ----------
    public List<Outcome> Batch(string sql, Dictionary<string, object> parameters = null) => Guard(() =>
    {
        vars.Clear(); line = 1;
        if (parameters != null) foreach (var p in parameters) vars[p.Key] = ("", p.Value);
        lineBase = 0;
        // The server itself splits the batch on GO lines; SQL Server treats GO as a separator for
        // client tools and reports a syntax error if it receives one.
        foreach (var part in Regex.Split(sql, @"(?<=^|\n)[ \t]*GO[ \t]*;?[ \t]*(?=\r?\n|$)", RegexOptions.IgnoreCase))
        {
            RunNested(part); lineBase += part.Count(ch => ch == '\n');
        }
    });

    static List<Tok> Collect(List<Tok> t, ref int i, bool cond)
    {
        var cur = new List<Tok>(); int d = 0, c = 0;
        for (; i < t.Count; i++)
        {
            var x = t[i];
            if (d == 0 && c == 0 && cur.Count > 0)
            {
                if (x.IsOp(";")) { i++; break; }
                if (x.Is("END") || x.Is("ELSE") || (cond && x.Is("BEGIN")) || TsqlRewriter.StartsStatement(t, i, cur)) break;
            }
            if (x.IsOp("(")) d++; else if (x.IsOp(")")) d--; else if (x.Is("CASE")) c++; else if (x.Is("END") && c > 0) c--;
            cur.Add(x);
        }
        return cur;
    }

    Stmt Parse(List<Tok> t, ref int i)
    {
        while (i < t.Count && t[i].IsOp(";")) i++;
        if (i >= t.Count) return null;
        var next = i + 1 < t.Count ? t[i + 1] : new Tok(K.Op, "", 0);
        if (t[i].Is("IF"))
        {
            i++; var cond = Collect(t, ref i, true); var then = Parse(t, ref i);
            while (i < t.Count && t[i].IsOp(";")) i++;
            Stmt els = null; if (i < t.Count && t[i].Is("ELSE")) { i++; els = Parse(t, ref i); }
            return new If(cond, then, els);
        }
        if (t[i].Is("BEGIN") && !(next.Is("TRAN") || next.Is("TRANSACTION") || next.Is("DISTRIBUTED")))
        {
            bool isCatch = next.Is("CATCH"); i += next.Is("TRY") || isCatch ? 2 : 1;
            var body = new List<Stmt>();
            while (i < t.Count && !t[i].Is("END")) if (Parse(t, ref i) is Stmt s) body.Add(s);
            i++; if (i < t.Count && (t[i].Is("TRY") || t[i].Is("CATCH"))) i++;
            return new Block(body, isCatch);
        }
        return new Simple(Collect(t, ref i, false));
    }

    void Run(Stmt s)
    {
        switch (s)
        {
            case Simple x when x.T.Count > 0: line = lineBase + x.T[0].Line; RunSimple(x.T); break;
            case If x:
                line = lineBase + x.Cond.FirstOrDefault()?.Line ?? line;
                var test = TsqlRewriter.Tokenize("CASE WHEN 1 THEN 1 ELSE 0 END"); test.RemoveAt(2); test.InsertRange(2, x.Cond);
                if (Convert.ToInt64(Scalar(test)) == 1) Run(x.Then); else if (x.Else != null) Run(x.Else);
                break;
            // A CATCH block is parsed but never run, so an error inside BEGIN TRY ends the batch
            // with that error; in SQL Server the error passes control to the CATCH block instead.
            case Block x when !x.Catch: foreach (var b in x.Body) Run(b); break;
        }
    }

    static Tok W(string s) => new(K.Word, s, 0);

    void RunSimple(List<Tok> t)
    {
        string first = t[0].T.ToUpperInvariant();
        Tok At(int k) => k < t.Count ? t[k] : new Tok(K.Op, "", 0);
        switch (first)
        {
            case "SET" when At(1).Kind == K.Var:
                var v = At(1).T; if (!vars.ContainsKey(v)) throw Undeclared(v);
                var val = Scalar(t.Skip(3).ToList());
                if (At(2).T is "+=" or "-=") val = At(2).T == "+=" ? SqlFunctions.Add(vars[v].Value, val) : Convert.ToDouble(vars[v].Value) - Convert.ToDouble(val);
                Assign(v, val); return;
            case "SET":
                // Only NOCOUNT takes effect; other SET options such as XACT_ABORT or DATEFORMAT
                // are accepted and ignored, while SQL Server applies them to the session.
                if (At(1).Is("NOCOUNT")) noCount = At(2).Is("ON");
                return;
            case "DECLARE":
                foreach (var d in TsqlRewriter.SplitCommas(t, 1, t.Count))
                {
                    int eq = d.FindIndex(x => x.IsOp("="));
                    var typeToks = d.Skip(1).Take((eq < 0 ? d.Count : eq) - 1).Where(x => !x.Is("AS")).ToList();
                    // Declaring a table variable fails here with error 50000, while SQL Server
                    // supports table variables.
                    if (typeToks.Any(x => x.Is("TABLE"))) throw new SqlError(50000, "Table variables are not supported by this server.");
                    vars[d[0].T] = (TsqlRewriter.Join(typeToks), null);
                    if (eq >= 0) Assign(d[0].T, Scalar(d.Skip(eq + 1).ToList()));
                }
                return;
            case "SELECT" when At(1).Kind == K.Var && At(2).IsOp("="):
                SelectAssign(t); return;
            case "EXEC": case "EXECUTE":
                int k = At(1).Kind == K.Var && At(2).IsOp("=") ? 3 : 1;
                if (At(k).IsOp("(")) { RunNested(Convert.ToString(Scalar(t.Skip(k).ToList()), CultureInfo.InvariantCulture)); return; }
                var name = new List<string>();
                for (; k < t.Count && (t[k].Kind == K.Word || t[k].IsOp(".")); k++) name.Add(t[k].IsOp(".") ? "." : t[k].Name);
                // Every EXEC of a named procedure fails with error 2812, including system
                // procedures such as sp_executesql. SQL Server runs such procedures.
                throw new SqlError(2812, $"Could not find stored procedure '{string.Concat(name)}'.");
            case "USE":
                var cat = At(1).Name;
                if (server.CatalogPath(cat) is not string p || !File.Exists(p))
                    throw new SqlError(911, $"Database '{cat}' does not exist. Make sure that the name is entered correctly.");
                ChangeDb(server.CatalogName(cat)); return;
            case "BEGIN": Tran("BEGIN"); return;
            case "COMMIT": Tran("COMMIT"); return;
            case "ROLLBACK": Tran("ROLLBACK"); return;
            case "PRINT": outs.Add(new InfoOut(0, Convert.ToString(Scalar(t.Skip(1).ToList()), CultureInfo.InvariantCulture))); return;
            case "RETURN": throw new ReturnSignal();
            case "RAISERROR":
                // Only the message and severity are read. State and substitution arguments are
                // ignored, so placeholders such as %s or %d stay as written, whereas SQL Server
                // fills them in from the arguments.
                var args = TsqlRewriter.SplitCommas(t, 2, TsqlRewriter.Close(t, 1));
                string text = Convert.ToString(Scalar(args[0]), CultureInfo.InvariantCulture); byte cls = (byte)(args.Count > 1 ? Convert.ToInt32(Scalar(args[1])) : 16);
                if (cls <= 10) { outs.Add(new InfoOut(50000, text)); return; }
                throw new SqlError(50000, text, cls);
            case "TRUNCATE": Query(new List<Tok> { W("DELETE"), W("FROM") }.Concat(t.Skip(2)).ToList(), false); return;
            default: Query(t, true); return;
        }
    }

    void RunNested(string sql)
    {
        var toks = TsqlRewriter.Tokenize(sql); int i = 0;
        while (i < toks.Count) if (Parse(toks, ref i) is Stmt s) Run(s);
    }

    static SqlError Undeclared(string v) => new(137, $"Must declare the scalar variable \"{v}\".", 15);

    void Assign(string v, object val)
    {
        if (!vars.TryGetValue(v, out var old)) throw Undeclared(v);
        vars[v] = (old.Type, old.Type == "" || val == null ? val : SqlFunctions.ConvertTo(old.Type, val));
    }

    void ChangeDb(string catalog)
    {
        string old = Catalog; Open(catalog);
        outs.Add(new EnvOut(1, catalog, old));
        outs.Add(new InfoOut(5701, $"Changed database context to '{catalog}'."));
    }

    void Tran(string what)
    {
        if (what == "BEGIN")
        {
            if (tranCount++ == 0) { Exec("BEGIN"); tranId++; outs.Add(new EnvOut(8, BitConverter.GetBytes(tranId), Array.Empty<byte>())); }
        }
        else if (tranCount == 0)
            throw new SqlError(what == "COMMIT" ? 3902 : 3903, $"The {what} TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        else if (what == "ROLLBACK" || --tranCount == 0)
        {
            Exec(what); tranCount = 0;
            outs.Add(new EnvOut((byte)(what == "COMMIT" ? 9 : 10), Array.Empty<byte>(), BitConverter.GetBytes(tranId)));
        }
    }

    void SelectAssign(List<Tok> t)
    {
        int end = t.Count;
        for (int d = 0, i = 0; i < t.Count; i++) { if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--; else if (d == 0 && t[i].Is("FROM")) { end = i; break; } }
        var items = TsqlRewriter.SplitCommas(t, 1, end);
        var q = new List<Tok> { t[0] };
        foreach (var it in items) { if (q.Count > 1) q.Add(new Tok(K.Op, ",", 0)); q.AddRange(it.Skip(2)); }
        q.AddRange(t.Skip(end));
        var rs = Run(q);
        if (rs.Rows.Count > 0) for (int i = 0; i < items.Count; i++) Assign(items[i][0].T, rs.Rows[^1][i]);
    }

    object Scalar(List<Tok> expr)
    {
        var rs = Run(expr.Prepend(W("SELECT")).ToList());
        return rs.Rows.Count > 0 ? rs.Rows[0][0] : null;
    }

    void Query(List<Tok> t, bool countable)
    {
        var rs = Run(t);
        if (rs.Cols != null) { outs.Add(new RowsOut(rs.Cols, rs.Rows, !noCount)); return; }
        string verb = t[0].Is("WITH") ? t.First(x => x.Is("INSERT") || x.Is("UPDATE") || x.Is("DELETE") || x.Is("SELECT")).T.ToUpperInvariant() : t[0].T.ToUpperInvariant();
        ushort cmd = verb switch { "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
        outs.Add(new DoneOut(cmd != 0 && countable && !noCount ? raw.sqlite3_changes(db.Handle) : null, cmd));
        if (verb is "CREATE" or "ALTER" or "DROP")
        {
            colTypes = null;
            int k = t.FindIndex(x => x.Is("TABLE")) + 1;
            while (k > 0 && k + 1 < t.Count && (t[k + 1].IsOp(".") || t[k].IsOp("."))) k++;
            if (verb != "DROP" && k > 0 && k < t.Count) DateTriggers(t[k].Name);
        }
    }

    /// <summary>Datetime columns keep the stored form 'yyyy-MM-dd HH:mm:ss' whatever the client inserts ('20240131', '2024-01-31T10:00').</summary>
    void DateTriggers(string table)
    {
        if (table.StartsWith('#')) return;
        using var c = db.CreateCommand();
        c.CommandText = "SELECT name FROM pragma_table_info($t) WHERE lower(type) LIKE '%date%'"; c.Parameters.AddWithValue("$t", table);
        var cols = new List<string>(); using (var r = c.ExecuteReader()) while (r.Read()) cols.Add("[" + r.GetString(0) + "]");
        string tb = "[" + table + "]", set = string.Join(", ", cols.Select(x => $"{x} = tsql_dt({x})"));
        Exec($"DROP TRIGGER IF EXISTS [tsql_dt_{table}_i]; DROP TRIGGER IF EXISTS [tsql_dt_{table}_u]");
        if (cols.Count == 0) return;
        Exec($"CREATE TRIGGER [tsql_dt_{table}_i] AFTER INSERT ON {tb} BEGIN UPDATE {tb} SET {set} WHERE rowid = NEW.rowid; END");
        Exec($"CREATE TRIGGER [tsql_dt_{table}_u] AFTER UPDATE OF {string.Join(", ", cols)} ON {tb} BEGIN UPDATE {tb} SET {set} WHERE rowid = NEW.rowid; END");
    }

    record Rs(List<Col> Cols, List<object[]> Rows);

    /// <summary>Rewrites one statement, runs it on SQLite and reads its rows with the columns' declared types.</summary>
    Rs Run(List<Tok> t)
    {
        var sqlToks = TsqlRewriter.Tokenize(rw.Rewrite(t));
        string sql = TsqlRewriter.Join(sqlToks);
        if (Trace) Console.Error.WriteLine($"[{Catalog}] {sql}");
        var h = db.Handle; var rows = new List<object[]>(); List<Col> cols = null;
        while (!string.IsNullOrWhiteSpace(sql))
        {
            if (raw.sqlite3_prepare_v2(h, sql, out sqlite3_stmt st, out string tail) != 0) throw Translate(raw.sqlite3_errmsg(h).utf8_to_string());
            using (st)
            {
                if (st == null || st.IsInvalid) break;
                for (int p = 1; p <= raw.sqlite3_bind_parameter_count(st); p++)
                {
                    string name = raw.sqlite3_bind_parameter_name(st, p).utf8_to_string();
                    if (!vars.TryGetValue(name, out var v)) throw Undeclared(name);
                    _ = v.Value switch
                    {
                        null => raw.sqlite3_bind_null(st, p), long l => raw.sqlite3_bind_int64(st, p, l), double d => raw.sqlite3_bind_double(st, p, d),
                        byte[] b => raw.sqlite3_bind_blob(st, p, b), var o => raw.sqlite3_bind_text(st, p, Convert.ToString(o, CultureInfo.InvariantCulture))
                    };
                }
                int n = raw.sqlite3_column_count(st), rc;
                while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
                {
                    var row = new object[n];
                    for (int i = 0; i < n; i++)
                        row[i] = raw.sqlite3_column_type(st, i) switch
                        {
                            raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, i), raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, i),
                            raw.SQLITE_TEXT => raw.sqlite3_column_text(st, i).utf8_to_string(), raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, i).ToArray(), _ => null
                        };
                    rows.Add(row);
                }
                if (rc != raw.SQLITE_DONE) throw Translate(raw.sqlite3_errmsg(h).utf8_to_string());
                if (n > 0)
                {
                    var items = SelectItems(sqlToks);
                    cols = Enumerable.Range(0, n).Select(i => Describe(raw.sqlite3_column_name(st, i).utf8_to_string(),
                        raw.sqlite3_column_decltype(st, i).utf8_to_string(), items != null && items.Count == n ? items[i] : null, rows.Select(r => r[i]).ToList())).ToList();
                }
            }
            sql = tail;
        }
        return new Rs(cols, rows);
    }

    static List<List<Tok>> SelectItems(List<Tok> t)
    {
        if (t.Count == 0 || !t[0].Is("SELECT")) return null;
        int s = t.Count > 1 && (t[1].Is("DISTINCT") || t[1].Is("ALL")) ? 2 : 1, e = s;
        for (int d = 0; e < t.Count; e++)
        {
            if (t[e].IsOp("(")) d++; else if (t[e].IsOp(")")) d--;
            else if (d == 0 && (t[e].Is("FROM") || t[e].Is("WHERE") || t[e].Is("UNION") || t[e].Is("ORDER") || t[e].Is("LIMIT") || t[e].Is("GROUP"))) break;
        }
        return TsqlRewriter.SplitCommas(t, s, e);
    }

    // ---------- result types ----------
    static Col FromDecl(string name, string decl)
    {
        var m = Regex.Match(decl.ToLowerInvariant().Replace("[", "").Replace("]", ""), @"^\s*([a-z_0-9 ]+?)\s*(?:\(\s*(-?\d+|max)\s*(?:,\s*(\d+))?\s*\))?\s*$");
        if (!m.Success) return null;
        string b = m.Groups[1].Value; int a1 = int.TryParse(m.Groups[2].Value, out var x) ? x : -1;
        byte a2 = byte.TryParse(m.Groups[3].Value, out var y) ? y : (byte)0;
        return b switch
        {
            "bigint" => new Col(name, 'i', 8), "int" or "integer" => new Col(name, 'i', 4), "smallint" => new Col(name, 'i', 2), "tinyint" => new Col(name, 'i', 1),
            "bit" or "boolean" => new Col(name, 'b', 1),
            "decimal" or "numeric" or "dec" => new Col(name, 'm', 17, a2), "money" or "smallmoney" => new Col(name, 'm', 17, 4),
            "float" or "double" or "double precision" => new Col(name, 'f', 8), "real" => new Col(name, 'f', 4),
            "datetime" or "smalldatetime" or "date" or "datetime2" or "datetimeoffset" => new Col(name, 'd', 8),
            "uniqueidentifier" => new Col(name, 'g', 16),
            _ when b.Contains("binary") || b is "image" or "blob" or "timestamp" or "rowversion" => new Col(name, 'x', a1),
            _ when b.Contains("char") || b.Contains("text") || b.Contains("clob") || b is "xml" or "sysname" or "time" =>
                new Col(name, 's', b.Contains("text") ? -1 : b == "sysname" ? 128 : a1, 0, b is "char" or "nchar" && a1 > 0),
            _ => null
        };
    }

    static readonly Dictionary<string, string> Returns = new(StringComparer.OrdinalIgnoreCase) {
        ["len"] = "int", ["datalength"] = "int", ["charindex"] = "int", ["year"] = "int", ["month"] = "int", ["day"] = "int", ["datepart"] = "int",
        ["datediff"] = "int", ["getdate"] = "datetime", ["dateadd"] = "datetime", ["sysdatetime"] = "datetime", ["getutcdate"] = "datetime", ["newid"] = "uniqueidentifier" };
    static readonly HashSet<string> Passing = new(StringComparer.OrdinalIgnoreCase) { "SUM", "MIN", "MAX", "AVG", "IFNULL", "COALESCE", "ABS", "ROUND", "tsql_add" };

    bool Fits(Col c, List<object> vals) => vals.All(v => v == null || c.Kind switch
    {
        'i' or 'b' => v is long, 'm' or 'f' => v is long or double, 'd' => SqlFunctions.IsDateText(v), 's' => v is string, 'x' => v is byte[], _ => true
    });

    /// <summary>A column's type: its declared type, else the type of the expression's source column, else from the values.</summary>
    Col Describe(string name, string decl, List<Tok> item, List<object> vals)
    {
        Col c = decl != null ? FromDecl(name, decl) : null; bool declared = c != null;
        if (c == null && item != null)
        {
            bool aliased = item.Count > 1 && item[^1].Kind == K.Word && !item[^1].Is("END") && !item[^2].IsOp(".");
            var core = aliased ? item.Take(item.Count - (item[^2].Is("AS") ? 2 : 1)).ToList() : item;
            bool call = core.Count > 1 && core[1].IsOp("(");
            if (!aliased && !(core.Count is 1 or 3 && core[0].Kind == K.Word && !call)) name = "";
            if (core.Count > 0 && (core[0].Is("COUNT") || core[0].Is("COUNT_BIG"))) c = new Col(name, 'i', core[0].Is("COUNT") ? 4 : 8);
            else if (core.Count > 2 && core[0].Is("tsql_convert")) c = FromDecl(name, TsqlRewriter.Unquote(core[2].T));
            else if (call && Returns.TryGetValue(core[0].T, out var type)) c = FromDecl(name, type);
            else if (!call || Passing.Contains(core[0].T))
            {
                colTypes ??= LoadColTypes();
                var srcs = core.Where((x, i) => x.Kind == K.Word && !(i + 1 < core.Count && core[i + 1].IsOp("(")) && colTypes.ContainsKey(x.Name))
                               .Select(x => FromDecl(name, colTypes[x.Name])).Where(x => x != null).ToList();
                c = srcs.Where(s => s.Kind == 'm').OrderByDescending(s => s.Scale).FirstOrDefault(s => Fits(s, vals)) ?? srcs.FirstOrDefault(s => Fits(s, vals));
            }
        }
        if (c != null && !declared && !Fits(c, vals)) c = null;
        if (c == null)
        {
            var nn = vals.Where(v => v != null).ToList();
            c = nn.Count == 0 ? new Col(name, 's', 1)
              : nn.All(v => v is long) ? new Col(name, 'i', nn.All(v => (long)v is >= int.MinValue and <= int.MaxValue) ? 4 : 8)
              : nn.All(v => v is long or double) ? new Col(name, 'f', 8)
              : nn.All(SqlFunctions.IsDateText) ? new Col(name, 'd', 8)
              : nn.All(v => v is byte[]) ? new Col(name, 'x', -1) : new Col(name, 's', 1);
        }
        if (c.Kind == 's')
        {
            int longest = vals.Select(v => v == null ? 0 : v is string s ? s.Length : Convert.ToString(v, CultureInfo.InvariantCulture).Length).DefaultIfEmpty(0).Max();
            c = c with { Size = c.Size < 0 || longest > 4000 ? -1 : Math.Max(Math.Max(c.Size, longest), 1) };
        }
        if (c.Kind == 'x') c = c with { Size = c.Size < 0 || vals.Any(v => v is byte[] b && b.Length > 8000) ? -1 : c.Size };
        return c;
    }

    Dictionary<string, string> LoadColTypes()
    {
        var r = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using var c = db.CreateCommand();
        c.CommandText = "SELECT p.name, p.type FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table'";
        using var rd = c.ExecuteReader();
        while (rd.Read()) r.TryAdd(rd.GetString(0), rd.GetString(1));
        return r;
    }

    // ---------- errors ----------
    SqlError Translate(string msg)
    {
        Match m;
        if ((m = Regex.Match(msg, @"no such table: (?:\w+\.)?(.+)")).Success) return new SqlError(208, $"Invalid object name '{m.Groups[1].Value}'.");
        if ((m = Regex.Match(msg, @"no such column: (?:.+\.)?(.+)")).Success) return new SqlError(207, $"Invalid column name '{m.Groups[1].Value}'.");
        if ((m = Regex.Match(msg, @"no such function: (.+)")).Success) return new SqlError(195, $"'{m.Groups[1].Value}' is not a recognized built-in function name.", 15);
        if ((m = Regex.Match(msg, @"near ""(.*)"": syntax error")).Success) return new SqlError(102, $"Incorrect syntax near '{m.Groups[1].Value}'.", 15);
        if (msg.Contains("incomplete input")) return new SqlError(102, "Incorrect syntax near the end of the batch.", 15);
        if ((m = Regex.Match(msg, @"UNIQUE constraint failed: (\w+)\.(.+)")).Success)
            return new SqlError(2627, $"Violation of UNIQUE KEY constraint '{m.Groups[2].Value}'. Cannot insert duplicate key in object 'dbo.{m.Groups[1].Value}'.", 14);
        if ((m = Regex.Match(msg, @"NOT NULL constraint failed: (\w+)\.(.+)")).Success)
            return new SqlError(515, $"Cannot insert the value NULL into column '{m.Groups[2].Value}', table '{Catalog}.dbo.{m.Groups[1].Value}'; column does not allow nulls. INSERT fails.");
        if ((m = Regex.Match(msg, @"table (\S+) already exists")).Success) return new SqlError(2714, $"There is already an object named '{m.Groups[1].Value.Trim('"', '[', ']')}' in the database.");
        if (msg.Contains("FOREIGN KEY constraint failed")) return new SqlError(547, "The statement conflicted with a FOREIGN KEY constraint.");
        if (msg == "interrupted") return new SqlError(0, "Operation cancelled by user.", 11);
        if (msg.StartsWith("Conversion failed") || msg.StartsWith("Error converting")) return new SqlError(245, msg);
        return new SqlError(50000, msg);
    }
}
