-- The service tables that ServiceTray reads: the workers and their worksheets. A worksheet with
-- ProcessStatus 1 to 7 is unclosed; any other status is closed.
CREATE TABLE dbo.ServiceWorker (
    Id INT NOT NULL PRIMARY KEY,
    Name NVARCHAR(100) NOT NULL
);

CREATE TABLE dbo.ServiceWorksheet (
    Id INT NOT NULL PRIMARY KEY,
    ProcessStatus INT NOT NULL,
    VoucherDate DATETIME NOT NULL,
    ServiceWorkerId INT NULL REFERENCES dbo.ServiceWorker (Id),
    PartnerName NVARCHAR(200) NULL,
    ProductType NVARCHAR(100) NULL,
    SerialNumber NVARCHAR(50) NULL,
    DeadLine DATETIME NULL
);
