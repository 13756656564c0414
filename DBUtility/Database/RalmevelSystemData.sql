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
CREATE TABLE Belrator_Data (
    Num int IDENTITY(1,1) NOT NULL,
    PCHardWareInfo varchar(200) NULL,
    RegisterHardWareInfo varchar(200) NULL,
    FirstStartTime varchar(50) NULL,
    RegisterTime varchar(50) NULL,
    RegisterEndTime varchar(50) NULL,
    RegisterUsercount varchar(10) NULL,
    Type varchar(10) NULL,
    IsStop varchar(10) NULL,
    Virtual nvarchar(100) NULL
)
GO
CREATE TABLE Belrator_ImieInfo (
    Num int IDENTITY(1,1) NOT NULL,
    RegisterUniqueID varchar(100) NULL,
    PCHardWareInfo varchar(200) NULL,
    RegisterType varchar(10) NULL,
    Cusercode varchar(50) NULL,
    Company nvarchar(100) NULL,
    Sheng nvarchar(50) NULL,
    Shi nvarchar(50) NULL,
    Person nvarchar(50) NULL,
    Tel varchar(50) NULL,
    Usercount varchar(10) NULL,
    Payfor varchar(50) NULL,
    Banben varchar(50) NULL,
    IsStop varchar(10) NULL,
    Virtual nvarchar(100) NULL
)
GO
