-- ImpWycBank: tabele programu i wiersze startowe (bez numerów licencji, PIN-ów i kluczy)
CREATE TABLE Zzzqa_Iwb_Ustawienia (
    UsId int NOT NULL PRIMARY KEY,
    UsNazwa1 nvarchar(100) NULL, UsNazwa2 nvarchar(100) NULL, UsNip nvarchar(20) NULL, UsNrRegon nvarchar(20) NULL,
    UsNrRejs1 nvarchar(30) NULL, UsNrRejs2 nvarchar(30) NULL, UsKonto1 nvarchar(40) NULL, UsKonto2 nvarchar(40) NULL,
    UsKontoMa nvarchar(40) NULL, UsKontoWn nvarchar(40) NULL,
    LicNumer nvarchar(64) NULL, LicStart nvarchar(64) NULL, LicPinUzu nvarchar(64) NULL, LicDataUrChar nvarchar(30) NULL,
    UzytkownikKontrahent nvarchar(100) NULL, UzytkownikNazwa nvarchar(100) NULL, UzytkownikEmail nvarchar(100) NULL,
    UzytkownikAdres nvarchar(100) NULL, UzytkownikMiasto nvarchar(60) NULL, UzytkownikImie nvarchar(60) NULL,
    UzytkownikNazwisko nvarchar(60) NULL, UzytkownikTelefon nvarchar(30) NULL)
GO
INSERT INTO Zzzqa_Iwb_Ustawienia (UsId, UsNazwa1, UsNazwa2, UsNip, UsNrRegon, UsNrRejs1, UsNrRejs2, UsKonto1, UsKonto2, UsKontoMa, UsKontoWn,
    LicNumer, LicStart, LicPinUzu, LicDataUrChar, UzytkownikKontrahent, UzytkownikNazwa, UzytkownikEmail, UzytkownikAdres, UzytkownikMiasto,
    UzytkownikImie, UzytkownikNazwisko, UzytkownikTelefon)
VALUES (1, N'Firma', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'')
GO
CREATE TABLE Braretec_Iwb_Ustawienia (
    UsId int NOT NULL PRIMARY KEY,
    UsLicNr nvarchar(64) NULL, UsLicNazwa nvarchar(100) NULL, UsLicUlica nvarchar(100) NULL, UsLicNrDomu nvarchar(10) NULL,
    UsLicNrLokalu nvarchar(10) NULL, UsLicKodPt nvarchar(10) NULL, UsLicMiejsc nvarchar(60) NULL, UsLicNip nvarchar(20) NULL,
    UsLogiTylkoBledy bit NOT NULL DEFAULT 0, UsLogiNieOtwPliku bit NOT NULL DEFAULT 0, UsIdNumeruKontaPd int NOT NULL DEFAULT 1)
GO
INSERT INTO Braretec_Iwb_Ustawienia (UsId, UsLicNr, UsLicNazwa, UsLicUlica, UsLicNrDomu, UsLicNrLokalu, UsLicKodPt, UsLicMiejsc, UsLicNip, UsLogiTylkoBledy, UsLogiNieOtwPliku, UsIdNumeruKontaPd)
VALUES (1, N'', N'', N'', N'', N'', N'', N'', N'', 0, 0, 1)
GO
CREATE TABLE Zzzqa_Iwb_Pamietanie (
    PaId int IDENTITY(1,1) PRIMARY KEY, PaIdView int NOT NULL,
    PaLook1 nvarchar(100) NULL, PaLook2 nvarchar(100) NULL, PaLook3 nvarchar(100) NULL,
    PaDate1 datetime NULL, PaDate2 datetime NULL,
    PaCheckedCombo1 nvarchar(400) NULL, PaCheckedCombo2 nvarchar(400) NULL,
    PaTxt1 nvarchar(100) NULL, PaTxt2 nvarchar(100) NULL, PaUklad nvarchar(max) NULL)
