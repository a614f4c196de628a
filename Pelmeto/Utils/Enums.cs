namespace Pelmeto.Utils
{
    /// <summary>
    /// Operacje na rekordach (zapisywane w dzienniku)
    /// </summary>
    public enum eOperacje
    {
        Dodaj = 1,
        Edytuj = 2,
        Powiel = 3,
        Usun = 4,
    }

    /// <summary>
    /// Tryb formularza edycji
    /// </summary>
    public enum FormMode
    {
        Dodaj = 0,
        Edytuj = 1,
        Powiel = 2,
    }
}

namespace Pelmeto.Utils.enu
{
    /// <summary>
    /// Sposób wydruku; wartości powyżej 3 to zapis do pliku danego rodzaju
    /// </summary>
    public enum SposobDruku
    {
        Podglad = 1,
        Drukarka = 2,
        DrukarkaWybor = 3,
        Pdf = 4,
        Xls = 5,
        Xlsx = 6,
        Rtf = 7,
        Html = 8,
        Csv = 9,
        Txt = 10,
        Png = 11,
    }
}
