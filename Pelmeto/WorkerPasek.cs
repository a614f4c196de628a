using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelmeto.Utils;

namespace Pelmeto
{
    /// <summary>
    /// BackgroundWorker z listą obiektów dla DoWork i oknem postępu (pasek i komunikat z ReportProgress)
    /// </summary>
    public class WorkerPasek : BackgroundWorker
    {
        #region Pola
        private OknoPostepu okno;
        private readonly string tytul;
        private readonly IWin32Window wlasciciel;
        private bool zakonczono;
        #endregion

        /// <summary>
        /// Tworzy zadanie w tle
        /// </summary>
        /// <param name="wlasciciel">Okno nadrzędne okna postępu</param>
        /// <param name="tytul">Tytuł okna postępu</param>
        /// <param name="obiekty">Obiekty przekazywane do DoWork (ListaObiektow)</param>
        public WorkerPasek(IWin32Window wlasciciel, string tytul, params object[] obiekty)
        {
            this.wlasciciel = wlasciciel;
            this.tytul = tytul;
            // A null array passed explicitly gives an empty list.
            ListaObiektow = new List<object>(obiekty ?? new object[0]);
            // ReportProgress throws unless this is true, and the progress window depends on it.
            WorkerReportsProgress = true;
        }

        /// <summary>
        /// Tworzy zadanie w tle
        /// </summary>
        public WorkerPasek(string tytul, params object[] obiekty) : this(null, tytul, obiekty)
        {
        }

        public WorkerPasek() : this(null, @"Proszę czekać...")
        {
        }

        #region Właściwości
        /// <summary>Obiekty dla DoWork</summary>
        public List<object> ListaObiektow { get; private set; }

        /// <summary>Błąd, którym zakończyło się DoWork (null gdy bez błędu)</summary>
        public Exception Blad { get; private set; }
        #endregion

        #region Metody
        /// <summary>
        /// Uruchamia zadanie i czeka na jego koniec, pokazując okno postępu
        /// </summary>
        /// <returns>Czy zadanie skończyło się bez błędu</returns>
        public bool Uruchom()
        {
            zakonczono = false;
            okno = new OknoPostepu(tytul);
            // The job starts only after the dialog is on screen, so a fast job cannot close a
            // window that does not exist yet.
            okno.Shown += (s, e) => RunWorkerAsync();
            // ShowDialog returns after OnRunWorkerCompleted has closed the window, so Blad is
            // already set.
            using (Form o = okno) o.ShowDialog(wlasciciel);
            return Blad == null;
        }

        /// <summary>
        /// Początek zadania (wątek roboczy): okno postępu pokazywane w wątku okna nadrzędnego
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            Control c = wlasciciel as Control;
            // This path covers a start through RunWorkerAsync without Uruchom. The window must be
            // created on the owner's thread, hence BeginInvoke.
            if (okno == null && c != null && c.IsHandleCreated)
                c.BeginInvoke(new Action(PokazOkno));
            base.OnDoWork(e);
        }

        private void PokazOkno()
        {
            // The job may end before the queued call runs, and then no window is opened.
            if (zakonczono || okno != null) return;
            okno = new OknoPostepu(tytul);
            using (Form o = okno) o.ShowDialog(wlasciciel);
        }

        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            // With no owner, a modeless window opens on the first progress report.
            if (okno == null && wlasciciel == null)
            {
                okno = new OknoPostepu(tytul);
                okno.Show();
            }
            if (okno != null && !okno.IsDisposed)
                okno.Ustaw(e.ProgressPercentage, e.UserState as string);
            base.OnProgressChanged(e);
        }

        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            // This is set first, so a PokazOkno call still queued does not open a window after the
            // end.
            zakonczono = true;
            Blad = e.Error;
            if (okno != null && !okno.IsDisposed)
                okno.Zamknij();
            okno = null;
            if (e.Error != null) MsgU.ErrorStandart(e.Error.Message);
            base.OnRunWorkerCompleted(e);
        }
        #endregion

        /// <summary>
        /// Okno postępu
        /// </summary>
        private sealed class OknoPostepu : Form
        {
            private readonly ProgressBar pasek;
            private readonly Label komunikat;
            private bool koniec;

            public OknoPostepu(string tytul)
            {
                Text = tytul;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterScreen;
                ControlBox = false;
                ShowInTaskbar = false;
                ClientSize = new Size(420, 90);
                komunikat = new Label { Location = new Point(12, 10), Size = new Size(396, 40), Text = tytul };
                pasek = new ProgressBar { Location = new Point(12, 56), Size = new Size(396, 20), Minimum = 0, Maximum = 100 };
                Controls.Add(komunikat);
                Controls.Add(pasek);
            }

            public void Ustaw(int procent, string tekst)
            {
                // ProgressBar.Value throws outside 0..100, so the value is clamped. For example,
                // 150 becomes 100 and -5 becomes 0.
                pasek.Value = Math.Max(0, Math.Min(100, procent));
                if (tekst != null) komunikat.Text = tekst;
            }

            public void Zamknij()
            {
                // The flag is set before Close so OnFormClosing lets the close through.
                koniec = true;
                Close();
            }

            protected override void OnFormClosing(FormClosingEventArgs e)
            {
                // okno zamyka tylko koniec zadania
                if (!koniec && e.CloseReason == CloseReason.UserClosing) e.Cancel = true;
                base.OnFormClosing(e);
            }
        }
    }
}
