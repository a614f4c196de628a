using System.Windows.Forms;
using Qaction;
using Qaction.Utils;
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
