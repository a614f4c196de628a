// Stand-in for Microsoft SQL Server used to run ImpWycBank here: T-SQL tokens, statement splitting, rewriting to SQLite.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

public enum K { Word, Str, Num, Var, Op }

public record Tok(K Kind, string T, int Line)
{
    public bool Is(string word) => Kind == K.Word && string.Equals(T, word, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string op) => Kind == K.Op && T == op;
    public string Name => Kind == K.Word && T.Length > 1 && (T[0] == '[' || T[0] == '"') ? T[1..^1].Replace("]]", "]") : T;
    public override string ToString() => T;
}

/// <summary>Turns T-SQL text into tokens and statements and rewrites one statement into SQLite's dialect.</summary>
public class TsqlRewriter
{
    static readonly HashSet<string> StmtStarts = new(StringComparer.OrdinalIgnoreCase) {
        "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER", "DECLARE", "SET", "EXEC", "EXECUTE", "USE",
        "PRINT", "TRUNCATE", "IF", "BEGIN", "COMMIT", "ROLLBACK", "RETURN", "WITH", "WHILE", "RAISERROR", "SAVE" };
    static readonly HashSet<string> Hints = new(StringComparer.OrdinalIgnoreCase) {
        "NOLOCK", "READUNCOMMITTED", "READCOMMITTED", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "READPAST", "TABLOCK", "TABLOCKX",
        "PAGLOCK", "NOWAIT", "XLOCK", "SERIALIZABLE", "INDEX", "PAD_INDEX", "STATISTICS_NORECOMPUTE", "IGNORE_DUP_KEY",
        "ALLOW_ROW_LOCKS", "ALLOW_PAGE_LOCKS", "FILLFACTOR", "DATA_COMPRESSION", "OPTIMIZE_FOR_SEQUENTIAL_KEY" };
    static readonly HashSet<string> NotOperandEnd = new(StringComparer.OrdinalIgnoreCase) {
        "SELECT", "WHERE", "AND", "OR", "NOT", "THEN", "ELSE", "WHEN", "ON", "SET", "RETURN", "IN", "IS", "LIKE",
        "BETWEEN", "CASE", "BY", "HAVING", "VALUES", "AS", "DISTINCT", "ALL", "PRINT", "TOP", "EXISTS" };
    static readonly HashSet<string> Types = new(StringComparer.OrdinalIgnoreCase) {
        "int", "bigint", "smallint", "tinyint", "bit", "decimal", "numeric", "money", "smallmoney", "float", "real", "datetime", "datetime2",
        "smalldatetime", "date", "time", "char", "varchar", "nchar", "nvarchar", "text", "ntext", "binary", "varbinary", "image",
        "uniqueidentifier", "xml", "sysname", "timestamp" };
    static readonly string[] Cmp = { "=", "<", ">", "<=", ">=", "<>", "!=" };

    /// <summary>What the rewriter needs to know of the session: catalogs, globals, DB_NAME().</summary>
    public Func<string, string> CatalogAlias = _ => null;   // other catalog name -> attached alias, or null
    public Func<string, string> Global = _ => null;         // @@NAME -> SQL literal
    public string CurrentDb = "";
    const string Identity = "tsql_convert('numeric(38,0)', last_insert_rowid())";

