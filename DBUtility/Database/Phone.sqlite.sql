-- 手机端离线库（SQLite）：SQLiteFill 写入的表与列
CREATE TABLE Belrator_UserLimitMain (
    [LoginID] TEXT,
    [LimitID] TEXT,
    [LimitName] TEXT,
    [BillTag] TEXT,
    [Main] TEXT,
    [BillEdit] TEXT,
    [BillAccount] TEXT,
    [BillRedAccount] TEXT,
    [BillQuery] TEXT,
    [BillCall] TEXT,
    [BillShare] TEXT,
    [BillAudit] TEXT,
    [BillCheck] TEXT,
    [BillPickCheck] TEXT,
    [Comment] TEXT
);
CREATE TABLE Belrator_BillNameGrasp (
    [SysID] INTEGER,
    [Type] TEXT,
    [TypeName] TEXT,
    [BillTypeID] TEXT,
    [BillType] TEXT,
    [BillName] TEXT,
    [IndexTable] TEXT,
    [DetailTable] TEXT,
    [Explain] TEXT,
    [Comment] TEXT
);
CREATE TABLE AssistAttribute (
    [AssistTypeID] TEXT,
    [AssistTypeName] TEXT,
    [AttributeId] TEXT,
    [AttributeCode] TEXT,
    [AttributeName] TEXT,
    [Comment] TEXT
);
CREATE TABLE Belrator_PTypeUserDefined (
    [SysID] INTEGER,
    [AssistTypeID] TEXT,
    [AssistTypeName] TEXT
);
CREATE TABLE WorkShop (
    [TypeID_] TEXT,
    [parid] TEXT,
    [leveal] INTEGER,
    [sonnum] INTEGER,
    [soncount] INTEGER,
    [usercode] TEXT,
    [FullName] TEXT,
    [namepy] TEXT,
    [Comment] TEXT,
    [XiwaMaxNumber] INTEGER,
    [tag] TEXT
);
CREATE TABLE CargoInfo (
    [KTypeID_] TEXT,
    [TypeID_] TEXT,
    [ParID] TEXT,
    [Leveal] INTEGER,
    [Soncount] INTEGER,
    [Sonnum] INTEGER,
    [UserCode] TEXT,
    [FullName] TEXT,
    [NamePy] TEXT,
    [Comment] TEXT,
    [xiwamaxnumber] INTEGER,
    [tag] TEXT
);
CREATE TABLE Belrator_PricePriority (
    [Num] INTEGER,
    [PriceKey] TEXT,
    [PriceName] TEXT,
    [Sort] TEXT,
    [Comment] TEXT
);
CREATE TABLE PosInfo (
    [TypeID_] TEXT,
    [Leveal] INTEGER,
    [ParID] TEXT,
    [Sonnum] INTEGER,
    [Soncount] INTEGER,
    [UserCode] TEXT,
    [FullName] TEXT,
    [NamePy] TEXT,
    [KTypeID] TEXT,
    [BTypeID] TEXT,
    [Tel] TEXT,
    [Comment] TEXT
);
CREATE TABLE Belrator_Comment (
    [TypeID_] TEXT,
    [ParID] TEXT,
    [Leveal] INTEGER,
    [Sonnum] INTEGER,
    [Soncount] INTEGER,
    [UserCode] TEXT,
    [FullName] TEXT,
    [Comment] TEXT,
    [deleted] INTEGER,
    [RowIndex] INTEGER,
    [tag] TEXT
);
CREATE TABLE Belrator_DealersUser (
    [num] INTEGER,
    [STypeID_] TEXT,
    [LoginID] TEXT,
    [LoginName] TEXT,
    [TypeID_] TEXT,
    [PassWord] TEXT,
    [SysID] INTEGER,
    [IsStop] INTEGER,
    [LoginSet] TEXT,
    [Deleted] INTEGER,
    [xiwamaxtime] TEXT,
    [Btypeid] TEXT,
    [Btypename] TEXT,
    [BTypePriceType] TEXT,
    [ETypeID_] TEXT,
    [EFullName] TEXT
);
CREATE TABLE Belrator_DealersPRight (
    [Etypeid] TEXT,
    [RightID] TEXT,
    [RState] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_DealersARight (
    [Etypeid] TEXT,
    [RightID] TEXT,
    [RState] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_DealersSRight (
    [Etypeid] TEXT,
    [RightID] TEXT,
    [RState] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_DealersSysdata (
    [SysID] INTEGER,
    [TypeClass] TEXT,
    [SysValues] TEXT,
    [TypeName] TEXT,
    [FullName] TEXT,
    [TypeValues] TEXT,
    [Comment] TEXT,
    [Say] TEXT,
    [xiwamaxtime] TEXT,
    [image] TEXT
);
CREATE TABLE Belrator_DealersUserLimit (
    [Num] INTEGER,
    [TypeID_] TEXT,
    [Sort] TEXT,
    [SortName] TEXT,
    [LimitType] TEXT,
    [LimitName] TEXT,
    [LimitValue] TEXT,
    [Comment] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_userkaoqindate (
    [Num] INTEGER,
    [KaoqinDate] TEXT,
    [Xiwamaxtime] TEXT,
    [Type] TEXT
);
CREATE TABLE Belrator_userkaoqindata (
    [Num] INTEGER,
    [Kaoqinloginid] TEXT,
    [Xiwamaxtime] TEXT,
    [Kaoqinname] TEXT,
    [TeamID] TEXT
);
CREATE TABLE belrator_userkaoqinset (
    [Num] INTEGER,
    [KaoqinWeeks] TEXT,
    [KaoqinEndTime] TEXT,
    [KaoqinLAteTime] TEXT,
    [KaoqinLAteTime2] TEXT,
    [KaoqinoverTime] TEXT,
    [KaoqinoverTime2] TEXT,
    [Kaoqincompanyaddress] TEXT,
    [Kaoqincompanylat] TEXT,
    [Kaoqinrange] TEXT,
    [IfPhoto] TEXT,
    [Xiwamaxtime] TEXT,
    [KaoqinBeginTime] TEXT,
    [TeamID] TEXT,
    [TeamCode] TEXT,
    [TeamName] TEXT,
    [Deleted] INTEGER
);
CREATE TABLE Belrator_UserRight (
    [Num] INTEGER,
    [LoginID] TEXT,
    [RightID] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_PMSmain (
    [PMID] TEXT,
    [UserCode] TEXT,
    [PMName] TEXT,
    [Qty] NUMERIC,
    [SizeId] TEXT,
    [name] TEXT,
    [BarCode] TEXT
);
CREATE TABLE Belrator_BtypeCusLode (
    [Num] INTEGER,
    [Btypeid] TEXT,
    [Lodeid] TEXT,
    [loginid] TEXT,
    [MonSignNum] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_AutoSignSet (
    [BillNumberID] TEXT,
    [SignBeginDate] TEXT,
    [SignEndDate] TEXT,
    [SignWeeks] TEXT,
    [Loginname] TEXT,
    [Loginid] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_RegisterUser (
    [Num] INTEGER,
    [Guid] TEXT,
    [Loginid] TEXT,
    [UserName] TEXT,
    [Imie] TEXT,
    [IsStop] INTEGER
);
CREATE TABLE Belrator_Seal (
    [nub] INTEGER,
    [image] TEXT
);
CREATE TABLE Belrator_PtypeImage (
    [Nub] INTEGER,
    [PtypeID_] TEXT,
    [NubCount] TEXT,
    [Image] TEXT,
    [xiwamaxtime] TEXT,
    [tag] TEXT
);
CREATE TABLE Belrator_PromoRule (
    [Nub] INTEGER,
    [BillNumberID] TEXT,
    [billcode] TEXT,
    [PromoName] TEXT,
    [PromoType] TEXT,
    [Loginid] TEXT,
    [CreateDate] TEXT,
    [StartDate] TEXT,
    [EndDate] TEXT,
    [PromoDays] TEXT,
    [PromoDayDetail] TEXT,
    [StartTime] TEXT,
    [EndTime] TEXT,
    [PromoPtypeQty] NUMERIC,
    [Commet] TEXT,
    [deleted] INTEGER,
    [isstop] INTEGER,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_PromoRule_list (
    [Nub] INTEGER,
    [BillNumberID] TEXT,
    [PromoPrice] NUMERIC,
    [BuyCoditionQty] NUMERIC,
    [GiftId] TEXT,
    [GiftUsercode] TEXT,
    [GiftFullname] TEXT,
    [GiftQty] NUMERIC,
    [Commet] TEXT,
    [unitname] TEXT,
    [unitid] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_PromoPtype (
    [Nub] INTEGER,
    [BillNumberID] TEXT,
    [unitid] TEXT,
    [unitname] TEXT,
    [price] NUMERIC,
    [PtypeID] TEXT,
    [qty] NUMERIC,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_PromoEtype (
    [Nub] INTEGER,
    [BillNumberID] TEXT,
    [EtypeID] TEXT,
    [xiwamaxtime] TEXT,
    [Type] TEXT
);
CREATE TABLE Belrator_PromoStock (
    [Nub] INTEGER,
    [BillNumberID] TEXT,
    [KtypeID] TEXT,
    [xiwamaxtime] TEXT,
    [Type] TEXT
);
CREATE TABLE Belrator_PromoBtype (
    [Nub] INTEGER,
    [BillNumberID] TEXT,
    [BtypeID] TEXT,
    [xiwamaxtime] TEXT,
    [Type] TEXT
);
CREATE TABLE btype_credit (
    [BtypeId] TEXT,
    [StypeId] TEXT,
    [Credit] NUMERIC
);
CREATE TABLE SType (
    [BranchType] TEXT,
    [TypeID_] TEXT,
    [Type] TEXT,
    [TypeName] TEXT,
    [ParID] TEXT,
    [Leveal] INTEGER,
    [Sonnum] INTEGER,
    [Soncount] INTEGER,
    [UserCode] TEXT,
    [FullName] TEXT,
    [Address] TEXT,
    [Person] TEXT,
    [Tel] TEXT,
    [MoPhone] TEXT,
    [NamePy] TEXT,
    [Comment] TEXT,
    [XiWaMaxNumber] INTEGER,
    [RetailPriceType] TEXT,
    [RetailDiscountType] TEXT,
    [SendPriceType] TEXT,
    [SendDiscountType] TEXT
);
CREATE TABLE AType (
    [STypeID_] TEXT,
    [TypeID_] TEXT,
    [ParID] TEXT,
    [Leveal] INTEGER,
    [Sonnum] INTEGER,
    [Soncount] INTEGER,
    [UserCode] TEXT,
    [FullName] TEXT,
    [NamePy] TEXT,
    [Comment] TEXT,
    [XiWaMaxNumber] INTEGER,
    [Type] TEXT
);
CREATE TABLE Income (
    [STypeID_] TEXT,
    [TypeID_] TEXT,
    [ParID] TEXT,
    [Leveal] INTEGER,
    [Sonnum] INTEGER,
    [Soncount] INTEGER,
    [UserCode] TEXT,
    [FullName] TEXT,
    [NamePy] TEXT,
    [Comment] TEXT,
    [XiWaMaxNumber] INTEGER,
    [Type] TEXT
);
CREATE TABLE FeiYong (
    [ATypeID] TEXT,
    [STypeID_] TEXT,
    [TypeID_] TEXT,
    [ParID] TEXT,
    [Leveal] INTEGER,
    [Sonnum] INTEGER,
    [Soncount] INTEGER,
    [UserCode] TEXT,
    [FullName] TEXT,
    [NamePy] TEXT,
    [Comment] TEXT,
    [XiWaMaxNumber] INTEGER
);
CREATE TABLE Belrator_SignType (
    [num] INTEGER,
    [typeid] TEXT,
    [typeusercode] TEXT,
    [typename] TEXT,
    [comment] TEXT,
    [deleted] INTEGER,
    [isstop] INTEGER
);
CREATE TABLE Units (
    [UnitID_] TEXT,
    [UserCode] TEXT,
    [FullName] TEXT,
    [Comment] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_ImageType (
    [Num] INTEGER,
    [TypelId] TEXT,
    [Typeusercode] TEXT,
    [Typename] TEXT,
    [COMMENT] TEXT,
    [deleted] INTEGER,
    [isstop] INTEGER,
    [sysType] TEXT
);
CREATE TABLE PriceType (
    [PriceTypeID] TEXT,
    [PriceType] TEXT,
    [PriceName] TEXT,
    [Type] TEXT,
    [SaleOrBuy] TEXT,
    [FullName] TEXT,
    [Comment] TEXT,
    [isDiscount] TEXT
);
CREATE TABLE PType (
    [TypeID_] TEXT,
    [ParID] TEXT,
    [Leveal] INTEGER,
    [Sonnum] INTEGER,
    [Soncount] INTEGER,
    [UserCode] TEXT,
    [BarCode] TEXT,
    [FullName] TEXT,
    [Standard] TEXT,
    [Type] TEXT,
    [Area] TEXT,
    [NamePy] TEXT,
    [UseLifeDay] TEXT,
    [PerMitNo] TEXT,
    [ColorIdList] TEXT,
    [SizeIdList] TEXT,
    [Comment] TEXT,
    [RowIndex] INTEGER,
    [IssueDate] TEXT,
    [XiWaMaxNumber] INTEGER,
    [Vendor] TEXT,
    [HaveStandard] TEXT,
    [NoStandard] TEXT,
    [SizeGroupid] TEXT,
    [ColorGroupid] TEXT,
    [BTypeID_] TEXT,
    [BarPlan] TEXT,
    [UserDefined1] TEXT,
    [UserDefined2] TEXT,
    [UserDefined3] TEXT,
    [UserDefined4] TEXT,
    [UserDefined5] TEXT,
    [UserDefined6] TEXT
);
CREATE TABLE SIZE (
    [SizeID] TEXT,
    [SizeName] TEXT,
    [BarCode] TEXT,
    [SysRow] INTEGER,
    [Comment] TEXT,
    [XiWaMaxNumber] INTEGER,
    [tag] TEXT,
    [Order] TEXT
);
CREATE TABLE Color (
    [ColorID] TEXT,
    [ColorName] TEXT,
    [BarCode] TEXT,
    [SysRow] INTEGER,
    [Comment] TEXT,
    [XiWaMaxNumber] INTEGER,
    [tag] TEXT,
    [Order] TEXT
);
CREATE TABLE PTypeUnit (
    [PTypeID_] TEXT,
    [UnitID_] TEXT,
    [UnitNum] TEXT,
    [UnitName] TEXT,
    [UnitRate] NUMERIC,
    [RateType] TEXT,
    [IsDefault] TEXT,
    [Comment] TEXT,
    [unitprice] NUMERIC
);
CREATE TABLE StypePTypeUnit (
    [stypeid] TEXT,
    [PTypeID_] TEXT,
    [UnitID_] TEXT,
    [UnitNum] TEXT,
    [UnitName] TEXT,
    [UnitRate] NUMERIC,
    [RateType] TEXT,
    [IsDefault] TEXT,
    [Comment] TEXT,
    [unitprice] NUMERIC
);
CREATE TABLE PTypePrice (
    [PTypeID_] TEXT,
    [UnitID_] TEXT,
    [PriceType] TEXT,
    [Price] NUMERIC,
    [Comment] TEXT
);
CREATE TABLE PTypeBarCode (
    [PTypeID_] TEXT,
    [FullBarCode] TEXT,
    [ColorID] TEXT,
    [ColorBar] TEXT,
    [SizeID] TEXT,
    [SizeBar] TEXT,
    [UnitID_] TEXT,
    [SysRow] INTEGER,
    [Comment] TEXT
);
CREATE TABLE BType (
    [STypeID_] TEXT,
    [TypeID_] TEXT,
    [ParID] TEXT,
    [Leveal] INTEGER,
    [Sonnum] INTEGER,
    [Soncount] INTEGER,
    [UserCode] TEXT,
    [FullName] TEXT,
    [IsClient] TEXT,
    [Area] TEXT,
    [Tel] TEXT,
    [Person] TEXT,
    [MoPhone] TEXT,
    [PostCode] TEXT,
    [TaxNumber] TEXT,
    [BankAccount] TEXT,
    [BankName] TEXT,
    [Fax] TEXT,
    [Email] TEXT,
    [NamePy] TEXT,
    [PriceType] TEXT,
    [Comment] TEXT,
    [ROWINDEX] INTEGER,
    [ARTotal] NUMERIC,
    [APTotal] NUMERIC,
    [ArApDate] TEXT,
    [Address] TEXT,
    [ZT] TEXT,
    [XiWaMaxNumber] INTEGER,
    [ETypeID] TEXT,
    [DiscountType] TEXT,
    [ARLimit] NUMERIC
);
CREATE TABLE Employee (
    [STypeID_] TEXT,
    [IsEmployee] TEXT,
    [TypeID_] TEXT,
    [ParID] TEXT,
    [Leveal] INTEGER,
    [Sonnum] INTEGER,
    [Soncount] INTEGER,
    [UserCode] TEXT,
    [FullName] TEXT,
    [Tel] TEXT,
    [Area] TEXT,
    [Birthday] TEXT,
    [NamePy] TEXT,
    [Comment] TEXT,
    [XiWaMaxNumber] INTEGER,
    [RowIndex] INTEGER
);
CREATE TABLE Stock (
    [STypeID_] TEXT,
    [TypeID_] TEXT,
    [ParID] TEXT,
    [Leveal] INTEGER,
    [Sonnum] INTEGER,
    [Soncount] INTEGER,
    [UserCode] TEXT,
    [FullName] TEXT,
    [NamePy] TEXT,
    [Comment] TEXT,
    [XiWaMaxNumber] INTEGER,
    [RowIndex] INTEGER,
    [BRANCHTYPE] TEXT
);
CREATE TABLE Department (
    [STypeID_] TEXT,
    [TypeID_] TEXT,
    [ParID] TEXT,
    [Leveal] INTEGER,
    [Sonnum] INTEGER,
    [Soncount] INTEGER,
    [UserCode] TEXT,
    [FullName] TEXT,
    [NamePy] TEXT,
    [Comment] TEXT,
    [XiWaMaxNumber] INTEGER,
    [ROWINDEX] INTEGER
);
CREATE TABLE PriceTrack (
    [BTypeID_] TEXT,
    [PTypeID_] TEXT,
    [Ucode] TEXT,
    [CostPrice] NUMERIC,
    [SalePrice] NUMERIC,
    [BuyDiscount] TEXT,
    [SaleDiscount] TEXT,
    [BuyDate] TEXT,
    [SaleDate] TEXT
);
CREATE TABLE Belrator_User (
    [num] INTEGER,
    [STypeID_] TEXT,
    [LoginID] TEXT,
    [LoginName] TEXT,
    [TypeID_] TEXT,
    [PassWord] TEXT,
    [SysID] INTEGER,
    [IsStop] INTEGER,
    [Deleted] INTEGER,
    [loginset] TEXT,
    [xiwamaxtime] TEXT,
    [BindingPnoneMode] TEXT,
    [LoginTimeControl] TEXT
);
CREATE TABLE Belrator_LimitType (
    [Num] INTEGER,
    [Sort] TEXT,
    [SortName] TEXT,
    [LimitType] TEXT,
    [LimitName] TEXT,
    [IsUsed] TEXT,
    [Comment] TEXT
);
CREATE TABLE Belrator_UserLimit (
    [Num] INTEGER,
    [TypeID_] TEXT,
    [Sort] TEXT,
    [SortName] TEXT,
    [LimitType] TEXT,
    [LimitName] TEXT,
    [LimitValue] TEXT,
    [Comment] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE GoodsStocks (
    [KTypeID_] TEXT,
    [PTypeID_] TEXT,
    [Qty] NUMERIC,
    [Price] NUMERIC,
    [Total] NUMERIC,
    [ColorID] TEXT,
    [SizeID] TEXT,
    [InOutFactoryDate] TEXT,
    [GoodsNumber] TEXT,
    [ProduceDate] TEXT,
    [ValidDate] TEXT,
    [GoodsOrder] TEXT,
    [IsPrivateAdd] TEXT
);
CREATE TABLE Belrator_Sysdata (
    [SysID] INTEGER,
    [TypeClass] TEXT,
    [SysValues] TEXT,
    [TypeName] TEXT,
    [FullName] TEXT,
    [TypeValues] TEXT,
    [Comment] TEXT,
    [Say] TEXT,
    [xiwamaxtime] TEXT,
    [image] TEXT
);
CREATE TABLE Belrator_Servers (
    [SysID] INTEGER,
    [FullName] TEXT,
    [SqlServer] TEXT,
    [SqlUser] TEXT,
    [SqlPwd] TEXT,
    [SqlDbs] TEXT,
    [Comment] TEXT
);
CREATE TABLE Belrator_ItemType (
    [Num] INTEGER,
    [SysType] TEXT,
    [Type] TEXT,
    [TypeName] TEXT,
    [ItemName] TEXT,
    [Deleted] INTEGER,
    [Comment] TEXT
);
CREATE TABLE Belrator_BillName (
    [SysID] INTEGER,
    [BillType] TEXT,
    [BillTypeID] TEXT,
    [BillName] TEXT,
    [SourceBillType] TEXT,
    [ToBillType] TEXT,
    [Type] TEXT,
    [TypeName] TEXT,
    [InOutType] TEXT,
    [Say] TEXT,
    [Comment] TEXT
);
CREATE TABLE Belrator_SaleBuyTrack (
    [STypeID_] TEXT,
    [BTypeID_] TEXT,
    [PTypeID_] TEXT,
    [TrackType] TEXT,
    [TrackDate] TEXT,
    [UnitNum] TEXT,
    [UnitName] TEXT,
    [UnitRate] NUMERIC,
    [UnitQty] NUMERIC,
    [UnitPrice] NUMERIC,
    [Comment] TEXT
);
CREATE TABLE SziePMMain (
    [PMID] TEXT,
    [PMCode] TEXT,
    [PMName] TEXT,
    [Qty] NUMERIC,
    [Comment] TEXT
);
CREATE TABLE SziePMDetail (
    [PMID] TEXT,
    [SizeID] TEXT,
    [Qty] NUMERIC,
    [Comment] TEXT
);
CREATE TABLE Belrator_PRight (
    [Etypeid] TEXT,
    [RightID] TEXT,
    [RState] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_KRight (
    [Etypeid] TEXT,
    [RightID] TEXT,
    [RState] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_BRight (
    [Etypeid] TEXT,
    [RightID] TEXT,
    [RState] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_ARight (
    [Etypeid] TEXT,
    [RightID] TEXT,
    [RState] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_ERight (
    [Etypeid] TEXT,
    [RightID] TEXT,
    [RState] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_SRight (
    [Etypeid] TEXT,
    [RightID] TEXT,
    [RState] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_UserPriceLimit (
    [LoginId] TEXT,
    [PriceType] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_VipCardType (
    [VipTypeID] TEXT,
    [VipCardName] TEXT,
    [DisType] TEXT,
    [DisName] TEXT,
    [PriceType] TEXT,
    [PriceName] TEXT,
    [VipCardJF] TEXT,
    [Comment] TEXT
);
CREATE TABLE Belrator_VipCardInfo (
    [VipCardID] TEXT,
    [VipCardNO] TEXT,
    [VipPerson] TEXT,
    [VipTypeID] TEXT,
    [SexType] TEXT,
    [VipBirthday] TEXT,
    [VipTel] TEXT,
    [VipAddress] TEXT,
    [PostCode] TEXT,
    [VipIDCard] TEXT,
    [Distribute] TEXT,
    [CreateDate] TEXT,
    [VipCardName] TEXT,
    [EndDate] TEXT,
    [NamePy] TEXT,
    [BTypeID] TEXT,
    [Comment] TEXT,
    [xiwamaxnumber] INTEGER
);
CREATE TABLE Belrator_PtypeClass (
    [nub] INTEGER,
    [classname] TEXT,
    [classtype] TEXT,
    [comment] TEXT,
    [deleted] INTEGER,
    [isstop] INTEGER,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_PtypeClass_Related (
    [nub] INTEGER,
    [Ptypeid_] TEXT,
    [PtypeclassId] TEXT,
    [comment] TEXT,
    [deleted] INTEGER,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_BtypeLode (
    [num] INTEGER,
    [UserCode] TEXT,
    [FullName] TEXT,
    [Comment] TEXT,
    [ETypeId] TEXT,
    [obligate1] TEXT,
    [obligate2] TEXT,
    [obligate3] TEXT,
    [obligate4] TEXT,
    [obligate5] TEXT,
    [obligate6] TEXT,
    [Date] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_PtypeCollection (
    [Nub] INTEGER,
    [LoginId] TEXT,
    [Ptypeid_] TEXT,
    [Createdate] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE Belrator_Latitude (
    [btypeid] TEXT,
    [Longitude] TEXT,
    [Latitude] TEXT,
    [xiwamaxtime] TEXT
);
CREATE TABLE sizegroup (
    [sizegroupid] TEXT,
    [name] TEXT,
    [remark] TEXT,
    [XiWaMaxNumber] INTEGER,
    [tag] TEXT
);
CREATE TABLE SizeGroupRelation (
    [sizegroupid] TEXT,
    [sizeid] TEXT,
    [rec] TEXT
);
CREATE TABLE Belrator_UserKaoQinTime (
    [TimeID] TEXT,
    [TeamID] TEXT,
    [TimeCode] TEXT,
    [TimeName] TEXT,
    [BeginTime] TEXT,
    [EndTime] TEXT,
    [Deleted] INTEGER,
    [Comment] TEXT,
    [XiWaMaxTime] TEXT
);
CREATE TABLE VipCardTypeBound (
    [SysID] INTEGER,
    [VipTypeID] TEXT,
    [STypeID] TEXT,
    [Comment] TEXT
);
