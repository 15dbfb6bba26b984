-- Sample database of the SQL Server stand-in: two schemas, keys and constraints of each kind, an index,
-- the common column types, an alias type, a view, a procedure, a function, a trigger, a synonym, a sequence,
-- a user and a role.
CREATE DATABASE SampleDb;
GO
USE SampleDb;
GO
CREATE SCHEMA Sales AUTHORIZATION dbo;
GO
CREATE TYPE dbo.Phone FROM nvarchar(20) NULL;
GO
CREATE TABLE dbo.Customers (
    CustomerId int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Customers PRIMARY KEY CLUSTERED,
    Name nvarchar(100) NOT NULL CONSTRAINT UQ_Customers_Name UNIQUE,
    Email varchar(200) NULL,
    IsActive bit NOT NULL CONSTRAINT DF_Customers_IsActive DEFAULT (1),
    CreatedAt datetime NOT NULL CONSTRAINT DF_Customers_CreatedAt DEFAULT (getdate()),
    Notes nvarchar(max) NULL,
    RowGuid uniqueidentifier NOT NULL CONSTRAINT DF_Customers_RowGuid DEFAULT (newid()),
    Phone dbo.Phone
);

CREATE TABLE dbo.Products (
    ProductId int IDENTITY(1,1) NOT NULL,
    Code varchar(20) NOT NULL,
    Name nvarchar(100) NOT NULL,
    Price decimal(10,2) NOT NULL CONSTRAINT CK_Products_Price CHECK (Price >= 0),
    ListPrice money NULL,
    Stock bigint NOT NULL CONSTRAINT DF_Products_Stock DEFAULT (0),
    ReleaseDate date NULL,
    Photo varbinary(max) NULL,
    CONSTRAINT PK_Products PRIMARY KEY CLUSTERED (ProductId),
    CONSTRAINT UQ_Products_Code UNIQUE NONCLUSTERED (Code)
);

CREATE TABLE Sales.Orders (
    OrderId int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Orders PRIMARY KEY,
    CustomerId int NOT NULL CONSTRAINT FK_Orders_Customers REFERENCES dbo.Customers (CustomerId),
    OrderDate datetime NOT NULL,
    Total money NOT NULL CONSTRAINT DF_Orders_Total DEFAULT (0),
    Comment nvarchar(200) NULL
);

CREATE TABLE Sales.OrderLines (
    OrderId int NOT NULL,
    LineNo int NOT NULL,
    ProductId int NOT NULL,
    Quantity int NOT NULL CONSTRAINT CK_OrderLines_Quantity CHECK (Quantity > 0),
    UnitPrice decimal(10,2) NOT NULL,
    CONSTRAINT PK_OrderLines PRIMARY KEY CLUSTERED (OrderId, LineNo),
    CONSTRAINT FK_OrderLines_Orders FOREIGN KEY (OrderId) REFERENCES Sales.Orders (OrderId) ON DELETE CASCADE,
    CONSTRAINT FK_OrderLines_Products FOREIGN KEY (ProductId) REFERENCES dbo.Products (ProductId)
);

CREATE NONCLUSTERED INDEX IX_Orders_OrderDate ON Sales.Orders (OrderDate DESC, CustomerId);
GO
INSERT INTO dbo.Customers (Name, Email, IsActive, CreatedAt, Notes, RowGuid) VALUES
    (N'Ana Lopez', 'ana@example.com', 1, '2024-01-05 09:30:00', N'First customer', '6F9619FF-8B86-D011-B42D-00C04FC964FF'),
    (N'Björn Ek', NULL, 0, '2024-02-10 14:00:00.250', NULL, 'A0EEBC99-9C0B-4EF8-BB6D-6BB9BD380A11'),
    (N'Chen Wei', 'chen@example.com', 1, '2024-03-15 18:45:10', N'Prefers email', 'B1FFCD00-1D1C-4EF8-BB6D-6BB9BD380A22');

INSERT INTO dbo.Products (Code, Name, Price, ListPrice, Stock, ReleaseDate, Photo) VALUES
    ('P-100', N'Notebook', 3.50, 4.2500, 1200, '2023-06-01', 0x89504E47),
    ('P-200', N'Pen', 1.25, 1.5000, 5000000000, '2023-07-15', NULL),
    ('P-300', N'Desk Lamp', 24.99, 29.9900, 35, NULL, 0x00FF10);

INSERT INTO Sales.Orders (CustomerId, OrderDate, Total, Comment) VALUES
    (1, '2024-04-01 10:00:00', 10.50, N'Rush'),
    (1, '2024-04-03 11:15:00', 24.99, NULL),
    (3, '2024-04-07 16:20:00', 6.25, N'Gift wrap');

INSERT INTO Sales.OrderLines (OrderId, LineNo, ProductId, Quantity, UnitPrice) VALUES
    (1, 1, 1, 3, 3.50),
    (2, 1, 3, 1, 24.99),
    (3, 1, 2, 5, 1.25);
GO
CREATE VIEW dbo.vActiveCustomers
AS
SELECT CustomerId, Name, Email FROM dbo.Customers WHERE IsActive = 1
GO
CREATE PROCEDURE Sales.usp_GetOrdersByCustomer
    @CustomerId int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT OrderId, OrderDate, Total FROM Sales.Orders WHERE CustomerId = @CustomerId ORDER BY OrderDate;
END
GO
CREATE FUNCTION dbo.ufn_OrderTotal (@OrderId int)
RETURNS decimal(12,2)
AS
BEGIN
    RETURN (SELECT SUM(Quantity * UnitPrice) FROM Sales.OrderLines WHERE OrderId = @OrderId);
END
GO
CREATE TRIGGER Sales.trg_OrderLines_Total ON Sales.OrderLines
AFTER INSERT, UPDATE, DELETE
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE o SET Total = dbo.ufn_OrderTotal(o.OrderId)
    FROM Sales.Orders AS o
    WHERE o.OrderId IN (SELECT OrderId FROM inserted UNION SELECT OrderId FROM deleted);
END
GO
CREATE SYNONYM dbo.Clients FOR dbo.Customers;
CREATE SEQUENCE Sales.InvoiceNumbers AS int START WITH 1000 INCREMENT BY 1;
CREATE ROLE SalesReaders AUTHORIZATION dbo;
CREATE USER SampleUser WITHOUT LOGIN WITH DEFAULT_SCHEMA = Sales;
ALTER ROLE SalesReaders ADD MEMBER SampleUser;
EXEC sys.sp_addextendedproperty @name = N'MS_Description', @value = N'Sample database of the SQL Server stand-in';
EXEC sys.sp_addextendedproperty @name = N'MS_Description', @value = N'People who order',
    @level0type = N'SCHEMA', @level0name = N'dbo', @level1type = N'TABLE', @level1name = N'Customers';
GO
