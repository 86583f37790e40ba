-- ElleDex sample source database (ElleDex_SampleData), plain T-SQL.
-- The marketing records the ElleDex trial configuration (ElleDex_Trial.sql) points at: a base table
-- of URNs (dbo.Customers), a segmentation code list (dbo.SegmentCodes, bit and non-bit codes), a
-- per-record code/value source (dbo.CustomerSegments), a flat table for drilldown
-- (dbo.CustomerProfile), and the Comms, CommType and Campaigns tables.
-- Run inside a new, empty database named ElleDex_SampleData. Statements are separated by GO lines.
-- The data is fixed (no random values).

CREATE TABLE Customers (
    URN int NOT NULL PRIMARY KEY,
    Title varchar(10) NULL,
    FirstName varchar(50) NULL,
    LastName varchar(50) NULL,
    Address1 varchar(100) NULL,
    Town varchar(50) NULL,
    Postcode varchar(10) NULL,
    Email varchar(100) NULL
)
GO

-- Segmentation source: one row per code. ValueType NULL means a bit (yes/no) code; the
-- Segmentation view shows it as 'bit'.
CREATE TABLE SegmentCodes (
    Category varchar(50) NOT NULL,
    Code varchar(20) NOT NULL PRIMARY KEY,
    Description varchar(100) NULL,
    ValueType varchar(20) NULL
)
GO

-- Per-record codes: a bit code has no Data; a value code holds its value as text in Data
-- (dates as yyyy-mm-dd).
CREATE TABLE CustomerSegments (
    AR_URN int NOT NULL,
    Code varchar(20) NOT NULL,
    Data varchar(50) NULL
)
GO

-- Flat table for drilldown.
CREATE TABLE CustomerProfile (
    URN int NOT NULL PRIMARY KEY,
    Gender char(1) NULL,
    AgeBand varchar(10) NULL,
    LoyaltyTier varchar(10) NULL,
    MemberSince datetime NULL,
    OptInEmail bit NULL,
    TotalOrders int NULL,
    TotalSpend money NULL
)
GO

CREATE TABLE CommType (
    CTid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CommType varchar(50) NOT NULL
)
GO

CREATE TABLE Campaigns (
    CampaignID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Campaign varchar(100) NOT NULL
)
GO

CREATE TABLE Comms (
    URN int NOT NULL,
    CommDate datetime NULL,
    CommType int NULL,
    Code varchar(50) NULL,
    CSC varchar(250) NULL,
    SourceID int NULL,
    CampaignID int NULL,
    TemplateRef varchar(100) NULL,
    TemplateLocation varchar(255) NULL,
    CommNotes varchar(255) NULL
)
GO

INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1001, 'Mr', 'James', 'Davies', '14 Church Road', 'Exeter', 'EX1 2AB', 'james.davies@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1002, 'Ms', 'Mary', 'Roberts', '27 Station Road', 'Nottingham', 'NG1 3AB', 'mary.roberts@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1003, 'Mr', 'John', 'Khan', '40 Park Avenue', 'Brighton', 'BN1 4AB', 'john.khan@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1004, 'Mrs', 'Patricia', 'Davis', '53 Mill Lane', 'Leicester', 'LE1 5AB', 'patricia.davis@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1005, 'Mr', 'Robert', 'Wilson', '66 Victoria Road', 'Newcastle', 'NE1 6AB', 'robert.wilson@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1006, 'Ms', 'Jennifer', 'Walker', '79 High Street', 'Derby', 'DE1 7AB', 'jennifer.walker@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1007, 'Mr', 'Michael', 'Clarke', '92 Church Road', 'York', 'YO1 8AB', 'michael.clarke@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1008, 'Mrs', 'Linda', 'Mitchell', '105 Station Road', 'Southampton', 'SO14 9AB', 'linda.mitchell@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1009, 'Mr', 'William', 'Brown', '118 Park Avenue', 'Leeds', 'LS1 1AB', 'william.brown@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1010, 'Ms', 'Elizabeth', 'Thompson', '11 Mill Lane', 'Exeter', 'EX1 2AB', 'elizabeth.thompson@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1011, 'Mr', 'David', 'Wood', '24 Victoria Road', 'Nottingham', 'NG1 3AB', 'david.wood@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1012, 'Mrs', 'Barbara', 'Phillips', '37 High Street', 'Brighton', 'BN1 4AB', 'barbara.phillips@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1013, 'Mr', 'Richard', 'Jones', '50 Church Road', 'Leicester', 'LE1 5AB', 'richard.jones@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1014, 'Ms', 'Susan', 'Robinson', '63 Station Road', 'Newcastle', 'NE1 6AB', 'susan.robinson@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1015, 'Mr', 'Joseph', 'Green', '76 Park Avenue', 'Derby', 'DE1 7AB', 'joseph.green@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1016, 'Mrs', 'Jessica', 'Lewis', '89 Mill Lane', 'York', 'YO1 8AB', 'jessica.lewis@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1017, 'Mr', 'Thomas', 'Rodriguez', '102 Victoria Road', 'Southampton', 'SO14 9AB', 'thomas.rodriguez@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1018, 'Ms', 'Sarah', 'Johnson', '115 High Street', 'Leeds', 'LS1 1AB', 'sarah.johnson@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1019, 'Mr', 'Charles', 'White', '8 Church Road', 'Exeter', 'EX1 2AB', 'charles.white@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1020, 'Mrs', 'Karen', 'Patel', '21 Station Road', 'Nottingham', 'NG1 3AB', 'karen.patel@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1021, 'Mr', 'Daniel', 'Rose', '34 Park Avenue', 'Brighton', 'BN1 4AB', 'daniel.rose@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1022, 'Ms', 'Nancy', 'Williams', '47 Mill Lane', 'Leicester', 'LE1 5AB', 'nancy.williams@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1023, 'Mr', 'Matthew', 'Evans', '60 Victoria Road', 'Newcastle', 'NE1 6AB', 'matthew.evans@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1024, 'Mrs', 'Lisa', 'Jackson', '73 High Street', 'Derby', 'DE1 7AB', 'lisa.jackson@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1025, 'Mr', 'Anthony', 'Mason', '86 Church Road', 'York', 'YO1 8AB', 'anthony.mason@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1026, 'Ms', 'Betty', 'Taylor', '99 Station Road', 'Southampton', 'SO14 9AB', 'betty.taylor@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1027, 'Mr', 'Mark', 'Wright', '112 Park Avenue', 'Leeds', 'LS1 1AB', 'mark.wright@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1028, 'Mrs', 'Margaret', 'Hall', '5 Mill Lane', 'Exeter', 'EX1 2AB', 'margaret.hall@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1029, 'Mr', 'Paul', 'James', '18 Victoria Road', 'Nottingham', 'NG1 3AB', 'paul.james@example.com')
INSERT INTO Customers (URN, Title, FirstName, LastName, Address1, Town, Postcode, Email) VALUES (1030, 'Ms', 'Sandra', 'Smith', '31 High Street', 'Brighton', 'BN1 4AB', 'sandra.smith@example.com')
GO

INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('INTERESTS', 'BOOK', 'Reads books', NULL)
INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('INTERESTS', 'GARD', 'Gardening', NULL)
INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('INTERESTS', 'MUSC', 'Music', NULL)
INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('INTERESTS', 'TRAV', 'Travel', NULL)
INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('REGION', 'MID', 'Midlands', NULL)
INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('REGION', 'NTH', 'North', NULL)
INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('REGION', 'STH', 'South', NULL)
INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('ACTIVITY', 'LPD', 'Last purchase date', 'datetime')
INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('ACTIVITY', 'PUR', 'Number of purchases', 'int')
INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('ACTIVITY', 'SPD', 'Total spend', 'money')
INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('CONTACT', 'PREF', 'Preferred contact method', 'varchar')
INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('PROFILE', 'AGE', 'Age', 'int')
INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('PROFILE', 'INC', 'Household income', 'money')
GO

INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1001, 'STH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1001, 'TRAV', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1001, 'MUSC', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1001, 'AGE', '26')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1001, 'INC', '16375.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1001, 'LPD', '2023-01-12')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1001, 'PUR', '4')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1001, 'SPD', '57.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1001, 'PREF', 'Post')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1001, 'PREF', 'Phone')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1002, 'MID', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1002, 'BOOK', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1002, 'AGE', '33')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1002, 'INC', '17750.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1002, 'LPD', '2023-01-23')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1002, 'PUR', '7')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1002, 'SPD', '94.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1002, 'PREF', 'Phone')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1003, 'STH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1003, 'GARD', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1003, 'AGE', '40')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1003, 'INC', '19125.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1003, 'LPD', '2023-02-03')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1003, 'PUR', '10')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1003, 'SPD', '131.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1003, 'PREF', 'Email')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1004, 'MID', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1004, 'AGE', '47')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1004, 'INC', '20500.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1004, 'LPD', '2023-02-14')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1004, 'PUR', '1')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1004, 'SPD', '168.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1004, 'PREF', 'Post')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1005, 'NTH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1005, 'TRAV', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1005, 'MUSC', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1005, 'AGE', '54')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1005, 'INC', '21875.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1005, 'LPD', '2023-02-25')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1005, 'PUR', '4')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1005, 'SPD', '205.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1005, 'PREF', 'Phone')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1006, 'MID', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1006, 'GARD', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1006, 'AGE', '61')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1006, 'LPD', '2023-03-08')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1006, 'PUR', '7')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1006, 'SPD', '242.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1006, 'PREF', 'Email')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1007, 'NTH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1007, 'BOOK', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1007, 'MUSC', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1007, 'AGE', '68')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1007, 'INC', '24625.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1007, 'LPD', '2023-03-19')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1007, 'PUR', '10')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1007, 'SPD', '279.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1007, 'PREF', 'Post')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1008, 'STH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1008, 'AGE', '75')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1008, 'INC', '26000.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1008, 'LPD', '2023-03-30')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1008, 'PUR', '1')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1008, 'SPD', '316.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1008, 'PREF', 'Phone')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1009, 'NTH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1009, 'GARD', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1009, 'TRAV', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1009, 'AGE', '25')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1009, 'INC', '27375.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1009, 'LPD', '2023-04-10')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1009, 'PUR', '4')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1009, 'SPD', '353.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1009, 'PREF', 'Email')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1010, 'STH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1010, 'AGE', '32')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1010, 'INC', '28750.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1010, 'LPD', '2023-04-21')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1010, 'PUR', '7')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1010, 'SPD', '390.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1010, 'PREF', 'Post')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1011, 'MID', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1011, 'MUSC', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1011, 'AGE', '39')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1011, 'INC', '30125.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1011, 'LPD', '2023-05-02')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1011, 'PUR', '10')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1011, 'SPD', '427.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1011, 'PREF', 'Phone')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1012, 'STH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1012, 'GARD', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1012, 'BOOK', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1012, 'AGE', '46')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1012, 'LPD', '2023-05-13')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1012, 'PUR', '1')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1012, 'SPD', '464.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1012, 'PREF', 'Email')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1013, 'MID', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1013, 'TRAV', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1013, 'MUSC', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1013, 'AGE', '53')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1013, 'INC', '32875.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1013, 'LPD', '2023-05-24')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1013, 'PUR', '4')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1013, 'SPD', '501.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1013, 'PREF', 'Post')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1014, 'NTH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1014, 'AGE', '60')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1014, 'INC', '34250.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1014, 'LPD', '2023-06-04')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1014, 'PUR', '7')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1014, 'SPD', '38.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1014, 'PREF', 'Phone')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1015, 'MID', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1015, 'GARD', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1015, 'AGE', '67')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1015, 'INC', '35625.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1015, 'LPD', '2023-06-15')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1015, 'PUR', '10')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1015, 'SPD', '75.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1015, 'PREF', 'Email')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1016, 'NTH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1016, 'AGE', '74')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1016, 'INC', '37000.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1016, 'LPD', '2023-06-26')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1016, 'PUR', '1')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1016, 'SPD', '112.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1016, 'PREF', 'Post')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1017, 'STH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1017, 'TRAV', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1017, 'BOOK', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1017, 'MUSC', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1017, 'AGE', '24')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1017, 'INC', '38375.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1017, 'LPD', '2023-07-07')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1017, 'PUR', '4')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1017, 'SPD', '149.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1017, 'PREF', 'Phone')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1018, 'NTH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1018, 'GARD', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1018, 'AGE', '31')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1018, 'LPD', '2023-07-18')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1018, 'PUR', '7')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1018, 'SPD', '186.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1018, 'PREF', 'Email')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1019, 'STH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1019, 'MUSC', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1019, 'AGE', '38')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1019, 'INC', '41125.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1019, 'LPD', '2023-07-29')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1019, 'PUR', '10')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1019, 'SPD', '223.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1019, 'PREF', 'Post')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1020, 'MID', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1020, 'AGE', '45')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1020, 'INC', '42500.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1020, 'LPD', '2023-08-09')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1020, 'PUR', '1')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1020, 'SPD', '260.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1020, 'PREF', 'Phone')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1021, 'STH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1021, 'GARD', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1021, 'TRAV', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1021, 'AGE', '52')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1021, 'INC', '43875.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1021, 'LPD', '2023-08-20')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1021, 'PUR', '4')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1021, 'SPD', '297.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1021, 'PREF', 'Email')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1022, 'MID', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1022, 'BOOK', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1022, 'AGE', '59')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1022, 'INC', '45250.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1022, 'LPD', '2023-08-31')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1022, 'PUR', '7')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1022, 'SPD', '334.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1022, 'PREF', 'Post')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1023, 'NTH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1023, 'MUSC', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1023, 'AGE', '66')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1023, 'INC', '46625.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1023, 'LPD', '2023-09-11')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1023, 'PUR', '10')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1023, 'SPD', '371.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1023, 'PREF', 'Phone')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1024, 'MID', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1024, 'GARD', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1024, 'AGE', '73')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1024, 'LPD', '2023-09-22')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1024, 'PUR', '1')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1024, 'SPD', '408.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1024, 'PREF', 'Email')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1025, 'NTH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1025, 'TRAV', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1025, 'MUSC', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1025, 'AGE', '23')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1025, 'INC', '49375.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1025, 'LPD', '2023-10-03')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1025, 'PUR', '4')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1025, 'SPD', '445.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1025, 'PREF', 'Post')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1026, 'STH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1026, 'AGE', '30')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1026, 'INC', '50750.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1026, 'LPD', '2023-10-14')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1026, 'PUR', '7')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1026, 'SPD', '482.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1026, 'PREF', 'Phone')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1027, 'NTH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1027, 'GARD', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1027, 'BOOK', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1027, 'AGE', '37')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1027, 'INC', '52125.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1027, 'LPD', '2023-10-25')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1027, 'PUR', '10')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1027, 'SPD', '519.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1027, 'PREF', 'Email')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1028, 'STH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1028, 'AGE', '44')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1028, 'INC', '53500.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1028, 'LPD', '2023-11-05')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1028, 'PUR', '1')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1028, 'SPD', '56.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1028, 'PREF', 'Post')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1029, 'MID', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1029, 'TRAV', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1029, 'MUSC', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1029, 'AGE', '51')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1029, 'INC', '54875.00')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1029, 'LPD', '2023-11-16')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1029, 'PUR', '4')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1029, 'SPD', '93.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1029, 'PREF', 'Phone')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1030, 'STH', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1030, 'GARD', NULL)
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1030, 'AGE', '58')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1030, 'LPD', '2023-11-27')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1030, 'PUR', '7')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1030, 'SPD', '130.50')
INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1030, 'PREF', 'Email')
GO

INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1001, 'M', '18-34', 'Silver', '2015-06-06', 1, 4, 57.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1002, 'F', '18-34', 'Gold', '2015-09-11', 1, 7, 94.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1003, 'M', '35-54', 'Bronze', '2015-12-17', 1, 10, 131.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1004, 'F', '35-54', 'Silver', '2016-03-23', 0, 1, 168.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1005, 'M', '35-54', 'Gold', '2016-06-28', 1, 4, 205.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1006, 'F', '55+', 'Bronze', '2016-10-03', 1, 7, 242.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1007, 'M', '55+', 'Silver', '2017-01-08', 1, 10, 279.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1008, 'F', '55+', 'Gold', '2017-04-15', 0, 1, 316.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1009, 'M', '18-34', 'Bronze', '2017-07-21', 1, 4, 353.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1010, 'F', '18-34', 'Silver', '2017-10-26', 1, 7, 390.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1011, 'M', '35-54', 'Gold', '2018-01-31', 1, 10, 427.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1012, 'F', '35-54', 'Bronze', '2018-05-08', 0, 1, 464.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1013, 'M', '35-54', 'Silver', '2018-08-13', 1, 4, 501.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1014, 'F', '55+', 'Gold', '2018-11-18', 1, 7, 38.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1015, 'M', '55+', 'Bronze', '2019-02-23', 1, 10, 75.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1016, 'F', '55+', 'Silver', '2019-05-31', 0, 1, 112.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1017, 'M', '18-34', 'Gold', '2019-09-05', 1, 4, 149.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1018, 'F', '18-34', 'Bronze', '2019-12-11', 1, 7, 186.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1019, 'M', '35-54', 'Silver', '2020-03-17', 1, 10, 223.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1020, 'F', '35-54', 'Gold', '2020-06-22', 0, 1, 260.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1021, 'M', '35-54', 'Bronze', '2020-09-27', 1, 4, 297.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1022, 'F', '55+', 'Silver', '2021-01-02', 1, 7, 334.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1023, 'M', '55+', 'Gold', '2021-04-09', 1, 10, 371.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1024, 'F', '55+', 'Bronze', '2021-07-15', 0, 1, 408.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1025, 'M', '18-34', 'Silver', '2021-10-20', 1, 4, 445.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1026, 'F', '18-34', 'Gold', '2022-01-25', 1, 7, 482.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1027, 'M', '35-54', 'Bronze', '2022-05-02', 1, 10, 519.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1028, 'F', '35-54', 'Silver', '2022-08-07', 0, 1, 56.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1029, 'M', '35-54', 'Gold', '2022-11-12', 1, 4, 93.50)
INSERT INTO CustomerProfile (URN, Gender, AgeBand, LoyaltyTier, MemberSince, OptInEmail, TotalOrders, TotalSpend) VALUES (1030, 'F', '55+', 'Bronze', '2015-03-11', 1, 7, 130.50)
GO

