/*
 * Three sealed internal classes that add no members to their Pelmeto.Utils bases.
 */
using Pelmeto.Utils;

internal sealed class BankStatementHelper : Pelmeto.Utils.FileHelperU
{
}

internal sealed class BankAccountHelper : Pelmeto.Utils.ColumnIds
{
}

internal sealed class ConfigHelper : Pelmeto.Utils.ValueConverter
{
}
