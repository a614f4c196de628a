// Stand-in for Microsoft SQL Server used to run ImpWycBank here: T-SQL built-in functions registered on each SQLite connection.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public static class SqlFunctions
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly string[] DateFormats = {
        "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss",
        "yyyyMMdd HH:mm", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm", "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss",
        "yyyy.MM.dd", "yyyy/MM/dd", "yyyy-MM-dd HH:mm:ss.FFFFFFFzzz", "yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz" };
    static readonly Regex Canonical = new(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d{1,7})?$");
    static readonly Dictionary<int, string> Styles = new() {
        [0] = "MMM d yyyy h:mmtt", [100] = "MMM d yyyy h:mmtt", [101] = "MM/dd/yyyy", [102] = "yyyy.MM.dd", [103] = "dd/MM/yyyy",
        [104] = "dd.MM.yyyy", [105] = "dd-MM-yyyy", [108] = "HH:mm:ss", [110] = "MM-dd-yyyy", [111] = "yyyy/MM/dd", [112] = "yyyyMMdd",
        [114] = "HH:mm:ss:fff", [120] = "yyyy-MM-dd HH:mm:ss", [121] = "yyyy-MM-dd HH:mm:ss.fff", [126] = "yyyy-MM-ddTHH:mm:ss.fff",
        [23] = "yyyy-MM-dd", [20] = "yyyy-MM-dd HH:mm:ss", [21] = "yyyy-MM-dd HH:mm:ss.fff", [3] = "dd/MM/yy", [4] = "dd.MM.yy" };

    /// <summary>Datetime as it is stored in SQLite: 'yyyy-MM-dd HH:mm:ss[.fff]'.</summary>
    public static string DateText(DateTime d) => d.ToString(d.Millisecond != 0 ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyy-MM-dd HH:mm:ss", Inv);
    public static bool IsDateText(object v) => v is string s && Canonical.IsMatch(s);

    /// <summary>
    /// An integer from 17530101 to 99991231 is read as yyyyMMdd here, so 20240131 gives 2024-01-31.
    /// SQL Server converts an int to datetime as a count of days after 1900-01-01, and such a value
    /// is out of range there.
    /// </summary>
    public static DateTime? ParseDate(object v) => v switch
    {
        string s when DateTime.TryParseExact(s.Trim(), DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out var d) => d,
        long l when l is >= 17530101 and <= 99991231 => ParseDate(l.ToString(Inv)),
        long or double => new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, Inv)),
        _ => null
    };

    static DateTime Date(object v) => ParseDate(v) ?? throw new Exception($"Conversion failed when converting date and/or time from character string.");

    /// <summary>Normalizes what looks like a date to the stored form; anything else comes back unchanged.</summary>
    public static object ToDateText(object v) => v is null || v is double || (v is long l && l is < 17530101 or > 99991231) ? v
        : ParseDate(v) is DateTime d ? DateText(d) : v;

    static object N(object o) => o is DBNull ? null : o;
    static string Str(object v) => v switch
    {
        null => null, string s => s, double d => d.ToString("0.###############", Inv), byte[] b => Convert.ToHexString(b),
        _ => Convert.ToString(v, Inv)
    };
    static double Num(object v) => v switch
    {
        long l => l, double d => d, string s when double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var x) => x,
        _ => throw new Exception($"Error converting data type varchar to numeric ('{v}').")
    };

    /// <summary>T-SQL '+': strings concatenate, numbers add, a date plus a number adds days.</summary>
    public static object Add(object a, object b)
    {
        a = N(a); b = N(b);
        if (a == null || b == null) return null;
        if (a is string sa && b is string sb) return sa + sb;
        if (a is byte[] ba && b is byte[] bb) return ba.Concat(bb).ToArray();
        if (IsDateText(a) && b is not string) return DateText(Date(a).AddDays(Num(b)));
        if (IsDateText(b) && a is not string) return DateText(Date(b).AddDays(Num(a)));
        if (a is long la && b is long lb) return la + lb;
        if (a is string && b is long && long.TryParse(((string)a).Trim(), out var x)) return x + (long)b;
        if (b is string && a is long && long.TryParse(((string)b).Trim(), out var y)) return (long)a + y;
        return Num(a) + Num(b);
    }

    /// <summary>CONVERT(type, value[, style]) and CAST(value AS type).</summary>
    public static object ConvertTo(string type, object v, int? style = null)
    {
        v = N(v); if (v == null) return null;
        var m = Regex.Match(type.ToLowerInvariant().Replace("[", "").Replace("]", ""), @"^\s*(\w+)\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+))?\s*\))?");
        string b = m.Groups[1].Value; string a1 = m.Groups[2].Value;
        int len = a1 == "max" ? int.MaxValue : int.TryParse(a1, out var n) ? n : 30;
        switch (b)
        {
            case "varchar": case "nvarchar": case "char": case "nchar": case "text": case "ntext": case "sysname":
                string s = IsDateText(v) ? Date(v).ToString(Styles.GetValueOrDefault(style ?? 0, "yyyy-MM-dd HH:mm:ss"), Inv)
                    : v is double d && style == null && b.StartsWith('n') == false && Math.Abs(d) >= 1e6 ? d.ToString("0.#####e+0", Inv) : Str(v);
                if (s.Length > len) s = s[..len];
                return b.EndsWith("char") && !b.Contains("var") && a1 != "" ? s.PadRight(len) : s;
            case "int": case "bigint": case "smallint": case "tinyint":
                if (v is long) return v;
                if (v is string t && long.TryParse(t.Trim(), NumberStyles.AllowLeadingSign, Inv, out var li)) return li;
                if (v is string && !double.TryParse(((string)v).Trim(), NumberStyles.Float, Inv, out _))
                    throw new Exception($"Conversion failed when converting the varchar value '{v}' to data type {b}.");
                return (long)Math.Truncate(Num(v));
            case "bit":
                return v is string bs ? (bs.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1L : bs.Equals("false", StringComparison.OrdinalIgnoreCase) ? 0L : Num(bs) != 0 ? 1L : 0L)
                    : Num(v) != 0 ? 1L : 0L;
            case "decimal": case "numeric": case "money": case "smallmoney":
                int scale = b.EndsWith("money") ? 4 : int.TryParse(m.Groups[3].Value, out var sc) ? sc : 0;
                return Math.Round(Num(v), scale, MidpointRounding.AwayFromZero);
            case "float": case "real": return Num(v);
            case "date": return DateText(Date(v).Date);
            case "datetime": case "smalldatetime": case "datetime2": case "datetimeoffset": return DateText(Date(v));
            case "time": return Date(v).ToString("HH:mm:ss", Inv);
            // A string becomes its UTF-8 bytes here. SQL Server converts an nvarchar as UTF-16 and
            // a varchar by its collation's code page.
            case "varbinary": case "binary": case "image": return v is string vs ? System.Text.Encoding.UTF8.GetBytes(vs) : v;
            default: return v;
        }
    }

    static DateTime AddPart(string part, double n, DateTime d) => Part(part) switch
    {
        "year" => d.AddYears((int)n), "quarter" => d.AddMonths(3 * (int)n), "month" => d.AddMonths((int)n),
        "week" => d.AddDays(7 * (int)n), "hour" => d.AddHours((int)n), "minute" => d.AddMinutes((int)n),
        "second" => d.AddSeconds((int)n), "millisecond" => d.AddMilliseconds((int)n), _ => d.AddDays((int)n)
    };

    static string Part(string p) => p.ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
        "dy" or "y" or "dayofyear" => "dayofyear", "wk" or "ww" or "week" => "week", "dw" or "weekday" => "weekday",
        "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute", "ss" or "s" or "second" => "second",
        "ms" or "millisecond" => "millisecond", _ => "day"
    };

    static long DiffPart(string part, DateTime a, DateTime b)
    {
        DateTime Trunc(DateTime d, long ticks) => new(d.Ticks - d.Ticks % ticks);
        return Part(part) switch
        {
            "year" => b.Year - a.Year,
            "quarter" => (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3,
            "month" => (b.Year - a.Year) * 12 + b.Month - a.Month,
            "week" => (b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).Days / 7,
            "hour" => (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)).TotalHours,
            "minute" => (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)).TotalMinutes,
            "second" => (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)).TotalSeconds,
            "millisecond" => (long)(b - a).TotalMilliseconds,
            _ => (b.Date - a.Date).Days
        };
    }

    static long DatePart(string part, DateTime d) => Part(part) switch
    {
        "year" => d.Year, "quarter" => (d.Month - 1) / 3 + 1, "month" => d.Month, "dayofyear" => d.DayOfYear,
        "week" => (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1, "weekday" => (int)d.DayOfWeek + 1,
        "hour" => d.Hour, "minute" => d.Minute, "second" => d.Second, "millisecond" => d.Millisecond, _ => d.Day
    };

    /// <summary>Registers the T-SQL functions SQLite lacks; <paramref name="server"/> answers SERVERPROPERTY and login names.</summary>
    public static void Register(SqliteConnection c, Func<string, object> serverProperty, string login)
    {
        c.CreateFunction("tsql_add", (object a, object b) => Add(a, b), true);
        c.CreateFunction("tsql_dt", (object a) => ToDateText(N(a)), true);
        c.CreateFunction("tsql_convert", (object[] a) => ConvertTo((string)a[0], a[1], a.Length > 2 && N(a[2]) != null ? (int?)Convert.ToInt32(a[2]) : null), true);
        c.CreateFunction("getdate", () => DateText(DateTime.Now), false);
        c.CreateFunction("sysdatetime", () => DateText(DateTime.Now), false);
        c.CreateFunction("getutcdate", () => DateText(DateTime.UtcNow), false);
        c.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
        c.CreateFunction("len", (object a) => N(a) == null ? null : (object)(long)Str(N(a)).TrimEnd(' ').Length, true);
        // Every string counts two bytes per character, as for nvarchar; SQL Server gives one byte
        // per character for a single-byte varchar.
        c.CreateFunction("datalength", (object a) => N(a) switch { null => null, byte[] b => (object)(long)b.Length, var v => (long)Str(v).Length * 2 }, true);
        c.CreateFunction("dateadd", (string p, object n, object d) => N(d) == null || N(n) == null ? null : DateText(AddPart(p, Num(n), Date(d))), true);
        c.CreateFunction("datediff", (string p, object a, object b) => N(a) == null || N(b) == null ? null : (object)DiffPart(p, Date(a), Date(b)), true);
        c.CreateFunction("datepart", (string p, object d) => N(d) == null ? null : (object)DatePart(p, Date(d)), true);
        c.CreateFunction("year", (object d) => N(d) == null ? null : (object)(long)Date(d).Year, true);
        c.CreateFunction("month", (object d) => N(d) == null ? null : (object)(long)Date(d).Month, true);
        c.CreateFunction("day", (object d) => N(d) == null ? null : (object)(long)Date(d).Day, true);
        c.CreateFunction("eomonth", (object d) => N(d) == null ? null : DateText(Date(d).Date.AddDays(1 - Date(d).Day).AddMonths(1).AddDays(-1)), true);
        c.CreateFunction("datefromparts", (long y, long m, long d) => DateText(new DateTime((int)y, (int)m, (int)d)), true);
        c.CreateFunction("isdate", (object d) => N(d) != null && ParseDate(N(d)) != null ? 1L : 0L, true);
        c.CreateFunction("isnumeric", (object v) => N(v) is long or double || (N(v) is string s && double.TryParse(s.Trim(), NumberStyles.Float, Inv, out _)) ? 1L : 0L, true);
        // The search here is always case-insensitive. In SQL Server that holds only under a
        // case-insensitive collation.
        c.CreateFunction("charindex", (object[] a) => N(a[0]) == null || N(a[1]) == null ? null
            : (object)(long)(Str(a[1]).IndexOf(Str(a[0]), Math.Max(0, (a.Length > 2 ? Convert.ToInt32(a[2]) : 1) - 1), StringComparison.OrdinalIgnoreCase) + 1), true);
        c.CreateFunction("left", (object s, long n) => N(s) == null ? null : Str(s)[..(int)Math.Min(n, Str(s).Length)], true);
        c.CreateFunction("right", (object s, long n) => N(s) == null ? null : Str(s)[^(int)Math.Min(n, Str(s).Length)..], true);
        c.CreateFunction("space", (long n) => new string(' ', (int)n), true);
        c.CreateFunction("replicate", (object s, long n) => N(s) == null ? null : string.Concat(Enumerable.Repeat(Str(s), (int)n)), true);
        c.CreateFunction("serverproperty", (string p) => serverProperty(p), true);
        c.CreateFunction("suser_sname", () => login, true);
        c.CreateFunction("suser_name", () => login, true);
        // The value is always 'dbo'; SQL Server returns the database user name mapped to the
        // current login.
        c.CreateFunction("user_name", () => "dbo", true);
        // Gives the name of the machine running this server, whereas SQL Server's HOST_NAME gives
        // the client's workstation name.
        c.CreateFunction("host_name", () => Environment.MachineName, true);
    }
}
