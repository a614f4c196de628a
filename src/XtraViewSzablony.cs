using DevExpress.XtraGrid.Views.Grid;

namespace Global.ImpWycBank.Win
{
    /// <summary>
    /// Widok siatki, w którym trwa import
    /// </summary>
    internal static class XtraViewSzablony
    {
        public static GridView AktualnyWidok;

        /// <summary>
        /// Odświeża wiersze widoku po zapisaniu płatności
        /// </summary>
        public static void UpdateCurrentRow()
        {
            if (AktualnyWidok != null)
            {
                AktualnyWidok.RefreshData();
            }
        }
    }
}
