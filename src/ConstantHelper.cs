/*
 * Sealed subclass of ConstU that adds no members beyond an empty public constructor.
 */
using System.Windows.Forms;
using Pelmeto;
using Pelmeto.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using Microsoft.Win32;

internal sealed class ConstantHelper : ConstU
{
    public ConstantHelper()
    {
    }
}
