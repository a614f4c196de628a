/*
 * Declares an empty internal subclass of MsgU that adds no members.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

using Pelmeto.Utils;

internal sealed class DefaultMessages : MsgU
{
}
