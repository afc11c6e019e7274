-- Employee attendance database (connection string EmployeeCon): the tables and the stored procedures
-- that WebService_Employee reaches. Weekdays are numbered as DATEPART(WEEKDAY) numbers them with
-- SQL Server's default DATEFIRST 7: 1 Sunday ... 7 Saturday. Durations are in minutes.

CREATE TABLE Users (Id BIGINT IDENTITY(1,1) PRIMARY KEY, Username NVARCHAR(50) NOT NULL, Password NVARCHAR(50) NOT NULL);
CREATE TABLE EmployeeGroups (Id BIGINT IDENTITY(1,1) PRIMARY KEY, Title NVARCHAR(100) NOT NULL, Comment NVARCHAR(300) NULL);
CREATE TABLE HoursOfWorks (Id BIGINT IDENTITY(1,1) PRIMARY KEY, EmployeeGroupId BIGINT NOT NULL, DayOfWeek INT NOT NULL, StartTime TIME NOT NULL, EndTime TIME NOT NULL, Comment NVARCHAR(300) NULL);
CREATE TABLE Employees (Id BIGINT IDENTITY(1,1) PRIMARY KEY, FullName NVARCHAR(100) NOT NULL, Password NVARCHAR(50) NOT NULL, EmployeeGroupId BIGINT NOT NULL);
CREATE TABLE InOutTimes (Id BIGINT IDENTITY(1,1) PRIMARY KEY, EmployeeId BIGINT NOT NULL, Date DATE NOT NULL, InTime TIME NULL, InComment NVARCHAR(300) NULL,
    OutTime TIME NULL, OutComment NVARCHAR(300) NULL, UserId BIGINT NULL);
CREATE TABLE LeaveTypes (Id INT NOT NULL PRIMARY KEY, Title NVARCHAR(50) NOT NULL);
CREATE TABLE LeaveTimes (Id BIGINT IDENTITY(1,1) PRIMARY KEY, EmployeeId BIGINT NOT NULL, LeaveType INT NOT NULL, FromDate DATETIME NOT NULL, ToDate DATETIME NOT NULL,
    Duration NVARCHAR(20) NULL, Comment NVARCHAR(300) NULL, OkAdminId BIGINT NOT NULL DEFAULT 0, Date DATETIME DEFAULT GETDATE());
GO

INSERT INTO LeaveTypes (Id, Title) VALUES (1, N'ساعتی');
INSERT INTO LeaveTypes (Id, Title) VALUES (2, N'روزانه');
GO

CREATE PROCEDURE Pr_LoginUsers @Username NVARCHAR(50), @Password NVARCHAR(50)
AS
BEGIN
    SELECT Id, Username FROM Users WHERE Username = @Username AND Password = @Password;
END
GO

CREATE PROCEDURE Pr_Select_Employees
AS
BEGIN
    SELECT Id, FullName, Password, EmployeeGroupId FROM Employees ORDER BY Id;
END
GO

-- Clock-in, or clock-out when today's last entry has no out time yet. @ResId: the entry's Id,
-- -1 for an unknown employee or a wrong password.
CREATE PROCEDURE Pr_InsUp_IntOutTimes @EmployeeId BIGINT, @Password NVARCHAR(50), @Comment NVARCHAR(300), @ResId INT OUTPUT
AS
BEGIN
    DECLARE @Id BIGINT;
    SET @ResId = -1;
    IF NOT EXISTS (SELECT 1 FROM Employees WHERE Id = @EmployeeId AND Password = @Password)
        RETURN;
    SELECT TOP 1 @Id = Id FROM InOutTimes WHERE EmployeeId = @EmployeeId AND Date = CONVERT(DATE, GETDATE()) AND OutTime IS NULL ORDER BY Id DESC;
    IF @Id IS NULL
    BEGIN
        INSERT INTO InOutTimes (EmployeeId, Date, InTime, InComment) VALUES (@EmployeeId, CONVERT(DATE, GETDATE()), CONVERT(TIME, GETDATE()), @Comment);
        SET @ResId = SCOPE_IDENTITY();
    END
    ELSE
    BEGIN
        UPDATE InOutTimes SET OutTime = CONVERT(TIME, GETDATE()), OutComment = @Comment WHERE Id = @Id;
        SET @ResId = @Id;
    END
END
GO

CREATE PROCEDURE Pr_Select_EmployeeGroups
AS
BEGIN
    SELECT Id, Title, Comment FROM EmployeeGroups ORDER BY Id;
