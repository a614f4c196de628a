/*
 * Public sealed subclass of CzasU that adds nothing but an empty parameterless constructor.
 */
using System.Windows.Forms;
using Pelmeto;
using Pelmeto.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using Microsoft.Win32;

public sealed class TimeHelper : CzasU
{
    public TimeHelper()
    {
    }
}
