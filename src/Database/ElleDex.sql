-- ElleDex database schema (plain T-SQL).
-- Creates the tables, views and procedures that the ElleDex program reads and writes, with the
-- column names, order and types its code uses. Run it inside a new, empty database (it holds no
-- CREATE DATABASE or USE). Statements are separated by GO lines.
-- It holds no licence row and no user row.
-- The views Segmentation and MR_Segmentation are not created here: the Configuration's
-- Segmentation mapping steps create them over the mapped source tables (Configuration.SegmentationMapping.cs).

CREATE TABLE Licence (
    SCSKey varchar(100) NULL,
    Field1 varchar(500) NULL,
    Field2 varchar(500) NULL,
    Field3 varchar(500) NULL,
    Field4 varchar(500) NULL,
    Field5 varchar(500) NULL,
    Field6 varchar(500) NULL,
    Field7 varchar(500) NULL,
    Field8 varchar(500) NULL,
    Field9 varchar(500) NULL
)
GO

-- Column order fixed by the positional INSERT in Configuration.ColumnGridsAndUsers.cs:502.
CREATE TABLE User_Privileges (
    UserName varchar(100) NOT NULL,
    Field1 varchar(500) NULL,
    IsAdmin bit NOT NULL,
    Zero_Counts bit NOT NULL,
    Import bit NOT NULL,
    UserType varchar(10) NOT NULL
)
GO

CREATE TABLE AccessRights (
    UserName varchar(100) NULL,
    Code varchar(2000) NULL,
    Databases varchar(100) NULL,
    Tables varchar(100) NULL,
    Columns varchar(100) NULL
)
GO

CREATE TABLE Import_Config (
    ImpServer varchar(100) NULL,
    ImpDbase varchar(100) NULL,
    ImpTable varchar(100) NULL,
    ImpCol varchar(100) NULL
)
GO

-- Column order fixed by INSERT ... SELECT * FROM #Attach_Config (Configuration.ColumnGridsAndUsers.cs:54,134).
CREATE TABLE Attach_Config (
    DbTbl_Alias varchar(50) NULL,
    Col_Name varchar(50) NULL,
    Col_Alias varchar(50) NULL,
    Data_Type varchar(50) NULL,
    Servers varchar(50) NULL,
    Databases varchar(50) NULL,
    Db_Alias varchar(50) NULL,
    Tables varchar(50) NULL,
    Columns varchar(50) NULL
)
GO

-- Column order fixed by INSERT ... SELECT * FROM #DrillDown_Config (Configuration.ColumnGridsAndUsers.cs:208,276).
CREATE TABLE DrillDown_Config (
    FlatTable_Name varchar(50) NOT NULL,
    FlatTable_Column varchar(50) NOT NULL,
    Control_Type varchar(50) NULL,
    Control_Label varchar(50) NULL,
    Control_Width varchar(50) NULL,
    URN_Column varchar(50) NULL,
    FlatTable_Database varchar(50) NULL,
    FTable_Alias varchar(50) NULL,
    Col_DataType varchar(50) NULL,
    Servers varchar(50) NULL
)
GO

CREATE TABLE Tbl_Mapping (
    SourceTableName varchar(100) NULL,
    TargetTableName varchar(100) NULL,
    SourceColumnName varchar(100) NULL,
    TargetColumnName varchar(100) NULL,
    SourceServer varchar(100) NULL,
    TargetServer varchar(100) NULL,
    SourceDatabasename varchar(100) NULL,
    SourceUserName varchar(100) NULL,
    SourcePassword varchar(500) NULL,
    SourceAuthMode varchar(50) NULL,
    TargetDatabasename varchar(100) NULL,
    TargetUserName varchar(100) NULL,
    TargetPassword varchar(500) NULL,
    TargetAuthMode varchar(50) NULL
)
GO

CREATE TABLE Segment_Config (
    Category varchar(50) NULL,
    Code varchar(50) NULL,
    Description varchar(255) NULL,
    ParentID varchar(20) NULL,
    ValueType varchar(20) NULL,
    [count] int NULL
)
GO

CREATE TABLE SegmentationMaster (
    Category varchar(50) NULL,
    SegmentCode varchar(50) NOT NULL,
    SegmentDescription varchar(255) NULL
)
GO

CREATE TABLE Tbl_CodeCriteria (
    Category varchar(50) NULL,
    Code varchar(50) NULL,
    Criteria varchar(max) NULL,
    URN_Count int NULL,
    Criteria_Selection varchar(255) NULL,
    Criteria_Type varchar(50) NULL,
    LSCode varchar(50) NULL
)
GO

CREATE TABLE Tbl_Selections (
    Code varchar(50) NULL,
    SelectionType varchar(20) NULL,
    SelectionValues varchar(max) NULL,
    Criteria varchar(max) NULL,
    URN_Count varchar(50) NULL,
    Grid_Type varchar(10) NULL
)
GO

CREATE TABLE Tbl_LTJ (
    Code varchar(50) NULL,
    SelectionType varchar(20) NULL,
    SelectionValues varchar(max) NULL,
    Criteria varchar(max) NULL,
    URN_Count varchar(50) NULL,
    Grid_Type varchar(10) NULL,
    Description varchar(255) NULL
)
GO

