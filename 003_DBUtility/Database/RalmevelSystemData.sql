-- 系统库 RalmevelSystemData
CREATE TABLE Belrator_ZT (
    ZTCode varchar(50) NOT NULL,
    ZTName nvarchar(100) NULL,
    EditionName varchar(50) NULL,
    SqlDatatBase varchar(100) NULL,
    State varchar(10) NULL,
    Virtual nvarchar(100) NULL
)
GO
