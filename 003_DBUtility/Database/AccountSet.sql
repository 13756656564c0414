-- 账套库（每个账套一个，库名为 Belrator_ZT.SqlDatatBase）
CREATE TABLE Belrator_Sysdata (
    TypeName varchar(50) NOT NULL,
    TypeValues nvarchar(500) NULL
)
GO
CREATE TABLE Belrator_User (
    LoginID varchar(50) NOT NULL,
    LoginCode varchar(50) NULL,
    LoginName nvarchar(50) NULL,
    FullName nvarchar(100) NULL,
    PassWord nvarchar(50) NULL,
    SysType varchar(10) NULL,
    TypeID_ varchar(50) NULL,
    Deleted int NOT NULL DEFAULT 0,
    IsStop int NOT NULL DEFAULT 0
)
GO
CREATE TABLE StockPDState (
    KTypeID varchar(50) NULL,
    PDdate varchar(10) NULL,
    State varchar(10) NULL
)
GO
CREATE TABLE Belrator_ManageNotice (
    Num int IDENTITY(1,1) NOT NULL,
    NoticeTitle nvarchar(200) NULL,
    Content nvarchar(2000) NULL,
    Time datetime NULL,
    EmployeeName nvarchar(50) NULL
)
GO
CREATE TABLE Belrator_ManagePromotion (
    Num int IDENTITY(1,1) NOT NULL,
    ContentTitle nvarchar(200) NULL,
    Content nvarchar(2000) NULL,
    ContentTime nvarchar(100) NULL,
    Time datetime NULL,
    EmployeeName nvarchar(50) NULL,
    Priority int NULL
)
GO
CREATE TABLE Belrator_ManageRecommended (
    Num int IDENTITY(1,1) NOT NULL,
    FullName nvarchar(200) NULL,
    Price numeric(18,4) NULL,
    ImagesAddress nvarchar(500) NULL,
    Time datetime NULL,
    EmployeeName nvarchar(50) NULL,
    Priority int NULL
)
GO
CREATE TABLE Employee (
    TypeId varchar(50) NOT NULL,
    BranchId varchar(50) NULL
)
GO
CREATE TABLE Branch (
    BranchID varchar(50) NOT NULL,
    BranchType int NULL
)
GO
CREATE TABLE Belrator_ImageType (
    Num int IDENTITY(1,1) NOT NULL,
    TypelId varchar(10) NULL,
    Typeusercode varchar(50) NULL,
    Typename nvarchar(50) NULL,
    COMMENT nvarchar(200) NULL,
    deleted int NULL,
    isstop int NULL,
    obgate1 nvarchar(50) NULL,
    obgate2 nvarchar(50) NULL,
    SysType varchar(10) NOT NULL DEFAULT '0'
)
GO
