-- Main customer database (connection string BradetoCon): the tables and the stored procedures that
-- the web app reaches, with the parameters that Customer_BusinessLogic sends and the columns
-- that AllaVex reads. Batches are separated by GO.

CREATE TABLE AdminMacs (Id BIGINT IDENTITY(1,1) PRIMARY KEY, Mac NVARCHAR(20) NOT NULL, Comment NVARCHAR(200) NULL);
CREATE TABLE Users (Id BIGINT IDENTITY(1,1) PRIMARY KEY, Username NVARCHAR(50) NOT NULL, Password NVARCHAR(50) NOT NULL, FullName NVARCHAR(100) NULL, AgentId BIGINT NOT NULL DEFAULT 0, IsActive BIT NOT NULL DEFAULT 1);
CREATE TABLE Persons (Id BIGINT IDENTITY(1,1) PRIMARY KEY, FullName NVARCHAR(100) NOT NULL, NationalCode NVARCHAR(10) NOT NULL, ShopName NVARCHAR(100) NULL, Mobile NVARCHAR(20) NULL, Phone NVARCHAR(20) NULL, FullAddress NVARCHAR(300) NULL);
-- A customer's pack. SystemType 0/1, SMS 2/3, Analysis 4/5, Android 6/7 and CustomerClub 8/9 are the
-- sub-pack digits that make the serial's feature string; ClientCount and AndroidCount are limits.
CREATE TABLE PersonPacks (Id BIGINT IDENTITY(1,1) PRIMARY KEY, PersonId BIGINT NOT NULL, PackNumber BIGINT NOT NULL,
    SystemType INT NOT NULL DEFAULT 0, SMS INT NOT NULL DEFAULT 3, Analysis INT NOT NULL DEFAULT 5, Android INT NOT NULL DEFAULT 7, CustomerClub INT NOT NULL DEFAULT 9,
    ClientCount INT NOT NULL DEFAULT 0, AndroidCount INT NOT NULL DEFAULT 0,
    OnlineShopPassword NVARCHAR(100) NULL, ReporterPassword NVARCHAR(100) NULL);
-- A system (server 0, network client 1, Android 2) registered on a pack.
CREATE TABLE PackSystems (Id BIGINT IDENTITY(1,1) PRIMARY KEY, PersonPackId BIGINT NOT NULL, Code NVARCHAR(30) NULL, Serial NVARCHAR(30) NULL,
    SystemType INT NOT NULL, SystemCode NVARCHAR(20) NOT NULL, UserId BIGINT NULL, SystemId BIGINT NULL, IsActive BIT NOT NULL DEFAULT 1,
    Version NVARCHAR(20) NULL, LastCheck DATETIME NULL, CreateDate DATETIME DEFAULT GETDATE());

CREATE TABLE SMSAccounts (Id BIGINT IDENTITY(1,1) PRIMARY KEY, UserName NVARCHAR(50) NOT NULL, Password NVARCHAR(100) NOT NULL, LineNumber NVARCHAR(20) NOT NULL);
CREATE TABLE MainSMSAccount (Id BIGINT IDENTITY(1,1) PRIMARY KEY, MainUserNameSMS NVARCHAR(50) NOT NULL, MainPasswordSMS NVARCHAR(100) NOT NULL);
CREATE TABLE MarketerPersons (Id BIGINT IDENTITY(1,1) PRIMARY KEY, AgentCode BIGINT NOT NULL, MarketerName NVARCHAR(100) NULL, FirstName NVARCHAR(100) NULL, LastName NVARCHAR(100) NULL,
    ShopName NVARCHAR(100) NULL, AdminName NVARCHAR(100) NULL, Mobile NVARCHAR(20) NULL, Phone NVARCHAR(20) NULL, PersonAddress NVARCHAR(300) NULL,
    Salesmane INT NOT NULL DEFAULT 0, Software INT NOT NULL DEFAULT 0, Comment NVARCHAR(500) NULL, SaveDate DATETIME NULL);
CREATE TABLE SMSLineRequests (Id BIGINT IDENTITY(1,1) PRIMARY KEY, PackNumber BIGINT NOT NULL, Phone NVARCHAR(20) NULL, Mobile NVARCHAR(20) NULL, Type NVARCHAR(50) NULL,
    Status INT NOT NULL DEFAULT 0, StatusComment NVARCHAR(500) NULL, RequestDate DATETIME DEFAULT GETDATE(), StatusDate DATETIME NULL);

-- Sale factors sent up by the shops' point-of-sale program for the owner's mobile reports; FactorDate is
-- the Persian (Shamsi) date as yyyy/MM/dd.
CREATE TABLE SaleFactors (Id BIGINT IDENTITY(1,1) PRIMARY KEY, PackNumber BIGINT NOT NULL, FactorDate NVARCHAR(10) NOT NULL, Username NVARCHAR(50) NOT NULL,
    CustomerName NVARCHAR(100) NOT NULL, FinalAmount DECIMAL(18,0) NOT NULL);
