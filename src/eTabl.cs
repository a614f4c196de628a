namespace Pelmeto
{
    /// <summary>
    /// Tabele i widoki programu; wartość jest identyfikatorem widoku w Zzzqa_Iwb_Pamietanie
    /// </summary>
    public enum eTabl
    {
        Zest_Iwb_Wyciagi = 1,
        Zest_ImportCsv = 2,
        Zzzqa_Ama_UstUslug = 3,
        Zzzqa_Ama_Dziennik = 4,
        Zzzqa_Anz_SzablonyKont = 5,
        Zzzqa_Gartaro_WydanieZewn = 6,
        Zzzqa_Gartaro_Dziennik = 7,
        Zzzqa_Anz_SzablonyKontItem = 8,
        Zzzqa_Gartaro_ZlecProdItem = 9,
        Zzzqa_Iwb_Ustawienia = 10,
        Braretec_Iwb_Ustawienia = 11,
        Zzzqa_Iwb_Pamietanie = 12,
        Zest_PlanowaneDostawy = 13,
    }
}
