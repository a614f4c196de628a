using Qaction.Utils;

internal sealed class BankStatementHelper : Qaction.Utils.FileHelperU
{
}

internal sealed class BankAccountHelper : Qaction.Utils.ColumnIds
{
}

internal sealed class ConfigHelper : Qaction.Utils.ValueConverter
{
}
