using System.Windows.Forms;
using Qaction;
using Qaction.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using Microsoft.Win32;

internal sealed class ConstantHelper : ConstU
{
    public ConstantHelper()
    {
    }
}
