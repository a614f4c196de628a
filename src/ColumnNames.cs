/*
 * Holds the program's column identifiers, mostly as enums whose member names serve as column names
 * through ToString, plus string constants for production order items and GetName overloads mapping
 * a member to its column text.
 */
using System;

/// <summary>
/// Nazwy kolumn tabel programu
/// </summary>
public static class ColumnNames
{
    public enum Ustawienia
    {
        UsId, UsLicNr, UsLicNazwa, UsLicUlica, UsLicNrDomu, UsLicNrLokalu, UsLicKodPt, UsLicMiejsc, UsLicNip,
        UsLogiTylkoBledy, UsLogiNieOtwPliku, UsIdNumeruKontaPd,
    }

    public enum CutColumns { UuId, UuIdUslugi, UuCiecie, UuGiecie, UuTypCiecia }

    public enum tNagU { SkiId, SkiIdSzablonu, SkiTypPlanuKont, SkiIdPlanuKont }

    public enum ProductColumns { TwId, TwIdTowaru, TwNazwa }

    public enum LogColumns { DzIdPracownika, DzIdWiersza1, DzIdWiersza2, DzOperacja, DzPolecenie, DzTabela }

    public enum OrderColumns { ZpNumerPelny }

    /// <summary>
    /// Kolumny pozycji zlecenia produkcyjnego
    /// </summary>
    public static class ItemColumns
    {
        public const string ZpiId = "zpi_ZpiId";
        public const string ZpiIlosc = "zpi_Ilosc";
        public const string ZpiIdZlecProd = "zpi_IdZlecProd";
    }

    /// <summary>
    /// Nazwa kolumny w widoku
    /// </summary>
    public static string GetName(ProductColumns kolumna)
    {
        // The view column is named exactly like the enum member.
        return kolumna.ToString();
    }

    /// <summary>
    /// Nazwa kolumny zlecenia w bazie
    /// </summary>
    public static string GetName(OrderColumns kolumna)
    {
        // Only ZpNumerPelny has a database name that differs from its member name; any other
        // member would fall back to its own name.
        switch (kolumna)
        {
            case OrderColumns.ZpNumerPelny:
                return "zp_NumerPelny";
            default:
                return kolumna.ToString();
        }
    }
}