    // ---------- tokens ----------
    public static List<Tok> Tokenize(string sql)
    {
        var r = new List<Tok>(); int i = 0, line = 1, n = sql.Length;
        while (i < n)
        {
            char c = sql[i];
            if (c == '\n') { line++; i++; continue; }
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && sql[i + 1] == '*')
            {
                int e = sql.IndexOf("*/", i + 2); e = e < 0 ? n : e + 2;
                line += sql.AsSpan(i, e - i).Count('\n'); i = e; continue;
            }
            int s = i;
            if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; s = i; c = '\''; }
            if (c == '\'' || c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : c; i++;
                for (; i < n; i++)
                {
                    if (sql[i] == close) { if (i + 1 < n && sql[i + 1] == close) { i++; continue; } break; }
                    if (sql[i] == '\n') line++;
                }
                i = Math.Min(i + 1, n);
                r.Add(new Tok(c == '\'' ? K.Str : K.Word, sql[s..i], line));
            }
            else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
            {
                while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.')) i++;
                string num = sql[s..i];
                r.Add(num.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? new Tok(K.Str, "X'" + num[2..] + "'", line) : new Tok(K.Num, num, line));
            }
            else if (char.IsLetter(c) || c == '_' || c == '#' || c == '@')
            {
                i++; while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] is '_' or '#' or '@' or '$')) i++;
                string w = sql[s..i];
                r.Add(c == '@' ? new Tok(K.Var, w, line) : new Tok(K.Word, c == '#' ? "[" + w + "]" : w, line));
            }
            else
            {
                string two = i + 1 < n ? sql.Substring(i, 2) : "";
                string op = two is "<=" or ">=" or "<>" or "!=" or "||" or "+=" or "-=" ? two : c.ToString();
                i += op.Length; r.Add(new Tok(K.Op, op, line));
            }
        }
        return r;
    }

    public static string Join(IEnumerable<Tok> toks)
    {
        var sb = new StringBuilder(); Tok prev = null;
        foreach (var t in toks)
        {
            bool tight = prev == null || prev.IsOp("(") || prev.IsOp(".") || t.IsOp(",") || t.IsOp(")") || t.IsOp(".")
                         || (t.IsOp("(") && prev.Kind == K.Word);
            if (!tight) sb.Append(' ');
            sb.Append(t.T); prev = t;
        }
        return sb.ToString();
    }

    /// <summary>Index of the token that closes the parenthesis opened at <paramref name="open"/>.</summary>
    public static int Close(List<Tok> t, int open)
    {
        for (int d = 0, i = open; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")") && --d == 0) return i;
        }
        return t.Count - 1;
    }

    /// <summary>Splits at top level on commas (within [from, to)).</summary>
    public static List<List<Tok>> SplitCommas(List<Tok> t, int from, int to)
    {
        var r = new List<List<Tok>> { new() };
        for (int i = from, d = 0; i < to; i++)
        {
            if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
            if (d == 0 && t[i].IsOp(",")) r.Add(new()); else r[^1].Add(t[i]);
        }
        return r;
    }

    /// <summary>Does token i begin a new statement, given the tokens of the statement gathered so far?</summary>
    public static bool StartsStatement(List<Tok> t, int i, List<Tok> cur)
    {
        if (cur.Count == 0 || t[i].Kind != K.Word || !StmtStarts.Contains(t[i].T)) return false;
        var first = cur[0]; var prev = cur[^1];
        bool hasMainVerb = false;
        for (int k = 1, d = 0; k < cur.Count; k++)
        {
            if (cur[k].IsOp("(")) d++; else if (cur[k].IsOp(")")) d--;
            else if (d == 0 && (cur[k].Is("SELECT") || cur[k].Is("INSERT") || cur[k].Is("UPDATE") || cur[k].Is("DELETE") || cur[k].Is("VALUES"))) hasMainVerb = true;
        }
        switch (t[i].T.ToUpperInvariant())
        {
            case "SELECT":
                if (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Is("AS")) return false;
                return !((first.Is("INSERT") || first.Is("WITH")) && !hasMainVerb);
            case "INSERT": case "UPDATE": case "DELETE":
                return !prev.Is("ON") && !(first.Is("WITH") && !hasMainVerb) && !prev.Is("FOR") && !prev.Is("AFTER");
            case "SET": return !(first.Is("UPDATE") && !cur.Any(x => x.Is("SET")));
            case "WITH": return i + 1 < t.Count && t[i + 1].Kind == K.Word && !first.Is("ALTER") && !prev.Is("AS");
            case "DROP": return !first.Is("ALTER");
            default: return true;
        }
    }

    // ---------- rewriting ----------
    public string Rewrite(List<Tok> src)
    {
        var t = new List<Tok>(src);
        Names(t); Hints_(t); Functions(t); Top(t);
        if (t.Count > 2 && (t[0].Is("CREATE") || t[0].Is("ALTER")) && t[1].Is("TABLE"))
        {
            for (int i = 1; i < t.Count; i++)          // [nvarchar](50) -> nvarchar(50): SQLite keeps bracketed type names badly
                if (t[i].T.StartsWith('[') && t[i - 1].Kind == K.Word && Types.Contains(t[i].Name)) t[i] = W(t[i].Name, t[i].Line);
            for (int i = 1; i + 2 < t.Count; i++)      // DEFAULT GETDATE() -> DEFAULT (GETDATE()): SQLite wants calls in parentheses
                if (t[i - 1].Is("DEFAULT") && t[i].Kind == K.Word && t[i + 1].IsOp("("))
                { int e = Close(t, i + 1); t.Insert(e + 1, O(")")); t.Insert(i, O("(")); }
            if (t[0].Is("CREATE")) CreateTable(t);
        }
        Plus(t); DateLiterals(t);
        return Join(t);
    }

    static Tok W(string s, int line = 0) => new(K.Word, s, line);
    static Tok O(string s, int line = 0) => new(K.Op, s, line);
    static Tok S(string s, int line = 0) => new(K.Str, "'" + s.Replace("'", "''") + "'", line);
    public static string Unquote(string s) => s.Length >= 2 && s[0] == '\'' ? s[1..^1].Replace("''", "'") : s;

    /// <summary>[db].[dbo].[x], db..x, dbo.x -> x (or alias.x for another catalog); sys.* and INFORMATION_SCHEMA.* -> the stand-in's views.</summary>
    void Names(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (t[i].Kind != K.Word || (i > 0 && t[i - 1].IsOp("."))) continue;
            var parts = new List<string> { t[i].Name }; int j = i + 1;
            while (j < t.Count && t[j].IsOp("."))
            {
                if (j + 1 < t.Count && t[j + 1].Kind == K.Word) { parts.Add(t[j + 1].Name); j += 2; }
                else if (j + 1 < t.Count && t[j + 1].IsOp(".")) { parts.Add(""); j++; }
                else break;
            }
            if (parts.Count < 2) continue;
            List<Tok> repl = null; int line = t[i].Line;
            // The server part of a four-part name is dropped, so the name resolves locally,
            // whereas SQL Server would go to the linked server it names.
            if (parts.Count == 4) parts.RemoveAt(0);
            string schema = parts.Count == 3 ? parts[1] : parts[0];
            if (schema.Equals("sys", StringComparison.OrdinalIgnoreCase) || schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))
                repl = new() { W("[" + schema.ToLowerInvariant() + "_" + parts[^1].ToLowerInvariant() + "]", line) };
            else if (parts.Count == 3 && (parts[1] == "" || parts[1].Equals("dbo", StringComparison.OrdinalIgnoreCase)))
            {
                string alias = parts[0].Equals(CurrentDb, StringComparison.OrdinalIgnoreCase) ? null : CatalogAlias(parts[0]);
                repl = alias == null ? new() { W(Br(parts[2]), line) } : new() { W(Br(alias), line), O("."), W(Br(parts[2]), line) };
            }
            else if (parts[0].Equals("dbo", StringComparison.OrdinalIgnoreCase))
                repl = parts.Skip(1).SelectMany((p, k) => k == 0 ? new[] { W(Br(p), line) } : new[] { O("."), W(Br(p), line) }).ToList();
            if (repl == null) { i = j - 1; continue; }
            t.RemoveRange(i, j - i); t.InsertRange(i, repl); i += repl.Count - 1;
        }
        for (int i = 0; i < t.Count; i++)
            if (t[i].Is("sysobjects") || t[i].Is("systables")) t[i] = W("[sys_objects]", t[i].Line);
    }

    static string Br(string name) => "[" + name.Replace("]", "]]") + "]";

    /// <summary>Removes table hints WITH (NOLOCK), index options WITH (PAD_INDEX = OFF ...), ON [PRIMARY], CLUSTERED, COLLATE x.</summary>
    void Hints_(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            bool with = t[i].Is("WITH") && i + 2 < t.Count && t[i + 1].IsOp("(") && t[i + 2].Kind == K.Word && Hints.Contains(t[i + 2].T);
            bool bare = i > 0 && t[i].IsOp("(") && i + 2 < t.Count && t[i + 1].Is("NOLOCK") && t[i + 2].IsOp(")") && t[i - 1].Kind == K.Word;
            // The hint is removed without any replacement, so NOLOCK, UPDLOCK, HOLDLOCK and the
            // like change no locking here.
            if (with || bare) { int e = Close(t, with ? i + 1 : i); t.RemoveRange(i, e - i + 1); i--; }
            else if ((t[i].Is("ON") || t[i].Is("TEXTIMAGE_ON")) && i + 1 < t.Count && (t[i + 1].Is("[PRIMARY]") || t[i + 1].Is("PRIMARY") && (i + 2 >= t.Count || !t[i + 2].Is("KEY"))))
            { t.RemoveRange(i, 2); i--; }
            else if (t[i].Is("CLUSTERED") || t[i].Is("NONCLUSTERED") || t[i].Is("ROWGUIDCOL") || t[i].Is("SPARSE")) { t.RemoveAt(i); i--; }
            else if (t[i].Is("COLLATE") && i + 1 < t.Count && !(t[i + 1].Is("NOCASE") || t[i + 1].Is("BINARY") || t[i + 1].Is("RTRIM"))) { t.RemoveRange(i, 2); i--; }
            else if (t[i].Is("NOT") && i + 2 < t.Count && t[i + 1].Is("FOR") && t[i + 2].Is("REPLICATION")) { t.RemoveRange(i, 3); i--; }
        }
    }

    /// <summary>Functions and globals that SQLite spells otherwise: ISNULL, CAST/CONVERT, DATEADD(part...), SCOPE_IDENTITY, @@X, DB_NAME, OBJECT_ID.</summary>
    void Functions(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            var x = t[i]; int ln = x.Line;
            bool call = i + 1 < t.Count && t[i + 1].IsOp("(") && x.Kind == K.Word;
            if (x.Kind == K.Var && x.T.StartsWith("@@"))
            {
                string up = x.T.ToUpperInvariant();
                // @@IDENTITY, like SCOPE_IDENTITY and IDENT_CURRENT below, becomes
                // last_insert_rowid(), so the scope and table distinctions SQL Server draws are
                // lost, and IDENT_CURRENT ignores its table argument. A global that Global does
                // not know becomes NULL rather than an error as on SQL Server.
                var g = up is "@@IDENTITY" ? Identity : up is "@@ROWCOUNT" ? "changes()" : Global(up) ?? "NULL";
                t.RemoveAt(i); t.InsertRange(i, Tokenize(g));
            }
            else if (!call) continue;
            else if (x.Is("ISNULL")) t[i] = W("IFNULL", ln);
            else if (x.Is("SCOPE_IDENTITY") || x.Is("IDENT_CURRENT"))                      // numeric(38,0), as on SQL Server
            { t.RemoveRange(i, Close(t, i + 1) - i + 1); t.InsertRange(i, Tokenize(Identity)); }
            else if (x.Is("DB_NAME") && t[i + 2].IsOp(")")) { t.RemoveRange(i, 3); t.Insert(i, S(CurrentDb, ln)); }
            else if (x.Is("DATEADD") || x.Is("DATEDIFF") || x.Is("DATEPART") || x.Is("DATENAME"))
            { if (t[i + 2].Kind == K.Word) t[i + 2] = S(t[i + 2].Name.ToLowerInvariant(), ln); }
            else if (x.Is("CONVERT") || x.Is("TRY_CONVERT"))
            {
                int e = i + 2; for (int d = 0; e < t.Count && !(d == 0 && (t[e].IsOp(",") || t[e].IsOp(")"))); e++) d += t[e].IsOp("(") ? 1 : t[e].IsOp(")") ? -1 : 0;
                string type = Join(t.GetRange(i + 2, e - i - 2));
                t.RemoveRange(i + 2, e - i - 2); t.Insert(i + 2, S(type, ln)); t[i] = W("tsql_convert", ln);
            }
            else if (x.Is("CAST") || x.Is("TRY_CAST"))
            {
                int e = Close(t, i + 1), d = 0, a = -1;
                for (int j = i + 2; j < e && a < 0; j++) { if (t[j].IsOp("(")) d++; else if (t[j].IsOp(")")) d--; else if (d == 0 && t[j].Is("AS")) a = j; }
                if (a < 0) continue;
                var expr = t.GetRange(i + 2, a - i - 2); string type = Join(t.GetRange(a + 1, e - a - 1));
                t.RemoveRange(i, e - i + 1);
                t.InsertRange(i, new[] { W("tsql_convert", ln), O("("), S(type, ln), O(",") }.Concat(expr).Append(O(")")));
            }
            else if (x.Is("OBJECT_ID") && t[i + 2].Kind == K.Str)
            {
                // Only the last part of the name is kept and only tables and views are searched,
                // so OBJECT_ID of a procedure, constraint or other object gives NULL here, and the
                // value is a SQLite rowid rather than SQL Server's object id.
                string name = Unquote(t[i + 2].T); name = name[(name.LastIndexOf('.') + 1)..].Trim('[', ']');
                string master = name.StartsWith('#') ? "sqlite_temp_master" : "sqlite_master";
                var q = Tokenize($"(SELECT rowid FROM {master} WHERE type IN ('table','view') AND name = '{name.Replace("'", "''")}' COLLATE NOCASE)");
                t.RemoveRange(i, Close(t, i + 1) - i + 1); t.InsertRange(i, q); i += q.Count - 1;
            }
        }
    }

    /// <summary>SELECT [DISTINCT] TOP n / TOP (n) -> LIMIT n at the end of the same query (statement or parenthesis).</summary>
    static void Top(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].Is("TOP") || i == 0 || !(t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT") || t[i - 1].Is("ALL"))) continue;
            int end = t[i + 1].IsOp("(") ? Close(t, i + 1) : i + 1;
            var n = t.GetRange(i + 1, end - i); int len = end - i + 1;
            // PERCENT and WITH TIES are dropped, so TOP 10 PERCENT becomes LIMIT 10 rows and ties
            // past the limit are not returned, unlike on SQL Server.
            if (end + 1 < t.Count && t[end + 1].Is("PERCENT")) len++;
            if (end + 2 < t.Count && t[end + 1].Is("WITH") && t[end + 2].Is("TIES")) len += 2;
            t.RemoveRange(i, len);
            int d = 0, j = i;
            for (; j < t.Count; j++) { if (t[j].IsOp("(")) d++; else if (t[j].IsOp(")") && --d < 0) break; else if (d == 0 && t[j].IsOp(";")) break; }
            t.InsertRange(j, n.Prepend(W("LIMIT")));
            i--;
        }
    }

    /// <summary>CREATE TABLE: #temp -> TEMP, (max) dropped, text columns case-insensitive as in the CI collations,
    /// the IDENTITY column -> INTEGER PRIMARY KEY AUTOINCREMENT (a primary key on other columns becomes UNIQUE).</summary>
    static void CreateTable(List<Tok> t)
    {
        if (t[2].T.StartsWith("[#")) t.Insert(1, W("TEMP"));
        for (int i = 0; i + 2 < t.Count; i++)
            if (t[i].IsOp("(") && t[i + 1].Is("max") && t[i + 2].IsOp(")")) t.RemoveRange(i, 3);
        int open = t.FindIndex(x => x.IsOp("(")); if (open < 0) return;
        int close = Close(t, open);
        var defs = SplitCommas(t, open + 1, close);
        var ident = defs.FirstOrDefault(d => d.Any(x => x.Is("IDENTITY")));
        var outDefs = new List<List<Tok>>();
        foreach (var d in defs.Where(d => d.Count > 1))
        {
            int pk = d.FindIndex(x => x.Is("PRIMARY")), k = d[1].Kind == K.Word && d.Count > 2 && d[2].IsOp("(") ? Close(d, 2) + 1 : 2;
            if (d[0].Is("CONSTRAINT") || d[0].Is("PRIMARY") || d[0].Is("UNIQUE") || d[0].Is("FOREIGN") || d[0].Is("CHECK"))
            {
                if (ident != null && pk >= 0)
                {
                    var cols = d.SkipWhile(x => !x.IsOp("(")).Where(x => x.Kind == K.Word && !x.Is("ASC") && !x.Is("DESC")).ToList();
                    if (cols.Count == 1 && cols[0].Name.Equals(ident[0].Name, StringComparison.OrdinalIgnoreCase)) continue;
                    d[pk] = W("UNIQUE"); d.RemoveAt(pk + 1);
                }
            }
            else if (d == ident)
            {
                // The IDENTITY column always becomes the primary key, and its seed and increment
                // are dropped with the type, so SQLite's AUTOINCREMENT numbering applies here
                // rather than the IDENTITY(seed, increment) that SQL Server would honour.
                var rest = new List<Tok> { d[0], W("INTEGER"), W("PRIMARY"), W("KEY"), W("AUTOINCREMENT") };
                for (; k < d.Count; k++)                                                     // the type is dropped
                {
                    if (d[k].Is("IDENTITY")) { if (k + 1 < d.Count && d[k + 1].IsOp("(")) k = Close(d, k + 1); }
                    else if (d[k].Is("PRIMARY")) k++;
                    else if (d[k].Is("CONSTRAINT") && k + 2 < d.Count && d[k + 2].Is("PRIMARY")) k += 3;
                    else rest.Add(d[k]);
                }
                outDefs.Add(rest); continue;
            }
            else if (Regex.IsMatch(d[1].Name, "char|text|sysname", RegexOptions.IgnoreCase) && !d.Any(x => x.Is("COLLATE")))
                d.InsertRange(k, new[] { W("COLLATE"), W("NOCASE") });
            outDefs.Add(d);
        }
        var body = outDefs.SelectMany((d, n) => n == 0 ? d : d.Prepend(O(","))).ToList();
        t.RemoveRange(open + 1, close - open - 1); t.InsertRange(open + 1, body);
    }

    bool OperandEnd(Tok x) => x.Kind is K.Str or K.Num or K.Var || x.IsOp(")") || (x.Kind == K.Word && !NotOperandEnd.Contains(x.T)) || x.Is("END");

    /// <summary>a + b -> tsql_add(a, b): concatenates strings, adds numbers (and days to dates), as SQL Server does by type.</summary>
    void Plus(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].IsOp("+")) continue;
            if (i == 0 || !OperandEnd(t[i - 1])) { t.RemoveAt(i); i--; continue; }       // unary plus
            int l = i - 1;
            while (true)
            {
                l = PrimaryStart(t, l);
                if (l > 0 && (t[l - 1].IsOp("*") || t[l - 1].IsOp("/") || t[l - 1].IsOp("%") || t[l - 1].IsOp("-") || t[l - 1].IsOp("||")) && l > 1 && OperandEnd(t[l - 2])) l -= 2;
                else break;
            }
            if (l > 0 && t[l - 1].IsOp("-") && (l == 1 || !OperandEnd(t[l - 2]))) l--;      // unary minus: -a + b = (-a) + b
            int r = i + 1;
            while (true)
            {
                if (r < t.Count && t[r].IsOp("-")) r++;                                  // unary minus
                r = PrimaryEnd(t, r);
                if (r + 1 < t.Count && (t[r + 1].IsOp("*") || t[r + 1].IsOp("/") || t[r + 1].IsOp("%") || t[r + 1].IsOp("||"))) r += 2;
                else break;
            }
            if (r >= t.Count) r = t.Count - 1;
            var left = t.GetRange(l, i - l); var right = t.GetRange(i + 1, r - i);
            t.RemoveRange(l, r - l + 1);
            t.InsertRange(l, new[] { W("tsql_add"), O("(") }.Concat(left).Append(O(",")).Concat(right).Append(O(")")));
            i = l;
        }
    }

    static int PrimaryStart(List<Tok> t, int e)
    {
        int s = e;
        if (t[e].IsOp(")"))
        {
            for (int d = 0; s >= 0; s--) { if (t[s].IsOp(")")) d++; else if (t[s].IsOp("(") && --d == 0) break; }
            if (s > 0 && t[s - 1].Kind == K.Word && !NotOperandEnd.Contains(t[s - 1].T)) s--;
        }
        else if (t[e].Is("END"))
            for (int d = 0; s >= 0; s--) { if (t[s].Is("END")) d++; else if (t[s].Is("CASE") && --d == 0) break; }
        while (s >= 2 && t[s - 1].IsOp(".") && t[s - 2].Kind == K.Word) s -= 2;
        return Math.Max(s, 0);
    }

    static int PrimaryEnd(List<Tok> t, int s)
    {
        if (s >= t.Count) return t.Count - 1;
        if (t[s].IsOp("(")) return Close(t, s);
        if (t[s].Is("CASE")) { for (int d = 0, e = s; e < t.Count; e++) { if (t[e].Is("CASE")) d++; else if (t[e].Is("END") && --d == 0) return e; } return t.Count - 1; }
        while (s + 2 < t.Count && t[s + 1].IsOp(".") && t[s + 2].Kind == K.Word) s += 2;
        if (t[s].Kind == K.Word && s + 1 < t.Count && t[s + 1].IsOp("(")) return Close(t, s + 1);
        return s;
    }

    /// <summary>Date literals compared with something ('20240131', '2024-01-31', '2024-01-31T10:00') -> 'yyyy-MM-dd HH:mm:ss'.</summary>
    static void DateLiterals(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (t[i].Kind != K.Str) continue;
            bool cmp = (i > 0 && (Cmp.Any(t[i - 1].IsOp) || t[i - 1].Is("BETWEEN"))) || (i + 1 < t.Count && Cmp.Any(t[i + 1].IsOp))
                       || (i > 2 && t[i - 1].Is("AND") && t[i - 3].Is("BETWEEN"));
            if (!cmp) continue;
            string s = Unquote(t[i].T);
            if (!Regex.IsMatch(s, @"^\d{8}$|^\d{4}-\d\d-\d\d")) continue;
            var v = SqlFunctions.ToDateText(s);
            if (v is string d) t[i] = S(d, t[i].Line);
        }
    }
}
