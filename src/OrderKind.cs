/// <summary>
/// Rodzaj wydruku paczki
/// </summary>
public enum OrderKind
{
    Zlecenie = 1,
    ZlecenieNaklejka = 2,
    WydanieZewn = 3,
}
