-- ElleDex trial database (ElleDex_Trial): the trial configuration, plain T-SQL.
-- Run inside a new, empty database named ElleDex_Trial AFTER src/Database/ElleDex.sql (the ElleDex
-- schema) has been run in it, and after ElleDex_SampleData.sql has created the ElleDex_SampleData
-- database that this configuration points at.
-- It holds no licence row and no user row: the Sample Data step (Configuration.InstallAndSampleData.cs:306-400)
-- copies those in from the main database, then points the server names at the current server and
-- stores the encrypted passwords, so server names ship as '(local)' and passwords ship empty.

-- The Segmentation and MR_Segmentation views, as the Configuration's mapping steps would build
-- them over the mapped source tables (Configuration.SegmentationMapping.cs:340,413). MR_Segmentation has no
-- DISTINCT, so that it stays a plain single-table view.
CREATE VIEW Segmentation AS
SELECT DISTINCT '9999' AS ParentID, Category, Code, Description, ISNULL(ValueType, 'bit') AS ValueType
FROM ElleDex_SampleData.dbo.SegmentCodes
GO

CREATE VIEW MR_Segmentation AS
SELECT AR_URN, Code, Data
FROM ElleDex_SampleData.dbo.CustomerSegments
GO

-- Import_AllRecords holds the base table's columns followed by the three bookkeeping columns
-- (as Configuration.GridConfig.cs:268-272 builds it).
DROP TABLE Import_AllRecords
GO

CREATE TABLE Import_AllRecords (
    URN int NULL,
    Title varchar(10) NULL,
    FirstName varchar(50) NULL,
    LastName varchar(50) NULL,
    Address1 varchar(100) NULL,
    Town varchar(50) NULL,
    Postcode varchar(10) NULL,
    Email varchar(100) NULL,
    Import_Id varchar(20) NOT NULL,
    INCEXC char(3) NOT NULL,
    SavedAsRef int NULL
)
GO

INSERT INTO Import_Config (ImpServer, ImpDbase, ImpTable, ImpCol) VALUES ('(local)', 'ElleDex_SampleData', 'dbo.Customers', 'URN')
GO

INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('Customers', 'URN', 'URN', 'int', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.Customers', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('Customers', 'Title', 'Title', 'varchar', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.Customers', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('Customers', 'FirstName', 'FirstName', 'varchar', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.Customers', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('Customers', 'LastName', 'LastName', 'varchar', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.Customers', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('Customers', 'Address1', 'Address1', 'varchar', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.Customers', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('Customers', 'Town', 'Town', 'varchar', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.Customers', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('Customers', 'Postcode', 'Postcode', 'varchar', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.Customers', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('Customers', 'Email', 'Email', 'varchar', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.Customers', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('CustomerProfile', 'URN', 'URN', 'int', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('CustomerProfile', 'Gender', 'Gender', 'char', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('CustomerProfile', 'AgeBand', 'AgeBand', 'varchar', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('CustomerProfile', 'LoyaltyTier', 'LoyaltyTier', 'varchar', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('CustomerProfile', 'MemberSince', 'MemberSince', 'datetime', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('CustomerProfile', 'OptInEmail', 'OptInEmail', 'bit', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('CustomerProfile', 'TotalOrders', 'TotalOrders', 'int', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'URN')
INSERT INTO Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) VALUES ('CustomerProfile', 'TotalSpend', 'TotalSpend', 'money', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'URN')
GO

INSERT INTO DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, Control_Width, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) VALUES ('dbo.CustomerProfile', 'URN', 'Textbox', 'URN', NULL, 'URN', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'int', '(local)')
INSERT INTO DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, Control_Width, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) VALUES ('dbo.CustomerProfile', 'Gender', 'Textbox', 'Gender', NULL, 'URN', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'char', '(local)')
INSERT INTO DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, Control_Width, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) VALUES ('dbo.CustomerProfile', 'AgeBand', 'Combo', 'AgeBand', NULL, 'URN', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'varchar', '(local)')
INSERT INTO DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, Control_Width, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) VALUES ('dbo.CustomerProfile', 'LoyaltyTier', 'Combo', 'LoyaltyTier', NULL, 'URN', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'varchar', '(local)')
INSERT INTO DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, Control_Width, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) VALUES ('dbo.CustomerProfile', 'MemberSince', 'Textbox', 'MemberSince', NULL, 'URN', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'datetime', '(local)')
INSERT INTO DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, Control_Width, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) VALUES ('dbo.CustomerProfile', 'OptInEmail', 'Textbox', 'OptInEmail', NULL, 'URN', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'bit', '(local)')
INSERT INTO DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, Control_Width, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) VALUES ('dbo.CustomerProfile', 'TotalOrders', 'Textbox', 'TotalOrders', NULL, 'URN', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'int', '(local)')
INSERT INTO DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, Control_Width, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) VALUES ('dbo.CustomerProfile', 'TotalSpend', 'Textbox', 'TotalSpend', NULL, 'URN', 'ElleDex_SampleData', 'dbo.CustomerProfile', 'money', '(local)')
GO

INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.Comms', 'Comms', 'URN', 'URN', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.Comms', 'Comms', 'CommDate', 'CommDate', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.Comms', 'Comms', 'CommType', 'CommType', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.Comms', 'Comms', 'Code', 'Code', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.Comms', 'Comms', 'CSC', 'CSC', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.Comms', 'Comms', 'SourceID', 'SourceID', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.Comms', 'Comms', 'CampaignID', 'CampaignID', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.Comms', 'Comms', 'TemplateRef', 'TemplateRef', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.Comms', 'Comms', 'TemplateLocation', 'TemplateLocation', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.Comms', 'Comms', 'CommNotes', 'CommNotes', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.CommType', 'CommType', 'CTid', 'CTid', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.CommType', 'CommType', 'CommType', 'CommType', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.Campaigns', 'Campaigns', 'CampaignID', 'CampaignID', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.Campaigns', 'Campaigns', 'Campaign', 'Campaign', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.SegmentCodes', 'Segmentation', 'Category', 'Category', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.SegmentCodes', 'Segmentation', 'Code', 'Code', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.SegmentCodes', 'Segmentation', 'Description', 'Description', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.SegmentCodes', 'Segmentation', 'ValueType', 'ValueType', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.CustomerSegments', 'MR_Segmentation', 'AR_URN', 'AR_URN', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.CustomerSegments', 'MR_Segmentation', 'Code', 'Code', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
INSERT INTO Tbl_Mapping (SourceTableName, TargetTableName, SourceColumnName, TargetColumnName, SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) VALUES ('dbo.CustomerSegments', 'MR_Segmentation', 'Data', 'Data', '(local)', '(local)', 'ElleDex_SampleData', '', '', 'SQL SERVER', 'ElleDex_Trial', '', '', 'SQL SERVER')
GO

-- Segment_Config as Load_Tables builds it from the two views (codes sorted by Category, Code).
INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count]) VALUES ('ACTIVITY', 'LPD', 'Last purchase date', '9999', 'datetime', 30)
INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count]) VALUES ('ACTIVITY', 'PUR', 'Number of purchases', '9999', 'int', 30)
INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count]) VALUES ('ACTIVITY', 'SPD', 'Total spend', '9999', 'money', 30)
INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count]) VALUES ('CONTACT', 'PREF', 'Preferred contact method', '9999', 'varchar', 30)
INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count]) VALUES ('INTERESTS', 'BOOK', 'Reads books', '9999', 'bit', 6)
INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count]) VALUES ('INTERESTS', 'GARD', 'Gardening', '9999', 'bit', 10)
INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count]) VALUES ('INTERESTS', 'MUSC', 'Music', '9999', 'bit', 10)
INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count]) VALUES ('INTERESTS', 'TRAV', 'Travel', '9999', 'bit', 8)
INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count]) VALUES ('PROFILE', 'AGE', 'Age', '9999', 'int', 30)
INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count]) VALUES ('PROFILE', 'INC', 'Household income', '9999', 'money', 25)
INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count]) VALUES ('REGION', 'MID', 'Midlands', '9999', 'bit', 10)
INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count]) VALUES ('REGION', 'NTH', 'North', '9999', 'bit', 9)
INSERT INTO Segment_Config (Category, Code, Description, ParentID, ValueType, [count]) VALUES ('REGION', 'STH', 'South', '9999', 'bit', 11)
GO

INSERT INTO tbl_DataRefresh (SourceServer, SourceDB) VALUES ('(local)', 'ElleDex_SampleData')
GO