CREATE TABLE SaleFactorItems (Id BIGINT IDENTITY(1,1) PRIMARY KEY, FactorId BIGINT NOT NULL, ProductName NVARCHAR(100) NOT NULL, GroupName NVARCHAR(100) NOT NULL,
    FinalAmount DECIMAL(18,0) NOT NULL);

-- SMS-credit orders paid through a gateway; PayStatus 1 created, 2 returned from the gateway,
-- 3 verified, 4 SMS sub-account charged. Every status written is kept in ChargeSMS_PackLogs.
CREATE TABLE ChargeSMS_Packs (Id BIGINT IDENTITY(1,1) PRIMARY KEY, PackNumber BIGINT NOT NULL, SubAccountName NVARCHAR(50) NOT NULL, Amount INT NOT NULL,
    TaxPrecent DECIMAL(5,2) NOT NULL DEFAULT 0, GatewayLogin NVARCHAR(100) NULL, GatewayAuthority NVARCHAR(100) NULL, GatewayStatus NVARCHAR(20) NULL,
    GatewayVerifyStatus NVARCHAR(20) NULL, PayStatus INT NOT NULL DEFAULT 1, CreateDate DATETIME DEFAULT GETDATE());
CREATE TABLE ChargeSMS_PackLogs (Id BIGINT IDENTITY(1,1) PRIMARY KEY, ChargeId BIGINT NOT NULL, PayStatus INT NOT NULL, GatewayVerifyStatus NVARCHAR(20) NULL, LogDate DATETIME DEFAULT GETDATE());
-- Internal payment transactions; RefId points at the ChargeSMS_Packs row they pay for.
CREATE TABLE Transactions (Id BIGINT IDENTITY(1,1) PRIMARY KEY, RefId BIGINT NOT NULL, Amount BIGINT NOT NULL DEFAULT 0, TransDate DATETIME DEFAULT GETDATE());

-- Invoices sent for online payment (AllaVex FactorFunc): the header keeps the sender's FactorId, the
-- temporary id its lines are stored under, and the token of its payment link.
CREATE TABLE WebFactors (Id BIGINT IDENTITY(1,1) PRIMARY KEY, FactorId BIGINT NOT NULL, FactorNumber BIGINT NOT NULL, FactorDate DATETIME NOT NULL,
    FactorService DECIMAL(18,2) NOT NULL, FactorDelivery DECIMAL(18,2) NOT NULL, FactorDiscount DECIMAL(18,2) NOT NULL, FactorTax DECIMAL(18,2) NOT NULL,
    FactorFinalAmount DECIMAL(18,2) NOT NULL, Factordescription NVARCHAR(500) NULL, FactorPack BIGINT NOT NULL, FactorType INT NOT NULL,
    FactorCustName NVARCHAR(100) NULL, FactorCustEconomical NVARCHAR(20) NULL, FactorCustNational NVARCHAR(20) NULL, FactorCustState NVARCHAR(50) NULL,
    FactorCustCityState NVARCHAR(50) NULL, FactorCustPostal NVARCHAR(20) NULL, FactorCustCity NVARCHAR(50) NULL, FactorCustAddress NVARCHAR(300) NULL,
    FactorCustPhone NVARCHAR(20) NULL, TempFactorId BIGINT NOT NULL, Token NVARCHAR(50) NOT NULL, CreateDate DATETIME DEFAULT GETDATE());
CREATE TABLE WebFactorItems (Id BIGINT IDENTITY(1,1) PRIMARY KEY, IdFactors BIGINT NOT NULL, Itemsid BIGINT NOT NULL, ItemsName NVARCHAR(200) NOT NULL,
    ItemsCount BIGINT NOT NULL, ItemsUnit NVARCHAR(50) NULL, ItemsAmount BIGINT NOT NULL, ItemsDiscount BIGINT NOT NULL, ItemsTax BIGINT NOT NULL);
-- SMS-panel sub-accounts created for packs; Password is hashed with the pack's key.
CREATE TABLE PersonPack_SMSInfo (Id BIGINT IDENTITY(1,1) PRIMARY KEY, PersonPackId BIGINT NOT NULL, UserName NVARCHAR(50) NOT NULL, Password NVARCHAR(200) NOT NULL,
    LineNumber NVARCHAR(20) NULL, Comment NVARCHAR(300) NULL, CreateDate DATETIME DEFAULT GETDATE());
GO

-- Rows the code names: the admin machine and the 'System' user of Service.asmx.cs's built-in
-- shortcut, whose password is stored as PublicFunctions.Funcs.Hash_TextString computes it.
INSERT INTO AdminMacs (Mac, Comment) VALUES (N'005056089B8B', N'System');
INSERT INTO Users (Username, Password, FullName, AgentId, IsActive) VALUES (N'System', N'1189477303', N'System', 0, 1);
GO

-- ===================================================================== licence serials and activation

CREATE PROCEDURE Pr_Select_AdminMacs @Mac NVARCHAR(20)
AS
BEGIN
    SELECT Id, Mac FROM AdminMacs WHERE Mac = @Mac;
END
GO

