/*
 * Keeps program texts in a dictionary keyed by integer id, filled once by the static constructor,
 * whose last step hands the dictionary to DodajRew for more entries.
 */
using System.Collections.Generic;

/// <summary>
/// Teksty programu według identyfikatora
/// </summary>
public static partial class StringTable
{
    private static readonly Dictionary<int, string> teksty = new Dictionary<int, string>();

    static StringTable()
    {
        teksty[1875781403] = "Wyciagi_Pozycje";
        teksty[1875784733] = "Wyciagi_Dziennik";
        teksty[1875781500] = "Nie można połączyć się z serwerem bazy danych. Sprawdź ustawienia połączenia w pliku konfiguracji.";
        teksty[1875787128] = "HistMsgIdValuStms";
        teksty[1875784345] = "Id";
        teksty[1875787160] = " (";
        teksty[1875784396] = ") VALUES (";
        teksty[1875787376] = "UPDATE ";
        teksty[1875787313] = "SELECT * FROM ";
        teksty[1875784280] = "SELECT ";
        DodajRew(teksty);
    }

    /// <summary>
    /// Without an implementing partial declaration the compiler drops this method and its call, so
    /// no entries are added.
    /// </summary>
    static partial void DodajRew(Dictionary<int, string> t);

    /// <summary>
    /// Tekst o podanym identyfikatorze
    /// </summary>
    public static string Get(int id)
    {
        // An unknown id throws KeyNotFoundException.
        return teksty[id];
    }
}
