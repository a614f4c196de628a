-- Stand-in of the REW accounting system's database for running ImpWycBank here: the tables that
-- PlanTemplateForm, MonthlyReportForm and BindingHelper (TablaPlanu, FillGrid) read through their own
-- SqlConnection, with a few rows. Loaded by the SQL stand-in as the catalog REW:  --db REW=stubs/SqlServer/REW.sql
-- Names of tables and columns read through Pelmeto's ColumnIds are the names of its enum items.
--   RokiObrotowe  turnover years (ColumnIds.ItemColumns.RokiObrotowe: TurnoverKind.RkId, RkSymbol); the template's
--                 SkSymbolRokObrotowy is RkSymbol
--   Obroty        the turnover period of a year (ColumnIds.ItemColumns.Obroty: TurnoverKind.ID = RkId, DATA = first day,
--                 DATAWYST = last day, NAZWA = name of the year), a view of RokiObrotowe
--   Adresy        addresses (AddressColumns.Id, Nazwa, Typ); Typ 1 = the firm itself (its Nazwa is shown in the report)
--   Ustawienia    settings (SettingColumns.KSIEGOWOSC: 0 = monthly, 1 = quarterly, 2 = quarterly turnover only;
--                 DATAKSH = since when); the row with the latest DATAKSH counts
--   PlanKont      chart of accounts: id (= SkiIdPlanuKont), Symbol, nmPl (name), Grupa, TypPlanu (1 = revenue accounts
--                 = CutHelper.PlanyKont.PlanRzeczowo / GridKind.Rachunek, 2 = cost accounts = PlanFinansowo / Kredyt,
--                 0 = balance-sheet accounts), IdNadrzednego (the synthetic account of an analytic one)
--   ObrotyKont    turnovers: one posting per row on KontoId in the year RkId on DATA, amount on the debit (Wn) or credit
--                 (Ma) side; OKRES M = monthly document, K = quarterly document
-- Dates are written as 'yyyy-MM-dd HH:mm:ss', the form ValueConverter.d gives. Turnovers of 2026: revenue in Jan, Feb,
-- Mar, May, Jul, Oct; costs in Jan, Feb, Mar, Jun, Oct; no movement at all in Apr, Aug, Sep, Nov, Dec.
CREATE TABLE RokiObrotowe (
    RkId int IDENTITY(1,1) PRIMARY KEY,
    RkSymbol nvarchar(20) NOT NULL,
    NAZWA nvarchar(50) NOT NULL,
    DATA datetime NOT NULL,
    DATAWYST datetime NOT NULL,
    Zamkniety bit NOT NULL DEFAULT 0
)
GO
CREATE VIEW Obroty AS SELECT RkId AS ID, RkSymbol, NAZWA, DATA, DATAWYST FROM RokiObrotowe
GO
CREATE TABLE Adresy (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Typ int NOT NULL,
    Nazwa nvarchar(255) NOT NULL,
    Ulica nvarchar(100) NULL,
    KodPocztowy nvarchar(10) NULL,
    Miejscowosc nvarchar(100) NULL,
    NIP nvarchar(20) NULL
)
GO
CREATE TABLE Ustawienia (
    Id int IDENTITY(1,1) PRIMARY KEY,
    KSIEGOWOSC int NOT NULL DEFAULT 0,
    DATAKSH datetime NOT NULL
)
GO
CREATE TABLE PlanKont (
    id int IDENTITY(1,1) PRIMARY KEY,
    Symbol nvarchar(30) NOT NULL,
    nmPl nvarchar(100) NOT NULL,
    Grupa nvarchar(100) NOT NULL,
    TypPlanu int NOT NULL DEFAULT 0,
    IdNadrzednego int NULL
)
GO
CREATE TABLE ObrotyKont (
    Id int IDENTITY(1,1) PRIMARY KEY,
    RkId int NOT NULL,
    KontoId int NOT NULL,
    DATA datetime NOT NULL,
    Wn decimal(18,2) NOT NULL DEFAULT 0,
    Ma decimal(18,2) NOT NULL DEFAULT 0,
    OKRES nchar(1) NOT NULL DEFAULT N'M',
    Opis nvarchar(100) NULL
)
GO
INSERT INTO RokiObrotowe (RkSymbol, NAZWA, DATA, DATAWYST, Zamkniety) VALUES (N'2025', N'2025', '2025-01-01 00:00:00', '2025-12-31 00:00:00', 1)
GO
INSERT INTO RokiObrotowe (RkSymbol, NAZWA, DATA, DATAWYST, Zamkniety) VALUES (N'2026', N'2026', '2026-01-01 00:00:00', '2026-12-31 00:00:00', 0)
GO
INSERT INTO Adresy (Typ, Nazwa, Ulica, KodPocztowy, Miejscowosc, NIP) VALUES (1, N'Pelmeto Sp. z o.o.', N'ul. Długa 5', N'00-950', N'Warszawa', N'5260000000')
GO
INSERT INTO Adresy (Typ, Nazwa, Ulica, KodPocztowy, Miejscowosc, NIP) VALUES (2, N'Urząd Skarbowy Warszawa-Śródmieście', N'ul. Lindleya 14', N'02-013', N'Warszawa', NULL)
GO
INSERT INTO Ustawienia (KSIEGOWOSC, DATAKSH) VALUES (1, '2025-01-01 00:00:00')
GO
INSERT INTO Ustawienia (KSIEGOWOSC, DATAKSH) VALUES (0, '2026-01-01 00:00:00')
GO
-- 1..4 balance-sheet accounts, 5..7 costs (TypPlanu 2), 8..11 revenue (TypPlanu 1), 12 tax
INSERT INTO PlanKont (Symbol, nmPl, Grupa, TypPlanu, IdNadrzednego) VALUES (N'130', N'Rachunek bieżący', N'1 Środki pieniężne', 0, NULL)
GO
INSERT INTO PlanKont (Symbol, nmPl, Grupa, TypPlanu, IdNadrzednego) VALUES (N'201', N'Rozrachunki z odbiorcami', N'2 Rozrachunki', 0, NULL)
GO
INSERT INTO PlanKont (Symbol, nmPl, Grupa, TypPlanu, IdNadrzednego) VALUES (N'202', N'Rozrachunki z dostawcami', N'2 Rozrachunki', 0, NULL)
GO
INSERT INTO PlanKont (Symbol, nmPl, Grupa, TypPlanu, IdNadrzednego) VALUES (N'222', N'Rozrachunki z urzędem skarbowym - CIT', N'2 Rozrachunki', 0, NULL)
GO
INSERT INTO PlanKont (Symbol, nmPl, Grupa, TypPlanu, IdNadrzednego) VALUES (N'401', N'Zużycie materiałów i energii', N'4 Koszty według rodzajów', 2, NULL)
GO
INSERT INTO PlanKont (Symbol, nmPl, Grupa, TypPlanu, IdNadrzednego) VALUES (N'402', N'Usługi obce', N'4 Koszty według rodzajów', 2, NULL)
GO
INSERT INTO PlanKont (Symbol, nmPl, Grupa, TypPlanu, IdNadrzednego) VALUES (N'404', N'Wynagrodzenia', N'4 Koszty według rodzajów', 2, NULL)
GO
INSERT INTO PlanKont (Symbol, nmPl, Grupa, TypPlanu, IdNadrzednego) VALUES (N'700', N'Przychody ze sprzedaży produktów', N'7 Przychody', 1, NULL)
GO
INSERT INTO PlanKont (Symbol, nmPl, Grupa, TypPlanu, IdNadrzednego) VALUES (N'700-01', N'Sprzedaż krajowa', N'7 Przychody', 1, 8)
GO
INSERT INTO PlanKont (Symbol, nmPl, Grupa, TypPlanu, IdNadrzednego) VALUES (N'700-02', N'Sprzedaż eksportowa', N'7 Przychody', 1, 8)
GO
INSERT INTO PlanKont (Symbol, nmPl, Grupa, TypPlanu, IdNadrzednego) VALUES (N'750', N'Przychody finansowe', N'7 Przychody', 1, NULL)
GO
INSERT INTO PlanKont (Symbol, nmPl, Grupa, TypPlanu, IdNadrzednego) VALUES (N'870', N'Podatek dochodowy', N'8 Wynik finansowy', 0, NULL)
GO
-- 2025 (RkId 1)
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (1, 9, '2025-11-14 00:00:00', 0, 7000, N'M', N'FS 11/2025')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (1, 5, '2025-11-20 00:00:00', 2500, 0, N'M', N'FZ 40/2025')
GO
-- 2026 (RkId 2): revenue
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 9, '2026-01-15 00:00:00', 0, 10000, N'M', N'FS 1/2026')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 9, '2026-02-10 00:00:00', 0, 12000, N'M', N'FS 2/2026')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 9, '2026-02-20 00:00:00', 500, 0, N'M', N'FSK 1/2026 korekta')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 10, '2026-02-25 00:00:00', 0, 3000, N'M', N'FE 1/2026')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 9, '2026-03-31 00:00:00', 0, 8000, N'M', N'FS 3/2026')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 11, '2026-05-05 00:00:00', 0, 200, N'M', N'Odsetki bankowe')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 9, '2026-07-01 00:00:00', 0, 6000, N'M', N'FS 4/2026')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 10, '2026-10-15 00:00:00', 0, 4000, N'M', N'FE 2/2026')
GO
-- costs
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 5, '2026-01-20 00:00:00', 3000, 0, N'M', N'FZ 1/2026')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 7, '2026-01-31 00:00:00', 2000, 0, N'M', N'LP 1/2026')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 5, '2026-02-12 00:00:00', 4000, 0, N'M', N'FZ 2/2026')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 6, '2026-02-27 00:00:00', 1000, 0, N'M', N'FZ 3/2026')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 7, '2026-03-31 00:00:00', 2000, 0, N'M', N'LP 3/2026')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 6, '2026-06-10 00:00:00', 1500, 0, N'M', N'FZ 4/2026')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 5, '2026-10-20 00:00:00', 1000, 0, N'M', N'FZ 5/2026')
GO
-- bank account: receipts and payments (OKRES K = quarterly documents: the fee of Feb counts in Feb when settled
-- monthly and nowhere when settled quarterly; the interest of Mar counts in Mar both ways)
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 1, '2026-01-25 00:00:00', 10000, 0, N'M', N'WB 1/2026 wpłata odbiorcy')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 1, '2026-01-28 00:00:00', 0, 3000, N'M', N'WB 1/2026 zapłata dostawcy')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 1, '2026-02-20 00:00:00', 0, 950, N'M', N'WB 2/2026 zaliczka CIT')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 1, '2026-02-27 00:00:00', 0, 150, N'K', N'WB 2/2026 opłata kwartalna')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 1, '2026-03-10 00:00:00', 15000, 0, N'M', N'WB 3/2026 wpłata odbiorcy')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 1, '2026-03-31 00:00:00', 50, 0, N'K', N'WB 3/2026 odsetki kwartalne')
GO
-- income tax: charged (870 Wn / 222 Ma) and paid (222 Wn / 130 Ma)
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 12, '2026-01-31 00:00:00', 950, 0, N'M', N'PK 1/2026 zaliczka CIT')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 4, '2026-01-31 00:00:00', 0, 950, N'M', N'PK 1/2026 zaliczka CIT')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 4, '2026-02-20 00:00:00', 950, 0, N'M', N'WB 2/2026 zaliczka CIT')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 12, '2026-02-28 00:00:00', 1805, 0, N'M', N'PK 2/2026 zaliczka CIT')
GO
INSERT INTO ObrotyKont (RkId, KontoId, DATA, Wn, Ma, OKRES, Opis) VALUES (2, 4, '2026-02-28 00:00:00', 0, 1805, N'M', N'PK 2/2026 zaliczka CIT')
GO