END
GO

CREATE PROCEDURE Pr_Select_HoursOfWorks @EmployeeGroupId BIGINT
AS
BEGIN
    SELECT h.Id, h.EmployeeGroupId, h.DayOfWeek, h.StartTime, h.EndTime, h.Comment, g.Title,
        CASE h.DayOfWeek WHEN 1 THEN N'یکشنبه' WHEN 2 THEN N'دوشنبه' WHEN 3 THEN N'سه شنبه' WHEN 4 THEN N'چهارشنبه'
            WHEN 5 THEN N'پنجشنبه' WHEN 6 THEN N'جمعه' ELSE N'شنبه' END AS DayOfWeekText
    FROM HoursOfWorks h INNER JOIN EmployeeGroups g ON g.Id = h.EmployeeGroupId
    WHERE h.EmployeeGroupId = @EmployeeGroupId
    ORDER BY h.DayOfWeek;
END
GO

-- @ResId: the new entry's Id, -1 for an unknown employee.
CREATE PROCEDURE Pr_Insert_InOutTime @EmployeeId BIGINT, @Date DATE, @InTime TIME, @InComment NVARCHAR(300), @OutTime TIME, @OutComment NVARCHAR(300), @UserId BIGINT, @ResId INT OUTPUT
AS
BEGIN
    SET @ResId = -1;
    IF NOT EXISTS (SELECT 1 FROM Employees WHERE Id = @EmployeeId)
        RETURN;
    INSERT INTO InOutTimes (EmployeeId, Date, InTime, InComment, OutTime, OutComment, UserId) VALUES (@EmployeeId, @Date, @InTime, @InComment, @OutTime, @OutComment, @UserId);
    SET @ResId = SCOPE_IDENTITY();
END
GO

CREATE PROCEDURE Pr_Update_InOutTime @Id BIGINT, @InTime TIME, @InComment NVARCHAR(300), @OutTime TIME, @OutComment NVARCHAR(300), @UserId BIGINT
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM InOutTimes WHERE Id = @Id)
        THROW 50001, N'No attendance entry with this Id.', 1;
    UPDATE InOutTimes SET InTime = @InTime, InComment = @InComment, OutTime = @OutTime, OutComment = @OutComment, UserId = @UserId WHERE Id = @Id;
END
GO

-- @EmployeeId 0 lists every employee.
CREATE PROCEDURE Pr_Select_InOutTimes @EmployeeId BIGINT, @FromDate DATE, @ToDate DATE
AS
BEGIN
    SELECT t.Id, t.EmployeeId, e.FullName, t.Date, t.InTime, t.InComment, t.OutTime, t.OutComment,
        DATEDIFF(MINUTE, t.InTime, t.OutTime) AS Duration,
        CASE DATEPART(WEEKDAY, t.Date) WHEN 1 THEN N'یکشنبه' WHEN 2 THEN N'دوشنبه' WHEN 3 THEN N'سه شنبه' WHEN 4 THEN N'چهارشنبه'
            WHEN 5 THEN N'پنجشنبه' WHEN 6 THEN N'جمعه' ELSE N'شنبه' END AS DayName
    FROM InOutTimes t INNER JOIN Employees e ON e.Id = t.EmployeeId
    WHERE (@EmployeeId = 0 OR t.EmployeeId = @EmployeeId) AND t.Date >= @FromDate AND t.Date <= @ToDate
    ORDER BY t.Date, t.InTime;
END
GO

-- @Id 0 adds a leave; else it edits that leave. @ResId: the leave's Id, 0 when @Id does not exist,
-- -1 for an unknown employee.
CREATE PROCEDURE Pr_InsUp_LeaveTime @Id BIGINT, @EmployeeId BIGINT, @LeaveType INT, @FromDate DATETIME, @ToDate DATETIME, @Duration NVARCHAR(20), @Comment NVARCHAR(300), @ResId INT OUTPUT
AS
BEGIN
    SET @ResId = -1;
    IF NOT EXISTS (SELECT 1 FROM Employees WHERE Id = @EmployeeId)
        RETURN;
    IF @Id = 0
    BEGIN
        INSERT INTO LeaveTimes (EmployeeId, LeaveType, FromDate, ToDate, Duration, Comment) VALUES (@EmployeeId, @LeaveType, @FromDate, @ToDate, @Duration, @Comment);
        SET @ResId = SCOPE_IDENTITY();
        RETURN;
    END
    SET @ResId = 0;
    IF NOT EXISTS (SELECT 1 FROM LeaveTimes WHERE Id = @Id)
        RETURN;
    UPDATE LeaveTimes SET EmployeeId = @EmployeeId, LeaveType = @LeaveType, FromDate = @FromDate, ToDate = @ToDate, Duration = @Duration, Comment = @Comment WHERE Id = @Id;
    SET @ResId = @Id;
