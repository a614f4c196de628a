-- Stand-in of InsERT Sfera for running ImpWycBank here: the ERP tables that the InsERT stand-in
-- (stubs/InsERT) and ImpWycBank's SQL read and write, with a few rows. Loaded into the catalog
-- ImpWycBank together with database/ImpWycBank.sql.
--   KH__Kontrahent   contractors; Knt_KntNumer is the symbol = last 10 digits of the payment id (virtual account)
--   adr__Ewid        contractors' addresses (adr_IdObiektu = Knt_KntId)
--   rb__RachBankowy  bank accounts: rb_TypObiektu 0 = own account of the firm (settings UsIdNumeruKontaPd = rb_Id 1),
--                    1 = contractor's account (rb_IdObiektu = Knt_KntId), rb_Numer without spaces
--   dks__Dokument    financial documents: dks_Typ 1 = receivable (Naleznosc), 5 = bank transfer (PrzelewSaldujacySlownik);
--                    dks_Pozostalo = amount still to settle
--   nz__Rozliczenie  settlements: nzr_IdDokumentu (the transfer) settles nzr_IdRozliczanego by nzr_Kwota
CREATE TABLE KH__Kontrahent (
    Knt_KntId int IDENTITY(1,1) PRIMARY KEY,
    Knt_KntNumer nvarchar(20) NOT NULL,
    Knt_Akronim nvarchar(50) NOT NULL,
    Knt_Nazwa1 nvarchar(255) NOT NULL,
    Knt_Nip nvarchar(20) NULL,
    Knt_Akwizytor bit NOT NULL DEFAULT 0,
    Knt_Konsolidacja bit NOT NULL DEFAULT 0,
    Knt_CDim_Handlowiec_Val int NOT NULL DEFAULT 1,
    Knt_GIDFirma int NOT NULL DEFAULT 0
)
GO
CREATE TABLE adr__Ewid (
    adr_Id int IDENTITY(1,1) PRIMARY KEY,
    adr_IdObiektu int NOT NULL,
    adr_TypAdresu int NOT NULL DEFAULT 1,
    adr_Nazwa nvarchar(255) NULL,
    adr_Ulica nvarchar(100) NULL,
    adr_Kod nvarchar(10) NULL,
    adr_Miejscowosc nvarchar(100) NULL
)
GO
CREATE TABLE rb__RachBankowy (
    rb_Id int IDENTITY(1,1) PRIMARY KEY,
    rb_IdObiektu int NOT NULL,
    rb_TypObiektu int NOT NULL,
    rb_Numer nvarchar(40) NOT NULL,
    rb_Bank nvarchar(100) NULL,
    rb_Podstawowy bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE dks__Dokument (
    dks_Id int IDENTITY(1,1) PRIMARY KEY,
    dks_Typ int NOT NULL,
    dks_NrPelny nvarchar(50) NOT NULL,
    dks_Data datetime NOT NULL,
    dks_IdRachunku int NULL,
    dks_IdRachunkuObiektu int NULL,
    dks_TypObiektu int NOT NULL DEFAULT 0,
    dks_IdObiektu int NULL,
    dks_Kwota money NOT NULL DEFAULT 0,
    dks_Pozostalo money NOT NULL DEFAULT 0,
    dks_Tytulem nvarchar(255) NULL,
    dks_WolnaSplata bit NOT NULL DEFAULT 0,
    dks_DataZapisu datetime NULL
)
GO
CREATE TABLE nz__Rozliczenie (
    nzr_Id int IDENTITY(1,1) PRIMARY KEY,
    nzr_IdDokumentu int NOT NULL,
    nzr_IdRozliczanego int NOT NULL,
    nzr_Kwota money NOT NULL,
    nzr_Data datetime NULL
)
GO
INSERT INTO KH__Kontrahent (Knt_KntNumer, Knt_Akronim, Knt_Nazwa1, Knt_Nip, Knt_Akwizytor, Knt_Konsolidacja, Knt_CDim_Handlowiec_Val, Knt_GIDFirma) VALUES (N'0000000101', N'KOWALSKI', N'Jan Kowalski Usługi Remontowe', N'5250000101', 0, 0, 1, 0)
GO
INSERT INTO KH__Kontrahent (Knt_KntNumer, Knt_Akronim, Knt_Nazwa1, Knt_Nip, Knt_Akwizytor, Knt_Konsolidacja, Knt_CDim_Handlowiec_Val, Knt_GIDFirma) VALUES (N'0000000102', N'NOWAK', N'Nowak i Syn Sp. z o.o.', N'5250000102', 0, 0, 1, 0)
GO
INSERT INTO KH__Kontrahent (Knt_KntNumer, Knt_Akronim, Knt_Nazwa1, Knt_Nip, Knt_Akwizytor, Knt_Konsolidacja, Knt_CDim_Handlowiec_Val, Knt_GIDFirma) VALUES (N'0000000103', N'ZIELINSKA', N'Anna Zielińska', NULL, 0, 0, 1, 0)
GO
INSERT INTO adr__Ewid (adr_IdObiektu, adr_TypAdresu, adr_Nazwa, adr_Ulica, adr_Kod, adr_Miejscowosc) VALUES (1, 1, N'Jan Kowalski Usługi Remontowe', N'ul. Długa 1', N'00-001', N'Warszawa')
GO
INSERT INTO adr__Ewid (adr_IdObiektu, adr_TypAdresu, adr_Nazwa, adr_Ulica, adr_Kod, adr_Miejscowosc) VALUES (2, 1, N'Nowak i Syn Sp. z o.o.', N'ul. Polna 12', N'30-002', N'Kraków')
GO
INSERT INTO adr__Ewid (adr_IdObiektu, adr_TypAdresu, adr_Nazwa, adr_Ulica, adr_Kod, adr_Miejscowosc) VALUES (3, 1, N'Anna Zielińska', N'ul. Leśna 3/4', N'80-003', N'Gdańsk')
GO
INSERT INTO rb__RachBankowy (rb_IdObiektu, rb_TypObiektu, rb_Numer, rb_Bank, rb_Podstawowy) VALUES (0, 0, N'11102010260000100200300400', N'Bank Podmiotu', 1)
GO
INSERT INTO rb__RachBankowy (rb_IdObiektu, rb_TypObiektu, rb_Numer, rb_Bank, rb_Podstawowy) VALUES (1, 1, N'83109010140000000000000101', N' ', 1)
GO
INSERT INTO dks__Dokument (dks_Typ, dks_NrPelny, dks_Data, dks_IdRachunku, dks_IdRachunkuObiektu, dks_TypObiektu, dks_IdObiektu, dks_Kwota, dks_Pozostalo, dks_Tytulem, dks_WolnaSplata, dks_DataZapisu) VALUES (1, N'FS 1/2024', '2024-01-15 00:00:00', NULL, NULL, 1, 1, 123.00, 123.00, N'Faktura FS 1/2024', 0, '2024-01-15 00:00:00')
GO
INSERT INTO dks__Dokument (dks_Typ, dks_NrPelny, dks_Data, dks_IdRachunku, dks_IdRachunkuObiektu, dks_TypObiektu, dks_IdObiektu, dks_Kwota, dks_Pozostalo, dks_Tytulem, dks_WolnaSplata, dks_DataZapisu) VALUES (1, N'FS 2/2024', '2024-01-20 00:00:00', NULL, NULL, 1, 1, 50.00, 50.00, N'Faktura FS 2/2024', 0, '2024-01-20 00:00:00')
GO
INSERT INTO dks__Dokument (dks_Typ, dks_NrPelny, dks_Data, dks_IdRachunku, dks_IdRachunkuObiektu, dks_TypObiektu, dks_IdObiektu, dks_Kwota, dks_Pozostalo, dks_Tytulem, dks_WolnaSplata, dks_DataZapisu) VALUES (1, N'FS 3/2024', '2024-02-01 00:00:00', NULL, NULL, 1, 2, 200.00, 200.00, N'Faktura FS 3/2024', 0, '2024-02-01 00:00:00')
GO
CREATE TABLE tw__Towar (
    tw_Id int IDENTITY(1,1) PRIMARY KEY,
    tw_Rodzaj int NOT NULL DEFAULT 1,
    tw_Symbol nvarchar(40) NOT NULL,
    tw_Nazwa nvarchar(100) NOT NULL
)
GO
INSERT INTO tw__Towar (tw_Rodzaj, tw_Symbol, tw_Nazwa) VALUES (2, N'CIECIE', N'Cięcie blachy')
GO
INSERT INTO tw__Towar (tw_Rodzaj, tw_Symbol, tw_Nazwa) VALUES (2, N'GIECIE', N'Gięcie profili')
GO
INSERT INTO tw__Towar (tw_Rodzaj, tw_Symbol, tw_Nazwa) VALUES (2, N'TRANSPORT', N'Transport')
GO
INSERT INTO tw__Towar (tw_Rodzaj, tw_Symbol, tw_Nazwa) VALUES (1, N'BLACHA', N'Blacha stalowa 2 mm')
GO