GO
INSERT INTO Zzzqa_Iwb_Pamietanie (PaIdView) VALUES (1)
GO
INSERT INTO Zzzqa_Iwb_Pamietanie (PaIdView) VALUES (2)
GO
INSERT INTO Zzzqa_Iwb_Pamietanie (PaIdView) VALUES (3)
GO
INSERT INTO Zzzqa_Iwb_Pamietanie (PaIdView) VALUES (4)
GO
INSERT INTO Zzzqa_Iwb_Pamietanie (PaIdView) VALUES (5)
GO
INSERT INTO Zzzqa_Iwb_Pamietanie (PaIdView) VALUES (6)
GO
INSERT INTO Zzzqa_Iwb_Pamietanie (PaIdView) VALUES (7)
GO
CREATE TABLE Zest_Iwb_Wyciagi (
    TwId int IDENTITY(1,1) PRIMARY KEY, TwIdTowaru int NOT NULL, TwNazwa nvarchar(100) NULL,
    TwRachunek nvarchar(40) NULL, TwKod nvarchar(20) NULL, TwRodzaj int NULL, HistMsgIdValuStms nvarchar(50) NULL)
GO
CREATE TABLE Zest_ImportCsv (
    IcId int IDENTITY(1,1) PRIMARY KEY, IcData datetime NOT NULL, IcRachunek nvarchar(40) NULL,
    IcKontrahent nvarchar(20) NULL, IcKwota money NULL, IcTytul nvarchar(200) NULL)
GO
CREATE TABLE Zzzqa_Ama_UstUslug (
    UuId int IDENTITY(1,1) PRIMARY KEY, UuIdUslugi int NOT NULL, UuCiecie bit NOT NULL DEFAULT 0,
    UuGiecie bit NOT NULL DEFAULT 0, UuTypCiecia int NOT NULL DEFAULT 0)
GO
CREATE TABLE Zzzqa_Ama_Dziennik (
    DzId int IDENTITY(1,1) PRIMARY KEY, DzIdPracownika int NULL, DzIdWiersza1 nvarchar(50) NULL, DzIdWiersza2 nvarchar(50) NULL,
    DzOperacja int NULL, DzPolecenie nvarchar(max) NULL, DzTabela int NULL, DzData datetime NOT NULL DEFAULT GETDATE())
GO
CREATE TABLE Zzzqa_Anz_SzablonyKont (
    SkId int IDENTITY(1,1) PRIMARY KEY, SkNazwa nvarchar(100) NOT NULL, SkRewSerwer nvarchar(100) NULL, SkRewBaza nvarchar(100) NULL,
    SkRewAutent bit NOT NULL DEFAULT 0, SkRewLogin nvarchar(100) NULL, SkRewHaslo nvarchar(200) NULL, SkSymbolRokObrotowy nvarchar(20) NULL)
GO
INSERT INTO Zzzqa_Anz_SzablonyKont (SkNazwa, SkRewSerwer, SkRewBaza, SkRewAutent, SkRewLogin, SkRewHaslo, SkSymbolRokObrotowy)
VALUES (N'Szablon 2026', N'127.0.0.1,14330', N'REW', 0, N'sa', N'006153107071011233192113000195162060', N'2026')
GO
CREATE TABLE Zzzqa_Anz_SzablonyKontItem (
    SkiId int IDENTITY(1,1) PRIMARY KEY, SkiIdSzablonu int NOT NULL, SkiTypPlanuKont int NOT NULL, SkiIdPlanuKont int NOT NULL)
GO
CREATE TABLE Zzzqa_Gartaro_ZlecProdItem (
    zpi_ZpiId int IDENTITY(1,1) PRIMARY KEY, zpi_IdZlecProd int NOT NULL, zpi_Nazwa nvarchar(100) NULL, zpi_Ilosc decimal(18,2) NULL)
GO
CREATE TABLE Zzzqa_Gartaro_WydanieZewn (
    zpi_ZpiId int NOT NULL PRIMARY KEY, zp_NumerPelny nvarchar(30) NULL, Odbiorca nvarchar(100) NULL,
    x_GartaroDayBegin datetime NULL, x_GartaroWorkingHour nvarchar(20) NULL)
GO
CREATE TABLE Zzzqa_Gartaro_Dziennik (
    GdId int IDENTITY(1,1) PRIMARY KEY, GdData datetime NOT NULL DEFAULT GETDATE(), GdOpis nvarchar(200) NULL)
GO
CREATE TABLE ConfigDB (
    fdId int IDENTITY(1,1) PRIMARY KEY, fdOpisKrotki nvarchar(100) NULL, fdTyp int NULL, fdWartosc nvarchar(400) NULL)
GO