CREATE PROCEDURE Pr_LoginUser @Username NVARCHAR(50), @Password NVARCHAR(50), @Version NVARCHAR(20) = N'-1'
AS
BEGIN
    SELECT Id, Username, FullName, AgentId, IsActive FROM Users WHERE Username = @Username AND Password = @Password;
END
GO

CREATE PROCEDURE Pr_Select_PackInfo_ForSerial @PackNumber BIGINT
AS
BEGIN
    SELECT pp.Id AS PersonPackId, p.NationalCode, pp.SystemType, pp.SMS, pp.Analysis, pp.Android, pp.CustomerClub, pp.ClientCount, pp.AndroidCount
    FROM PersonPacks pp INNER JOIN Persons p ON p.Id = pp.PersonId
    WHERE pp.PackNumber = @PackNumber;
END
GO

-- The active systems of a pack; a deactivated system frees its place.
CREATE PROCEDURE Pr_Select_PackSystems @PersonPackId BIGINT
AS
BEGIN
    SELECT Id, SystemCode, SystemType, Serial FROM PackSystems WHERE PersonPackId = @PersonPackId AND IsActive = 1;
END
GO

CREATE PROCEDURE Pr_InsUp_SystemInfo @PersonPackId BIGINT, @Code NVARCHAR(30), @Serial NVARCHAR(30), @SystemType INT, @SystemCode NVARCHAR(20), @UserId BIGINT, @SystemId BIGINT
AS
BEGIN
    IF EXISTS (SELECT 1 FROM PackSystems WHERE PersonPackId = @PersonPackId AND SystemCode = @SystemCode AND SystemType = @SystemType)
        UPDATE PackSystems SET Code = @Code, Serial = @Serial, UserId = @UserId, SystemId = @SystemId, IsActive = 1
        WHERE PersonPackId = @PersonPackId AND SystemCode = @SystemCode AND SystemType = @SystemType;
    ELSE
        INSERT INTO PackSystems (PersonPackId, Code, Serial, SystemType, SystemCode, UserId, SystemId, IsActive)
        VALUES (@PersonPackId, @Code, @Serial, @SystemType, @SystemCode, @UserId, @SystemId, 1);
END
GO

-- @PackId carries the pack number, as the licence callers send it. @SystemType -1 matches any type.
-- An active row wins. @ResId: 1 active, 0 inactive or not registered.
CREATE PROCEDURE Pr_Check_SystemState @PackId BIGINT, @SystemCode NVARCHAR(20), @SystemType INT, @Version NVARCHAR(20), @ResId INT OUTPUT
AS
BEGIN
    DECLARE @Id BIGINT;
    DECLARE @IsActive BIT;
    SET @ResId = 0;
    SELECT TOP 1 @Id = s.Id, @IsActive = s.IsActive
    FROM PackSystems s INNER JOIN PersonPacks pp ON pp.Id = s.PersonPackId
    WHERE pp.PackNumber = @PackId AND s.SystemCode = @SystemCode AND (@SystemType = -1 OR s.SystemType = @SystemType)
    ORDER BY s.IsActive DESC;
    IF @Id IS NULL
        RETURN;
    UPDATE PackSystems SET Version = @Version, LastCheck = GETDATE() WHERE Id = @Id;
    SET @ResId = @IsActive;
END
GO

-- @ResId: the number of systems whose state was set, 0 when none matched.
CREATE PROCEDURE Pr_InActive_System @PackId BIGINT, @SystemCode NVARCHAR(20), @IsActive BIT, @ResId INT OUTPUT
AS
BEGIN
    UPDATE PackSystems SET IsActive = @IsActive
    WHERE SystemCode = @SystemCode AND PersonPackId IN (SELECT Id FROM PersonPacks WHERE PackNumber = @PackId);
    SELECT @ResId = COUNT(*) FROM PackSystems
    WHERE SystemCode = @SystemCode AND IsActive = @IsActive AND PersonPackId IN (SELECT Id FROM PersonPacks WHERE PackNumber = @PackId);
END
GO

-- Activates (or registers) a system of the pack whose number is @PackId; @ResId is its Id, 0 when
-- the pack does not exist.
CREATE PROCEDURE Pr_Active_System_BySystemInfo @PackId BIGINT, @SystemCode NVARCHAR(20), @SystemType INT, @ResId INT OUTPUT
AS
BEGIN
    DECLARE @PersonPackId BIGINT;
    SET @ResId = 0;
    SELECT @PersonPackId = Id FROM PersonPacks WHERE PackNumber = @PackId;
    IF @PersonPackId IS NULL
        RETURN;
    IF EXISTS (SELECT 1 FROM PackSystems WHERE PersonPackId = @PersonPackId AND SystemCode = @SystemCode AND SystemType = @SystemType)
        UPDATE PackSystems SET IsActive = 1 WHERE PersonPackId = @PersonPackId AND SystemCode = @SystemCode AND SystemType = @SystemType;
    ELSE
        INSERT INTO PackSystems (PersonPackId, SystemType, SystemCode, IsActive) VALUES (@PersonPackId, @SystemType, @SystemCode, 1);
    SELECT @ResId = Id FROM PackSystems WHERE PersonPackId = @PersonPackId AND SystemCode = @SystemCode AND SystemType = @SystemType;
