-- VellaNo schema and seed data, for MariaDB. Loaded into an empty database by the start and test
-- scripts. Ids are plain; master keys are named <table>Id.

CREATE TABLE Setup (
  FormId SMALLINT NOT NULL PRIMARY KEY,
  BaseFormId SMALLINT NOT NULL,
  Title VARCHAR(100) NOT NULL,
  FormName VARCHAR(100) NOT NULL DEFAULT '',
  MasterTable VARCHAR(100) NOT NULL DEFAULT '',
  ProjectName VARCHAR(50) NOT NULL,
  MaterialMovement CHAR(1) NULL
);

CREATE TABLE UserMaster (
  UserMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserName VARCHAR(50) NOT NULL UNIQUE,
  FullName VARCHAR(100) NOT NULL DEFAULT '',
  UserType VARCHAR(20) NOT NULL DEFAULT 'User',
  ConsiderRestrictionDataAsAllowed TINYINT(1) NOT NULL DEFAULT 0,
  ConsiderRestrictionUnSelectedDataAsRestricted TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE UserWiseControlRights (
  UserMasterId INT NOT NULL,
  FormId SMALLINT NOT NULL,
  AllowView TINYINT(1) NOT NULL DEFAULT 1,
  AllowAdd TINYINT(1) NOT NULL DEFAULT 1,
  AllowEdit TINYINT(1) NOT NULL DEFAULT 1,
  AllowAmend TINYINT(1) NOT NULL DEFAULT 1,
  AllowDelete TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (UserMasterId, FormId)
);

CREATE TABLE FormwiseGridCriteria (
  FormwiseGridCriteriaId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserMasterId INT NOT NULL,
  FormId SMALLINT NOT NULL,
  FormName VARCHAR(100) NOT NULL,
  Criteria TEXT NOT NULL
);

CREATE TABLE GridColumnDisplayOrder (
  FormId SMALLINT NOT NULL,
  GridName VARCHAR(100) NOT NULL,
  ColumnName VARCHAR(100) NOT NULL,
  DisplayIndex SMALLINT NOT NULL,
  GridWidth SMALLINT NOT NULL
);

CREATE TABLE RestrictionMaster (
  RestrictionMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  MasterId INT NOT NULL,
  FormId SMALLINT NOT NULL,
  RestrictedObjectId INT NOT NULL,
  RestrictFormId SMALLINT NOT NULL
);

-- A row per opened piece of work; LockTableName and LockRecordId name the record it holds.
CREATE TABLE LoginDetailsTransaction (
  LoginDetailsTransactionId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserMasterId INT NOT NULL,
  FormId SMALLINT NOT NULL,
  FormAction TINYINT UNSIGNED NOT NULL,
  ActionTime DATETIME NOT NULL,
  LockTableName VARCHAR(100) NULL,
  LockRecordId DECIMAL(18,0) NULL
);

CREATE TABLE CategoryMaster (
  CategoryMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  CategoryName VARCHAR(100) NOT NULL DEFAULT '',
  CategoryType VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE CategoryAuthorizationDetails (
  CategoryMasterId INT NOT NULL,
  UserMasterId INT NOT NULL,
  PRIMARY KEY (CategoryMasterId, UserMasterId)
);

CREATE TABLE AccountGroupMaster (
  AccountGroupMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  Description VARCHAR(100) NOT NULL DEFAULT '',
  ParentAccountGroupMasterId INT NULL,
  Nature CHAR(2) NOT NULL DEFAULT 'AA'
);

CREATE TABLE AccountMaster (
  AccountMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  AccountName VARCHAR(100) NOT NULL DEFAULT '',
  AccountGroupMasterId INT NOT NULL DEFAULT 1,
  SourceFormId SMALLINT NOT NULL DEFAULT 1,
  GSTNo VARCHAR(20) NULL,
  CategoryMasterId INT NULL,
  AuthorizationRequired TINYINT UNSIGNED NOT NULL DEFAULT 0
);

CREATE TABLE BookMaster (
  BookMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  BookName VARCHAR(100) NOT NULL DEFAULT '',
  BookType VARCHAR(20) NOT NULL DEFAULT ''
);

CREATE TABLE AssetMaster (
  AssetMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  AssetName VARCHAR(100) NOT NULL DEFAULT '',
  Location VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE ItemGroupMaster (
  ItemGroupMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  Description VARCHAR(100) NOT NULL DEFAULT '',
  ParentItemGroupMasterId INT NULL,
  Layer1ItemGroupMasterId INT NULL,
  Layer2ItemGroupMasterId INT NULL,
  Layer3ItemGroupMasterId INT NULL
);

CREATE TABLE UnitMaster (
  UnitMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  UnitName VARCHAR(50) NOT NULL DEFAULT '',
  UnitType VARCHAR(20) NOT NULL DEFAULT ''
);

CREATE TABLE ItemMaster (
  ItemMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  ItemName VARCHAR(100) NOT NULL DEFAULT '',
  ItemGroupMasterId INT NOT NULL DEFAULT 1,
  UnitMasterId INT NOT NULL DEFAULT 1,
  AlternateUnitMasterId INT NULL,
  CategoryMasterId INT NULL,
  AuthorizationRequired TINYINT UNSIGNED NOT NULL DEFAULT 0
);

CREATE TABLE ConsumptionMaster (
  ConsumptionMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  Description VARCHAR(100) NOT NULL DEFAULT '',
  ParentItemMasterId INT NOT NULL,
  AmendNo SMALLINT NOT NULL DEFAULT 0
);

CREATE TABLE ConsumptionDetails (
  ConsumptionDetailsId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ConsumptionMasterId INT NOT NULL,
  ConsumptionMasterAmendNo SMALLINT NOT NULL,
  ParentCode VARCHAR(20) NOT NULL,
  ChildCode VARCHAR(20) NOT NULL,
  ItemMasterId INT NOT NULL,
  Quantity DECIMAL(12,3) NOT NULL DEFAULT 1
);

CREATE TABLE EquipmentMaster (
  EquipmentMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  EquipmentName VARCHAR(100) NOT NULL DEFAULT '',
  EquipmentType VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE TaxMaster (
  TaxMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  TaxName VARCHAR(100) NOT NULL DEFAULT '',
  TaxType VARCHAR(20) NOT NULL DEFAULT ''
);

CREATE TABLE GodownMaster (
  GodownMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  GodownName VARCHAR(100) NOT NULL DEFAULT '',
  Type CHAR(1) NOT NULL DEFAULT 'G',
  Location VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE TransporterMaster (
  TransporterMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  TransporterName VARCHAR(100) NOT NULL DEFAULT '',
  City VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE DepartmentMaster (
  DepartmentMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  DepartmentName VARCHAR(100) NOT NULL DEFAULT '',
  Section VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE CostGroupMaster (
  CostGroupMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  CostGroupName VARCHAR(100) NOT NULL DEFAULT '',
  ParentCostGroupMasterId INT NULL
);

CREATE TABLE CityMaster (
  CityMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  CityName VARCHAR(100) NOT NULL DEFAULT '',
  State VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE DivisionMaster (
  DivisionMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  DivisionName VARCHAR(100) NOT NULL DEFAULT '',
  Region VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE CompanyMaster (
  CompanyMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  CompanyName VARCHAR(100) NOT NULL DEFAULT '',
  CityMasterId INT NOT NULL DEFAULT 1
);

CREATE TABLE ProcessMaster (
  ProcessMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  ProcessName VARCHAR(100) NOT NULL DEFAULT '',
  ProcessType VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE PaymentTermMaster (
  PaymentTermMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  Description VARCHAR(100) NOT NULL DEFAULT '',
  TermType VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE AssuredQualityLevelMaster (
  AssuredQualityLevelMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  Description VARCHAR(100) NOT NULL DEFAULT '',
  Standard VARCHAR(50) NOT NULL DEFAULT ''
);

-- Reference masters: one table each, named after the setup's FormId.
CREATE TABLE ReferenceMaster_501 (
  ReferenceMaster_501Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  Description VARCHAR(100) NOT NULL DEFAULT '',
  Remark VARCHAR(100) NOT NULL DEFAULT ''
);

CREATE TABLE ReferenceMaster_7 (
  ReferenceMaster_7Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL DEFAULT '',
  Description VARCHAR(100) NOT NULL DEFAULT '',
  Remark VARCHAR(100) NOT NULL DEFAULT ''
);

-- Opening balances of annual maintenance contracts; YearId 0 is the opening year.
CREATE TABLE AMC (
  AMCId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  PartyAccountMasterId INT NOT NULL,
  YearId INT NOT NULL,
  Amount DECIMAL(14,2) NOT NULL DEFAULT 0
);

-- Documents that refer to masters.
CREATE TABLE PurchaseInvoice (
  PurchaseInvoiceId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL,
  AccountMasterId INT NOT NULL
);

CREATE TABLE WorkOrder (
  WorkOrderId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20) NOT NULL,
  ConsumptionMasterId INT NOT NULL,
  ConsumptionMasterAmendNo SMALLINT NOT NULL
);

INSERT INTO Setup (FormId, BaseFormId, Title, FormName, MasterTable, ProjectName, MaterialMovement) VALUES
(1, 1, 'General Account', 'winfAccountMaster', 'AccountMasterUDF', 'Masters', NULL),
(2, 2, 'Supplier (Creditor)', 'winfAccountMaster', 'AccountMasterUDF', 'Masters', NULL),
(3, 3, 'Customer (Debtor)', 'winfAccountMaster', 'AccountMasterUDF', 'Masters', NULL),
(4, 4, 'Employee Account', 'winfAccountMaster', 'AccountMasterUDF', 'Masters', NULL),
(5, 5, 'Competitor', 'winfAccountMaster', 'AccountMasterUDF', 'Masters', NULL),
(6, 6, 'Prospect', 'winfAccountMaster', 'AccountMasterUDF', 'Masters', NULL),
(7, 100, 'Party Account', 'winfMaster', 'ReferenceMaster_7UDF', 'Masters', NULL),
(8, 8, 'Party Group', 'winfMaster', 'AccountMasterUDF', 'Masters', NULL),
(10, 10, 'Day Book', 'winfMaster', 'BookMasterUDF', 'Masters', NULL),
(11, 11, 'Account Group', 'winfMaster', 'AccountGroupMasterUDF', 'Masters', NULL),
(12, 12, 'Fixed Asset', 'winfMaster', 'AssetMasterUDF', 'Masters', NULL),
(13, 13, 'Item', 'winfMaster', 'ItemMasterUDF', 'Masters', NULL),
(14, 14, 'Item Group', 'winfMaster', 'ItemGroupMasterUDF', 'Masters', NULL),
(15, 15, 'Consumption', 'winfMaster', 'ConsumptionMasterUDF', 'Masters', NULL),
(16, 16, 'Equipment', 'winfMaster', 'EquipmentMasterUDF', 'Masters', NULL),
(17, 17, 'Tax', 'winfMaster', 'TaxMasterUDF', 'Masters', NULL),
(18, 18, 'Branch', 'winfMaster', 'GodownMasterUDF', 'Masters', NULL),
(19, 19, 'Transporter', 'winfMaster', 'TransporterMasterUDF', 'Masters', NULL),
(20, 20, 'User', 'winfMaster', 'UserMasterUDF', 'Masters', NULL),
(21, 21, 'Cost Group', 'winfMaster', 'CostGroupMasterUDF', 'Masters', NULL),
(22, 22, 'City', 'winfMaster', 'CityMasterUDF', 'Masters', NULL),
(23, 23, 'Division', 'winfMaster', 'DivisionMasterUDF', 'Masters', NULL),
(24, 24, 'Company', 'winfMaster', 'CompanyMasterUDF', 'Masters', NULL),
(25, 25, 'Godown', 'winfMaster', 'GodownMasterUDF', 'Masters', NULL),
(26, 26, 'Process', 'winfMaster', 'ProcessMasterUDF', 'Masters', NULL),
(27, 27, 'Category', 'winfMaster', 'CategoryMasterUDF', 'Masters', NULL),
(28, 28, 'Payment Term', 'winfMaster', 'PaymentTermMasterUDF', 'Masters', NULL),
(29, 29, 'Assured Quality Level', 'winfMaster', 'AssuredQualityLevelMasterUDF', 'Masters', NULL),
(30, 30, 'Unit', 'winfMaster', 'UnitMasterUDF', 'Masters', NULL),
(101, 101, 'Department', 'winfMaster', 'DepartmentMasterUDF', 'Masters', NULL),
(501, 100, 'Colour', 'winfMaster', 'ReferenceMaster_501UDF', 'Masters', NULL),
(201, 201, 'Sales Invoice', 'winfTransaction', '', 'Transactions', 'S'),
(202, 202, 'Purchase Order', 'winfTransaction', '', 'Transactions', 'N'),
(203, 150, 'Payment Voucher (Log Book)', 'winfTransaction', '', 'Transactions', 'P'),
(204, 204, 'Stock Transfer', 'winfTransaction', '', 'Transactions', 'T'),
(301, 301, 'Data Utility', 'winfUtility', '', 'Utilities', NULL),
(302, 302, 'DOS Shell', 'DosShell', '', 'Utilities', NULL),
(318, 318, 'Common Setup', '', '', 'Common', NULL),
(319, 319, 'Common Other', '', '', 'Common', NULL),
(0, 0, 'Reports', '', '', 'Reports', NULL);

-- -1 is the super user and -2 the supervisor; meena and arun are restricted, each in one mode.
INSERT INTO UserMaster (UserMasterId, UserName, FullName, UserType, ConsiderRestrictionDataAsAllowed, ConsiderRestrictionUnSelectedDataAsRestricted) VALUES
(-1, 'admin', 'Administrator', 'Super', 0, 0),
(-2, 'supervisor', 'Supervisor', 'Supervisor', 0, 0),
(1, 'ravi', 'Ravi Kumar', 'User', 0, 0),
(2, 'meena', 'Meena Iyer', 'User', 0, 0),
(3, 'arun', 'Arun Das', 'User', 0, 1);

INSERT INTO UserWiseControlRights (UserMasterId, FormId, AllowView, AllowAdd, AllowEdit, AllowAmend, AllowDelete) VALUES
(1, 22, 1, 0, 1, 0, 0),
(-2, 22, 0, 0, 0, 0, 0);

INSERT INTO FormwiseGridCriteria (UserMasterId, FormId, FormName, Criteria) VALUES
(1, 17, 'TaxMasterBrowse', 'TM.TaxType = ''GST''');

INSERT INTO GridColumnDisplayOrder (FormId, GridName, ColumnName, DisplayIndex, GridWidth) VALUES
(13, 'ItemMasterBrowse', 'Unit', 1, 120);

-- meena may not see the city Pune; arun may see only Chennai. RestrictFormId 1 is the
-- restriction form the browse's filters read.
INSERT INTO RestrictionMaster (MasterId, FormId, RestrictedObjectId, RestrictFormId) VALUES
(2, 22, 2, 1),
(3, 22, 3, 1);

INSERT INTO CategoryMaster (CategoryMasterId, Code, CategoryName, CategoryType) VALUES
(1, 'RMA', 'Raw Material Approval', 'Authorization'),
(2, 'GEN', 'General', 'Employee');

-- ravi authorizes the records of category 1.
INSERT INTO CategoryAuthorizationDetails (CategoryMasterId, UserMasterId) VALUES (1, 1);

INSERT INTO AccountGroupMaster (AccountGroupMasterId, Code, Description, ParentAccountGroupMasterId, Nature) VALUES
(1, 'CA', 'Current Assets', NULL, 'AA'),
(2, 'BA', 'Bank Accounts', 1, 'AA'),
(3, 'SB', 'Savings Banks', 2, 'AA'),
(4, 'SC', 'Sundry Creditors', NULL, 'AL'),
(5, 'SD', 'Sundry Debtors', 1, 'AA'),
(6, 'SL', 'Sales Accounts', NULL, 'AS'),
(7, 'PU', 'Purchase Accounts', NULL, 'AP'),
(8, 'DE', 'Direct Expenses', NULL, 'AE'),
(9, 'OI', 'Other Income', NULL, 'AI'),
(10, 'EP', 'Employees Payable', NULL, 'AL');

INSERT INTO AccountMaster (AccountMasterId, Code, AccountName, AccountGroupMasterId, SourceFormId, GSTNo, CategoryMasterId, AuthorizationRequired) VALUES
(1, 'A001', 'Cash Account', 1, 1, NULL, NULL, 0),
(2, 'S001', 'Sharma Traders', 4, 2, '27AAACS1111A1Z5', NULL, 0),
(3, 'C001', 'Gupta Stores', 5, 3, '27AAACG2222B1Z6', NULL, 0),
(4, 'E001', 'Rahul Verma', 10, 4, NULL, NULL, 0),
(5, 'K001', 'Rival Corporation', 5, 5, NULL, NULL, 0),
(6, 'P001', 'Future Buyers', 5, 6, NULL, NULL, 0),
(7, 'A002', 'Bank of India', 3, 1, NULL, NULL, 0),
(8, 'S002', 'Mehta Supplies', 4, 2, NULL, NULL, 0);

INSERT INTO BookMaster (Code, BookName, BookType) VALUES
('CB', 'Cash Book', 'Cash'), ('BB', 'Bank Book', 'Bank'), ('PB', 'Petty Cash Book', 'Cash');

INSERT INTO AssetMaster (Code, AssetName, Location) VALUES
('FA01', 'Lathe Machine', 'Plant'), ('FA02', 'Office Computer', 'Office'), ('FA03', 'Delivery Van', 'Garage');

INSERT INTO ItemGroupMaster (ItemGroupMasterId, Code, Description, ParentItemGroupMasterId, Layer1ItemGroupMasterId, Layer2ItemGroupMasterId, Layer3ItemGroupMasterId) VALUES
(1, 'RM', 'Raw Material', NULL, 1, NULL, NULL),
(2, 'MT', 'Metals', 1, 1, 2, NULL),
(3, 'ST', 'Steel', 2, 1, 2, 3),
(4, 'FG', 'Finished Goods', NULL, 4, NULL, NULL),
(5, 'CN', 'Consumables', NULL, 5, NULL, NULL);

INSERT INTO UnitMaster (UnitMasterId, Code, UnitName, UnitType) VALUES
(1, 'NOS', 'Numbers', 'Count'), (2, 'KG', 'Kilogram', 'Weight'), (3, 'BOX', 'Box', 'Pack'), (4, 'LTR', 'Litre', 'Volume');

-- Paint and Primer wait for authorization (3), Bolt is authorized (10) and Nut rejected (20).
INSERT INTO ItemMaster (ItemMasterId, Code, ItemName, ItemGroupMasterId, UnitMasterId, AlternateUnitMasterId, CategoryMasterId, AuthorizationRequired) VALUES
(1, 'I001', 'Steel Sheet', 3, 2, 3, 1, 0),
(2, 'I002', 'Steel Pipe', 3, 1, NULL, 1, 0),
(3, 'I003', 'Rubber Foot', 5, 1, NULL, 1, 0),
(4, 'I004', 'Paint', 5, 1, NULL, 1, 3),
(5, 'I005', 'Bolt', 2, 1, NULL, 1, 10),
(6, 'I006', 'Nut', 2, 1, NULL, 1, 20),
(7, 'I007', 'Table Top', 4, 1, NULL, 2, 0),
(8, 'I008', 'Leg Assembly', 4, 1, NULL, 2, 0),
(9, 'I009', 'Table', 4, 1, NULL, 2, 0),
(10, 'I010', 'Chair', 4, 1, NULL, 2, 0),
(11, 'I011', 'Primer', 5, 4, NULL, 1, 3);

INSERT INTO ConsumptionMaster (ConsumptionMasterId, Code, Description, ParentItemMasterId, AmendNo) VALUES
(1, 'BOM1', 'Table Bill of Material', 9, 0),
(2, 'BOM2', 'Chair Bill of Material', 10, 0);

INSERT INTO ConsumptionDetails (ConsumptionMasterId, ConsumptionMasterAmendNo, ParentCode, ChildCode, ItemMasterId, Quantity) VALUES
(1, 0, '0', '1', 7, 1), (1, 0, '0', '2', 8, 4), (1, 0, '2', '2.1', 2, 1), (1, 0, '2', '2.2', 3, 1),
(2, 0, '0', '1', 1, 2), (2, 0, '0', '2', 2, 4);

INSERT INTO EquipmentMaster (Code, EquipmentName, EquipmentType) VALUES
('EQ1', 'Hydraulic Press', 'Press'), ('EQ2', 'CNC Mill', 'Machining'), ('EQ3', 'Forklift', 'Handling');

INSERT INTO TaxMaster (Code, TaxName, TaxType) VALUES
('G5', 'GST 5%', 'GST'), ('G18', 'GST 18%', 'GST'), ('T2', 'TDS 2%', 'TDS');

INSERT INTO GodownMaster (Code, GodownName, Type, Location) VALUES
('BR1', 'Mumbai Branch', 'B', 'Mumbai'), ('BR2', 'Pune Branch', 'B', 'Pune'),
('GD1', 'Main Store', 'G', 'Mumbai'), ('GD2', 'Finished Goods Store', 'G', 'Pune'), ('GD3', 'Scrap Yard', 'G', 'Pune');

INSERT INTO TransporterMaster (Code, TransporterName, City) VALUES
('TR1', 'Speed Logistics', 'Mumbai'), ('TR2', 'Highway Carriers', 'Pune');

INSERT INTO DepartmentMaster (Code, DepartmentName, Section) VALUES
('PRD', 'Production', 'Works'), ('ACC', 'Accounts', 'Office'), ('STR', 'Stores', 'Works');

INSERT INTO CostGroupMaster (CostGroupMasterId, Code, CostGroupName, ParentCostGroupMasterId) VALUES
(1, 'PRD', 'Production', NULL), (2, 'MCH', 'Machining', 1), (3, 'CNC', 'CNC Cell', 2), (4, 'ADM', 'Administration', NULL);

INSERT INTO CityMaster (CityMasterId, Code, CityName, State) VALUES
(1, 'MUM', 'Mumbai', 'Maharashtra'), (2, 'PUN', 'Pune', 'Maharashtra'), (3, 'CHN', 'Chennai', 'Tamil Nadu'), (4, 'KOC', 'Kochi', 'Kerala');

INSERT INTO DivisionMaster (Code, DivisionName, Region) VALUES
('WD', 'Western Division', 'West'), ('SD', 'Southern Division', 'South');

INSERT INTO CompanyMaster (Code, CompanyName, CityMasterId) VALUES
('VN', 'VellaNo Industries', 1), ('VS', 'VellaNo Services', 3);

INSERT INTO ProcessMaster (Code, ProcessName, ProcessType) VALUES
('CUT', 'Cutting', 'Machining'), ('WLD', 'Welding', 'Fabrication'), ('PNT', 'Painting', 'Finishing');

INSERT INTO PaymentTermMaster (Code, Description, TermType) VALUES
('ADV', 'Advance', 'Immediate'), ('N30', 'Net 30 Days', 'Credit');

INSERT INTO AssuredQualityLevelMaster (Code, Description, Standard) VALUES
('AQL1', 'AQL 1.0', 'ISO 2859'), ('AQL25', 'AQL 2.5', 'ISO 2859');

INSERT INTO ReferenceMaster_501 (Code, Description, Remark) VALUES
('RED', 'Red', 'Primary'), ('BLU', 'Blue', 'Primary'), ('GRN', 'Green', 'Secondary');

-- Each party account stands under the id, code and name of its account.
INSERT INTO ReferenceMaster_7 (ReferenceMaster_7Id, Code, Description, Remark) VALUES
(2, 'S001', 'Sharma Traders', 'Supplier'), (3, 'C001', 'Gupta Stores', 'Customer'), (8, 'S002', 'Mehta Supplies', 'Supplier');

-- Party 3 has an AMC opening; supplier 2 and consumption 1 (amendment 0) are used by documents.
INSERT INTO AMC (PartyAccountMasterId, YearId, Amount) VALUES (3, 0, 25000);
INSERT INTO PurchaseInvoice (Code, AccountMasterId) VALUES ('PI-1', 2);
INSERT INTO WorkOrder (Code, ConsumptionMasterId, ConsumptionMasterAmendNo) VALUES ('WO-1', 1, 0);
