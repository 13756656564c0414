/*
 * Copies rows read from the server database into a SQLite database. Each fill method gets a
 * DataSet or DataTable and, for image tables, turns stored image bytes into Base64 text. It then
 * marks every row as Added and passes the rows to DbHelperSQLite.ExecuteSqlUpte, together with a
 * SELECT naming the target columns and the SQLite connection string. The table-name overloads pick
 * that SELECT from a fixed switch, and some column lists are wider for particular edition names;
 * the DataTable overloads build it from the table's own columns. Errors raised inside the try
 * blocks become a false return.
 */
using System;
using DBUtility.SQLiteDBManager;
namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 将Sql数据库转换成SQLite，并填充
    /// </summary>
    public class SQLiteFill
    {
        /// <summary>
        /// 将sql Server表填充到SQLite
        /// </summary>
        /// <param name="sqlstr">sqlserver select语句</param>
        /// <param name="TablesName">sqlserver表名</param>
        /// <param name="connectstr">SQLite连接字符串</param>
        /// <param name="dbHelper">SQL Server数据库</param>
        ///  <param name="EditionName">版本名</param>
        /// <returns></returns>
        public static bool SQLiteDataFill(DbHelperSQL dbHelper, string sqlstr, string TablesName, string connectstr, string EditionName)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            // sqliteSql receives the SQLite-side SELECT chosen by the switch further down; a
            // TablesName with no case there leaves it as this empty string.
            string sqliteSql = "";
            int dtcount = 0;
            try
            {
                // These two tables go through the single-argument Query overload; every other
                // table also passes TablesName to Query.
                if (TablesName == "Belrator_RegisterUser" || TablesName=="Belrator_DealersUser")
                {
                    ds = dbHelper.Query(sqlstr);
                }
                else
                {
                    ds = dbHelper.Query(sqlstr, TablesName);
                }
                #region 图片
                // The image blocks test the source query text, not TablesName, so they run
                // whenever sqlstr mentions the table. This Seal block stands apart from the
                // if/else-if chain below and converts only the first row.
                if (sqlstr.Contains("Belrator_Seal"))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // A DBNull value prints as an empty string and is skipped. The value must
                        // be a byte[]; otherwise the as-cast yields null, Convert.ToBase64String
                        // throws and the method returns false. ImagesAddress and image must both
                        // be columns of the result, or the indexer throws with the same outcome.
                        // Example: 3 bytes become 4 Base64 characters, and 1000 bytes become 1336.
                        if (ds.Tables[0].Rows[0]["ImagesAddress"].ToString() != "")
                        {
                            //将数据库中的图片数据转成Base64字符串
                            string imgText = Convert.ToBase64String(ds.Tables[0].Rows[0]["ImagesAddress"] as byte[]);
                            ds.Tables[0].Rows[0]["image"] = imgText;
                            // AcceptChanges returns the edited row to Unchanged. The SetAdded loop
                            // further down only accepts Unchanged rows and would throw for a row
                            // left Modified.
                            ds.AcceptChanges();
                        }
                    }
                }
                //商品资料
                if (sqlstr.Contains("Belrator_Sysdata"))
                {
                    // Sysdata images are converted only when EditionName contains FZ
                    // (case-sensitive). This matches the switch below, where only the FZ column
                    // list for Belrator_Sysdata includes image.
                    if (ds.Tables[0].Rows.Count > 0&&EditionName.Contains("FZ"))
                    {
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {
                            if (ds.Tables[0].Rows[j]["TypeImage"].ToString() != "")
                            {
                                //将数据库中的图片数据转成Base64字符串
                                string imgText = Convert.ToBase64String(ds.Tables[0].Rows[j]["TypeImage"] as byte[]);
                                // Each row with a non-empty TypeImage gets its Base64 text in
                                // image; rows without one keep whatever image already held.
                                ds.Tables[0].Rows[j]["image"] = imgText;
                                ds.AcceptChanges();
                            }
                        }
                    }
                }
                //同步下载经销商系统参数
                else if (sqlstr.Contains("Belrator_DealersSysdata"))
                {

                    // Dealer system data converts images for every edition, since its SQLite
                    // SELECT always includes image.
                    if (ds.Tables[0].Rows.Count > 0 )
                    {
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {
                            if (ds.Tables[0].Rows[j]["TypeImage"].ToString() != "")
                            {
                                //将数据库中的图片数据转成Base64字符串
                                string imgText = Convert.ToBase64String(ds.Tables[0].Rows[j]["TypeImage"] as byte[]);
                                ds.Tables[0].Rows[j]["image"] = imgText;
                                ds.AcceptChanges();
                            }
                        }
                    }
                }
                //图片管理
                else if (sqlstr.Contains("Belrator_PtypeImage"))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {
                            // Product images are read from ImagesAddress and written to the Image
                            // column, which the Belrator_PtypeImage SELECT in the switch lists.
                            if (ds.Tables[0].Rows[j]["ImagesAddress"].ToString() != "")
                            {
                                //将数据库中的图片数据转成Base64字符串
                                string imgText;
                                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                                {
                                    imgText = Convert.ToBase64String(ds.Tables[0].Rows[j]["ImagesAddress"] as byte[]);
                                    ds.Tables[0].Rows[j]["Image"] = imgText;
                                    ds.AcceptChanges();
                                }
                            }

                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure while querying or converting drops the DataSet and reports false;
                // nothing has been written to SQLite at this point.
                return false;
            }
            dtcount = ds.Tables[0].Rows.Count;
            if (dtcount < 0)
            {
                return false;
            }
            // RowState Added is the state ADO.NET data adapters turn into INSERT commands; rows
            // that stayed Unchanged after the query would carry no pending change. Example: 50
            // fetched rows become 50 Added rows.
            for (int i = 0; i < dtcount; i++)
            {
                ds.Tables[0].Rows[i].SetAdded();
            }
            #region 拼接select
            // The switch picks, by TablesName, the SELECT text that goes to ExecuteSqlUpte with
            // the rows. Some cases read a fixed table name; others append TablesName.
            switch (TablesName)
            {
                case "Belrator_UserLimitMain":
                    sqliteSql = "SELECT LoginID,LimitID,LimitName,BillTag,Main,BillEdit,BillAccount,BillRedAccount,BillQuery,"+
                     "BillCall,BillShare,BillAudit,BillCheck,BillPickCheck,Comment FROM Belrator_UserLimitMain";
                    break;
                case "Belrator_BillNameGrasp":
                    sqliteSql = " SELECT SysID,Type,TypeName,BillTypeID,BillType,BillName,IndexTable,DetailTable,Explain,Comment FROM Belrator_BillNameGrasp";
                    break;
                case "AssistAttribute":
                    sqliteSql = "SELECT AssistTypeID,AssistTypeName,AttributeId,AttributeCode,AttributeName,Comment FROM AssistAttribute";
                    break;
                case "Belrator_PTypeUserDefined":
                    sqliteSql = "SELECT SysID,AssistTypeID,AssistTypeName FROM Belrator_PTypeUserDefined";
                    break;
                case "WorkShop":
                    // This SELECT keeps only rows whose deleted is '0'; belrator_userkaoqinset,
                    // Belrator_SignType and Belrator_UserKaoQinTime filter the same way.
                    sqliteSql = "SELECT  TypeID_,parid,leveal,sonnum,soncount,usercode,FullName,namepy,Comment, XiwaMaxNumber,tag " +
                " FROM WorkShop WHERE deleted='0' ";
                    break;
                case "CargoInfo":
                    sqliteSql = " SELECT   KTypeID_, TypeID_,ParID,Leveal,Soncount,Sonnum, UserCode, FullName, NamePy ,Comment,xiwamaxnumber,tag From CargoInfo";
                    break;
                case "Belrator_PricePriority":
                    sqliteSql = "  Select Num,PriceKey,PriceName,Sort,Comment   From Belrator_PricePriority";
                    break;
                case "PosInfo":
                    sqliteSql = "  Select TypeID_,Leveal,ParID, Sonnum,Soncount,UserCode,FullName,NamePy,KTypeID,BTypeID,Tel," +
                        "Comment From PosInfo";
                    break;
                case "Belrator_Comment":
                    sqliteSql = "  select   TypeID_,  ParID,  Leveal,  Sonnum,  Soncount,  UserCode,  FullName ,  Comment,  deleted,  RowIndex,  tag     from Belrator_Comment ";
                    break;
                case "Belrator_DealersUser":
                    sqliteSql = " Select num,STypeID_,LoginID,LoginName,TypeID_,PassWord,  SysID,IsStop,LoginSet,Deleted,xiwamaxtime,Btypeid,Btypename,BTypePriceType,ETypeID_,EFullName  From Belrator_DealersUser  " ;
                    break;
                case "Belrator_DealersPRight":
                    // The dealer right tables use distinct, so identical (Etypeid, RightID,
                    // RState, xiwamaxtime) rows collapse into one; the plain right tables further
                    // down have no distinct.
                    sqliteSql = "select distinct Etypeid,RightID,RState,xiwamaxtime from Belrator_DealersPRight;";
                    break;
                case "Belrator_DealersARight":
                    sqliteSql = "select distinct Etypeid,RightID,RState,xiwamaxtime from Belrator_DealersARight;";
                    break;
                case "Belrator_DealersSRight":
                    sqliteSql = "select distinct Etypeid,RightID,RState,xiwamaxtime from Belrator_DealersSRight;";
                    break;
                case "Belrator_DealersSysdata":
                    sqliteSql = " Select SysID,TypeClass,SysValues,TypeName,FullName,TypeValues,Comment,Say,xiwamaxtime,image From Belrator_DealersSysdata";
                    break;
                case "Belrator_DealersUserLimit":
                    sqliteSql = " Select Num,TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment,xiwamaxtime From Belrator_DealersUserLimit;";
                    break;
                //同步下载经销商考勤参数
                case "Belrator_userkaoqindate":
                    sqliteSql = "    Select Num,KaoqinDate,Xiwamaxtime,Type  From Belrator_userkaoqindate";
                    break;
                case "Belrator_userkaoqindata":
                    sqliteSql = "   Select Num,Kaoqinloginid,Xiwamaxtime,Kaoqinname,TeamID  From Belrator_userkaoqindata";
                    break;
                case "belrator_userkaoqinset":
                    sqliteSql = "  Select Num,KaoqinWeeks,KaoqinEndTime,KaoqinLAteTime,KaoqinLAteTime2,KaoqinoverTime,KaoqinoverTime2,Kaoqincompanyaddress,Kaoqincompanylat,Kaoqinrange,IfPhoto,Xiwamaxtime,KaoqinBeginTime,TeamID,TeamCode,TeamName,Deleted  From belrator_userkaoqinset where Deleted='0'";
                    break;
                case "Belrator_UserRight":
                    sqliteSql = " Select Num,LoginID,RightID,xiwamaxtime   From Belrator_UserRight";
                    break;
                case "Belrator_PMSmain":
                    sqliteSql = " Select PMID, UserCode,PMName,Qty,SizeId,name,BarCode From Belrator_PMSmain";
                    break;
                case "Belrator_BtypeCusLode":
                    sqliteSql = " Select Num, Btypeid,Lodeid,loginid,MonSignNum,xiwamaxtime From Belrator_BtypeCusLode";
                    break;
                case "Belrator_AutoSignSet":
                    sqliteSql = "select BillNumberID,SignBeginDate,SignEndDate,SignWeeks,Loginname,Loginid,xiwamaxtime from Belrator_AutoSignSet;";
                    break;
                case "Belrator_RegisterUser":
                    sqliteSql = " select Num,Guid,Loginid,UserName,Imie,IsStop from Belrator_RegisterUser  ";
                    break;
                case "Belrator_Seal":
                    // The Seal SELECT lists only nub and image, so the Base64 text put into image
                    // above is what this column list carries; ImagesAddress is not named here.
                    sqliteSql = " select nub,image from Belrator_Seal ";
                    break;
                case "Belrator_PtypeImage":
                    sqliteSql = " select Nub,PtypeID_,NubCount,Image from Belrator_PtypeImage ";
                    break;
                case "Belrator_PromoRule":
                    sqliteSql = " select Nub,BillNumberID,billcode,PromoName,PromoType,Loginid,CreateDate,StartDate,EndDate,PromoDays,PromoDayDetail," +
  "StartTime,EndTime,PromoPtypeQty,Commet,deleted,isstop,xiwamaxtime  from Belrator_PromoRule ";
                    break;
                case "Belrator_PromoRule_list":
                    sqliteSql = " select Nub,BillNumberID,PromoPrice,BuyCoditionQty,GiftId,GiftUsercode,GiftFullname,GiftQty,Commet,unitname,unitid,xiwamaxtime" +
  "  from Belrator_PromoRule_list  ";
                    break;
                case "Belrator_PromoPtype":
                    sqliteSql = " select Nub,BillNumberID,unitid,unitname,price, PtypeID,qty,xiwamaxtime from Belrator_PromoPtype    ";
                    break;
                case "Belrator_PromoEtype":
                    sqliteSql = " select Nub,BillNumberID,EtypeID,xiwamaxtime,Type from Belrator_PromoEtype   ";
                    break;
                case "Belrator_PromoStock":
                    sqliteSql = " select Nub,BillNumberID,KtypeID,xiwamaxtime,Type  from Belrator_PromoStock   ";
                    break;
                case "Belrator_PromoBtype":
                    sqliteSql = " select Nub,BillNumberID,BtypeID,xiwamaxtime,Type  from Belrator_PromoBtype  ";
                    break;
                case "btype_credit":
                    sqliteSql = " select BtypeId,StypeId,Credit from btype_credit ";
                    break;
                case "SType":
                    // SType and many later cases append TablesName, so the SELECT reads whichever
                    // table the caller named.
                    sqliteSql = " Select BranchType,TypeID_,Type,TypeName,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Address,Person,Tel,MoPhone,NamePy,Comment,XiWaMaxNumber,RetailPriceType,RetailDiscountType  From " + TablesName;
                    // This test is case-insensitive: an edition such as fznet or FzSiIv also
                    // selects the wider list, which adds SendPriceType and SendDiscountType.
                    if (EditionName.ToUpper().Contains("FZNET") || EditionName.ToUpper().Contains("FZSIIV"))
                    {
                        sqliteSql = " Select BranchType,TypeID_,Type,TypeName,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Address,Person,Tel,MoPhone,NamePy,Comment,XiWaMaxNumber,RetailPriceType,RetailDiscountType,SendPriceType,SendDiscountType  From " + TablesName;
                    }
                    break;
                case "AType":
                    sqliteSql = " Select STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment,XiWaMaxNumber,Type From " + TablesName;
                    break;
                case "Income":
                    sqliteSql = " Select STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment,XiWaMaxNumber,Type From " + TablesName;
                    break;
                case "FeiYong":
                    sqliteSql = " Select ATypeID,STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment,XiWaMaxNumber From " + TablesName;
                    break;
                case "Belrator_SignType":
                    sqliteSql = " select num,typeid,typeusercode,typename,comment,deleted,isstop from Belrator_SignType where deleted='0' ";
                    break;
                case "Belrator_Units":
                    // The case is named Belrator_Units, but the SELECT reads the Units table;
                    // Belrator_PriceType likewise reads PriceType.
                    sqliteSql = " Select UnitID_,UserCode,FullName,Comment,xiwamaxtime From Units;";
                    break;
                case "Belrator_ImageType":
                    sqliteSql = "  select Num,TypelId ,Typeusercode ,Typename ,COMMENT ,deleted ,isstop,sysType  from Belrator_ImageType where  TypelId!='00000' ;";
                    break;
                case "Belrator_PriceType":
                    // FZ editions add isDiscount to the PriceType columns.
                    if (EditionName.Contains("FZ"))
                        sqliteSql = " Select PriceTypeID,PriceType,PriceName,Type,SaleOrBuy,FullName,Comment,isDiscount From PriceType ";
                    else
                        sqliteSql = " Select PriceTypeID,PriceType,PriceName,Type,SaleOrBuy,FullName,Comment From PriceType";
                    break;
                case "PType":
                    // The \r\n and padding spaces inside the text are only whitespace to the SQL
                    // parser, so the statement is still one SELECT ending in From plus TablesName.
                    sqliteSql = " Select TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,BarCode,FullName,Standard,Type,Area,NamePy,UseLifeDay,PerMitNo,ColorIdList,SizeIdList,\r\n" +
                                                        "                                                    Comment,RowIndex,IssueDate,XiWaMaxNumber,Vendor,HaveStandard,NoStandard,SizeGroupid,ColorGroupid,BTypeID_,BarPlan,   \r\n" +
                                                        "                                                    UserDefined1,UserDefined2,UserDefined3,UserDefined4,UserDefined5,UserDefined6 From " + TablesName;
                    break;
                case "SIZE":
                    // Order is bracketed because ORDER is a reserved word in SQL; Color does the
                    // same.
                    sqliteSql = " Select SizeID,SizeName,BarCode,SysRow,Comment,XiWaMaxNumber,  tag,[Order] From " + TablesName;
                    break;
                case "Color":
                    sqliteSql = " Select ColorID,ColorName,BarCode,SysRow,Comment,XiWaMaxNumber, tag,[Order] From " + TablesName;
                    break;
                case "PTypeUnit":
                    sqliteSql = " Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment,unitprice From PTypeUnit;";
                    break;
                case "StypePTypeUnit":
                    sqliteSql = " Select  stypeid,PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment,unitprice From StypePTypeUnit;";
                    break;
                case "PTypePrice":
                    sqliteSql = "Select PTypeID_,UnitID_,PriceType,Price,Comment From PTypePrice;";
                    break;
                case "PTypeBarCode":
                    sqliteSql = " Select PTypeID_,FullBarCode,ColorID,ColorBar,SizeID,SizeBar,UnitID_,SysRow,Comment From PTypeBarCode;";
                    break;
                case "BType":
                    // FZ editions add DiscountType and ARLimit to the BType columns.
                    if (EditionName.Contains("FZ"))
                    {
                        sqliteSql = " Select STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,IsClient,Area,Tel,Person,MoPhone,PostCode,TaxNumber,BankAccount,BankName,Fax,Email,NamePy,PriceType,Comment,ROWINDEX,ARTotal,APTotal,ArApDate,Address,ZT,XiWaMaxNumber,ETypeID,DiscountType,ARLimit  From " + TablesName;
                    }
                    else
                    {
                        sqliteSql = " Select STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,IsClient,Area,Tel,Person,MoPhone,PostCode,TaxNumber,BankAccount,BankName,Fax,Email,NamePy,PriceType,Comment,ROWINDEX,ARTotal,APTotal,ArApDate,Address,ZT,XiWaMaxNumber,ETypeID  From " + TablesName;
                    }
                    break;
                case "Employee":
                    sqliteSql = " Select STypeID_,IsEmployee,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Tel,Area,Birthday,NamePy,Comment,XiWaMaxNumber,RowIndex From " + TablesName;
                    break;
                case "Stock":
                    // Unlike the SType test, this match is case-sensitive: FZNet adds BRANCHTYPE,
                    // while FZNET would not.
                    if (EditionName.Contains("FZNet"))
                    {
                        sqliteSql = " Select STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment,XiWaMaxNumber,RowIndex,BRANCHTYPE From " + TablesName;
                    }
                    else
                    {
                        sqliteSql = " Select STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment,XiWaMaxNumber,RowIndex From " + TablesName;
                    }
                    break;
                case "Department":
                    sqliteSql = " Select STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment,XiWaMaxNumber, ROWINDEX From " + TablesName;
                    break;
                case "PriceTrack":
                    sqliteSql = " Select BTypeID_,PTypeID_,Ucode,CostPrice,SalePrice,BuyDiscount,SaleDiscount,BuyDate,SaleDate From PriceTrack;";
                    break;
                case "Belrator_User":
                    sqliteSql = " Select num,STypeID_,LoginID,LoginName,TypeID_,PassWord,SysID,IsStop,Deleted,loginset,xiwamaxtime,BindingPnoneMode,LoginTimeControl   From " + TablesName;
                    break;
                case "Belrator_LimitType":
                    sqliteSql = " Select Num,Sort,SortName,LimitType,LimitName,IsUsed,Comment From Belrator_LimitType;";
                    break;
                case "Belrator_UserLimit":
                    sqliteSql = " Select Num,TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment,xiwamaxtime From " + TablesName;
                    break;
                case "GoodsStocks":
                    // GoodsStocks selects a literal '0' aliased as IsPrivateAdd next to the stored
                    // columns.
                    sqliteSql = " Select KTypeID_,PTypeID_,Qty,Price,Total,ColorID,SizeID,InOutFactoryDate,GoodsNumber,ProduceDate,ValidDate,GoodsOrder,'0' as IsPrivateAdd From " + TablesName;
                    break;
                case "Belrator_Sysdata":
                    // FZ editions include image, the column the Sysdata block above fills with
                    // Base64 text.
                    if (EditionName.Contains("FZ"))
                    {
                        sqliteSql = " Select SysID,TypeClass,SysValues,TypeName,FullName,TypeValues,Comment,Say,xiwamaxtime, image  From " + TablesName;
                    }
                    else
                    {
                        sqliteSql = " Select SysID,TypeClass,SysValues,TypeName,FullName,TypeValues,Comment,Say,xiwamaxtime  From " + TablesName;
                    }
                    break;
                case "Belrator_Servers":
                    sqliteSql = " Select SysID,FullName,SqlServer,SqlUser,SqlPwd,SqlDbs,Comment  From " + TablesName;
                    break;
                case "Belrator_ItemType":
                    sqliteSql = "  Select Num,SysType,Type,TypeName,ItemName,Deleted,Comment From " + TablesName;
                    break;
                case "Belrator_BillName":
                    sqliteSql = " Select SysID,BillType,BillTypeID,BillName,SourceBillType,ToBillType,Type,TypeName,InOutType,Say,Comment From " + TablesName;
                    break;
                case "Belrator_SaleBuyTrack":
                    sqliteSql = " Select STypeID_,BTypeID_,PTypeID_,TrackType,TrackDate,UnitNum,UnitName,UnitRate,UnitQty,UnitPrice,Comment From " + TablesName;
                    break;
                case "SziePMMain":
                    sqliteSql = " Select PMID,PMCode,PMName,Qty,Comment From SziePMMain;";
                    break;
                case "SziePMDetail":
                    sqliteSql = " Select PMID,SizeID,Qty,Comment From SziePMDetail;";
                    break;
                case "Belrator_PRight":
                    sqliteSql = "select Etypeid,RightID,RState,xiwamaxtime from Belrator_PRight;";
                    break;
                case "Belrator_KRight":
                    sqliteSql = "select Etypeid,RightID,RState,xiwamaxtime from Belrator_KRight;";
                    break;
                case "Belrator_BRight":
                    sqliteSql = "select Etypeid,RightID,RState,xiwamaxtime from Belrator_BRight;";
                    break;
                case "Belrator_ARight":
                    sqliteSql = "select Etypeid,RightID,RState,xiwamaxtime from Belrator_ARight;";
                    break;
                case "Belrator_ERight":
                    sqliteSql = "select Etypeid,RightID,RState,xiwamaxtime from Belrator_ERight;";
                    break;
                case "Belrator_SRight":
                    sqliteSql = "select Etypeid,RightID,RState,xiwamaxtime from Belrator_SRight;";
                    break;
                case "Belrator_UserPriceLimit":
                    sqliteSql = " select LoginId,PriceType,xiwamaxtime from Belrator_UserPriceLimit;";
                    break;
                case "Belrator_VipCardType":
                    sqliteSql = "SELECT  VipTypeID,VipCardName,DisType,DisName,PriceType,PriceName,VipCardJF,Comment from Belrator_VipCardType; ";
                    break;
                case "Belrator_VipCardInfo":
                    sqliteSql = "SELECT  VipCardID,VipCardNO,VipPerson,VipTypeID,SexType,VipBirthday,VipTel,VipAddress,PostCode,VipIDCard,Distribute,CreateDate,VipCardName,EndDate,NamePy,BTypeID,Comment,xiwamaxnumber  FROM Belrator_VipCardInfo; ";
                    break;
                case "Belrator_PtypeClass":
                    sqliteSql = "select nub,classname,classtype,comment,deleted,isstop,xiwamaxtime from Belrator_PtypeClass";
                    break;
                case "Belrator_PtypeClass_Related":
                    sqliteSql = "select nub,Ptypeid_,PtypeclassId,comment,deleted,xiwamaxtime from  Belrator_PtypeClass_Related";
                    break;
                //btypelode
                case "Belrator_BtypeLode":
                    sqliteSql = " Select num,UserCode,FullName,Comment,ETypeId,obligate1,obligate2,obligate3,obligate4,obligate5,obligate6,Date,xiwamaxtime From Belrator_BtypeLode";
                    break;
                case "Belrator_PtypeCollection":
                    sqliteSql = " Select Nub,LoginId,Ptypeid_,Createdate,xiwamaxtime From Belrator_PtypeCollection";
                    break;
                case "Belrator_Latitude":
                    sqliteSql = " Select btypeid,Longitude,Latitude,xiwamaxtime From Belrator_Latitude";
                    break;

                case "sizegroup":
                    sqliteSql = " select sizegroupid,name,remark, XiWaMaxNumber,  tag from sizegroup";
                    break;

                case "SizeGroupRelation":
                    sqliteSql = " select sizegroupid,sizeid,rec  from SizeGroupRelation";
                    break;

                case "Belrator_UserKaoQinTime":
                    sqliteSql = " SELECT TimeID,TeamID,TimeCode,TimeName,BeginTime,EndTime,Deleted,Comment,XiWaMaxTime FROM Belrator_UserKaoQinTime where Deleted='0' ;";
                    break;
                case "VipCardTypeBound":
                    sqliteSql = "SELECT SysID,VipTypeID,STypeID,Comment FROM VipCardTypeBound;";
                    break;
            }
            #endregion
            try
            {
                // The SELECT text, the DataSet with its Added rows and the SQLite connection
                // string go to ExecuteSqlUpte together. An exception from it becomes false, and
                // true means the call finished without throwing.
                DbHelperSQLite.ExecuteSqlUpte(sqliteSql, ds, connectstr);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 将sql Server图片填充到SQLite
        /// </summary>
        /// <param name="sqlstr">sqlserver select语句</param>
        /// <param name="TablesName">sqlserver表名</param>
        /// <param name="connectstr">SQLite连接字符串</param>
        /// <param name="dbHelper">SQL Server数据库</param>
        /// <returns></returns>
        public static bool SQLitePicDataFill(DbHelperSQL dbHelper, string sqlstr, string TablesName, string connectstr)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string sqliteSql = "";
            int dtcount = 0;
            try
            {
                // Only Belrator_RegisterUser uses the single-argument Query here;
                // Belrator_DealersUser, unlike in SQLiteDataFill, passes its table name.
                if (TablesName == "Belrator_RegisterUser")
                {
                    ds = dbHelper.Query(sqlstr);
                }
                else
                {
                    ds = dbHelper.Query(sqlstr, TablesName);
                }
                #region 图片
                //图片管理
                if (sqlstr.Contains("Belrator_PtypeImage"))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {
                            if (ds.Tables[0].Rows[j]["ImagesAddress"].ToString() != "")
                            {
                                //将数据库中的图片数据转成Base64字符串
                                string imgText = Convert.ToBase64String(ds.Tables[0].Rows[j]["ImagesAddress"] as byte[]);
                                ds.Tables[0].Rows[j]["Image"] = imgText;
                                // This puts the row back to Unchanged so that SetAdded below can
                                // mark it.
                                ds.AcceptChanges();
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                return false;
            }
            dtcount = ds.Tables[0].Rows.Count;
            if (dtcount < 0)
            {
                return false;
            }
            for (int i = 0; i < dtcount; i++)
            {
                ds.Tables[0].Rows[i].SetAdded();
            }
            #region 拼接select
            // Only Belrator_PtypeImage has a SELECT here, and it adds xiwamaxtime and tag to the
            // columns SQLiteDataFill uses for the same table. Any other TablesName leaves sqliteSql
            // empty.
            switch (TablesName)
            {
                case "Belrator_PtypeImage":
                    sqliteSql = " select Nub,PtypeID_,NubCount,Image,xiwamaxtime,  tag from Belrator_PtypeImage ";
                    break;
            }
            #endregion
            try
            {
                // The outcome is the same as in SQLiteDataFill: an exception gives false, and
                // otherwise the method returns true.
                DbHelperSQLite.ExecuteSqlUpte(sqliteSql, ds, connectstr);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///  数据填充方法,不包含图片
        /// </summary>
        /// <param name="dt">sql 数据</param>
        /// <param name="TablesName">数据库表名</param>
        /// <param name="connectstr">连接字符串</param>
        /// <returns></returns>
        public static bool SQLiteDataFill(System.Data.DataTable dt, String TablesName, string connectstr)
        {
            // Forwards the call with IsImg set to null.
            return SQLiteDataFill(dt, TablesName, connectstr, null);
        }

        /// <summary>
        ///  数据填充方法
        /// </summary>
        /// <param name="dt">sql 数据</param>
        /// <param name="TablesName">数据库表名</param>
        /// <param name="connectstr">连接字符串</param>
        /// <param name="IsImg">图片列名与图片字段名</param>
        /// <returns></returns>
        public static bool SQLiteDataFill(System.Data.DataTable dt, String TablesName, string connectstr, string[,] IsImg)
        {
            try
            {
                String sqliteSql = String.Empty;
                // An empty table writes nothing and still returns true. A null dt throws inside
                // the try and returns false.
                if (dt.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        // SetAdded changes only the row state, not the Rows collection, so the
                        // foreach can run over it. A row that is already Added or Modified makes
                        // SetAdded throw, and the method returns false.
                        dr.SetAdded();
                    }
                    // The column list comes from dt itself, so the SELECT names exactly the
                    // table's columns. Example: columns PTypeID_ and Qty with TablesName
                    // GoodsStocks give SELECT PTypeID_,Qty FROM GoodsStocks.
                    sqliteSql = AddColumns(dt);
                    sqliteSql = "SELECT " + sqliteSql + " FROM " + TablesName;
                    DbHelperSQLite.ExecuteSqlUpte(sqliteSql, dt, connectstr);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Joins the text of dt's columns with commas; for a plain column that text is its
        /// ColumnName. A null dt, or one with no columns, yields an empty string.
        /// </summary>
        private static String AddColumns(System.Data.DataTable dt)
        {
            String s = "";
            if (dt != null)
            {
                foreach (System.Data.DataColumn clmn in dt.Columns)
                {
                    s += clmn.ToString() + ",";
                }
                // TrimEnd removes the comma the loop leaves at the end: A,B, becomes A,B.
                s = s.TrimEnd(new char[] { ',' });
            }
            return s;
        }

    }
}