INSERT INTO CommType (CommType) VALUES ('Letter')
INSERT INTO CommType (CommType) VALUES ('Email')
INSERT INTO CommType (CommType) VALUES ('Telephone')
INSERT INTO CommType (CommType) VALUES ('SMS')
GO

INSERT INTO Campaigns (Campaign) VALUES ('Spring Newsletter 2023')
INSERT INTO Campaigns (Campaign) VALUES ('Summer Sale 2023')
INSERT INTO Campaigns (Campaign) VALUES ('Autumn Garden Offer 2023')
GO

INSERT INTO Comms (URN, CommDate, CommType, Code, CSC, SourceID, CampaignID, TemplateRef, TemplateLocation, CommNotes) VALUES (1001, '2023-03-14', 2, 'NTH', 'Spring newsletter', 0, 1, 'NL-0323', 'Templates\Newsletter.doc', 'Sent by email')
INSERT INTO Comms (URN, CommDate, CommType, Code, CSC, SourceID, CampaignID, TemplateRef, TemplateLocation, CommNotes) VALUES (1004, '2023-03-14', 1, 'STH', 'Spring newsletter', 0, 1, 'NL-0323', 'Templates\Newsletter.doc', 'Sent by post')
INSERT INTO Comms (URN, CommDate, CommType, Code, CSC, SourceID, CampaignID, TemplateRef, TemplateLocation, CommNotes) VALUES (1007, '2023-06-02', 2, 'TRAV', 'Summer sale', 0, 2, 'SS-0623', 'Templates\SummerSale.doc', 'Sent by email')
INSERT INTO Comms (URN, CommDate, CommType, Code, CSC, SourceID, CampaignID, TemplateRef, TemplateLocation, CommNotes) VALUES (1009, '2023-06-02', 4, 'MUSC', 'Summer sale', 0, 2, 'SS-0623', 'Templates\SummerSale.doc', 'Text message')
INSERT INTO Comms (URN, CommDate, CommType, Code, CSC, SourceID, CampaignID, TemplateRef, TemplateLocation, CommNotes) VALUES (1012, '2023-09-20', 1, 'GARD', 'Garden offer', 0, 3, 'GO-0923', 'Templates\GardenOffer.doc', 'Sent by post')
INSERT INTO Comms (URN, CommDate, CommType, Code, CSC, SourceID, CampaignID, TemplateRef, TemplateLocation, CommNotes) VALUES (1015, '2023-09-21', 3, 'GARD', 'Garden offer', 0, 3, 'GO-0923', 'Templates\GardenOffer.doc', 'Follow-up call')
GO
