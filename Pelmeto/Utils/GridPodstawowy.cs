/*
 * Extends the DevExpress GridControl with row numbers in the indicator column, a built-in context
 * menu of view actions, and helpers for sizing, adding and deleting rows. The constructor wires up
 * the indicator drawing and builds the menu once. UstawMenu then attaches or detaches that menu,
 * on the grid and on its first child DataGridView if there is one, whenever MeniWidok changes.
 * Most members work through Widok, the main view cast to GridView. ViewRowsHeight measures the
 * child DataGridView when one exists and otherwise the GridView, using fixed heights where the
 * view reports none.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Grid podstawowy: GridControl z GridView, numerami wierszy i menu widoku
    /// </summary>
    public class GridPodstawowy : GridControl
    {
        #region Pola
        private bool meniWidok = true;
        private bool szukaj = false;
        private readonly ContextMenuStrip menuWidoku;
        #endregion

        public GridPodstawowy()
        {
            GridView v = Widok;
            // Width 40 leaves room for the row numbers drawn by mainView_CustomDrawRowIndicator.
            v.IndicatorWidth = 40;
            v.CustomDrawRowIndicator += mainView_CustomDrawRowIndicator;

            menuWidoku = new ContextMenuStrip();
            // szukaj ends up holding the find panel's new visibility: it reads the current state,
            // toggles the panel, then inverts the stored value.
            menuWidoku.Items.Add(@"Szukaj", null, (s, e) => { szukaj = Widok.IsFindPanelVisible; if (szukaj) Widok.HideFindPanel(); else Widok.ShowFindPanel(); szukaj = !szukaj; });
            menuWidoku.Items.Add(@"Wyczyść filtr", null, (s, e) => Widok.ClearColumnsFilter());
            menuWidoku.Items.Add(@"Wyczyść sortowanie", null, (s, e) => Widok.ClearSorting());
            menuWidoku.Items.Add(@"Dopasuj szerokość kolumn", null, (s, e) => Widok.BestFitColumns());
            menuWidoku.Items.Add(@"Pokaż / ukryj podsumowanie", null, (s, e) => Widok.OptionsView.ShowFooter = !Widok.OptionsView.ShowFooter);
            menuWidoku.Items.Add(@"Zaznacz wszystko", null, (s, e) => Widok.SelectAll());
            menuWidoku.Items.Add(new ToolStripSeparator());
            menuWidoku.Items.Add(@"Eksport do Excela...", null, (s, e) => EksportDoExcela());
            // Applies the initial menu state; meniWidok starts true, so the menu is attached by
            // default.
            UstawMenu();
        }

        #region Właściwości
        private GridView Widok { get { return MainView as GridView; } }

        /// <summary>Czy grid ma menu kontekstowe widoku</summary>
        public bool MeniWidok
        {
            get { return meniWidok; }
            set
            {
                meniWidok = value;
                UstawMenu();
            }
        }

        /// <summary>
        /// Wysokość potrzebna do pokazania wszystkich wierszy widoku (nagłówek, wiersze, stopka)
        /// </summary>
        public int ViewRowsHeight
        {
            get
            {
                int wysokosc = 4;
                DataGridView dgv = Siatka();
                GridView v = Widok;
                if (dgv != null)
                {
                    if (dgv.ColumnHeadersVisible) wysokosc += dgv.ColumnHeadersHeight;
                    wysokosc += dgv.Rows.GetRowsHeight(DataGridViewElementStates.Visible);
                }
                else
                {
                    // Example without a child DataGridView: headers shown with
                    // ColumnPanelRowHeight 0 count as 24, five rows with RowHeight 0 count as 5 ×
                    // 22 = 110, and with no footer the result is 4 + 24 + 110 = 138.
                    if (v.OptionsView.ShowColumnHeaders) wysokosc += v.ColumnPanelRowHeight > 0 ? v.ColumnPanelRowHeight : 24;
                    wysokosc += v.RowCount * (v.RowHeight > 0 ? v.RowHeight : 22);
                }
                if (v.OptionsView.ShowFooter) wysokosc += v.FooterPanelHeight > 0 ? v.FooterPanelHeight : 20;
                // The scrollbar height is added only for a child DataGridView whose visible column
                // widths plus row header width exceed its client width.
                if (dgv != null && dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width) + dgv.RowHeadersWidth > dgv.ClientSize.Width)
                    wysokosc += SystemInformation.HorizontalScrollBarHeight;
                return wysokosc;
            }
        }
        #endregion

        #region Metody
        /// <summary>
        /// Numer wiersza w polu wskaźnika
        /// </summary>
        public void mainView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Handle 0 is shown as 1; negative handles, such as new-item or group rows, keep their
            // default text.
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
        }

        /// <summary>
        /// Dodaje nowy wiersz do widoku i ustawia na nim fokus
        /// </summary>
        public void ViewAddRow()
        {
            // Without a data source there is nothing to hold the new row, so the call fails before
            // the view is touched.
            if (DataSource == null) throw new InvalidOperationException(@"Grid nie ma źródła danych.");
            Widok.AddNewRow();
        }

        /// <summary>
        /// Usuwa zaznaczone wiersze (z tabeli źródłowej)
        /// </summary>
        public void ViewDeleteSelectedRows()
        {
            GridView v = Widok;
            int[] wybrane = v.GetSelectedRows();
            // With nothing selected, only the focused row is deleted, if there is one.
            if (wybrane.Length == 0 && v.FocusedRowHandle >= 0) wybrane = new[] { v.FocusedRowHandle };
            DataRow[] wiersze = wybrane.Select(h => v.GetDataRow(h)).Where(r => r != null).ToArray();
            if (wiersze.Length == 0)
            {
                // When no handle maps to a DataRow, rows are deleted through the view from the
                // highest handle down, so earlier deletions don't shift the handles still to be
                // removed.
                foreach (int h in wybrane.OrderByDescending(h => h)) v.DeleteRow(h);
                return;
            }
            foreach (DataRow dr in wiersze)
                dr.Table.Rows.Remove(dr);
            RefreshDataSource();
        }

        private DataGridView Siatka()
        {
            return Controls.OfType<DataGridView>().FirstOrDefault();
        }

        private void UstawMenu()
        {
            // Setting null removes the menu; the same menu is copied to a child DataGridView so
            // both surfaces offer it.
            ContextMenuStrip = meniWidok ? menuWidoku : null;
            DataGridView dgv = Siatka();
            if (dgv != null) dgv.ContextMenuStrip = ContextMenuStrip;
        }

        private void EksportDoExcela()
        {
            try
            {
                // The suggested file name is the owning form's caption, or the control's name when
                // there is no form.
                using (var sfd = new SaveFileDialog { Filter = @"Skoroszyt Excel (*.xlsx)|*.xlsx", FileName = (FindForm()?.Text ?? Name) + @".xlsx" })
                {
                    if (sfd.ShowDialog(FindForm()) == DialogResult.OK)
                        ExportToXlsx(sfd.FileName);
                }
            }
            catch (Exception ex)
            {
                // Dialog and export errors are shown to the user rather than thrown out of the
                // menu click.
                MsgU.ErrorStandart(ex.Message);
            }
        }
        #endregion
    }
}
