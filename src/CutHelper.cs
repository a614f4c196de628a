/*
 * Defines enums for service kinds, cut types, account plans, grid kinds and settlement modes,
 * together with helpers that turn them or eTabl values into display text or column prefixes. The
 * numeric enum values matter: PlanyKont and GridKind are cast to int and used as the plan type in
 * SQL conditions, and TypCiecia values become the ids of the cut-type lookup.
 */
using System;
using Pelmeto;
using Pelmeto.Utils;

/// <summary>
/// Rodzaje usług, cięcia i planów kont
/// </summary>
public static class CutHelper
{
    public enum ServiceKind { Ciecie = 1, Giecie = 2 }

    public enum TypCiecia { Wszystkie = 0, Proste = 1, Ukosne = 2, Laserowe = 3 }

    public enum ReportVariant { TowarZBoku = 1 }

    public enum PlanyKont { PlanRzeczowo = 1, PlanFinansowo = 2 }

    public enum GridKind { Rachunek = 1, Kredyt = 2 }

    public enum SettlementMode { miesieczne = 1, kwartalne = 2, obroto = 3 }

    public static string NazwaRodzajuUslugi(ServiceKind rodzaj)
    {
        // Any value other than Ciecie, including an undefined number, yields "Gięcie".
        return rodzaj == ServiceKind.Ciecie ? "Cięcie" : "Gięcie";
    }

    public static string NazwaOperacji(eOperacje operacja)
    {
        return operacja.ToString();
    }

    /// <summary>
    /// Nazwa typu cięcia
    /// </summary>
    public static string NazwaTypuCiecia(TypCiecia typ)
    {
        // Wszystkie and any undefined value share the default branch.
        switch (typ)
        {
            case TypCiecia.Proste:
                return "Proste";
            case TypCiecia.Ukosne:
                return "Ukośne";
            case TypCiecia.Laserowe:
                return "Laserowe";
            default:
                return "Wszystkie";
        }
    }

    /// <summary>
    /// Przedrostek kolumn tabeli
    /// </summary>
    public static string PrzedrostekKolumn(eTabl tabl)
    {
        // The prefix plus "Id" gives a table's key column, as in Zzzqa_Ama_UstUslug giving "UuId";
        // a table without a case returns its full enum name, so the key would be that name
        // followed by "Id".
        switch (tabl)
        {
            case eTabl.Zzzqa_Ama_UstUslug:
                return "Uu";
            case eTabl.Zzzqa_Ama_Dziennik:
                return "Dz";
            case eTabl.Zzzqa_Anz_SzablonyKont:
                return "Sk";
            case eTabl.Zzzqa_Anz_SzablonyKontItem:
                return "Ski";
            case eTabl.Zest_Iwb_Wyciagi:
                return "Tw";
            case eTabl.Zest_ImportCsv:
                return "Ic";
            case eTabl.Zzzqa_Gartaro_Dziennik:
                return "Gd";
            default:
                return tabl.ToString();
        }
    }

    /// <summary>
    /// Opis tabeli
    /// </summary>
    public static string OpisTabeli(eTabl tabl)
    {
        // Only two tables have a description; the others use their enum name, which also becomes
        // the report name when printing.
        switch (tabl)
        {
            case eTabl.Zzzqa_Ama_UstUslug:
                return "Ustawienia usług";
            case eTabl.Zzzqa_Ama_Dziennik:
                return "Dziennik operacji";
            default:
                return tabl.ToString();
        }
    }
}
