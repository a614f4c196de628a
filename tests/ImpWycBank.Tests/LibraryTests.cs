using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Pelmeto.Utils;
using Xunit;

[Collection("Baza")]
public sealed class LibraryTests
{
    readonly SqlStandIn baza;
    public LibraryTests(SqlStandIn baza) { this.baza = baza; }

    [Fact]
    public void MsSqlU_RoundTripsAndReportsErrors()
    {
        // The text holds a quote and a Polish letter, so reading it back unchanged shows both
        // survive the N'...' literal with the doubled quote.
        Assert.True(MsSqlU.ExeCom("INSERT INTO Zzzqa_Gartaro_Dziennik (GdOpis) VALUES (" + ValueConverter.s("Wpis 'próbny'") + ")"));
        int id = MsSqlU.ExeComToInt("SELECT MAX(GdId) FROM Zzzqa_Gartaro_Dziennik");
        Assert.Equal("Wpis 'próbny'", MsSqlU.ExeComToString("SELECT GdOpis FROM Zzzqa_Gartaro_Dziennik WHERE GdId = " + id));
        Assert.IsType<DateTime>(MsSqlU.ExeComToDataRow("SELECT * FROM Zzzqa_Gartaro_Dziennik WHERE GdId = " + id)["GdData"]);
        Dialogi.Watek(() =>
        {
            using (var d = new Dialogi())
            {
                // Each of the four calls below fails in its own way and gives its own fallback:
                // null for a missing table, -1 for a syntax error, false for a failed procedure
                // call, and a connection that is not open on a port with no listener.
                Assert.Null(MsSqlU.ExeComToDataTable("SELECT * FROM BrakTabeli"));
                Assert.Equal(-1, MsSqlU.ExeComToInt("SELEC 1"));
                Assert.False(MsSqlU.ExeCom("EXEC QSP_RejestracjaProgramu"));
                Assert.NotEqual(ConnectionState.Open, MsSqlU.Polacz("127.0.0.1," + SqlStandIn.WolnyPort(), "ImpWycBank", false, "sa", SqlStandIn.Haslo).State);
                // The pause comes before the messages are counted; the indexes then show the texts
                // in call order, with the first naming the table and the third the procedure.
                Dialogi.Czekaj(300);
                Assert.Equal(4, d.Teksty.Count);
                Assert.Contains("BrakTabeli", d.Teksty[0]);
                Assert.Contains("QSP_RejestracjaProgramu", d.Teksty[2]);
            }
        });
    }

    [Fact]
    public void ValueConverter_GivesSqlLiterals()
    {
        Assert.Equal("N'O''Brien'", ValueConverter.s("O'Brien"));
        // An empty string gives NULL rather than N'', as DBNull does for the integer form.
        Assert.Equal("NULL", ValueConverter.s(""));
        Assert.Equal("NULL", ValueConverter.i(DBNull.Value));
        Assert.Equal("'2024-03-05 00:00:00'", ValueConverter.d(new DateTime(2024, 3, 5)));
        // A yyyyMMdd string gives the same literal as the DateTime on the line above.
        Assert.Equal("'2024-03-05 00:00:00'", ValueConverter.d("20240305"));
        Assert.Equal("1", ValueConverter.b(true));
        // Both separator styles parse to the same value: "1 234,56" has a space grouping and a
        // decimal comma, and "1,234.56" has a comma grouping and a decimal point.
        Assert.Equal(1234.56m, ValueConverter.StrToDecimal("1 234,56"));
        Assert.Equal(1234.56m, ValueConverter.StrToDecimal("1,234.56"));
    }

    [Fact]
    public void FileHelperU_ReadsQuotedFields()
    {
        string plik = Path.Combine(baza.Katalog, "pola.txt");
        // The first row keeps a '|' inside quotes, turns doubled quotes into single ones and ends
        // with an empty field; the second mixes quoted and bare fields.
        File.WriteAllText(plik, "\"a|b\"|\"c \"\"d\"\"\"|\n\"e\"|f|g\n", Encoding.GetEncoding(852));
        DataTable dt = FileHelperU.TextFileToDataTable(plik, Encoding.GetEncoding(852), '"', '|', false);
        Assert.Equal(new object[] { "a|b", "c \"d\"", "" }, dt.Rows[0].ItemArray);
        Assert.Equal(new object[] { "e", "f", "g" }, dt.Rows[1].ItemArray);
    }

    [Fact]
    public void SzyfrHaslaU_OdKodujUndoesZaKoduj()
    {
        string tekst = "Hasło ŻÓŁW 123'";
        Assert.NotEqual(tekst, SzyfrHaslaU.ZaKoduj(tekst));
        Assert.Equal(tekst, SzyfrHaslaU.OdKoduj(SzyfrHaslaU.ZaKoduj(tekst)));
    }

    [Fact]
    public void CzasU_SetsYearAndMonthPeriods()
    {
        Dialogi.Watek(() =>
        {
            using (DateEdit od = new DateEdit(), doDnia = new DateEdit())
            {
                // An offset of -1 gives the whole previous year; in 2025, for example, that is
                // 2024-01-01 to 2024-12-31.
                CzasU.SetOkresRok(od, doDnia, -1);
                Assert.Equal(new DateTime(DateTime.Today.Year - 1, 1, 1), od.DateTime);
                Assert.Equal(new DateTime(DateTime.Today.Year - 1, 12, 31), doDnia.DateTime);
                // Offset 0 is the current month, running from its first day to the day before the
                // same day of the next month.
                CzasU.SetOkresMies(od, doDnia, 0);
                Assert.Equal(1, od.DateTime.Day);
                Assert.Equal(od.DateTime.AddMonths(1).AddDays(-1), doDnia.DateTime);
            }
        });
    }

    [Fact]
    public void SaverConfigU_ReadsArgumentsAndRefusesUnknownKeys()
    {
        try
        {
            SaverConfigU.ReadStartArgs(new[] { "ConfigFile", baza.ConfigFile, "Database", "REW" });
            Assert.Equal("REW", SaverConfigU.Database);
            // Only the config file comes back as an argument; the database given on the command
            // line is not part of the string.
            Assert.Equal("ConfigFile " + baza.ConfigFile, SaverConfigU.ConfigToArgsString());
            Assert.ThrowsAny<Exception>(() => SaverConfigU.ReadStartArgs(new[] { "Nieznany", "x" }));
        }
        finally { SaverConfigU.ReadStartArgs(new[] { "ConfigFile", baza.ConfigFile }); }
    }
}
