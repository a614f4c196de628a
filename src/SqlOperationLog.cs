/*
 * Runs a data-changing SQL statement and, when it succeeds, records it in a log table with
 * LicenseInfo.Counter, two row ids, the operation, the statement text and the table. The shorter
 * overloads pass empty strings for the ids they omit. The result is true only when both the
 * statement and the log insert succeed.
 */
using System;
using System.Linq;
using Pelmeto;
using Pelmeto.Utils;

public sealed class SqlOperationLog : MsSqlU
{
    public static bool WriteLog(string sZapytanie, eTabl Tabl, eOperacje Opera, object vIdPodmiot, object vIdWiersza2)
    {
        string sCon;
        bool bRes = MsSqlU.ExeCom(sZapytanie);

        if (bRes)
        {
            // For add and duplicate, the passed first id is replaced by @@IDENTITY, read right
            // after the insert, so the log points at the new row.
            if (Opera == eOperacje.Dodaj || Opera == eOperacje.Powiel)
            {
                sCon = "Select @@IDENTITY";
                vIdPodmiot = ExeComToString(sCon);
            }

            // Multi_Dziennik ---
            string sMulti_Dziennik_Formularz = "INSERT INTO " + eTabl.Zzzqa_Ama_Dziennik +
            " (" + ColumnNames.LogColumns.DzIdPracownika + "," + ColumnNames.LogColumns.DzIdWiersza1 + "," + ColumnNames.LogColumns.DzIdWiersza2 + "," + ColumnNames.LogColumns.DzOperacja + "," + ColumnNames.LogColumns.DzPolecenie + "," + ColumnNames.LogColumns.DzTabela + ")VALUES (" + LicenseInfo.Counter + "," + ValueConverter.s(vIdPodmiot) + "," + ValueConverter.s(vIdWiersza2) + "," + (byte)Opera  + "," + ValueConverter.s(sZapytanie) + "," + (int)Tabl + ")";
            bRes = MsSqlU.ExeCom(sMulti_Dziennik_Formularz);
        }
        else
        {
            bRes = false;
        }
        return bRes;
    }

    public static bool WriteLog(string sZapytanie, eTabl Tabl, eOperacje Opera, object vIdPodmiot)
    {
        return WriteLog(sZapytanie, Tabl, Opera, vIdPodmiot, String.Empty);
    }
    public static bool WriteLog(string sZapytanie, eTabl Tabl, eOperacje Opera)
    {
        return WriteLog(sZapytanie, Tabl, Opera, String.Empty, String.Empty);
    }
}
