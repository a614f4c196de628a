/*
 * Builds the one-line program and licence description from the settings row whose UsId is 1.
 * LoadLicenseText fetches that row and passes it to FormatLicenseText, which joins the address
 * parts, decodes and formats the licence number and appends the program name and version.
 */
using System;
using System.Reflection;
using System.Data;
using Pelmeto;
using Pelmeto.Utils;

public sealed class LicenseInfo : GloU
{
    public static int Counter = 0;

    public static DataTable CachedTable = null;

    /// <summary>
    /// Pobiera informację o programie
    /// </summary>
    /// <returns>Informację</returns>
    public static string LoadLicenseText()
    {
        // The settings table is expected to hold its single row under UsId = 1.
        string zap = @"select * from "
                    + eTabl.Braretec_Iwb_Ustawienia
                    + @" where " + ColumnNames.Ustawienia.UsId + @" = 1";
        DataRow dr = MsSqlU.ExeComToDataRow(zap);
        string ret = FormatLicenseText(dr);
        return ret;
    }

    /// <summary>
    /// Pobiera informację o programie.
    /// </summary>
    /// <param name="dr">Wiersz ustawień</param>
    /// <returns>Informację</returns>
    public static string FormatLicenseText(DataRow dr)
    {
        // The flat number is prefixed with "/ " only when the column is non-empty.
        string nrLokalu = dr[ColumnNames.Ustawienia.UsLicNrLokalu.ToString()].ToString().Length > 0 ? @"/ " + dr[ColumnNames.Ustawienia.UsLicNrLokalu.ToString()] : string.Empty;
        string adres = dr[ColumnNames.Ustawienia.UsLicUlica.ToString()] + @" " + dr[ColumnNames.Ustawienia.UsLicNrDomu.ToString()] + nrLokalu;
        // With an empty street and house number the string is a single space, so only a longer
        // value counts as a real address.
        if (adres.Length > 1)
            adres += ", ";
        else
            adres = string.Empty;
        adres = adres + dr[ColumnNames.Ustawienia.UsLicKodPt.ToString()] + @" " + dr[ColumnNames.Ustawienia.UsLicMiejsc.ToString()];
        // A lone space here means no address, postcode or town was stored.
        if (adres.Length == 1)
            adres = string.Empty;
        // The stored number is passed through SzyfrHaslaU.OdKoduj and must parse as an int, or
        // this throws.
        int nrL = int.Parse(SzyfrHaslaU.OdKoduj(dr[ColumnNames.Ustawienia.UsLicNr.ToString()].ToString()));
        string nrLic = nrL.ToString(@"00 000 0000");
        // The format gives "12 001 0005" for 120010005, so characters 3 to 5 are the middle group,
        // and "001" there marks a demo licence.
        if (nrLic.Substring(3, 3) == "001")
            nrLic = nrLic + @" DEMO";
        string nip = dr[ColumnNames.Ustawienia.UsLicNip.ToString()].ToString();
        if (nip.Length > 0)
        {
            nip = @"; NIP: " + nip;
        }
        string nazwa = dr[ColumnNames.Ustawienia.UsLicNazwa.ToString()].ToString();
        // An empty licensee name replaces the whole address and NIP part.
        if (nazwa.Length == 0)
            nazwa = @"BRAK LICENCJI";
        else
        {
            nazwa += ", ";
            nazwa = nazwa + adres + nip;
        }
        // Version.ToString(3) keeps only major, minor and build.
        string ret = @"Program: " + Assembly.GetExecutingAssembly().GetName().Name +
                     @" " + Assembly.GetExecutingAssembly().GetName().Version.ToString(3) +
                     @", Q" + Environment.NewLine +
                     @"Użytkownik licencji :" + nrLic + @", " + nazwa;
        return ret;
    }
}