END
GO

-- Returns PackNumber 0 when the pack has no such system.
CREATE PROCEDURE Pr_DeActive_System @PackNumber BIGINT, @SystemCode NVARCHAR(20), @UserId BIGINT, @SystemId NVARCHAR(20)
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM PackSystems s INNER JOIN PersonPacks pp ON pp.Id = s.PersonPackId WHERE pp.PackNumber = @PackNumber AND s.SystemCode = @SystemCode)
    BEGIN
        SELECT 0 AS PackNumber;
        RETURN;
    END
    UPDATE PackSystems SET IsActive = 0, UserId = @UserId, SystemId = @SystemId
    WHERE SystemCode = @SystemCode AND PersonPackId IN (SELECT Id FROM PersonPacks WHERE PackNumber = @PackNumber);
    SELECT @PackNumber AS PackNumber;
END
GO

-- ===================================================================== online-shop admin panel

-- @Password is the panel password as the client stores it (ForgetPassword saves the client's hash);
-- OnlineShopService.LoginUser passes it in its first argument, named ShopName.
CREATE PROCEDURE Pr_LoginUser_ForOnlineShop @NationalCode NVARCHAR(10), @Password NVARCHAR(100), @PackNumber BIGINT
AS
BEGIN
    SELECT pp.Id, p.FullName, p.FullAddress, p.ShopName
    FROM PersonPacks pp INNER JOIN Persons p ON p.Id = pp.PersonId
    WHERE pp.PackNumber = @PackNumber AND p.NationalCode = @NationalCode AND pp.OnlineShopPassword = @Password;
END
GO

-- ResId: -1 no customer with this national code on the pack, -2 no valid mobile registered, else the pack Id.
CREATE PROCEDURE Pr_ChangePass_ForgetPass_OnlineShop @PackNumber BIGINT, @NationalCode NVARCHAR(10), @NewPassword NVARCHAR(100)
AS
BEGIN
    DECLARE @Id BIGINT;
    DECLARE @Mobile NVARCHAR(20);
    SELECT @Id = pp.Id, @Mobile = p.Mobile FROM PersonPacks pp INNER JOIN Persons p ON p.Id = pp.PersonId
    WHERE pp.PackNumber = @PackNumber AND p.NationalCode = @NationalCode;
    IF @Id IS NULL
    BEGIN
        SELECT -1 AS ResId, N'' AS PersonMobile;
        RETURN;
    END
    IF @Mobile IS NULL OR LEN(@Mobile) <> 11 OR SUBSTRING(@Mobile, 1, 2) <> N'09'
    BEGIN
        SELECT -2 AS ResId, ISNULL(@Mobile, N'') AS PersonMobile;
        RETURN;
    END
    UPDATE PersonPacks SET OnlineShopPassword = @NewPassword WHERE Id = @Id;
    SELECT @Id AS ResId, @Mobile AS PersonMobile;
END
GO

-- @ResId: -1 wrong pack, national code or old password, else the pack Id.
CREATE PROCEDURE Pr_ChangePass_OnlineShop @PackNumber BIGINT, @NationalCode NVARCHAR(10), @OldPassword NVARCHAR(100), @NewPassword NVARCHAR(100), @ResId INT OUTPUT
AS
BEGIN
    DECLARE @Id BIGINT;
    SET @ResId = -1;
    SELECT @Id = pp.Id FROM PersonPacks pp INNER JOIN Persons p ON p.Id = pp.PersonId
    WHERE pp.PackNumber = @PackNumber AND p.NationalCode = @NationalCode AND pp.OnlineShopPassword = @OldPassword;
    IF @Id IS NULL
        RETURN;
    UPDATE PersonPacks SET OnlineShopPassword = @NewPassword WHERE Id = @Id;
    SET @ResId = @Id;
END
GO

-- The vendor's own SMS-panel account that sends the password-reset SMS.
CREATE PROCEDURE Pr_Select_SMSAccountInfo
AS
BEGIN
    SELECT TOP 1 UserName, Password, LineNumber FROM SMSAccounts ORDER BY Id;
END
GO

-- ===================================================================== marketer leads

CREATE PROCEDURE Pr_Ins_Marketer_PersonInfo @AgentCode BIGINT, @MarketerName NVARCHAR(100), @FirstName NVARCHAR(100), @LastName NVARCHAR(100), @ShopName NVARCHAR(100),
    @AdminName NVARCHAR(100), @Mobile NVARCHAR(20), @Phone NVARCHAR(20), @PersonAddress NVARCHAR(300), @Salesmane INT, @Software INT, @Comment NVARCHAR(500),
    @SaveDate DATETIME, @ResId INT OUTPUT
AS
BEGIN
    INSERT INTO MarketerPersons (AgentCode, MarketerName, FirstName, LastName, ShopName, AdminName, Mobile, Phone, PersonAddress, Salesmane, Software, Comment, SaveDate)
    VALUES (@AgentCode, @MarketerName, @FirstName, @LastName, @ShopName, @AdminName, @Mobile, @Phone, @PersonAddress, @Salesmane, @Software, @Comment, @SaveDate);
    SET @ResId = SCOPE_IDENTITY();
END
GO

CREATE PROCEDURE Pr_Select_Marketer_Persons_Test
AS
BEGIN
    SELECT Id, AgentCode, MarketerName, FirstName, LastName, ShopName, AdminName, Mobile, Phone, PersonAddress, Salesmane, Software, Comment, SaveDate
    FROM MarketerPersons ORDER BY Id;
END
GO

CREATE PROCEDURE Pr_ClearAll_Marketer_Persons
AS
BEGIN
    DELETE FROM MarketerPersons;
END
GO

-- ===================================================================== SMS-line requests

-- @ResId: the request Id, -1 when the pack does not exist.
CREATE PROCEDURE Pr_Ins_SMS_PersonInfo_Line_AfterSendByCustomer @PackNumber BIGINT, @Phone NVARCHAR(20), @Mobile NVARCHAR(20), @Type NVARCHAR(50), @ResId INT OUTPUT
AS
BEGIN
    SET @ResId = -1;
    IF NOT EXISTS (SELECT 1 FROM PersonPacks WHERE PackNumber = @PackNumber)
        RETURN;
    INSERT INTO SMSLineRequests (PackNumber, Phone, Mobile, Type) VALUES (@PackNumber, @Phone, @Mobile, @Type);
    SET @ResId = SCOPE_IDENTITY();
END
GO

-- Sets the status of request @Id, or of the pack's latest request when @Id is 0; fails when there is none.
CREATE PROCEDURE Pr_Up_SMS_PersonInfo_Line_AfterSendRalvirio @PackNumber BIGINT, @Status INT, @StatusComment NVARCHAR(500), @Id BIGINT
AS
BEGIN
    DECLARE @RequestId BIGINT;
    SELECT TOP 1 @RequestId = Id FROM SMSLineRequests WHERE PackNumber = @PackNumber AND (@Id = 0 OR Id = @Id) ORDER BY Id DESC;
    IF @RequestId IS NULL
        THROW 50001, N'No SMS-line request for this pack.', 1;
    UPDATE SMSLineRequests SET Status = @Status, StatusComment = @StatusComment, StatusDate = GETDATE() WHERE Id = @RequestId;
END
GO

-- ===================================================================== shop owner's sales reports

-- Returns the pack's Id when the reporter password matches.
CREATE PROCEDURE Pr_Check_Login @PackNumber BIGINT, @Pass NVARCHAR(100)
AS
BEGIN
    SELECT Id FROM PersonPacks WHERE PackNumber = @PackNumber AND ReporterPassword = @Pass;
END
GO

-- One row per Persian month 1..12 of @Year, zero where nothing was sold.
CREATE PROCEDURE Pr_Select_Year_TotalFinalAmount_SaleFactors_ForMobile @PackNumber BIGINT, @Year NVARCHAR(4), @LastMonthCountDay NVARCHAR(2)
AS
BEGIN
    WITH Months (MonthIndex) AS (SELECT 1 UNION ALL SELECT MonthIndex + 1 FROM Months WHERE MonthIndex < 12)
    SELECT m.MonthIndex, ISNULL(SUM(f.FinalAmount), 0) AS FinalAmount
    FROM Months m LEFT JOIN SaleFactors f ON f.PackNumber = @PackNumber
        AND CAST(SUBSTRING(f.FactorDate, 1, 4) AS INT) = CAST(@Year AS INT)
        AND CAST(SUBSTRING(f.FactorDate, 6, 2) AS INT) = m.MonthIndex
        AND CAST(SUBSTRING(f.FactorDate, 9, 2) AS INT) <= CASE WHEN m.MonthIndex = 12 THEN CAST(@LastMonthCountDay AS INT) ELSE 31 END
    GROUP BY m.MonthIndex
    ORDER BY m.MonthIndex;
END
GO

-- One row per day 1..@MonthCountDay of the Persian month, zero where nothing was sold.
CREATE PROCEDURE Pr_Select_Month_TotalFinalAmount_SaleFactors_ForMobile @PackNumber BIGINT, @Year NVARCHAR(4), @Month NVARCHAR(2), @MonthCountDay INT
AS
BEGIN
    WITH Days (DayIndex) AS (SELECT 1 UNION ALL SELECT DayIndex + 1 FROM Days WHERE DayIndex < @MonthCountDay)
    SELECT d.DayIndex, ISNULL(SUM(f.FinalAmount), 0) AS FinalAmount
    FROM Days d LEFT JOIN SaleFactors f ON f.PackNumber = @PackNumber
        AND CAST(SUBSTRING(f.FactorDate, 1, 4) AS INT) = CAST(@Year AS INT)
        AND CAST(SUBSTRING(f.FactorDate, 6, 2) AS INT) = CAST(@Month AS INT)
        AND CAST(SUBSTRING(f.FactorDate, 9, 2) AS INT) = d.DayIndex
    GROUP BY d.DayIndex
    ORDER BY d.DayIndex;
END
GO

CREATE PROCEDURE Pr_Select_TotalFinalAmount_AllUsers_InMonth @PackNumber BIGINT, @Year NVARCHAR(4), @Month NVARCHAR(2), @MonthCountDay INT
AS
BEGIN
    SELECT Username, SUM(FinalAmount) AS FinalAmount FROM SaleFactors
    WHERE PackNumber = @PackNumber AND CAST(SUBSTRING(FactorDate, 1, 4) AS INT) = CAST(@Year AS INT) AND CAST(SUBSTRING(FactorDate, 6, 2) AS INT) = CAST(@Month AS INT)
        AND CAST(SUBSTRING(FactorDate, 9, 2) AS INT) <= @MonthCountDay
    GROUP BY Username ORDER BY Username;
END
GO

CREATE PROCEDURE Pr_Select_TotalFinalAmount_AllUsers_InDay @PackNumber BIGINT, @Year NVARCHAR(4), @Month NVARCHAR(2), @Day NVARCHAR(2)
AS
BEGIN
    SELECT Username, SUM(FinalAmount) AS FinalAmount FROM SaleFactors
    WHERE PackNumber = @PackNumber AND CAST(SUBSTRING(FactorDate, 1, 4) AS INT) = CAST(@Year AS INT) AND CAST(SUBSTRING(FactorDate, 6, 2) AS INT) = CAST(@Month AS INT)
        AND CAST(SUBSTRING(FactorDate, 9, 2) AS INT) = CAST(@Day AS INT)
    GROUP BY Username ORDER BY Username;
END
GO

CREATE PROCEDURE Pr_Select_TotalFinalAmount_AllCustomer_InMonth @PackNumber BIGINT, @Year NVARCHAR(4), @Month NVARCHAR(2), @MonthCountDay INT
AS
BEGIN
    SELECT CustomerName, SUM(FinalAmount) AS FinalAmount FROM SaleFactors
    WHERE PackNumber = @PackNumber AND CAST(SUBSTRING(FactorDate, 1, 4) AS INT) = CAST(@Year AS INT) AND CAST(SUBSTRING(FactorDate, 6, 2) AS INT) = CAST(@Month AS INT)
        AND CAST(SUBSTRING(FactorDate, 9, 2) AS INT) <= @MonthCountDay
    GROUP BY CustomerName ORDER BY CustomerName;
END
GO

CREATE PROCEDURE Pr_Select_TotalFinalAmount_AllCustomer_InDay @PackNumber BIGINT, @Year NVARCHAR(4), @Month NVARCHAR(2), @Day NVARCHAR(2)
AS
BEGIN
    SELECT CustomerName, SUM(FinalAmount) AS FinalAmount FROM SaleFactors
    WHERE PackNumber = @PackNumber AND CAST(SUBSTRING(FactorDate, 1, 4) AS INT) = CAST(@Year AS INT) AND CAST(SUBSTRING(FactorDate, 6, 2) AS INT) = CAST(@Month AS INT)
        AND CAST(SUBSTRING(FactorDate, 9, 2) AS INT) = CAST(@Day AS INT)
    GROUP BY CustomerName ORDER BY CustomerName;
END
GO

CREATE PROCEDURE Pr_Select_TotalFinalAmount_AllProduct_InMonth @PackNumber BIGINT, @Year NVARCHAR(4), @Month NVARCHAR(2), @MonthCountDay INT
AS
BEGIN
    SELECT i.ProductName, SUM(i.FinalAmount) AS FinalAmount FROM SaleFactorItems i INNER JOIN SaleFactors f ON f.Id = i.FactorId
    WHERE f.PackNumber = @PackNumber AND CAST(SUBSTRING(f.FactorDate, 1, 4) AS INT) = CAST(@Year AS INT) AND CAST(SUBSTRING(f.FactorDate, 6, 2) AS INT) = CAST(@Month AS INT)
        AND CAST(SUBSTRING(f.FactorDate, 9, 2) AS INT) <= @MonthCountDay
    GROUP BY i.ProductName ORDER BY i.ProductName;
END
GO

CREATE PROCEDURE Pr_Select_TotalFinalAmount_AllProduct_InDay @PackNumber BIGINT, @Year NVARCHAR(4), @Month NVARCHAR(2), @Day NVARCHAR(2)
AS
BEGIN
    SELECT i.ProductName, SUM(i.FinalAmount) AS FinalAmount FROM SaleFactorItems i INNER JOIN SaleFactors f ON f.Id = i.FactorId
    WHERE f.PackNumber = @PackNumber AND CAST(SUBSTRING(f.FactorDate, 1, 4) AS INT) = CAST(@Year AS INT) AND CAST(SUBSTRING(f.FactorDate, 6, 2) AS INT) = CAST(@Month AS INT)
        AND CAST(SUBSTRING(f.FactorDate, 9, 2) AS INT) = CAST(@Day AS INT)
    GROUP BY i.ProductName ORDER BY i.ProductName;
END
GO

CREATE PROCEDURE Pr_Select_TotalFinalAmount_AllGroupProduct_InMonth @PackNumber BIGINT, @Year NVARCHAR(4), @Month NVARCHAR(2), @MonthCountDay INT
AS
BEGIN
    SELECT i.GroupName, SUM(i.FinalAmount) AS FinalAmount FROM SaleFactorItems i INNER JOIN SaleFactors f ON f.Id = i.FactorId
    WHERE f.PackNumber = @PackNumber AND CAST(SUBSTRING(f.FactorDate, 1, 4) AS INT) = CAST(@Year AS INT) AND CAST(SUBSTRING(f.FactorDate, 6, 2) AS INT) = CAST(@Month AS INT)
        AND CAST(SUBSTRING(f.FactorDate, 9, 2) AS INT) <= @MonthCountDay
    GROUP BY i.GroupName ORDER BY i.GroupName;
END
GO

CREATE PROCEDURE Pr_Select_TotalFinalAmount_AllGroupProduct_InDay @PackNumber BIGINT, @Year NVARCHAR(4), @Month NVARCHAR(2), @Day NVARCHAR(2)
AS
BEGIN
    SELECT i.GroupName, SUM(i.FinalAmount) AS FinalAmount FROM SaleFactorItems i INNER JOIN SaleFactors f ON f.Id = i.FactorId
    WHERE f.PackNumber = @PackNumber AND CAST(SUBSTRING(f.FactorDate, 1, 4) AS INT) = CAST(@Year AS INT) AND CAST(SUBSTRING(f.FactorDate, 6, 2) AS INT) = CAST(@Month AS INT)
        AND CAST(SUBSTRING(f.FactorDate, 9, 2) AS INT) = CAST(@Day AS INT)
    GROUP BY i.GroupName ORDER BY i.GroupName;
END
GO

-- ===================================================================== SMS-credit payments

CREATE PROCEDURE Pr_Select_ChargeSMS_Packs_ByGatewayAuthority @GatewayAuthority NVARCHAR(100)
AS
BEGIN
    SELECT c.Id, c.GatewayLogin, c.TaxPrecent, c.Amount, m.MainUserNameSMS AS MainUsername, m.MainPasswordSMS AS MainPassword, c.SubAccountName
    FROM ChargeSMS_Packs c CROSS JOIN MainSMSAccount m
    WHERE c.GatewayAuthority = @GatewayAuthority;
END
GO

CREATE PROCEDURE Pr_Select_ChargeSMS_Packs_ById @Id BIGINT
AS
BEGIN
    SELECT c.Id, c.GatewayLogin, c.TaxPrecent, c.Amount, m.MainUserNameSMS AS MainUsername, m.MainPasswordSMS AS MainPassword, c.SubAccountName
    FROM ChargeSMS_Packs c CROSS JOIN MainSMSAccount m
    WHERE c.Id = @Id;
END
GO

CREATE PROCEDURE Pr_Transaction_SelectById @Id BIGINT
AS
BEGIN
    SELECT Id, RefId, Amount, TransDate FROM Transactions WHERE Id = @Id;
END
GO

-- Empty texts leave the gateway fields as they are.
CREATE PROCEDURE Pr_Up_ChargeSMS_Packs @Id INT, @GatewayStatus NVARCHAR(20), @GatewayAuthority NVARCHAR(100), @GatewayVerifyStatus NVARCHAR(20), @PayStatus INT
AS
BEGIN
    UPDATE ChargeSMS_Packs SET PayStatus = @PayStatus,
        GatewayStatus = CASE WHEN @GatewayStatus = N'' THEN GatewayStatus ELSE @GatewayStatus END,
        GatewayAuthority = CASE WHEN @GatewayAuthority = N'' THEN GatewayAuthority ELSE @GatewayAuthority END,
        GatewayVerifyStatus = CASE WHEN @GatewayVerifyStatus = N'' THEN GatewayVerifyStatus ELSE @GatewayVerifyStatus END
    WHERE Id = @Id;
    INSERT INTO ChargeSMS_PackLogs (ChargeId, PayStatus, GatewayVerifyStatus) VALUES (@Id, @PayStatus, @GatewayVerifyStatus);
END
GO

-- ===================================================================== invoice payment links

-- @ResId: 1 when no invoice or line uses the temporary id @FactorId yet, 0 when one does.
CREATE PROCEDURE Pr_Check_TempFactorId @FactorId INT, @ResId INT OUTPUT
AS
BEGIN
    SET @ResId = 1;
    IF EXISTS (SELECT 1 FROM WebFactors WHERE TempFactorId = @FactorId) OR EXISTS (SELECT 1 FROM WebFactorItems WHERE IdFactors = @FactorId)
        SET @ResId = 0;
END
GO

CREATE PROCEDURE SP_Web_FactorItems_Insert @IdFactors BIGINT, @Itemsid BIGINT, @ItemsName NVARCHAR(200), @ItemsCount BIGINT, @ItemsUnit NVARCHAR(50),
    @ItemsAmount BIGINT, @ItemsDiscount BIGINT, @ItemsTax BIGINT
AS
BEGIN
    INSERT INTO WebFactorItems (IdFactors, Itemsid, ItemsName, ItemsCount, ItemsUnit, ItemsAmount, ItemsDiscount, ItemsTax)
    VALUES (@IdFactors, @Itemsid, @ItemsName, @ItemsCount, @ItemsUnit, @ItemsAmount, @ItemsDiscount, @ItemsTax);
END
GO

-- Inserts the header, or updates the one with the same FactorId (its token stays); returns the Token.
CREATE PROCEDURE SP_Web_Factors_InsUp @FactorId BIGINT, @FactorNumber BIGINT, @FactorDate DATETIME, @FactorService DECIMAL(18,2), @FactorDelivery DECIMAL(18,2),
    @FactorDiscount DECIMAL(18,2), @FactorTax DECIMAL(18,2), @FactorFinalAmount DECIMAL(18,2), @Factordescription NVARCHAR(500), @FactorPack BIGINT, @FactorType INT,
    @FactorCustName NVARCHAR(100), @FactorCustEconomical NVARCHAR(20), @FactorCustNational NVARCHAR(20), @FactorCustState NVARCHAR(50), @FactorCustCityState NVARCHAR(50),
    @FactorCustPostal NVARCHAR(20), @FactorCustCity NVARCHAR(50), @FactorCustAddress NVARCHAR(300), @FactorCustPhone NVARCHAR(20), @TempFactorId BIGINT
AS
BEGIN
    IF EXISTS (SELECT 1 FROM WebFactors WHERE FactorId = @FactorId)
        UPDATE WebFactors SET FactorNumber = @FactorNumber, FactorDate = @FactorDate, FactorService = @FactorService, FactorDelivery = @FactorDelivery,
            FactorDiscount = @FactorDiscount, FactorTax = @FactorTax, FactorFinalAmount = @FactorFinalAmount, Factordescription = @Factordescription,
            FactorPack = @FactorPack, FactorType = @FactorType, FactorCustName = @FactorCustName, FactorCustEconomical = @FactorCustEconomical,
            FactorCustNational = @FactorCustNational, FactorCustState = @FactorCustState, FactorCustCityState = @FactorCustCityState, FactorCustPostal = @FactorCustPostal,
            FactorCustCity = @FactorCustCity, FactorCustAddress = @FactorCustAddress, FactorCustPhone = @FactorCustPhone, TempFactorId = @TempFactorId
        WHERE FactorId = @FactorId;
    ELSE
        INSERT INTO WebFactors (FactorId, FactorNumber, FactorDate, FactorService, FactorDelivery, FactorDiscount, FactorTax, FactorFinalAmount, Factordescription,
            FactorPack, FactorType, FactorCustName, FactorCustEconomical, FactorCustNational, FactorCustState, FactorCustCityState, FactorCustPostal, FactorCustCity,
            FactorCustAddress, FactorCustPhone, TempFactorId, Token)
        VALUES (@FactorId, @FactorNumber, @FactorDate, @FactorService, @FactorDelivery, @FactorDiscount, @FactorTax, @FactorFinalAmount, @Factordescription,
            @FactorPack, @FactorType, @FactorCustName, @FactorCustEconomical, @FactorCustNational, @FactorCustState, @FactorCustCityState, @FactorCustPostal, @FactorCustCity,
            @FactorCustAddress, @FactorCustPhone, @TempFactorId, CONVERT(NVARCHAR(50), NEWID()));
    SELECT Token FROM WebFactors WHERE FactorId = @FactorId;
END
GO

CREATE PROCEDURE SP_Web_FactorItems_Del @TempFactorId INT
AS
BEGIN
    DELETE FROM WebFactorItems WHERE IdFactors = @TempFactorId;
END
GO

-- ===================================================================== SMS sub-accounts

-- The vendor's main SMS-panel account, under which the packs' sub-accounts are made.
CREATE PROCEDURE Pr_Select_MainSMSInfo
AS
BEGIN
    SELECT TOP 1 MainUserNameSMS, MainPasswordSMS FROM MainSMSAccount ORDER BY Id;
END
GO

CREATE PROCEDURE Pr_Ins_PersonPack_SMSInfo_AfterCreateSubAccount @PackNumber BIGINT, @UserName NVARCHAR(50), @Password NVARCHAR(200), @LineNumber NVARCHAR(20), @Comment NVARCHAR(300)
AS
BEGIN
    DECLARE @PersonPackId BIGINT;
    SELECT @PersonPackId = Id FROM PersonPacks WHERE PackNumber = @PackNumber;
    IF @PersonPackId IS NULL
        THROW 50001, N'Pack not found.', 1;
    INSERT INTO PersonPack_SMSInfo (PersonPackId, UserName, Password, LineNumber, Comment) VALUES (@PersonPackId, @UserName, @Password, @LineNumber, @Comment);
END
GO