END
GO

-- @EmployeeId 0 and @LeaveType 0 match all; a leave is listed when it starts within the range.
CREATE PROCEDURE Pr_Select_Leaves @EmployeeId BIGINT, @LeaveType INT, @FromDate DATETIME, @ToDate DATETIME
AS
BEGIN
    SELECT l.Id, l.EmployeeId, l.LeaveType, l.FromDate, l.ToDate, l.Duration, l.Comment, l.OkAdminId, lt.Title AS LeaveTypeText, e.FullName, l.Date,
        CONVERT(TIME, l.FromDate) AS StartLeave, CONVERT(TIME, l.ToDate) AS EndLeave
    FROM LeaveTimes l INNER JOIN Employees e ON e.Id = l.EmployeeId INNER JOIN LeaveTypes lt ON lt.Id = l.LeaveType
    WHERE (@EmployeeId = 0 OR l.EmployeeId = @EmployeeId) AND (@LeaveType = 0 OR l.LeaveType = @LeaveType)
        AND l.FromDate >= @FromDate AND l.FromDate <= @ToDate
    ORDER BY l.FromDate;
END
GO

-- One row per day of the range: first in, last out, minutes worked, minutes late against the group's
-- first block's start, minutes short of and beyond the sum of the group's working blocks of that weekday.
CREATE PROCEDURE Pr_Select_MonthlyReport @EmployeeId BIGINT, @FromDate DATE, @ToDate DATE
AS
BEGIN
    WITH Days (Date) AS (SELECT @FromDate UNION ALL SELECT CAST(DATEADD(DAY, 1, Date) AS DATE) FROM Days WHERE Date < @ToDate),
    Worked (Date, InTime, OutTime, Duration, Comment) AS (
        SELECT Date, MIN(InTime), MAX(OutTime), SUM(ISNULL(DATEDIFF(MINUTE, InTime, OutTime), 0)), MAX(ISNULL(InComment, N''))
        FROM InOutTimes WHERE EmployeeId = @EmployeeId GROUP BY Date),
    Plan (Date, StartTime, Planned) AS (
        SELECT d.Date, MIN(h.StartTime), SUM(DATEDIFF(MINUTE, h.StartTime, h.EndTime))
        FROM Days d INNER JOIN Employees e ON e.Id = @EmployeeId
            INNER JOIN HoursOfWorks h ON h.EmployeeGroupId = e.EmployeeGroupId AND h.DayOfWeek = DATEPART(WEEKDAY, d.Date)
        GROUP BY d.Date)
    SELECT d.Date,
        CASE DATEPART(WEEKDAY, d.Date) WHEN 1 THEN N'یکشنبه' WHEN 2 THEN N'دوشنبه' WHEN 3 THEN N'سه شنبه' WHEN 4 THEN N'چهارشنبه'
            WHEN 5 THEN N'پنجشنبه' WHEN 6 THEN N'جمعه' ELSE N'شنبه' END AS DayName,
        w.InTime, w.OutTime, ISNULL(w.Duration, 0) AS Duration,
        CASE WHEN p.StartTime IS NOT NULL AND w.InTime > p.StartTime THEN DATEDIFF(MINUTE, p.StartTime, w.InTime) ELSE 0 END AS DelayTime,
        CASE WHEN ISNULL(p.Planned, 0) > ISNULL(w.Duration, 0) THEN p.Planned - ISNULL(w.Duration, 0) ELSE 0 END AS LowTime,
        CASE WHEN ISNULL(w.Duration, 0) > ISNULL(p.Planned, 0) THEN ISNULL(w.Duration, 0) - ISNULL(p.Planned, 0) ELSE 0 END AS ExtraTime,
        ISNULL(w.Comment, N'') AS Comment
    FROM Days d LEFT JOIN Worked w ON w.Date = d.Date LEFT JOIN Plan p ON p.Date = d.Date
    ORDER BY d.Date;
END
GO
