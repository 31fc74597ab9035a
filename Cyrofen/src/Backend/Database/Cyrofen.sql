-- The program's local database (Cyrofen.sdf), as SQLite reads it through the SQL Server Compact
-- stand-in (stubs/System.Data.SqlServerCe). The build runs this script with the sqlite3 tool to make
-- obj/Cyrofen.sdf, which is copied beside Cyrofen.exe; ConfigureCyrofen.Start copies it from there.
-- Column types follow the SqlDbType the code binds (uniqueidentifier -> Guid, money -> Decimal, ...).
-- GUIDs are stored as lower-case text. COLLATE NOCASE makes = ignore case on the text columns the
-- code compares, as SQL Server Compact did.

CREATE TABLE tbl_AP_Payment (
    AP_Payment_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Amount money,
    CreationDate datetime,
    Invoice_Id_Number uniqueidentifier COLLATE NOCASE,
    Memo nvarchar(150),
    Method int,
    ModifiedDate datetime,
    Reference nvarchar(100),
    Status int,
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Account (
    Account_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Account_Name nvarchar(100),
    Account_Number nvarchar(100),
    Account_Type int,
    Balance money,
    Company_Id_Number uniqueidentifier COLLATE NOCASE,
    CreationDate datetime,
    ModifiedDate datetime,
    Note nvarchar(150),
    Parent_Id uniqueidentifier COLLATE NOCASE,
    Status int,
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Account_Transaction (
    Account_Transaction_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Account_Id_Number uniqueidentifier COLLATE NOCASE,
    Amount money,
    CreationDate datetime,
    Memo nvarchar(100),
    Method int,
    ModifiedDate datetime,
    Reconcile_Status int,
    Ref_Number nvarchar(100),
    Referral_Id uniqueidentifier COLLATE NOCASE,
    Referral_Type int,
    Transaction_Type int,
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Bank_Deposit (
    Deposit_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Account_Id_Number uniqueidentifier COLLATE NOCASE,
    Amount money,
    CreationDate datetime,
    Memo nvarchar(500),
    Status int
);

CREATE TABLE tbl_Bank_Transaction (
    Amount money,
    Bank_Transaction_Category_Id int
);

CREATE TABLE tbl_Bank_Transaction_Category (
    Bank_Transaction_Category_Id INTEGER PRIMARY KEY,
    Company_Id_Number uniqueidentifier COLLATE NOCASE,
    Name nvarchar(100),
    Type int
);

CREATE TABLE tbl_Billable_Hours (
    Billable_Hours_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Billable tinyint,
    BilledInvoice uniqueidentifier COLLATE NOCASE,
    Cost money,
    CreationDate datetime,
    Employee_Job_Hours_Id_Number uniqueidentifier COLLATE NOCASE,
    GP_Percentage numeric,
    Invoice_Id_Number uniqueidentifier COLLATE NOCASE,
    Item_Name nvarchar(100) COLLATE NOCASE,
    Job_Id_Number uniqueidentifier COLLATE NOCASE,
    ModifiedDate datetime,
    Price money,
    Quantity numeric,
    Reference_Number nvarchar(100) COLLATE NOCASE,
    Status int,
    Tax money,
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Billable_Items (
    Billable_Items_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Billable tinyint,
    BilledInvoice uniqueidentifier COLLATE NOCASE,
    Cost money,
    CreationDate datetime,
    GP_Percentage numeric,
    Invoice_Id_Number uniqueidentifier COLLATE NOCASE,
    Item_Name nvarchar(100) COLLATE NOCASE,
    Job_Id_Number uniqueidentifier COLLATE NOCASE,
    ModifiedDate datetime,
    Price money,
    Quantity numeric,
    Reference_Number nvarchar(100) COLLATE NOCASE,
    Status int,
    Supplier_Invoice_Id_Number uniqueidentifier COLLATE NOCASE,
    Tax money,
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Company (
    Company_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    City nvarchar(100),
    Company_Name nvarchar(100),
    Company_Type nvarchar(100),
    Email nvarchar(150),
    Federal_Tax nvarchar(100),
    Fiscal_Start datetime,
    Office_Fax nvarchar(25),
    Office_Phone nvarchar(25),
    Product_Key nvarchar(100),
    State int,
    Street_Address nvarchar(200),
    Website nvarchar(100),
    Zip nvarchar(100)
);

CREATE TABLE tbl_Company_Type (
    Company_Type_Id int PRIMARY KEY,
    Company_Type nvarchar(100)
);

CREATE TABLE tbl_Company_Users (
    Company_Users_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Company_Id_Number uniqueidentifier COLLATE NOCASE,
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Customer (
    Customer_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Address nvarchar(200),
    Billing_Address nvarchar(200),
    Billing_City nvarchar(100),
    Billing_State nvarchar(100),
    Billing_Terms int,
    Billing_Zip nvarchar(100),
    City nvarchar(100),
    Company_Id_Number uniqueidentifier COLLATE NOCASE,
    Company_Name nvarchar(100),
    Company_Status int,
    Contact_Phone nvarchar(25),
    Email nvarchar(150),
    Office_Fax nvarchar(25),
    Office_Phone nvarchar(25),
    State nvarchar(100),
    Zip nvarchar(100)
);

CREATE TABLE tbl_Customer_Credit (
    Customer_Credit_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Amount money,
    CreationDate datetime,
    Customer_Id_Number uniqueidentifier COLLATE NOCASE,
    Invoice_Id_Number uniqueidentifier COLLATE NOCASE,
    ModifiedDate datetime,
    Status int,
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Customer_Credit_Use (
    Customer_Credit_Use_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Amount money,
    CreationDate datetime,
    Customer_Credit_Id_Number uniqueidentifier COLLATE NOCASE,
    Invoice_Id_Number uniqueidentifier COLLATE NOCASE,
    Memo nvarchar(500),
    ModifiedDate datetime,
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Database (
    Database_Connection_String nvarchar(100),
    Database_Location nvarchar(100),
    Database_Name nvarchar(100),
    Database_Status nvarchar(100)
);

CREATE TABLE tbl_Employee (
    Employee_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Address nvarchar(100),
    Birthday datetime,
    Cell_Phone nvarchar(25),
    Check_Name nvarchar(100),
    City nvarchar(100),
    Company_Id_Number uniqueidentifier COLLATE NOCASE,
    Contact_Name nvarchar(100),
    CreationDate datetime,
    Email nvarchar(150),
    First_Phone nvarchar(25),
    Home_Phone nvarchar(25),
    Legal_First_Name nvarchar(100),
    Legal_Last_Name nvarchar(100),
    ModifiedDate datetime,
    Nickname nvarchar(100),
    Note nvarchar(500),
    Other nvarchar(100),
    Pay_Rate money,
    Relationship nvarchar(100),
    Second_Phone nvarchar(25),
    SSN nvarchar(100),
    Start_Date datetime,
    State nvarchar(100),
    Status int,
    User_Id_Number uniqueidentifier COLLATE NOCASE,
    Zip nvarchar(100)
);

CREATE TABLE tbl_Employee_Job_Hours (
    Employee_Job_Hours_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    CreationDate datetime,
    Date datetime,
    Employee_Id_Number uniqueidentifier COLLATE NOCASE,
    Hours float,
    Item_Name nvarchar(100) COLLATE NOCASE,
    Note nvarchar(500),
    Pay_Type int,
    Reference_Number nvarchar(100) COLLATE NOCASE,
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Estimate (
    Estimate_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Average_GP numeric,
    Cost money,
    Creation_Date datetime,
    CreationDate datetime,
    Description nvarchar(500),
    Details_Note nvarchar(500),
    Estimate_Number int,
    Expiration_Date datetime,
    Job_Id_Number uniqueidentifier COLLATE NOCASE,
    ModifiedDate datetime,
    Note nvarchar(500),
    Private_Note nvarchar(500),
    Sales_Tax_Group_Id_Number uniqueidentifier COLLATE NOCASE,
    Status int,
    Tax money,
    Total money,
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Estimate_Items (
    Estimate_Items_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Cost money,
    CreationDate datetime,
    Estimate_Id_Number uniqueidentifier COLLATE NOCASE,
    GP_Percentage numeric,
    Item_Name nvarchar(100) COLLATE NOCASE,
    Price money,
    Quantity numeric,
    Reference_Number nvarchar(100) COLLATE NOCASE,
    Tax money
);

CREATE TABLE tbl_Invoice (
    Invoice_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Average_GP numeric,
    Cost money,
    Creation_Date datetime,
    CreationDate datetime,
    Description nvarchar(500),
    Details_Note nvarchar(500),
    Invoice_Number int,
    Job_Id_Number uniqueidentifier COLLATE NOCASE,
    ModifiedDate datetime,
    Note nvarchar(500),
    PONumber nvarchar(100),
    Private_Note nvarchar(500),
    Sales_Tax_Group_Id_Number uniqueidentifier COLLATE NOCASE,
    Status int,
    Tax money,
    Total money,
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Invoice_Items (
    Invoice_Items_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Cost money,
    CreationDate datetime,
    GP_Percentage numeric,
    Invoice_Id_Number uniqueidentifier COLLATE NOCASE,
    Item_Name nvarchar(100) COLLATE NOCASE,
    ModifiedDate datetime,
    Price money,
    Quantity numeric,
    Reference_Number nvarchar(100) COLLATE NOCASE,
    Tax money
);

CREATE TABLE tbl_Invoice_Payments (
    Invoice_Payment_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Amount money,
    CreationDate datetime,
    Invoice_Id_Number uniqueidentifier COLLATE NOCASE,
    Memo nvarchar(500),
    Method int,
    ModifiedDate datetime,
    Paid_In_Full bit,
    Payment_Number int,
    Reference nvarchar(100),
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Item_Category (
    Item_Category_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Name nvarchar(100)
);

CREATE TABLE tbl_Items (
    Item_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Cost money,
    GP_Percentage numeric,
    Item_Category_Id_Number uniqueidentifier COLLATE NOCASE,
    Name nvarchar(100),
    Reference_Number nvarchar(100) COLLATE NOCASE,
    Taxable int -- the item lists compare it with "1"
);

CREATE TABLE tbl_Job (
    Job_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Address nvarchar(200),
    City nvarchar(100),
    CreationDate datetime,
    Customer_Id_Number uniqueidentifier COLLATE NOCASE,
    JobEndDate datetime,
    JobName nvarchar(100),
    JobStartDate datetime,
    ModifiedDate datetime,
    Notes nvarchar(500),
    State nvarchar(100),
    Status int,
    Supervisor_Name nvarchar(100),
    Supervisor_Phone nvarchar(25),
    User_Id_Number uniqueidentifier COLLATE NOCASE,
    Zip nvarchar(100)
);

CREATE TABLE tbl_Job_ToDo (
    Job_ToDo_Id_Number INTEGER PRIMARY KEY,
    Job_Id_Number uniqueidentifier COLLATE NOCASE,
    Note nvarchar(500)
);

CREATE TABLE tbl_Payment_Deposits (
    Payment_Deposits_Id uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Deposit_Id_Number uniqueidentifier COLLATE NOCASE,
    Invoice_Payment_Id uniqueidentifier COLLATE NOCASE,
    Invoice_Payment_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Sales_Tax_Agency (
    Sales_Tax_Agency_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Account_Id_Number uniqueidentifier COLLATE NOCASE,
    Address nvarchar(200),
    Agency_Name nvarchar(100),
    City nvarchar(100),
    CreationDate datetime,
    Email nvarchar(100),
    ModifiedDate datetime,
    Office_Fax nvarchar(25),
    Office_Phone nvarchar(25),
    Payment_Term int,
    State int,
    Status int,
    User_Id_Number uniqueidentifier COLLATE NOCASE,
    Zip nvarchar(100)
);

CREATE TABLE tbl_Sales_Tax_Code (
    Sales_Tax_Code_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Code_Name nvarchar(100),
    Date datetime,
    Note nvarchar(500),
    Percentage float,
    Sales_Tax_Agency_Id_Number uniqueidentifier COLLATE NOCASE,
    Status int
);

CREATE TABLE tbl_Sales_Tax_Code_Groups (
    Sales_Tax_Code_Groups_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Sales_Tax_Code_Id_Number uniqueidentifier COLLATE NOCASE,
    Sales_Tax_Group_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Sales_Tax_Group (
    Sales_Tax_Group_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    City nvarchar(100),
    County nvarchar(100),
    Date datetime,
    Group_Name nvarchar(100) COLLATE NOCASE,
    State int,
    Status int,
    Zip nvarchar(100)
);

CREATE TABLE tbl_Sales_Tax_Invoice (
    Sales_Tax_Invoice_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Date datetime,
    Invoice_Id_Number uniqueidentifier COLLATE NOCASE,
    Sales_Tax_Group_Id_Number uniqueidentifier COLLATE NOCASE,
    Status int
);

CREATE TABLE tbl_Sales_Tax_Payment (
    Sales_Tax_Payment_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Account_Transaction_Id_Number uniqueidentifier COLLATE NOCASE,
    Amount_Paid money,
    Sales_Tax_Invoice_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Statement (
    Statement_Id_Number INTEGER PRIMARY KEY,
    Creation_Date datetime
);

CREATE TABLE tbl_States (
    State_Id_Number int PRIMARY KEY,
    Abbrev nvarchar(100),
    Name nvarchar(100)
);

CREATE TABLE tbl_Supplier (
    Supplier_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Account_Number nvarchar(100),
    Address nvarchar(200),
    Billing_Address nvarchar(200),
    Billing_City nvarchar(100),
    Billing_State nvarchar(100),
    Billing_Zip nvarchar(100),
    City nvarchar(100),
    Code nvarchar(100),
    Company_Id_Number uniqueidentifier COLLATE NOCASE,
    CreationDate datetime,
    Credit_Limit money,
    Email_Address nvarchar(100),
    ModifiedDate datetime,
    Name nvarchar(100),
    Note nvarchar(500),
    Office_Fax nvarchar(25),
    Office_Phone nvarchar(25),
    Payment_Terms int,
    Salesman_Cell nvarchar(25),
    Salesman_Email nvarchar(100),
    Salesman_Name nvarchar(100),
    Salesman_Phone nvarchar(25),
    State nvarchar(100),
    Status int,
    User_Id_Number uniqueidentifier COLLATE NOCASE,
    Zip nvarchar(100)
);

CREATE TABLE tbl_Supplier_Credit (
    Supplier_Credit_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Amount money,
    CreationDate datetime,
    Invoice_Id_Number uniqueidentifier COLLATE NOCASE,
    ModifiedDate datetime,
    Status int,
    Supplier_Id_Number uniqueidentifier COLLATE NOCASE,
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Supplier_Credit_Use (
    Supplier_Credit_Use_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Amount money,
    CreationDate datetime,
    Invoice_Id_Number uniqueidentifier COLLATE NOCASE,
    Memo nvarchar(500),
    ModifiedDate datetime,
    Supplier_Credit_Id_Number uniqueidentifier COLLATE NOCASE,
    User_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_Supplier_Invoices (
    Supplier_Invoice_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Bill_Date datetime,
    Billing_Terms int,
    Budget_Category_Id_Number uniqueidentifier COLLATE NOCASE,
    Due_Date datetime,
    Invoice_Id_Number uniqueidentifier COLLATE NOCASE,
    Memo nvarchar(500),
    Status int,
    Supplier_Id_Number uniqueidentifier COLLATE NOCASE
);

CREATE TABLE tbl_User (
    User_Id_Number uniqueidentifier COLLATE NOCASE PRIMARY KEY,
    Date_Created datetime,
    Date_Last_Login datetime DEFAULT (datetime('now', 'localtime')), -- no code writes it; objUser.Load_User reads it
    First_Name nvarchar(100),
    Last_Name nvarchar(100),
    Passwd nvarchar(100),
    QuickNote nvarchar(500),
    Role int,
    Status int,
    Username nvarchar(100) COLLATE NOCASE
);

-- Lookup rows the program reads and never writes.
INSERT INTO tbl_States (State_Id_Number, Name, Abbrev) VALUES
(1, 'Alabama', 'AL'), (2, 'Alaska', 'AK'), (3, 'Arizona', 'AZ'), (4, 'Arkansas', 'AR'), (5, 'California', 'CA'),
(6, 'Colorado', 'CO'), (7, 'Connecticut', 'CT'), (8, 'Delaware', 'DE'), (9, 'District of Columbia', 'DC'),
(10, 'Florida', 'FL'), (11, 'Georgia', 'GA'), (12, 'Hawaii', 'HI'), (13, 'Idaho', 'ID'), (14, 'Illinois', 'IL'),
(15, 'Indiana', 'IN'), (16, 'Iowa', 'IA'), (17, 'Kansas', 'KS'), (18, 'Kentucky', 'KY'), (19, 'Louisiana', 'LA'),
(20, 'Maine', 'ME'), (21, 'Maryland', 'MD'), (22, 'Massachusetts', 'MA'), (23, 'Michigan', 'MI'),
(24, 'Minnesota', 'MN'), (25, 'Mississippi', 'MS'), (26, 'Missouri', 'MO'), (27, 'Montana', 'MT'),
(28, 'Nebraska', 'NE'), (29, 'Nevada', 'NV'), (30, 'New Hampshire', 'NH'), (31, 'New Jersey', 'NJ'),
(32, 'New Mexico', 'NM'), (33, 'New York', 'NY'), (34, 'North Carolina', 'NC'), (35, 'North Dakota', 'ND'),
(36, 'Ohio', 'OH'), (37, 'Oklahoma', 'OK'), (38, 'Oregon', 'OR'), (39, 'Pennsylvania', 'PA'),
(40, 'Rhode Island', 'RI'), (41, 'South Carolina', 'SC'), (42, 'South Dakota', 'SD'), (43, 'Tennessee', 'TN'),
(44, 'Texas', 'TX'), (45, 'Utah', 'UT'), (46, 'Vermont', 'VT'), (47, 'Virginia', 'VA'), (48, 'Washington', 'WA'),
(49, 'West Virginia', 'WV'), (50, 'Wisconsin', 'WI'), (51, 'Wyoming', 'WY');

INSERT INTO tbl_Company_Type (Company_Type_Id, Company_Type) VALUES
(1, 'Sole Proprietorship'), (2, 'Partnership'), (3, 'Corporation'), (4, 'S Corporation'),
(5, 'Limited Liability Company'), (6, 'Non-Profit');