CREATE TABLE SavedExtractions (
    TRID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TITLE varchar(255) NOT NULL,
    DATE_TIME datetime NULL,
    INCL varchar(max) NULL,
    EXCL varchar(max) NULL,
    LST_COLS varchar(max) NULL,
    SELECTED_URNS varchar(50) NULL,
    CurrentUser varchar(100) NULL,
    [Status] varchar(10) NULL,
    StartDate datetime NULL,
    EndDate datetime NULL
)
GO

-- Column order fixed by INSERT ... SELECT TRID, A.* FROM [#UnsavedQueries] A (frm_CreateNew.SummaryAndSave.cs:590,
-- #UnsavedQueries at frm_Navigation.cs:326).
CREATE TABLE SavedExtraction_Queries (
    TRID int NOT NULL,
    Batch int NOT NULL,
    Section char(3) NOT NULL,
    Series varchar(3) NULL,
    LineNumber int NOT NULL,
    Code varchar(50) NOT NULL,
    SQL_Script varchar(max) NULL
)
GO

-- Only the bookkeeping columns: the Import & Compare step (Configuration.GridConfig.cs:240-272) drops this
-- table and recreates it with the base table's columns followed by these three.
CREATE TABLE Import_AllRecords (
    Import_Id varchar(20) NOT NULL,
    INCEXC char(3) NOT NULL,
    SavedAsRef int NULL
)
GO

CREATE TABLE tbl_DataRefresh (
    SourceServer varchar(100) NULL,
    SourceDB varchar(100) NULL
)
GO

CREATE TABLE Tbl_Task (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TRID int NULL,
    ParentTaskID int NULL,
    TaskName varchar(255) NOT NULL,
    Description varchar(max) NULL,
    Effort varchar(50) NULL,
    Dependencies varchar(255) NULL,
    StartDate datetime NULL,
    EndDate datetime NULL,
    Duration varchar(50) NULL,
    Completion varchar(50) NULL,
    Priority varchar(50) NULL,
    DeadLine datetime NULL,
    Notes varchar(max) NULL
)
GO

CREATE TABLE Tbl_Resources (
    ActivityID int NOT NULL,
    ResourceName varchar(100) NULL,
    Units varchar(50) NULL
)
GO

CREATE TABLE Tbl_LscActivity (
    LSCode varchar(50) NULL,
    Activity varchar(255) NULL
)
GO

-- Load_Tables: run before every selection (frm_Navigation.cs:337). Reloads Segment_Config's codes
-- and record counts from the Segmentation and MR_Segmentation views. Codes saved by the Segment
-- Flow form (kept in SegmentationMaster) keep their Segment_Config rows; only their counts are
-- refreshed.
CREATE PROCEDURE Load_Tables
AS
BEGIN
    DELETE FROM Segment_Config
    WHERE Code NOT IN (SELECT SegmentCode FROM SegmentationMaster)

    INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count])
    SELECT S.Category, S.Code, S.Description, S.ParentID, S.ValueType, COUNT(DISTINCT M.AR_URN)
    FROM Segmentation S
    LEFT OUTER JOIN MR_Segmentation M ON M.Code = S.Code
    WHERE S.Code NOT IN (SELECT SegmentCode FROM SegmentationMaster)
    GROUP BY S.Category, S.Code, S.Description, S.ParentID, S.ValueType
    ORDER BY S.Category, S.Code

    UPDATE Segment_Config
    SET [count] = (SELECT COUNT(DISTINCT M.AR_URN) FROM MR_Segmentation M WHERE M.Code = Segment_Config.Code)
    WHERE Code IN (SELECT SegmentCode FROM SegmentationMaster)
END
GO

-- sp_VerifyInstallation: one row, 'TRUE' when the installation is complete (Configuration.InstallAndSampleData.cs:127).
-- Complete means the checks of DatabaseLayer.CheckIncompleteConfig (DatabaseLayer.cs:34) all pass.
CREATE PROCEDURE sp_VerifyInstallation
AS
BEGIN
    IF (SELECT COUNT(*) FROM Licence) > 0
       AND (SELECT COUNT(*) FROM User_Privileges) > 0
       AND (SELECT COUNT(*) FROM Import_Config) > 0
       AND (SELECT COUNT(*) FROM Attach_Config) > 0
       AND (SELECT COUNT(*) FROM DrillDown_Config) > 0
       AND (SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'Comms') >= 10
       AND (SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'CommType') >= 2
       AND (SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'Campaigns') >= 2
       AND (SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'Segmentation') >= 4
       AND (SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'MR_Segmentation') >= 3
       AND (SELECT COUNT(*) FROM sysobjects WHERE name = 'Segmentation') > 0
       AND (SELECT COUNT(*) FROM sysobjects WHERE name = 'MR_Segmentation') > 0
        SELECT 'TRUE' AS Installed
    ELSE
        SELECT 'FALSE' AS Installed
END
GO
