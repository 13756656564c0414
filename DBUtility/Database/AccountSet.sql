-- 账套库（每个账套一个，库名为 Belrator_ZT.SqlDatatBase）
CREATE TABLE Belrator_Sysdata (
    SysID int IDENTITY(1,1) NOT NULL,
    TypeClass nvarchar(50) NULL,
    SysValues varchar(10) NULL,
    TypeName varchar(50) NOT NULL,
    FullName nvarchar(100) NULL,
    TypeValues nvarchar(500) NULL,
    Comment nvarchar(200) NULL,
    Say nvarchar(200) NULL,
    XiWaMaxTime varchar(50) NULL,
    TypeImage image NULL
)
GO
CREATE TABLE Belrator_User (
    Num int IDENTITY(1,1) NOT NULL,
    LoginID varchar(50) NOT NULL,
    LoginCode varchar(50) NULL,
    LoginName nvarchar(50) NULL,
    FullName nvarchar(100) NULL,
    PassWord nvarchar(50) NULL,
    SysType varchar(10) NULL,
    TypeID_ varchar(50) NULL,
    Deleted int NOT NULL DEFAULT 0,
    IsStop int NOT NULL DEFAULT 0,
    EFullName nvarchar(100) NULL,
    ETypeID_ varchar(50) NULL,
    STypeID_ varchar(50) NULL,
    loginset varchar(10) NULL,
    Comment nvarchar(200) NULL,
    LoginTimeControl nvarchar(100) NULL,
    BindingPnoneMode varchar(100) NULL,
    RetailEffaceDigit varchar(10) NULL,
    RetailEffaceType varchar(10) NULL,
    WeiXinIsStop int NOT NULL DEFAULT 0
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
    ParId varchar(50) NULL,
    Leveal int NULL,
    SonNum int NOT NULL DEFAULT 0,
    SonCount int NOT NULL DEFAULT 0,
    UserCode varchar(50) NULL,
    FullName nvarchar(100) NULL,
    Comment nvarchar(200) NULL,
    Deleted int NOT NULL DEFAULT 0,
    BranchId varchar(50) NULL
)
GO
CREATE TABLE Branch (
    BranchID varchar(50) NOT NULL,
    BranchType int NULL,
    ParId varchar(50) NULL,
    SonNum int NOT NULL DEFAULT 0,
    SonCount int NOT NULL DEFAULT 0,
    UserCode varchar(50) NULL,
    FullName nvarchar(100) NULL,
    Deleted int NOT NULL DEFAULT 0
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
CREATE TABLE LoginUser (
    ETypeID varchar(50) NOT NULL
)
GO
CREATE TABLE PType (
    TypeID varchar(50) NOT NULL,
    ParID varchar(50) NULL,
    Leveal int NULL,
    SonNum int NOT NULL DEFAULT 0,
    SonCount int NOT NULL DEFAULT 0,
    UserCode varchar(50) NULL,
    FullName nvarchar(200) NULL,
    Name nvarchar(100) NULL,
    NamePy varchar(100) NULL,
    Standard nvarchar(100) NULL,
    Type nvarchar(100) NULL,
    Area nvarchar(100) NULL,
    Comment nvarchar(200) NULL,
    POrder int NULL,
    Deleted int NOT NULL DEFAULT 0,
    Unit1 nvarchar(20) NULL,
    RetailPrice numeric(18,4) NULL
)
GO
CREATE TABLE BType (
    TypeID varchar(50) NOT NULL,
    ParID varchar(50) NULL,
    Leveal int NULL,
    SonNum int NOT NULL DEFAULT 0,
    SonCount int NOT NULL DEFAULT 0,
    UserCode varchar(50) NULL,
    FullName nvarchar(200) NULL,
    Address nvarchar(200) NULL,
    Area varchar(50) NULL,
    Comment nvarchar(200) NULL,
    Deleted int NOT NULL DEFAULT 0,
    Person nvarchar(50) NULL,
    Tel1 varchar(50) NULL,
    Tel2 varchar(50) NULL,
    NamePY varchar(100) NULL,
    BranchID varchar(50) NULL,
    UpdateTag int NULL
)
GO
CREATE TABLE Stock (
    TypeID varchar(50) NOT NULL,
    ParID varchar(50) NULL,
    Leveal int NULL,
    SonNum int NOT NULL DEFAULT 0,
    SonCount int NOT NULL DEFAULT 0,
    UserCode varchar(50) NULL,
    FullName nvarchar(200) NULL,
    Deleted int NOT NULL DEFAULT 0,
    STypeID varchar(50) NULL
)
GO
CREATE TABLE ATYPE (
    TypeID varchar(50) NOT NULL,
    ParID varchar(50) NULL,
    Leveal int NULL,
    SonNum int NOT NULL DEFAULT 0,
    UserCode varchar(50) NULL,
    FullName nvarchar(200) NULL,
    BranchID varchar(50) NULL,
    Deleted int NOT NULL DEFAULT 0
)
GO
CREATE TABLE AreaType (
    TypeID varchar(50) NOT NULL,
    FullName nvarchar(100) NULL
)
GO
CREATE TABLE PriceType (
    PriceTypeID varchar(50) NOT NULL,
    DisplayName nvarchar(50) NULL,
    Type varchar(10) NULL,
    SortLevel int NULL
)
GO
CREATE TABLE Belrator_PriceTypeEnabled (
    PriceType varchar(50) NOT NULL
)
GO
CREATE TABLE Belrator_UserPriceLimit (
    LoginID varchar(50) NOT NULL,
    PriceType varchar(50) NULL,
    FullName nvarchar(50) NULL
)
GO
CREATE TABLE Belrator_UserRight (
    LoginID varchar(50) NOT NULL,
    RightID varchar(50) NULL,
    XiWaMaxTime varchar(50) NULL
)
GO
CREATE TABLE Belrator_PRight (ETypeID varchar(50) NOT NULL, RightID varchar(50) NOT NULL, RState varchar(10) NULL)
GO
CREATE TABLE Belrator_BRight (ETypeID varchar(50) NOT NULL, RightID varchar(50) NOT NULL, RState varchar(10) NULL)
GO
CREATE TABLE Belrator_KRight (ETypeID varchar(50) NOT NULL, RightID varchar(50) NOT NULL, RState varchar(10) NULL)
GO
CREATE TABLE Belrator_ARight (ETypeID varchar(50) NOT NULL, RightID varchar(50) NOT NULL, RState varchar(10) NULL)
GO
CREATE TABLE Belrator_ERight (ETypeID varchar(50) NOT NULL, RightID varchar(50) NOT NULL, RState varchar(10) NULL)
GO
CREATE TABLE Belrator_SRight (ETypeID varchar(50) NOT NULL, RightID varchar(50) NOT NULL, RState varchar(10) NULL)
GO
-- 设置一项基础资料权限：@RightMode 为 P 商品、B 往来单位、K 仓库、A 账户、E 职员、S 公司
CREATE PROCEDURE PR_Belrator_SetBaseRight (@RightMode varchar(1), @ETypeID varchar(50), @szTypeID varchar(50), @RState varchar(10), @EditionName varchar(50))
AS
BEGIN
    DELETE FROM Belrator_PRight WHERE @RightMode = 'P' AND ETypeID = @ETypeID AND RightID = @szTypeID;
    INSERT INTO Belrator_PRight (ETypeID, RightID, RState) SELECT @ETypeID, @szTypeID, @RState WHERE @RightMode = 'P';
    DELETE FROM Belrator_BRight WHERE @RightMode = 'B' AND ETypeID = @ETypeID AND RightID = @szTypeID;
    INSERT INTO Belrator_BRight (ETypeID, RightID, RState) SELECT @ETypeID, @szTypeID, @RState WHERE @RightMode = 'B';
    DELETE FROM Belrator_KRight WHERE @RightMode = 'K' AND ETypeID = @ETypeID AND RightID = @szTypeID;
    INSERT INTO Belrator_KRight (ETypeID, RightID, RState) SELECT @ETypeID, @szTypeID, @RState WHERE @RightMode = 'K';
    DELETE FROM Belrator_ARight WHERE @RightMode = 'A' AND ETypeID = @ETypeID AND RightID = @szTypeID;
    INSERT INTO Belrator_ARight (ETypeID, RightID, RState) SELECT @ETypeID, @szTypeID, @RState WHERE @RightMode = 'A';
    DELETE FROM Belrator_ERight WHERE @RightMode = 'E' AND ETypeID = @ETypeID AND RightID = @szTypeID;
    INSERT INTO Belrator_ERight (ETypeID, RightID, RState) SELECT @ETypeID, @szTypeID, @RState WHERE @RightMode = 'E';
    DELETE FROM Belrator_SRight WHERE @RightMode = 'S' AND ETypeID = @ETypeID AND RightID = @szTypeID;
    INSERT INTO Belrator_SRight (ETypeID, RightID, RState) SELECT @ETypeID, @szTypeID, @RState WHERE @RightMode = 'S';
END
GO
CREATE TABLE Belrator_PtypeImage (
    Nub int IDENTITY(1,1) NOT NULL,
    PtypeID_ varchar(50) NOT NULL,
    NubCount varchar(10) NULL,
    ImageUrl nvarchar(500) NULL,
    Image image NULL,
    XiWaMaxTime varchar(50) NULL
)
GO
CREATE TABLE PTypeGraph (
    RepID int IDENTITY(1,1) NOT NULL,
    PTypeID varchar(50) NOT NULL,
    Graph image NULL
)
GO
CREATE TABLE Belrator_DealersSysdata (
    SysValues varchar(10) NULL,
    TypeClass nvarchar(50) NULL,
    ValueType varchar(20) NULL,
    TypeName varchar(50) NOT NULL,
    FullName nvarchar(100) NULL,
    TypeValues nvarchar(500) NULL,
    Comment nvarchar(200) NULL,
    TypeImage image NULL
)
GO
CREATE TABLE Belrator_PTypeUnits (
    PTypeID_ varchar(50) NOT NULL,
    UnitID_ varchar(50) NULL,
    UnitName nvarchar(50) NULL
)
GO
CREATE TABLE Belrator_PtypeStockStandards (
    PtypeID varchar(50) NOT NULL,
    MaxQty varchar(50) NULL,
    MinQty varchar(50) NULL
)
GO
CREATE TABLE Belrator_PtypeClass (
    Nub varchar(50) NOT NULL,
    ClassName nvarchar(100) NULL,
    ClassType varchar(10) NULL,
    Comment nvarchar(200) NULL,
    Deleted int NOT NULL DEFAULT 0,
    IsStop int NOT NULL DEFAULT 0,
    XiWaMaxTime varchar(50) NULL
)
GO
CREATE TABLE Belrator_PtypeClass_Related (
    Nub varchar(50) NOT NULL,
    Ptypeid_ varchar(50) NOT NULL,
    PtypeClassID varchar(50) NOT NULL,
    Deleted int NOT NULL DEFAULT 0
)
GO
CREATE TABLE Belrator_PtypeGroup (
    Num int IDENTITY(1,1) NOT NULL,
    Id varchar(50) NOT NULL,
    PtypeCode varchar(50) NULL,
    PtypeName nvarchar(100) NULL,
    Deleted int NOT NULL DEFAULT 0,
    Comment nvarchar(200) NULL,
    XiWaMaxTime varchar(50) NULL
)
GO
CREATE TABLE Belrator_PtypeGroupSet (
    Num int IDENTITY(1,1) NOT NULL,
    PtypeId varchar(50) NOT NULL,
    TypeId varchar(50) NOT NULL,
    ParId varchar(50) NULL,
    FullName nvarchar(200) NULL,
    Deleted int NOT NULL DEFAULT 0,
    Comment nvarchar(200) NULL,
    XiWaMaxTime varchar(50) NULL
)
GO
CREATE TABLE Belrator_UserLimitMain (
    LoginID varchar(50) NOT NULL,
    LimitID varchar(50) NOT NULL,
    LimitName nvarchar(100) NULL,
    BillTag varchar(10) NULL,
    Main int NULL,
    BillEdit int NULL,
    BillAccount int NULL,
    BillRedAccount int NULL,
    BillQuery int NULL,
    BillCall int NULL,
    BillShare int NULL,
    BillAudit int NULL,
    BillCheck int NULL,
    BillPickCheck int NULL,
    XiWaMaxTime varchar(50) NULL,
    Comment nvarchar(200) NULL
)
GO
CREATE TABLE Belrator_UserLimitModel (
    LimitID varchar(50) NOT NULL,
    HeadquartersTag int NOT NULL DEFAULT 0,
    JoinShopTag int NOT NULL DEFAULT 0,
    SelfShopTag int NOT NULL DEFAULT 0,
    ShoppeTag int NOT NULL DEFAULT 0
)
GO
CREATE TABLE Belrator_LimitGroup (
    Id varchar(50) NOT NULL
)
GO
CREATE TABLE Belrator_LimitGroupSet (
    Num int IDENTITY(1,1) NOT NULL,
    LimitId varchar(50) NOT NULL,
    LimitName nvarchar(100) NULL,
    Sort varchar(10) NULL,
    LimitType varchar(50) NULL,
    LimitValue varchar(10) NULL,
    Deleted int NOT NULL DEFAULT 0
)
GO
CREATE TABLE Belrator_UserKaoqinData (
    KaoqinLoginID varchar(50) NOT NULL
)
GO
CREATE TABLE Belrator_BtypeLode (
    ETypeID varchar(50) NOT NULL
)
GO
CREATE TABLE Belrator_UserKaoqinDate (
    Num int IDENTITY(1,1) NOT NULL
)
GO
CREATE TABLE Belrator_UserKaoqinSet (
    KaoqinCompanyLat varchar(100) NULL,
    XiWaMaxTime varchar(50) NULL
)
GO
CREATE TABLE Belrator_UserKaoqin (
    LoginID varchar(50) NOT NULL,
    SignType varchar(10) NULL,
    Date varchar(10) NULL,
    Image1 nvarchar(500) NULL,
    Image2 nvarchar(500) NULL,
    Image3 nvarchar(500) NULL
)
GO
CREATE TABLE Belrator_RegisterUser (
    Num int IDENTITY(1,1) NOT NULL,
    Guid varchar(50) NOT NULL,
    UpID varchar(50) NULL,
    UserName nvarchar(50) NULL,
    UsePeople nvarchar(50) NULL,
    Imie varchar(100) NULL,
    PhoneType nvarchar(50) NULL,
    PhoneTel varchar(50) NULL,
    LoginDate varchar(50) NULL,
    Virtual nvarchar(100) NULL,
    Deleted int NULL
)
GO
CREATE TABLE Belrator_UserSignData (
    SysID int IDENTITY(1,1) NOT NULL,
    LoginID varchar(50) NOT NULL,
    StoreID varchar(50) NULL,
    SignTime varchar(50) NULL,
    SignOutTime varchar(50) NULL,
    Longitude varchar(50) NULL,
    Latitude varchar(50) NULL,
    Address nvarchar(200) NULL,
    Accuracy varchar(50) NULL,
    Comment nvarchar(200) NULL,
    SignType varchar(10) NULL,
    DeviceID varchar(100) NULL,
    SignOutAddress nvarchar(200) NULL,
    Mileage varchar(50) NULL,
    DayMileage varchar(50) NULL,
    BetweenTime varchar(50) NULL,
    LoadTime varchar(50) NULL
)
GO
CREATE TABLE Belrator_UpLoadImage (
    Num int IDENTITY(1,1) NOT NULL,
    BillId varchar(50) NOT NULL,
    BillDate varchar(50) NULL,
    BtypeID varchar(50) NULL,
    ETypeID varchar(50) NULL,
    StoreID varchar(50) NULL,
    GPS varchar(100) NULL,
    Address nvarchar(200) NULL,
    DeviceID varchar(100) NULL,
    Deleted int NOT NULL DEFAULT 0,
    Comment nvarchar(200) NULL
)
GO
CREATE TABLE Belrator_UpLoadImage_list (
    Num int IDENTITY(1,1) NOT NULL,
    BillId varchar(50) NOT NULL,
    ImgIn nvarchar(500) NULL,
    ImageTypeID varchar(10) NULL,
    Comment nvarchar(200) NULL,
    Times varchar(50) NULL,
    Deleted int NOT NULL DEFAULT 0,
    DetailRowID varchar(50) NULL,
    IsStop int NULL
)
GO
CREATE TABLE Belrator_UpdateCustomer (
    Btypeid varchar(50) NOT NULL,
    BtypeName nvarchar(200) NULL,
    Phone varchar(50) NULL,
    Person nvarchar(50) NULL,
    Mobile varchar(50) NULL,
    Image1 nvarchar(500) NULL,
    Image2 nvarchar(500) NULL,
    Image3 nvarchar(500) NULL,
    Longitude varchar(50) NULL,
    Latitude varchar(50) NULL,
    Distance varchar(50) NULL,
    LineID varchar(50) NULL,
    OldAddress nvarchar(200) NULL,
    NewAddress nvarchar(200) NULL,
    LoginID varchar(50) NULL,
    UpdateReason nvarchar(200) NULL,
    Date varchar(10) NULL,
    Checkzt varchar(10) NULL,
    CheckDate varchar(10) NULL,
    Checkid varchar(50) NULL,
    Uploadzt varchar(10) NULL,
    PriceType varchar(50) NULL,
    OldPriceType varchar(50) NULL
)
GO
CREATE TABLE BtypeDistribute (
    BtypeId varchar(50) NOT NULL,
    PriceTypeid varchar(50) NULL,
    TaxRate numeric(18,4) NULL,
    Flag int NULL,
    Type int NULL
)
GO
-- 取基础资料的下一个更新标记
CREATE PROCEDURE XW_GetUpdateTag (@BaseType varchar(50), @UpdateTag varchar(50) = '')
AS
BEGIN
    SELECT ISNULL(MAX(UpdateTag), 0) + 1 UpdateTag FROM BType WHERE @BaseType = 'Btype';
END
GO
CREATE TABLE Belrator_BtypeCusLode (
    Btypeid varchar(50) NOT NULL,
    Lodeid varchar(50) NULL,
    LoginID varchar(50) NULL,
    Deleted int NOT NULL DEFAULT 0
)
GO
CREATE TABLE Belrator_Latitude (
    Btypeid varchar(50) NOT NULL,
    Longitude varchar(50) NULL,
    Latitude varchar(50) NULL,
    XiWaMaxTime varchar(50) NULL
)
GO
CREATE VIEW Belrator_Customer AS SELECT TypeID TypeID_, FullName FROM BType
GO
CREATE TABLE Belrator_Signing (
    Num int IDENTITY(1,1) NOT NULL,
    EmployeeID varchar(50) NULL,
    EmployeeName nvarchar(50) NULL,
    DepartmentID varchar(50) NULL,
    DepartmentName nvarchar(50) NULL,
    BtypeId varchar(50) NULL,
    LodeID varchar(50) NULL,
    OnLineType varchar(10) NULL,
    QianType varchar(10) NULL,
    Time varchar(50) NULL,
    EndTime varchar(50) NULL,
    Longitude varchar(50) NULL,
    Latitude varchar(50) NULL,
    Address nvarchar(200) NULL,
    LeaveAddress nvarchar(200) NULL,
    Accuracy varchar(50) NULL,
    Mileage varchar(50) NULL,
    DayMileage varchar(50) NULL,
    BetweenTime varchar(50) NULL,
    LoadTime varchar(50) NULL,
    Comment nvarchar(200) NULL,
    obligate nvarchar(100) NULL,
    obligate1 nvarchar(100) NULL,
    obligate2 nvarchar(100) NULL,
    obligate3 nvarchar(100) NULL,
    obligate4 nvarchar(100) NULL
)
GO
CREATE TABLE Belrator_SignCount (
    Num int IDENTITY(1,1) NOT NULL,
    EmployeeID varchar(50) NULL,
    EmployeeName nvarchar(50) NULL,
    DepartmentID varchar(50) NULL,
    DepartmentName nvarchar(50) NULL,
    Time varchar(50) NULL,
    Comment nvarchar(200) NULL,
    obligate nvarchar(100) NULL,
    obligate1 nvarchar(100) NULL,
    obligate2 nvarchar(100) NULL,
    obligate3 nvarchar(100) NULL,
    obligate4 nvarchar(100) NULL,
    obligate5 nvarchar(100) NULL,
    obligate6 nvarchar(100) NULL
)
GO
-- 一张单据某一类图片的路径，以逗号相连
CREATE FUNCTION FN_BelratorUpLoadImageGroup (@BillId varchar(50), @ImageTypeID varchar(10)) RETURNS nvarchar(4000)
AS
BEGIN
    RETURN (SELECT STRING_AGG(ImgIn, ',') FROM Belrator_UpLoadImage_list WHERE BillId = @BillId AND ImageTypeID = @ImageTypeID)
END
GO
CREATE TABLE Belrator_BillCheckFillState (
    BillItem varchar(50) NULL,
    BillType varchar(50) NULL,
    BillNumberID varchar(50) NOT NULL,
    BillState varchar(10) NULL,
    DownLoadUser varchar(50) NULL,
    SubmitUser varchar(50) NULL,
    Comment nvarchar(200) NULL
)
GO
CREATE TABLE Belrator_BillCheckFillDetail (
    BillItem varchar(50) NULL,
    BillType varchar(50) NULL,
    BillNumberID varchar(50) NOT NULL,
    SubType varchar(10) NULL,
    CreateTime varchar(50) NULL,
    LoginID varchar(50) NULL,
    LoginName nvarchar(50) NULL,
    Comment nvarchar(200) NULL
)
GO
CREATE TABLE Belrator_BillName (
    BillType varchar(50) NOT NULL,
    TypeName nvarchar(50) NULL,
    Type varchar(10) NULL,
    Deleted int NOT NULL DEFAULT 0
)
GO
CREATE TABLE Belrator_UserWeChat (
    WeChatID varchar(100) NOT NULL,
    LoginID varchar(50) NOT NULL
)
GO
CREATE TABLE Belrator_UserLimit (
    Num int IDENTITY(1,1) NOT NULL,
    TypeID_ varchar(50) NOT NULL,
    Sort varchar(10) NULL,
    SortName nvarchar(50) NULL,
    LimitType varchar(50) NULL,
    LimitName nvarchar(50) NULL,
    LimitValue varchar(10) NULL,
    Deleted int NOT NULL DEFAULT 0,
    Comment nvarchar(200) NULL,
    Feld1 nvarchar(100) NULL,
    Feld2 nvarchar(100) NULL,
    Feld3 nvarchar(100) NULL,
    Feld4 nvarchar(100) NULL,
    Feld5 nvarchar(100) NULL
)
GO
CREATE TABLE Belrator_AutoSignSet (
    LoginID varchar(50) NOT NULL
)
GO
CREATE TABLE Belrator_BillIndex (
    BillNumberID varchar(50) NOT NULL,
    BillType varchar(50) NULL,
    BillDate varchar(50) NULL,
    LoginID varchar(50) NULL,
    LoginName nvarchar(50) NULL,
    PayMoney numeric(18,4) NULL,
    State int NULL,
    VchCode int NULL,
    BTypeID varchar(50) NULL,
    KTypeID varchar(50) NULL,
    ETypeID varchar(50) NULL
)
GO
CREATE TABLE Belrator_BillIndex_List (
    BillNumberID varchar(50) NOT NULL,
    PTypeID varchar(50) NULL,
    ColorID varchar(50) NULL,
    SizeID varchar(50) NULL,
    PdaQty numeric(18,4) NULL,
    PdaPrice numeric(18,4) NULL
)
GO
CREATE TABLE Belrator_SendCheckBillIndex (
    BillID varchar(50) NOT NULL,
    BillType varchar(50) NULL,
    SourceBillType varchar(50) NULL,
    SourceBillID varchar(50) NULL,
    BillDate varchar(50) NULL,
    CheckMode varchar(10) NULL,
    CheckUserID varchar(50) NULL,
    CheckDate varchar(10) NULL,
    Comment nvarchar(200) NULL
)
GO
CREATE TABLE Belrator_SendCheckBillBody (
    BillID varchar(50) NOT NULL,
    SourceDlyOrder varchar(50) NULL,
    PTypeID varchar(50) NULL,
    UnitID varchar(50) NULL,
    UnitNum varchar(50) NULL,
    SourceQty numeric(18,4) NULL,
    CheckQty numeric(18,4) NULL,
    Comment nvarchar(200) NULL,
    ColorID varchar(50) NULL,
    SizeID varchar(50) NULL
)
GO
-- 手机单据提交：单据置为已提交（State 3）并取得凭证号
CREATE PROCEDURE PR_BelratorBillIndex (@BillNumberID varchar(50))
AS
BEGIN
    UPDATE Belrator_BillIndex SET State = 3, VchCode = (SELECT ISNULL(MAX(VchCode), 0) + 1 FROM Belrator_BillIndex)
        WHERE BillNumberID = @BillNumberID AND ISNULL(State, 0) <> 3;
END
GO
-- 客户库存单提交：置为已提交，不生成凭证
CREATE PROCEDURE PR_BelratorBillIndexCus (@BillNumberID varchar(50))
AS
BEGIN
    UPDATE Belrator_BillIndex SET State = 3 WHERE BillNumberID = @BillNumberID;
END
GO
-- 单据审核：置为已提交
CREATE PROCEDURE PR_belratorBillCheck (@BillID varchar(50))
AS
BEGIN
    UPDATE Belrator_BillIndex SET State = 3 WHERE BillNumberID = @BillID;
END
GO
-- 盘点单提交：置为已提交，单据仓库中各商品、颜色、尺码的库存数量改为盘点数量（金额按原成本价）
CREATE PROCEDURE PR_BelratorStockCheck (@BillNumberID varchar(50))
AS
BEGIN
    UPDATE Belrator_BillIndex SET State = 3 WHERE BillNumberID = @BillNumberID;
    INSERT INTO GoodsStocks (KTypeID, PTypeID, ColorID, SizeID, Qty, Total)
        SELECT DISTINCT i.KTypeID, l.PTypeID, ISNULL(l.ColorID, ''), ISNULL(l.SizeID, ''), 0, 0
        FROM Belrator_BillIndex i INNER JOIN Belrator_BillIndex_List l ON l.BillNumberID = i.BillNumberID
        WHERE i.BillNumberID = @BillNumberID AND NOT EXISTS (SELECT 1 FROM GoodsStocks g
            WHERE g.KTypeID = i.KTypeID AND g.PTypeID = l.PTypeID AND g.ColorID = ISNULL(l.ColorID, '') AND g.SizeID = ISNULL(l.SizeID, ''));
    UPDATE GoodsStocks SET Total = CASE WHEN GoodsStocks.Qty = 0 THEN GoodsStocks.Total ELSE GoodsStocks.Total / GoodsStocks.Qty * c.CheckQty END, Qty = c.CheckQty
        FROM (SELECT i.KTypeID, l.PTypeID, ISNULL(l.ColorID, '') ColorID, ISNULL(l.SizeID, '') SizeID, SUM(l.PdaQty) CheckQty
            FROM Belrator_BillIndex i INNER JOIN Belrator_BillIndex_List l ON l.BillNumberID = i.BillNumberID
            WHERE i.BillNumberID = @BillNumberID GROUP BY i.KTypeID, l.PTypeID, ISNULL(l.ColorID, ''), ISNULL(l.SizeID, '')) c
        WHERE c.KTypeID = GoodsStocks.KTypeID AND c.PTypeID = GoodsStocks.PTypeID AND c.ColorID = GoodsStocks.ColorID AND c.SizeID = GoodsStocks.SizeID;
END
GO
-- 配送验收：按单据号（FZNet 版）或凭证号验收
CREATE PROCEDURE PR_BelratorDistributionYS (@BillNumberID varchar(50) = '', @Branchid varchar(50) = '', @VchCode varchar(50) = '', @ConditionStr varchar(500) = '', @Oprid varchar(50) = '', @ErrorStr varchar(500) = '', @etypeid varchar(50) = '')
AS
BEGIN
    UPDATE Belrator_BillIndex SET State = 3 WHERE BillNumberID = @BillNumberID OR (@VchCode <> '' AND VchCode = @VchCode);
END
GO
-- 在途虚拟库存：尚未提交的单据数
CREATE PROCEDURE PR_Belrator_GoodsVirtual
AS
BEGIN
    SELECT COUNT(*) Bills FROM Belrator_BillIndex WHERE ISNULL(State, 0) <> 3;
END
GO
-- 过账：凭证号换为新凭证号，单据按单据类型的 VchType（见 Billtype.cs）写入 DlyNdx、每行写入 Dly；
-- 销售、零售、采购退货出库，采购、销售退货入库，库存按行增减（销售一方的成本按库存成本价）
CREATE PROCEDURE PR_BelratorDlyAccount (@VchCode varchar(50), @NewVchCode varchar(50))
AS
BEGIN
    UPDATE Belrator_BillIndex SET VchCode = @NewVchCode WHERE VchCode = @VchCode;
    INSERT INTO DlyNdx (VchCode, VchType, Date, Number, BTypeID, ETypeID, KTypeID, Total)
        SELECT i.VchCode, CASE i.BillType WHEN 'Buy' THEN 34 WHEN 'BuyBack' THEN 6 WHEN 'BuyBuyOrder' THEN 7 WHEN 'Sale' THEN 11
                WHEN 'SaleBack' THEN 45 WHEN 'SaleOrder' THEN 8 WHEN 'SaleBackChange' THEN 24 WHEN 'Retail' THEN 12 END,
            ISNULL(LEFT(i.BillDate, 10), CONVERT(varchar(10), GETDATE(), 120)), i.BillNumberID, i.BTypeID, i.ETypeID, i.KTypeID,
            (SELECT ISNULL(SUM(l.PdaQty * l.PdaPrice), 0) FROM Belrator_BillIndex_List l WHERE l.BillNumberID = i.BillNumberID)
        FROM Belrator_BillIndex i
        WHERE i.VchCode = @NewVchCode AND i.BillType IN ('Buy', 'BuyBack', 'BuyBuyOrder', 'Sale', 'SaleBack', 'SaleOrder', 'SaleBackChange', 'Retail');
    INSERT INTO Dly (VchCode, VchType, Date, BTypeID, KTypeID, PTypeID, ColorID, SizeID, Qty, Price, Total, CostTotal)
        SELECT n.VchCode, n.VchType, n.Date, n.BTypeID, n.KTypeID, l.PTypeID, ISNULL(l.ColorID, ''), ISNULL(l.SizeID, ''), l.PdaQty, l.PdaPrice, l.PdaQty * l.PdaPrice,
            CASE WHEN n.VchType IN (11, 12, 45) THEN l.PdaQty * ISNULL((SELECT SUM(g.Total) / NULLIF(SUM(g.Qty), 0) FROM GoodsStocks g
                WHERE g.KTypeID = n.KTypeID AND g.PTypeID = l.PTypeID AND g.ColorID = ISNULL(l.ColorID, '') AND g.SizeID = ISNULL(l.SizeID, '')), 0)
                ELSE l.PdaQty * l.PdaPrice END
        FROM DlyNdx n INNER JOIN Belrator_BillIndex_List l ON l.BillNumberID = n.Number
        WHERE n.VchCode = @NewVchCode;
    INSERT INTO GoodsStocks (KTypeID, PTypeID, ColorID, SizeID, Qty, Total)
        SELECT DISTINCT d.KTypeID, d.PTypeID, d.ColorID, d.SizeID, 0, 0 FROM Dly d
        WHERE d.VchCode = @NewVchCode AND d.VchType IN (34, 6, 11, 12, 45) AND NOT EXISTS (SELECT 1 FROM GoodsStocks g
            WHERE g.KTypeID = d.KTypeID AND g.PTypeID = d.PTypeID AND g.ColorID = d.ColorID AND g.SizeID = d.SizeID);
    UPDATE GoodsStocks SET Qty = GoodsStocks.Qty + m.MoveQty, Total = GoodsStocks.Total + m.MoveTotal
        FROM (SELECT d.KTypeID, d.PTypeID, d.ColorID, d.SizeID, SUM(CASE WHEN d.VchType IN (34, 45) THEN d.Qty ELSE -d.Qty END) MoveQty,
                SUM(CASE WHEN d.VchType IN (34, 45) THEN d.CostTotal ELSE -d.CostTotal END) MoveTotal
            FROM Dly d WHERE d.VchCode = @NewVchCode AND d.VchType IN (34, 6, 11, 12, 45) GROUP BY d.KTypeID, d.PTypeID, d.ColorID, d.SizeID) m
        WHERE m.KTypeID = GoodsStocks.KTypeID AND m.PTypeID = GoodsStocks.PTypeID AND m.ColorID = GoodsStocks.ColorID AND m.SizeID = GoodsStocks.SizeID;
    SELECT BillNumberID, VchCode FROM Belrator_BillIndex WHERE VchCode = @NewVchCode;
END
GO
-- 库存：仓库、商品、颜色、尺码的数量与成本
CREATE TABLE GoodsStocks (
    KTypeID varchar(50) NOT NULL,
    PTypeID varchar(50) NOT NULL,
    ColorID varchar(50) NOT NULL DEFAULT '',
    SizeID varchar(50) NOT NULL DEFAULT '',
    Qty numeric(18,4) NOT NULL DEFAULT 0,
    Price numeric(18,4) NULL,
    Total numeric(18,4) NOT NULL DEFAULT 0
)
GO
CREATE TABLE Color (
    ColorID varchar(50) NOT NULL,
    ColorName nvarchar(50) NULL
)
GO
CREATE TABLE Size (
    SizeID varchar(50) NOT NULL,
    SizeName nvarchar(50) NULL
)
GO
-- 已过账单据：VchType 11 销售出库、45 销售退货、12 零售、4 收款、34 采购入库、6 采购退货、66 付款、35 现金费用、36 一般费用、222 加盟店配货；
-- 收款单、付款单的 Total 冲应收、应付，PreTotal 为其中的预收、预付
CREATE TABLE DlyNdx (
    VchCode int NOT NULL,
    VchType int NOT NULL,
    Date varchar(10) NOT NULL,
    Number varchar(50) NULL,
    BTypeID varchar(50) NULL,
    ETypeID varchar(50) NULL,
    KTypeID varchar(50) NULL,
    STypeID varchar(50) NULL,
    Total numeric(18,4) NOT NULL DEFAULT 0,
    PreTotal numeric(18,4) NOT NULL DEFAULT 0,
    Comment nvarchar(200) NULL,
    DTypeID varchar(50) NULL
)
GO
-- 已过账单据的商品行
CREATE TABLE Dly (
    VchCode int NOT NULL,
    VchType int NOT NULL,
    Date varchar(10) NOT NULL,
    BTypeID varchar(50) NULL,
    KTypeID varchar(50) NULL,
    STypeID varchar(50) NULL,
    PTypeID varchar(50) NOT NULL,
    UnitID varchar(50) NULL,
    ColorID varchar(50) NOT NULL DEFAULT '',
    SizeID varchar(50) NOT NULL DEFAULT '',
    Qty numeric(18,4) NOT NULL DEFAULT 0,
    Price numeric(18,4) NULL,
    Discount numeric(18,4) NULL,
    Total numeric(18,4) NOT NULL DEFAULT 0,
    CostTotal numeric(18,4) NOT NULL DEFAULT 0
)
GO
-- 已过账单据的账户行（收付款的账户、费用的科目）
CREATE TABLE DlyA (
    VchCode int NOT NULL,
    VchType int NOT NULL,
    Date varchar(10) NOT NULL,
    ATypeID varchar(50) NOT NULL,
    STypeID varchar(50) NULL,
    Total numeric(18,4) NOT NULL DEFAULT 0
)
GO
-- 要货单
CREATE TABLE GetBillNdx (
    VchCode int NOT NULL,
    VchType int NOT NULL,
    VchName nvarchar(50) NULL,
    Date varchar(10) NOT NULL,
    SaveDate varchar(10) NULL,
    Number varchar(50) NULL,
    PhName nvarchar(50) NULL,
    State varchar(10) NULL,
    InputNO varchar(50) NULL,
    InputNO1 varchar(50) NULL,
    InputNO2 varchar(50) NULL,
    InputNO3 varchar(50) NULL,
    ETypeID varchar(50) NULL,
    KTypeID varchar(50) NULL,
    KTypeID2 varchar(50) NULL,
    STypeID varchar(50) NULL,
    Qty numeric(18,4) NOT NULL DEFAULT 0,
    Total numeric(18,4) NOT NULL DEFAULT 0,
    Comment nvarchar(200) NULL,
    Summary nvarchar(200) NULL,
    BillSource varchar(50) NULL
)
GO
-- 要货单的商品行
CREATE TABLE GetBill (
    VchCode int NOT NULL,
    DlyOrder int NOT NULL,
    PTypeID varchar(50) NOT NULL,
    ColorID varchar(50) NOT NULL DEFAULT '',
    SizeID varchar(50) NOT NULL DEFAULT '',
    Qty numeric(18,4) NOT NULL DEFAULT 0,
    Price numeric(18,4) NULL,
    RetailPrice numeric(18,4) NULL,
    Total numeric(18,4) NOT NULL DEFAULT 0,
    Comment nvarchar(200) NULL
)
GO
