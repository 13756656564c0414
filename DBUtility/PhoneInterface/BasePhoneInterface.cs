/*
 * Acts as the abstract base of a data-access layer. Derived classes implement the abstract report,
 * bill, audit and member operations. The concrete members here build T-SQL text and run it against
 * the database named by the caller, through SQLDBManger.getDbHelper. Literal values are spliced
 * into the SQL after SqlText doubles their single quotes; a few methods pass SqlParameter values
 * instead. The six permission flags PNum through ENum are shared instance state.
 * GetUserPower(DbName, loginID) sets them and GetLimitSqlStr(columnName, limitNum, loginId[,
 * where]) reads them, so the first call must come before the second on the same instance.
 */
using System;
using System.Collections.Generic;
using Model;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using DBUtility;
using DBUtility.DBManager;
using DBUtility.SQLiteDBManager;
using System.Data.OleDb;
using Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// Apart from the abstract contract, the only mutable instance state is EditionName and the six
    /// permission flags. Because GetUserPower(DbName, loginID) overwrites the flags on every call,
    /// a filter from GetLimitSqlStr reflects the login passed to the most recent GetUserPower call
    /// on this same instance.
    /// </summary>
    public abstract class BasePhoneInterface
{
    /// <summary>
    /// Field initializers run as part of this class's constructor, so GetCurrentMethod returns that
    /// constructor and DeclaringType is BasePhoneInterface even when a derived class is created.
    /// The field therefore starts as "BasePhoneInterface" unless something assigns it later.
    /// </summary>
    public string EditionName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
    /// <summary>
    /// Permission flags read by the four-argument GetLimitSqlStr, one per right table (P, K, B, A,
    /// S, E). "1" means that overload returns no filter; any other value makes it return an IN
    /// filter. Every flag starts as "1", and GetUserPower(DbName, loginID) resets all six to "1"
    /// before it queries anything.
    /// </summary>
    public string PNum = "1", KNum = "1", BNum = "1", ANum = "1", SNum = "1", ENum = "1";

    /// <summary>
    /// 转义SQL字符串常量中的单引号
    /// </summary>
    /// <param name="value">值</param>
    /// <returns>转义后的文本</returns>
    private static string SqlText(object value)
    {
        // Doubles every single quote so the value can sit inside a '...' T-SQL literal; for
        // example a'b becomes a''b. Non-string values go through ToString first. A null value
        // yields null, and concatenating null adds nothing, so a null argument ends up in the SQL
        // as the empty literal ''.
        return value == null ? null : value.ToString().Replace("'", "''");
    }

    /// <summary>
    /// 更新单据应收总应付总    
    /// </summary>
    /// <param name="billID">单据编号</param>
    /// <param name="dbName">数据库</param>
    /// <param name="sumTotal">总额</param>
    public abstract void UpdateBelrator_BillArApTotal(string billID, string dbName, string sumTotal);

    /// <summary>
    ///   获取订货,收货,零售,退货,手机下单可能产生的单据号
    /// </summary>
    /// <param name="DbName">数据库</param>
    /// <param name="LoginID">登录人</param>
    /// <param name="nWork">机构号</param>
    /// <param name="BillType">单据类型</param>
    /// <param name="oldBillCode">之前的单号</param>
    /// <param name="BillDate">单据日期</param>
    /// <returns>单据号</returns>
    public abstract DataTable GetGetBillCodeFromGrasp(string DbName, string LoginID, string nWork, string BillType, string oldBillCode, string BillDate);

    /// <summary>
    /// 检查价格策略顺序是否一至
    /// </summary>
    /// <param name="dbName">数据库</param>
    /// <param name="priceTypes">新价格策略</param>
    /// <returns>状态</returns>
    public abstract bool CheckPriceSort(string dbName,string priceTypes);

    /// <summary>
    /// 获取单据明细报表
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetBillReportOfBillList(ReqJsonGetBillReportOfBillList json);

    /// <summary>
    /// 微信会员绑定
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable Wx_UserBindVipCard(ReqJsonwx_UserBindVipCard json);

    /// <summary>
    /// 获取联合查询报表
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetBillJointSearchOfBillList(ReqJsonGetBillJointSearchOfBillList json);

    /// <summary>
    /// 获取送货统计表
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataSet GetBranchInteriorReport(ReqJsonGetBranchInteriorReport json);

    /// <summary>
    /// 获取2个时间跟据签到类型统计报表
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="strWhere"></param>
    /// <param name="SignType"></param>
    /// <returns></returns>
    public abstract DataSet GetListBySignType(string DbName, string strWhere, string SignType);

    /// <summary>
    /// The abstract members from here on are implemented entirely by derived classes. None of the
    /// concrete helpers in this class call any of them, so changing an abstract signature affects
    /// derived classes and callers but not the shared code below.
    /// </summary>
    public abstract DataTable GetSaleProfitRanking(ReqJsonGetSaleProfitRanking json);

    public abstract ResponseJson Wx_UserModifyPassWord(ReqJsonwx_UserModifyPassWord json);

    public abstract string UpdatePtypeFZ(string DbName, UpdatePFZ UPback);
    /// <summary>
    /// This member and SubmitSendBillCheck have nearly the same name. This one takes loose strings
    /// for the voucher, database, employee, user type and bill; the other takes a
    /// ReqJsonSubmitSendBillCheck request object. Both report their outcome as a bool.
    /// </summary>
    public abstract bool SubmitSendCheckBill(string vchcode,string dbName,string eTypeID_,string userTypeID,string billID);

    public abstract DataTable GetOnePTypeColorSizeSaleRanking(ReqJsonGetOnePTypeColorSizeSaleRanking json);

    public abstract bool IfDataTrue(string DbName, string billnumberid, string BillType);

    public abstract DataTable GetBranchPriceTrack(ReqJsonGetBranchPriceTrack json);

    public abstract bool SubmitSendBillCheck(ReqJsonSubmitSendBillCheck json);

    public abstract bool IfEXistsBillcode(string DbName, string billnumberid, string billtypeid);

    public abstract bool IfoverExists(string DbName,string billtype, string vchcode);

    public abstract bool IfusedExists(string DbName, string billtype, string vchcode);

    public abstract bool IfztExists(string DbName, string billtype, string vchcode);

    public abstract string InsertPtype(string DbName, InsertP upback);

    /// <summary>
    /// The report members that take DbName plus loose string filters follow the same convention as
    /// the concrete helpers below: the database is chosen by name per call, and filter values
    /// arrive as text.
    /// </summary>
    public abstract DataTable GetCostReport(string DbName, string STypeid, string StartTime, string EndTime, string Etypeid_, string ATypeID_, string loginid);
    /// <summary>
    /// 进销存 -GetList方法
    /// </summary>
    public abstract DataTable GetListFZ(string DbName, string editionname, string stypeid, string StartTime, string EndTime, string type, string LoginID, ref DataTable atypeDt, ref DataTable dts);

    public abstract DataTable GetStatsBoardOfInstantSumReports(ReqJsonGetStatsBoardOfInstantSumReports json);

    public abstract DataTable GetStatsBoardOfBuyReport(ReqJsonGetStatsBoardOfBuySaleReport json);

    public abstract string AddBtype(string DbName, string editionname, string Parid, string UserCode, string FullName, string TelAndAddress, string LinkMan1, string LinkMobile1, string LinkTel1, string LinkComment1, string pricetype, string ETypeID, string UpdateReason, string Image1, string Image2, string Image3, string Longitude, string Latitude, string Distance, string LineID, string loginid, string GatherBTypeID, string NamePY, string STypeID);

    public abstract DataTable Wx_GetUserVipCardInfo(ReqJsonwx_GetUserVipCardInfo json);

    public abstract DataSet GetBranchInteriorDetailReport(ReqJsonGetBranchInteriorDetailReport json);

    public abstract DataTable GetApprovedBillList(GetApprovedBillList json);

    public abstract DataTable GetAuditBillQty(GetAuditBillQty json);

    public abstract DataTable GetStatsBoardOfSaleReport(ReqJsonGetStatsBoardOfBuySaleReport json);

    public abstract DataTable SalesRanking(Model.JsonClass.GetSaleTopDataListRootObject json);

    /// <summary>
    /// GetIfAudit takes only a database and an employee ID, while IsUserAudits further down asks
    /// the audit question per bill, bill index type and login.
    /// </summary>
    public abstract bool GetIfAudit(string DbName, string ETypeID_);
    public abstract string images(string DbName, string ptypeid);
    /// <summary>
    /// The *CYList members take a strWhere string whose handling is left to each implementation. By
    /// comparison, the concrete list helpers in this class append such a string unchanged after
    /// WHERE, so callers there must pass a complete predicate with its own quoting.
    /// </summary>
    public abstract DataTable GetBelratorLatitudeCYList(string DbName, string strWhere);
    public abstract DataTable GetBTypeCYList(string DbName, string strWhere);
    public abstract DataTable GetPTypeCYList(string DbName, string strWhere);
    public abstract DataTable GetPTypeUnitCYList(string DbName, string strWhere);
    public abstract DataTable GetCheckBillList(GetCheckBillList json);
    public abstract DataTable GetPTypeBarCodeCYList(string DbName, string strWhere);
    public abstract DataTable GetCYListDealers(string DbName, string strWhere);
    public abstract DataTable GetSIZECYList(string DbName, string strWhere);
    public abstract string BillAuditingDeal(SubmitBillAudit json);

    public abstract bool IsLastLevel(SubmitBillAudit json, string billtype);

    public abstract bool AuditCheckData(SubmitBillAudit json,string billtype);

    public abstract DataTable GetColorCYList(string DbName, string strWhere);
    public abstract DataTable GetSizeGroupCYList(string DbName, string strWhere);
    /// <summary>
    /// Unlike its neighbours, this member takes a zaltelionumber value as its second argument
    /// instead of a WHERE fragment.
    /// </summary>
    public abstract DataTable GetSizeGroupRelationCYList(string DbName, string zaltelionumber);
    /// <summary>
    /// 填充SQLite本地数据  基础信息数据填充方式
    /// </summary>
    /// <returns></returns>
    public abstract bool Belrator_PriceType_BasicInfoData_FillSqlite(string DbName, string connectstr, string typeid, string EditionName);

    public abstract DataTable GetFZSaleDetailReport(GetSaleDetailReportRootObject back, string PNum,string BNum,string ENum);
    public abstract DataTable Wx_GetUserIntegralDetail(ReqJsonwx_GetUserIntegralDetail json);
    /// <summary>
    /// Returns the trend rows and hands a total back as text through the ref sumtotal argument. The
    /// overload that takes ReqJsonGetCollectionReport returns a DataSet instead and has no ref
    /// total.
    /// </summary>
    public abstract DataTable GetStatsBoardOfBuySaleTrendReport(ReqJsonGetStatsBoardOfBuySaleTrendReport json, ref string sumtotal);

    /// <summary>
    /// Same loose-string parameter list as GetSaleDetaillxReport further down, including the PNum,
    /// BNum and ENum flag values, which the caller passes explicitly here instead of relying on the
    /// instance fields.
    /// </summary>
    public abstract DataTable GetFZSaleDetaillxReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_,
                                string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum);

    public abstract DataTable Wx_GetUserDepositPTypeList(ReqJsonwx_GetUserDepositPTypeList json);

    public abstract string UnCheckBill(SubmitBillAudit json);

    /// <summary>
    /// 分总
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="BeginDate"></param>
    /// <param name="EndDate"></param>
    /// <param name="State"></param>
    /// <param name="EtypeID_"></param>
    /// <param name="BillCode"></param>
    /// <param name="KtypeID_"></param>
    /// <param name="KtypeID2_"></param>
    /// <param name="PtypeID_"></param>
    /// <param name="SaveBeginDate"></param>
    /// <param name="SaveEnddate"></param>
    /// <param name="LoginID"></param>
    /// <param name="StypeID_"></param>
    /// <returns></returns>
    public abstract DataTable GetFZFZGetBillCourse(string DbName, string BeginDate, string EndDate, string State, string EtypeID_, string BillCode, string KtypeID_, string KtypeID2_, string PtypeID_, string SaveBeginDate, string SaveEnddate, string LoginID, string StypeID_);


    /// <summary>
    /// 获取报表单据明细报表
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetBillReportOfBillBody(ReqJsonGetBillReportOfBillBody json);

    /// <summary>
    /// 获取商品类别采购统计表
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataSet GetSTypeBuyReport(ReqJsonGetSTypeBuyReport json);

    public abstract DataTable GetCheckBillDetail(GetCheckBillDetail json);
    public abstract DataTable GetFZFZGetBillCourseDetail(string DbName, string Vchcode);
    /// <summary>
    /// The int j argument here, and the j or len argument of other report members, is an extra
    /// selector whose meaning belongs to the implementation. GetLinearList takes the same request
    /// object without it.
    /// </summary>
    public abstract DataTable GetStockReport(GetStockReportRootObject json, int j);
    public abstract DataTable GetLinearList(GetStockReportRootObject json);

    public abstract DataTable GetStockAreaReport(string DbName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, string KNum, string LoginID, string CargoID, string ColorID, string SizeID);

    public abstract DataTable Wx_GetUserStoredDetail(ReqJsonwx_GetUserStoredDetail json);

    public abstract DataTable GetStockMXReport(GetStockFZReportRootObject json);


    public abstract DataSet GetPTypeStockAreaDetailReport(ReqJsonGetPTypeStockAreaDetailReport json);
    public abstract DataTable GetVipCardInfo(string vipCardNo, string DbName);

    /// <summary>
    /// 获取销售统计表(按店铺)
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataSet GetETypeBusinessReportByFZNet(ReqJsonGetETypeBusinessReportByFZNet json);
    public abstract string GetBillAndits(Model.JsonClass.GetBillAndits json);
    public abstract string GetBillAuditReason(Model.JsonClass.GetBillAuditReason json);
    /// <summary>
    /// 获取商品类别采购统计表
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataSet GetSTypeBuyPTypeReport(ReqJsonGetSTypeBuyPTypeReport json);
    public abstract DataSet GetStatsBoardOfARAPTotalReport(ReqJsonGetStatsBoardOfARAPTotalReport json);
    /// <summary>
    /// 获取单据审核流程
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataSet GetBillAuditHistory(GetBillAuditHistory json);
   
    /// <summary>
    /// 获取应收汇总表(批发明细查询)
    /// </summary>
    /// <returns></returns>
    public abstract DataTable GetReceivableListfz(string DbName, string STypeID_, string starttime, string endtime, string BTypeID_,ref DataTable dtTotal);

    /// <summary>
    /// 获取商品类别采购明细表
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataSet GetSTypeBuyPTypeDetailReport(ReqJsonGetSTypeBuyPTypeDetailReport json);
    /// <summary>
    /// Returns the detail rows and a separate totals table through ref dtTotal, with the same
    /// parameter list as GetReceivableListfz.
    /// </summary>
    public abstract DataTable GetPayableListfz(string DbName, string STypeID_, string starttime, string endtime,string BTypeID_,  ref DataTable dtTotal);

    /// <summary>
    /// 获取应收应付汇总表
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetBTypeAPTotalReport(GetBTypeAPTotalReportRootObject json, int len);


    /// <summary>
    /// Several report members return their main table and hand a summary table back through a ref
    /// DataTable (dtSum, SumDt, dtTotal, sumdt, kdt, dts). Callers must read both the return value
    /// and the ref argument.
    /// </summary>
    public abstract DataTable GetStockSaleBranchReport(Model.JsonClass.GetStockSaleBranchReport json,ref DataTable dtSum);

    /// <summary>
    /// 获取应收应付汇总表(对账单)
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetBTypeAPTotalLinerReport(GetBTypeAPTotalReportRootObject json, int len);
    /// <summary>
    /// 当前登录人是否可以审核
    /// </summary>
    /// <param name="billID"></param>
    /// <param name="BillIndexType"></param>
    /// <param name="dBName">库名</param>
    /// <param name="loginID">操作人</param>
    /// <returns></returns>
    public abstract bool IsUserAudits(string billID, string BillIndexType, string dBName, string loginID);

    /// <summary>
    /// 销售统计表(按店铺)
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataSet GetETypeBusinessReportByFZS(ReqJsonGetETypeBusinessReportByFZS json);

    /// <summary>
    /// 库存----商品TOP统计
    /// </summary>
    /// <param name="json">入参</param>
    /// <returns></returns>
    public abstract DataTable GetStatsBoardOfSaleTopReportOfStock(ReqJsonGetStatsBoardOfSaleTopReport json);

    /// <summary>
    /// 销售----员工业绩排名
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetStatsBoardOfSaleTopReportOfEtype(ReqJsonGetStatsBoardOfSaleTopReport json);

    /// <summary>
    /// 销售----客户销售排名
    /// </summary>
    /// <param name="json">入参</param>
    /// <returns></returns>
    public abstract DataTable GetStatsBoardOfSaleTopReportOfBtype(ReqJsonGetStatsBoardOfSaleTopReport json);

    /// <summary>
    /// 获取会员储值卡明细报表
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable Wx_GetUserDepositPTypeDetail(ReqJsonwx_GetUserDepositPTypeDetail json);

    /// <summary>
    /// 销售----商品业绩排名
    /// </summary>
    /// <param name="json">入参</param>
    /// <returns></returns>
    public abstract DataTable GetStatsBoardOfSaleTopReportOfPtype(ReqJsonGetStatsBoardOfSaleTopReport json);

    /// <summary>
    /// 单据之前总计
    /// </summary>
    /// <param name="billTypeID"></param>
    /// <param name="billNumberID"></param>
    /// <param name="IsBusiness"></param>
    /// <returns></returns>
    public abstract DataTable GetBillBeforeTotal(string billTypeID, string billNumberID,string dbName,string IsBusiness);

    /// <summary>
    /// 审核动作
    /// </summary>
    /// <param name="billID"></param>
    /// <returns></returns>
    public abstract bool SubAudits(string billID, string billTypeID, string billIndexType, string loginID, string dBName);

    /// <summary>
    /// 往来对账单
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="SortID"></param>
    /// <param name="STypeID_"></param>
    /// <param name="ATypeID_"></param>
    /// <param name="ANum"></param>
    /// <param name="UserID"></param>
    /// <returns></returns>
    public abstract DataTable GetATypeTotalReport(string DbName, string SortID, string STypeID_, string ATypeID_, string ANum, string UserID);

    /// <summary>
    /// 往来账单明细
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="BeginDate"></param>
    /// <param name="EndDate"></param>
    /// <param name="STypeID_"></param>
    /// <param name="ATypeID_"></param>
    /// <param name="UserID"></param>
    /// <param name="dtTotal"></param>
    /// <returns></returns>
    public abstract DataTable GetATypeTotalDetailList(string DbName, string BeginDate, string EndDate, string STypeID_, string ATypeID_, string UserID,ref DataTable dtTotal);

    /// <summary>
    /// 客户销售统计表(分总)
    /// </summary>
    /// <param name="back"></param>
    /// <param name="j"></param>
    /// <returns></returns>
    public abstract DataTable GetBTypeSaleReport(GetPTypeSaleReportRootObject back, int j);
    /// <summary>
    /// 客户销售统计表-列线(分总)
    /// </summary>
    /// <param name="back"></param>
    /// <param name="j"></param>
    /// <returns></returns>
    public abstract DataTable GetBTypeSaleReportLine(GetPTypeSaleReportRootObject back, int j);

    /// <summary>
    /// 商品销售统计表(分总)
    /// </summary>
    /// <param name="back"></param>
    /// <param name="j"></param>
    /// <returns></returns>
    public abstract DataTable GetPTypeSaleReport(GetPTypeSaleReportRootObject back, int j);
    /// <summary>
    /// 商品销售统计表-列线(分总)
    /// </summary>
    /// <param name="back"></param>
    /// <param name="j"></param>
    /// <returns></returns>
    public abstract DataTable GetPTypeSaleReportByLine(GetPTypeSaleReportRootObject back, int j);

    /// <summary>
    /// 商品销售库存统计表(分总)
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetStockSaleStockReport(Model.JsonClass.GetStockSaleStockReport json);


    /// <summary>
    /// 配货指引
    /// </summary>
    /// <param name="back"></param>
    /// <param name="j"></param>
    /// <returns></returns>
    public abstract DataTable GetKTypeSaleReport(GetPTypeSaleReportRootObject back, int j);

    /// <summary>
    /// 销售明细表(分总)
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="SortID"></param>
    /// <param name="STypeID_"></param>
    /// <param name="BeginDate"></param>
    /// <param name="EndDate"></param>
    /// <param name="KTypeID_"></param>
    /// <param name="PTypeID_"></param>
    /// <param name="ETypeID"></param>
    /// <param name="BTypeID_"></param>
    /// <param name="UserId"></param>
    /// <param name="PNum"></param>
    /// <param name="BNum"></param>
    /// <param name="ENum"></param>
    /// <param name="NotZero"></param>
    /// <returns></returns>
    public abstract DataTable GetSaleDetailReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_,
                               string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum, int NotZero, string DTypeID);

    /// <summary>
    /// 销售明细表(分理)
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="SortID"></param>
    /// <param name="STypeID_"></param>
    /// <param name="BeginDate"></param>
    /// <param name="EndDate"></param>
    /// <param name="KTypeID_"></param>
    /// <param name="PTypeID_"></param>
    /// <param name="ETypeID"></param>
    /// <param name="BTypeID_"></param>
    /// <param name="UserId"></param>
    /// <param name="PNum"></param>
    /// <param name="BNum"></param>
    /// <param name="ENum"></param>
    /// <returns></returns>
    public abstract DataTable GetSaleDetaillxReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_,
                               string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum);

    /// <summary>
    /// 库存调拨明细表(分总)
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="SortID"></param>
    /// <param name="STypeID_"></param>
    /// <param name="IsBusiness"></param>
    /// <param name="BTypeID_"></param>
    /// <param name="ETypeID_"></param>
    /// <param name="ETypeID2_"></param>
    /// <param name="KTypeID_"></param>
    /// <param name="DTypeID_"></param>
    /// <param name="BillCode"></param>
    /// <param name="BillType"></param>
    /// <param name="Comment"></param>
    /// <param name="BeginDate"></param>
    /// <param name="EndDate"></param>
    /// <param name="JHBeginDate"></param>
    /// <param name="JHEndDate"></param>
    /// <param name="ZT"></param>
    /// <param name="DJTQ"></param>
    /// <param name="UserID"></param>
    /// <param name="PTypeID_"></param>
    /// <returns></returns>
    public abstract DataTable GetBusinessInReport(string DbName, string SortID, string STypeID_, string IsBusiness, string BTypeID_, string ETypeID_, string ETypeID2_,
                              string KTypeID_, string DTypeID_, string BillCode, string BillType, string Comment, string BeginDate, string EndDate,
                              string JHBeginDate, string JHEndDate, string ZT, string DJTQ, string UserID, string PTypeID_);

    /// <summary>
    /// 库存调拨统计表(单据)
    /// 调拨统计表(单据)
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="SortID"></param>
    /// <param name="IsBusiness"></param>
    /// <param name="BillTypeID"></param>
    /// <param name="BillNumberID"></param>
    /// <returns></returns>
    public abstract DataTable GetBusinessBillReport(string DbName, string SortID, string IsBusiness, string BillTypeID, string BillNumberID);

    /// <summary>
    /// 获取商品TOP统计（库存）
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetStatsBoardOfInventoryTopReport(ReqJsonGetStatsBoardOfInventoryTopReport json);

    /// <summary>
    /// 库存调拨统计表(列线)
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="SortID"></param>
    /// <param name="UsedType"></param>
    /// <param name="IsBusiness"></param>
    /// <param name="BillTypeID"></param>
    /// <param name="BillNumberID"></param>
    /// <returns></returns>
    public abstract DataTable GetBusinessBillListReport(string DbName, string SortID, string UsedType, string IsBusiness, string BillTypeID, string BillNumberID);

    /// <summary>
    ///商品采购统计表(分总)
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetProcurementGoodsStat(GetProcurementGoodsStatObject json,ref string SumQty,ref string SumTotal);

    /// <summary>
    /// 供应商采购统计表(分总)
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="STypeID_"></param>
    /// <param name="BeginDate"></param>
    /// <param name="EndDate"></param>
    /// <param name="KTypeID_"></param>
    /// <param name="PTypeID_"></param>
    /// <param name="ETypeID"></param>
    /// <param name="BTypeID_"></param>
    /// <param name="DTypeID_"></param>
    /// <param name="j"></param>
    /// <param name="UserId"></param>
    /// <returns></returns>
    public abstract DataTable GetProcurementSupplierStat(string DbName, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string DTypeID_, int j, string UserId);

    /// <summary>
    /// 商品采购统计表(分明)
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetProcurementDetailStat(GetProcurementDetailObject json,ref string SumQty,ref string SumTotal);

    /// <summary>
    /// 客户,供应商具体信息
    /// </summary>
    /// <param name="dbName"></param>
    /// <param name="bTypeID"></param>
    /// <param name="loginID"></param>
    /// <returns></returns>
    public abstract DataTable GetBTypeDetailInfo(string dbName, string bTypeID, string loginID);

    /// <summary>
    ///  库存销售分析表
    /// </summary>
    /// <returns></returns>
    public abstract DataTable GetStockSalePTypeDistrReport(GetStockSalePTypeDistrReport json,ref DataTable dtBody);

    /// <summary>
    /// 会员充消
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetVipCardConsumeReport(ReqJsonGetVipCardConsumeReport json);

    /// <summary>
    /// 会员储值卡查询
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetVipCard(GetVipCardRootObject json);

    /// <summary>
    /// 会员卡充值
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="CardNO"></param>
    /// <param name="ETypeID_"></param>
    /// <param name="STypeID_"></param>
    /// <param name="PayAtypeID_"></param>
    /// <param name="PayMoney"></param>
    /// <param name="Preferential"></param>
    /// <param name="Comment"></param>
    /// <param name="LoginID"></param>
    /// <param name="BillCode"></param>
    /// <returns></returns>
    public abstract string VipCardRecharge(string DbName, string CardNO, string ETypeID_, string STypeID_, string PayAtypeID_, string PayMoney, string Preferential, string Comment, string LoginID, string BillCode);

    /// <summary>
    /// 储存卡充值记录
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="VipCardCode"></param>
    /// <param name="LoginId"></param>
    /// <param name="StartDate"></param>
    /// <param name="EndDate"></param>
    /// <param name="CountNub"></param>
    /// <returns></returns>
    public abstract DataTable GetVipCardRecharge(string DbName, string VipCardCode, string LoginId, string StartDate, string EndDate, string CountNub);

    /// <summary>
    /// 储存卡消费记录
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="VipCardCode"></param>
    /// <param name="LoginId"></param>
    /// <param name="StartDate"></param>
    /// <param name="EndDate"></param>
    /// <param name="CardType"></param>
    /// <param name="VipCardName"></param>
    /// <param name="VipCardPhone"></param>
    /// <returns></returns>
    public abstract DataTable GetVipCardConsumption(string DbName, string VipCardCode, string LoginId, string StartDate, string EndDate, string CardType, string VipCardName, string VipCardPhone);

    /// <summary>
    /// 会员生日提醒
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="STypeID_"></param>
    /// <param name="BeginDate"></param>
    /// <param name="EndDate"></param>
    /// <returns></returns>
    public abstract DataTable GetVipCardBirthday(string DbName, string STypeID_, string BeginDate, string EndDate);


    public abstract DataTable GetPriceTrackOnLine(string DbName, string PTypeID, string BTypeID, string STYPEID);

    public abstract Object GetPTypeSaleBillDetailReport(ReqJsonGetPTypeSaleBillDetailReport json);

    /// <summary>
    /// 销售订货汇总表
    /// </summary>
    /// <param name="back"></param>
    /// <param name="j"></param>
    /// <param name="SumDt"></param>
    /// <returns></returns>
    public abstract DataTable GetSaleOrderPTypeSumReport(GetSaleOrderPTypeReportObject back, int j, ref DataTable SumDt);

    /// <summary>
    /// 会员储值卡查询
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetVipStoredCard(ReqJsonGetVipStoredCard json);

    /// <summary>
    /// 销售订货明细表(分理)
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="LoginID"></param>
    /// <param name="BeginDate"></param>
    /// <param name="EndDate"></param>
    /// <param name="JHBeginDate"></param>
    /// <param name="JHEndDate"></param>
    /// <param name="STypeID_"></param>
    /// <param name="KTypeID_"></param>
    /// <param name="BTypeID_"></param>
    /// <param name="ETypeID_"></param>
    /// <param name="PTypeID_"></param>
    /// <param name="CountNub"></param>
    /// <param name="NotZero"></param>
    /// <param name="j"></param>
    /// <param name="SumDt"></param>
    /// <returns></returns>
    public abstract DataTable GetSaleOrderPTypeDetailReport(string DbName, string LoginID, string BeginDate, string EndDate, string JHBeginDate, string JHEndDate, string STypeID_,
                               string KTypeID_, string BTypeID_, string ETypeID_, string PTypeID_, int CountNub, int NotZero, int j, ref DataTable SumDt);

    /// <summary>
    /// 客户上下架统计表
    /// </summary>
    /// <param name="json"></param>
    /// <param name="len"></param>
    /// <param name="kdt"></param>
    /// <param name="dts"></param>
    /// <returns></returns>
    public abstract DataTable GetFZStockAreaReportList(GetFZStockAreaReportObject json, int len, ref DataTable kdt, ref DataTable dts);

    /// <summary>
    /// 商品上下架统计表(分总)
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public abstract DataTable GetStockSalePTypeReport(Model.JsonClass.GetStockSalePTypeReport json, ref DataTable dtSum);

    /// <summary>
    /// 客户上下架统计表(分历史)
    /// </summary>
    /// <param name="json"></param>
    /// <param name="len"></param>
    /// <param name="kdt"></param>
    /// <param name="dts"></param>
    /// <returns></returns>
    public abstract DataTable GetFZStockAreaDetailReportList(GetFZStockAreaDetailReportObject json, int len, ref DataTable kdt, ref DataTable dts);
    /// <summary>
    /// Returns stock rows for one product and a total quantity as text through ref sumQty. countNub
    /// is passed as a string here, like the paging argument of the list members below.
    /// </summary>
    public abstract DataTable GetPtypeStock(string dbName, string pTypeID, string loginID,string countNub, ref string sumQty);

    /// <summary>
    /// 手机销储值卡
    /// </summary>
    /// <param name="DbName">库名</param>
    /// <returns></returns>
    public abstract string InsertVipCard(string DbName, InsertVip back);

    /// <summary>
    /// Overload of GetStatsBoardOfBuySaleTrendReport chosen by the request type. This one returns a
    /// DataSet and has no ref total.
    /// </summary>
    public abstract DataSet GetStatsBoardOfBuySaleTrendReport(ReqJsonGetCollectionReport json);

    //查询单品价格
    public abstract DataTable GetPtypePrice(string dbName, string pTypeID, string loginID);

    public abstract DataTable GetCostATypeReport(GetCostATypeReport json);

    public abstract DataTable GetCostBranchReport(GetCostBranchReport json, ref DataTable dtSum);

    //商品销售统计表(分历史)
    public abstract DataTable PTypeHistorySaleReportData(GetPTypeHistorySaleReport json, ref DataTable sumdt);

    public abstract DataTable GetBTypeAPARTotal(ReqJsonGetBTypeAPARTotal json);

    public abstract DataTable GetPTypeStockQtyDetail(GetPTypeStockQtyDetail json);

    public abstract DataTable GetPTypeStockQty(GetPTypeStockQty json);

    /// <summary>
    /// 获取商品列表 (手机端基础信息)
    /// </summary>
    /// <param name="DBName">机构DB</param>
    /// <param name="loginid">操作ID</param>
    /// <param name="Parid">分类</param>
    /// <param name="UserCode">编码</param>
    /// <param name="FullName">单位全称</param>
    /// <param name="PY">拼音</param>
    /// <param name="Stand">规格</param>
    /// <param name="Type">价格类型ETypeID</param>
    /// <returns></returns>
    public abstract DataTable GetPtypeList(string DBName, string loginid, string Parid, string UserCode, string FullName, string PY, string Stand, string Type, string CountNub);

    /// <summary>
    /// 获取仓库列表
    /// </summary>
    /// <param name="DBName"></param>
    /// <param name="loginid"></param>
    /// <param name="parid"></param>
    /// <param name="Searchstr"></param>
    /// <param name="CountNub"></param>
    /// <param name="StypeID"></param>
    /// <returns></returns>
    public abstract DataTable GetStockList(string DBName, string loginid, string parid, string Searchstr, string CountNub, string StypeID);
    
    /// <summary>
    /// 获取客户/供应商列表
    /// </summary>
    /// <param name="DBName"></param>
    /// <param name="loginid"></param>
    /// <param name="parid"></param>
    /// <param name="usercode"></param>
    /// <param name="fullname"></param>
    /// <param name="tel"></param>
    /// <param name="py"></param>
    /// <param name="CountNub"></param>
    /// <returns></returns>
    public abstract DataTable GetCustomerList(string DBName, string loginid, string parid, string usercode, string fullname, string tel, string py, string CountNub);

    /// <summary>
    /// 获取店员表
    /// </summary>
    /// <param name="DBName"></param>
    /// <param name="loginid"></param>
    /// <param name="parid"></param>
    /// <param name="SearchStr"></param>
    /// <param name="CountNub"></param>
    /// <returns></returns>
    public abstract DataTable GetEmployeeList(string DBName, string loginid, string parid, string SearchStr ,string CountNub);

    /// <summary>
    /// 获取店铺表
    /// </summary>
    /// <param name="DBName"></param>
    /// <param name="loginid"></param>
    /// <param name="Parid"></param>
    /// <returns></returns>
    public abstract DataTable GetDepartmentList(string DBName, string loginid, string Parid);

    /// <summary>
    /// 获取店铺表
    /// </summary>
    /// <param name="DBName"></param>
    /// <param name="loginid"></param>
    /// <param name="parid"></param>
    /// <param name="SearchStr"></param>
    /// <param name="CountNub"></param>
    /// <returns></returns>
    public abstract DataTable GetSTypeList(string DBName, string loginid, string parid, string SearchStr, string CountNub);
    public abstract DataTable GetFZVipCardConsumptionDetail(VipCardFZConsumptionObject back, string BillType);
    public abstract string GetBeforeTotal(string type, string BTypeID_, string starttime, string STypeID_, string DbName);

    public abstract DataTable GetBTypeARAPTotalDetailList(BTypeARAPTotalDetailList json);

    public abstract DataTable CheckVipBalance(string dbName, string vchCode, string billType);

    /// <summary>
    /// Declared void, so an implementation can report results only by changing the passed
    /// Belrator_UserSignData object or the database.
    /// </summary>
    public abstract void SelectBranchAddress(string DbName, Model.Belrator_UserSignData Signing);
    public abstract DataTable GetBillReportOfBillHead(ReqJsonGetBillReportOfBillHead json);

    /// <summary>获取商品图片列表</summary>
    /// <returns></returns>
    public DataSet GetPtypeImageList(GetPTypeImageList json)
    {
        // A PTypeID_ of "P1,P2" gives two IDs. An empty string still gives one empty ID, which
        // matches only products whose TypeID is ''. A null PTypeID_ makes Split throw.
        string[] pTypeIDS = json.PTypeID_.Split(',');
        // The first statement never returns rows, but it fixes Tables[0] as an empty table with
        // the image columns. Product results therefore start at Tables[1].
        string sql = "SELECT PtypeID_,NubCount,ImageUrl,xiwamaxtime FROM  dbo.Belrator_PtypeImage WHERE 1!=1;";
        foreach (var item in pTypeIDS)
        {
            // One SELECT is appended per ID in input order, so Tables[i + 1] belongs to
            // pTypeIDS[i]. The LEFT JOIN keeps a product row with null image columns when the
            // product has no images, and its rows are ordered by NubCount.
            sql += "SELECT p.TypeID PtypeID_,wp.NubCount,wp.ImageUrl,wp.xiwamaxtime FROM dbo.Ptype p LEFT JOIN Belrator_PtypeImage wp ON p.TypeID=wp.PtypeID_  WHERE  p.TypeID='" + SqlText(item) + "' ORDER BY wp.NubCount;";
        }
        // For "P1,P2" the DataSet holds three tables: the empty template, then P1's images, then
        // P2's images.
        return SQLDBManger.getDbHelper(json.DbName).Query(sql);
    }

    /// <summary>
    /// Takes the bill type first and the database name last, the reverse of most members in this
    /// class.
    /// </summary>
    public abstract DataTable GetBillHeadPayInfo(string billtype, string IsBusiness, string billID,string DbName);

    public bool GetCheckDownLoadState(GetCheckDownLoadState json)
    {
        // Each comma-separated bill number is handled separately. An empty BillNumberID still runs
        // once with an empty ID.
        string[] billNumberIDs = json.BillNumberID.Split(',');

        DbHelperSQL dbHelper = SQLDBManger.getDbHelper(json.DbName);
        // Starts true and is ANDed with each bill's result. Because && short-circuits, once one
        // bill's batch reports no affected rows, the batches for later bills are still built but
        // are no longer executed.
        bool result = true;
        foreach (string item in billNumberIDs)
        {
            // The existence check matches both BillNumberID and BillItem.
            string sql = "select count(BillNumberID) from Belrator_BillCheckFillState where BillNumberID='" + SqlText(item) + "' and BillItem='" + SqlText(json.BillItem) + "' ";
            if ((int)dbHelper.GetFirstCell(sql) > 0)
            {
                // Existing state: set BillState to '1' and log a detail row with SubType '1', the
                // login, and today's date as yyyy-MM-dd. The UPDATE matches on BillNumberID alone,
                // so state rows for every BillItem of that bill change.
                sql = @"update Belrator_BillCheckFillState set BillState='1' where BillNumberID='" + SqlText(item) + @"';
                             INSERT INTO Belrator_BillCheckFillDetail ([BillItem],[BillType],[BillNumberID],[SubType],[CreateTime],[LoginID],[LoginName],[Comment]) VALUES
                            ('" + SqlText(json.BillItem) + "','" + SqlText(json.BillType) + "','" + SqlText(item) + "','1','" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + SqlText(json.LoginID) + "','','')";

            }
            else
            {
                // No state row yet: create one with BillState '1' and the login as both
                // DownLoadUser and SubmitUser, then log the same detail row as the other branch.
                sql = @"INSERT INTO Belrator_BillCheckFillState ([BillItem],[BillType],[BillNumberID],[BillState],[DownLoadUser],[SubmitUser],[Comment]) VALUES
                                ('" + SqlText(json.BillItem) + "','" + SqlText(json.BillType) + "','" + SqlText(item) + @"','1','" + SqlText(json.LoginID) + "','" + SqlText(json.LoginID) + @"','');
                                INSERT INTO Belrator_BillCheckFillDetail  ( [BillItem],[BillType],[BillNumberID],[SubType],[CreateTime],[LoginID],[LoginName],[Comment])VALUES 
                                ( '" + SqlText(json.BillItem) + "','" + SqlText(json.BillType) + "','" + SqlText(item) + "','1','" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + SqlText(json.LoginID) + "','','' );";
            }
            // A bill counts as done when ExecuteSql reports a positive affected-row count for its
            // two-statement batch.
            result = result && (dbHelper.ExecuteSql(sql) > 0);
        }
        return result;
    }


    /// <summary>
    /// 获取有审核权限的人 管理员 上级 
    /// </summary>
    /// <returns></returns>
    public DataTable GetJurisdictionalUserList(ReqBaseJson json)
    {
        // The first SELECT lists the active, non-deleted users that appear as RightID under this
        // login in Belrator_UserRight. UNION ALL then appends the login's own row, which is read
        // without the Deleted and IsStop filters. A login listed as its own RightID can therefore
        // appear twice.
        string sql = @"SELECT wu.LoginID UserID ,wu.LoginName UserName ,wu.Comment 
                                        FROM Belrator_UserRight wur
                                        INNER  JOIN Belrator_User wu ON wu.LoginID=wur.RightID AND wu.Deleted=0 AND wu.IsStop=0
                                        WHERE wur.LoginID='" + SqlText(json.LoginID) + @"'
                                        UNION ALL
                                        SELECT LoginID UserID ,LoginName UserName ,Comment  FROM Belrator_User WHERE LoginID= '" + SqlText(json.LoginID) + @"' ";
        // Tables[0] holds the combined rows. The query has no ORDER BY, so callers should not rely
        // on row order.
        return SQLDBManger.getDbHelper(json.DbName).Query(sql).Tables[0];
    }
    /// <summary>
    /// 获取登录人及下属当日签到次数
    /// </summary>
    /// <returns></returns>
    public DataTable GetUserSignDataUserList(string dbName, string signDate, string loginID, string signType)
    {
        string strWhere = string.Empty;
        // signType "2" is the only value that drops the type filter and counts every sign-in. Any
        // other value filters on that exact SignType, and a null signType filters on the empty
        // literal ''.
        if (signType != "2")
        {
            strWhere = " and SignType='" + SqlText(signType) + @"'";
        }
        // Counts each user's rows whose first 10 characters of SignTime equal the first 10
        // characters of signDate. The counts are LEFT JOINed onto the users, so users with no
        // sign-ins get SignCounts 0. The users are the login plus those listed as its RightID,
        // excluding deleted users and SysType 8.
        string sql = @"SELECT  us.LoginName UserName,us.LoginID UserID,
                                            ISNULL(signdata.contnum, 0) SignCounts, '' Comment
                                     FROM
                                            Belrator_User us
                                            LEFT  JOIN (
                                                        SELECT  COUNT(LoginID) contnum, LoginID
                                                        FROM Belrator_UserSignData
                                                        WHERE CONVERT(VARCHAR(10), SignTime, 120) = CONVERT(VARCHAR(10), '" + SqlText(signDate) + "', 120)  " + strWhere + @"
                                                        GROUP BY
                                                            LoginID
                                                      ) signdata ON signdata.LoginID = us.LoginID 
                                    WHere us.SysType<>8   and  us.Deleted=0 and (us.LoginID IN (SELECT RightID FROM Belrator_UserRight WHERE LoginID='" + SqlText(loginID) + @"') or us.LoginID='" + SqlText(loginID) + @"')";
        // Returns one row per qualifying user, with an empty Comment column kept for the client's
        // layout.
        return SQLDBManger.getDbHelper(dbName).Query(sql).Tables[0];
    }

    /// <summary>
    /// 获取百度签到内容
    /// </summary>
    /// <returns></returns>
    public DataTable GetBaiduSignBySignType(string dbName,string beginDate,string endDate, string userID, string signType)
    {
        // All four values travel as VarChar parameters, so this query needs no SqlText escaping.
        SqlParameter[] paramter = new SqlParameter[]
        {
            new SqlParameter("@beginDate",SqlDbType.VarChar){Value= beginDate},
            new SqlParameter("@endDate",SqlDbType.VarChar){Value= endDate},
             new SqlParameter("@loginID",SqlDbType.VarChar){Value= userID},
             new SqlParameter("@signType",SqlDbType.VarChar){Value= signType}
        };
        // substring(signtime,1,19) compares the first 19 characters of SignTime with beginDate and
        // endDate as text, inclusive at both ends. UserSignIn writes SignTime in yyyy-mm-dd
        // hh:mi:ss form, which is exactly 19 characters, so the bounds should use that layout.
        // signType "2" leaves out the type condition even though @signType is still passed.
        string sql = @"SELECT  us.LoginName,signs.LoginID,signs.SignType,signs.StoreID,br.FullName StoreName,
                                        signs.DeviceID,signs.SignTime,signs.Longitude,signs.Latitude,signs.Accuracy,signs.Address,signs.SignOutTime,signs.SignOutAddress,
                                        signs.Mileage,signs.DayMileage,signs.BetweenTime,signs.LoadTime,signs.Comment
                                    FROM  Belrator_UserSignData signs LEFT JOIN Branch br ON br.BranchID = signs.StoreID 
                                            LEFT JOIN Belrator_User us ON us.LoginID=signs.LoginID
                                      WHERE signs.LoginID =@loginID AND  substring(signtime,1,19)>=@beginDate  and substring(signtime,1,19)<=@endDate " + (signType != "2" ? " AND signs.SignType=@signType" : "");
        // Returns one row per sign-in with store and user names joined in. Sign-ins whose store or
        // user no longer exists keep null names rather than being dropped.
        return SQLDBManger.getDbHelper(dbName).Query(sql, paramter).Tables[0];
    }



    /// <summary>
    /// 获取图片信息列表
    /// </summary>
    /// <param name="DbName"></param>
    /// <returns></returns>

    public DataTable GetPhotoList(string loginID,string DbName, string bdate, string edate, string imagetype, string userid, string BranchID, string countNub)
    {
        DataTable dt = new DataTable();

        string strMore = " ";
        string typeWhere = "";
        string timeWhere = "";
        // If either bound is non-blank, both are used in BETWEEN against the first 10 characters
        // of billdate. Trim is called on both arguments, so neither may be null.
        if (bdate.Trim() != "" || edate.Trim() != "")
        {
            timeWhere = " and substring(u.billdate,0,11) between '" + SqlText(bdate) + "' and  '" + SqlText(edate) + "' ";
        }
        if (!string.IsNullOrEmpty(BranchID))
        {
            // An optional store filter on the upload's StoreID, which UploadImageAdd fills from
            // the same BranchID it writes to BtypeID.
            timeWhere += " and u.StoreID='" + SqlText(BranchID) + "' ";
        }

        // A given userid restricts the result to that employee. Otherwise photos from the login
        // and from every RightID listed under it in Belrator_UserRight are returned.
        if (!string.IsNullOrEmpty(userid))
        {
            timeWhere += " and u.etypeid ='" + SqlText(userid) + "' ";
        }
        else
        {
            timeWhere += " and u.etypeid in (SELECT '" + SqlText(loginID) + "' UNION ALL SELECT RightID FROM dbo.Belrator_UserRight WHERE LoginID='" + SqlText(loginID) + "' ) ";
        }

        // An optional image-type filter, applied to the grouped list rows rather than to the
        // upload header.
        if (!string.IsNullOrEmpty(imagetype))
        {
            typeWhere = " and l.ImageTypeID='" + SqlText(imagetype) + "' ";
        }

        // Groups by upload bill, image type and per-type count from the grouped list, with ImgIn
        // built by FN_BelratorUpLoadImageGroup. Deleted uploads are excluded, and rows are ordered
        // by billdate. The employee join filters out deleted and stopped users, so their uploads
        // keep a null fullname instead of disappearing.
        strMore = @"select u.BillId,u.GPS,l.ImageTypeID,U.address,u.billdate Times,dbo.FN_BelratorUpLoadImageGroup(u.BillId,l.ImageTypeID) ImgIn,Belrator_ImageType.Typename, u.StoreID BranchID ,u.billdate billdate,u.DeviceID,u.etypeid ,u.COMMENT, 
                                  Branch.fullname BranchName,e.LoginName fullname,l.num 
                            from Belrator_UpLoadImage u 
                                      left join (   select BillId,count(*) num,ImageTypeID,Times,ImgIn from Belrator_UpLoadImage_list group by BillId,ImageTypeID,Times,ImgIn)l on l.BillId=u.BillId 
                                      left join Branch on Branch.BranchID=u.StoreID 
                                      left join Belrator_ImageType on Belrator_ImageType.TypelId=l.ImageTypeID 
                                      left join belrator_user e on e.loginid =u.etypeid and e.deleted!='1'   and e.isstop!='1' 
                          where 1=1 " + typeWhere + timeWhere + @"  and u.deleted!='1'  
                          GROUP BY u.BillId,u.GPS,Belrator_ImageType.Typename,l.ImageTypeID,U.address,
                                     u.StoreID,u.billdate ,u.DeviceID,u.etypeid ,u.COMMENT,Branch.fullname ,e.LoginName ,l.num  order by u.billdate  ";
        // Paging is handed to Sql_table through these keys. startIndex is countNub exactly as
        // passed, and pageLength is the class constant pageSize, 50.
        System.Collections.Generic.Dictionary<string, object> DictionParma = new System.Collections.Generic.Dictionary<string, object>();
        DictionParma["isNeedPaging"] = true;
        DictionParma["startIndex"] = countNub;
        DictionParma["pageLength"] = pageSize;
        return SQLDBManger.getDbHelper(DbName).Sql_table(strMore.ToString(), DictionParma);
    }

    /// <summary>
    /// 获取用户的签到权限
    /// </summary>
    /// <param name="dbName"></param>
    /// <param name="loginID"></param>
    /// <param name="limits"></param>
    /// <returns></returns>
    public DataTable GetUserLimits(string dbName, string loginID,string limits)
    {
        // A list such as "A,B" becomes  in ('A','B'). Quotes are doubled before the commas are
        // replaced, so every comma splits values.
        if (!string.IsNullOrEmpty(limits))
        {
            limits = " in ('" + SqlText(limits).Replace(",", "','") + "') ";
            
        }
        else
        {
            // An empty or null list becomes like '%', which keeps every non-null LimitID for the
            // login.
            limits = " like '%' ";
        }
        // Returns the matching LimitID and Main pairs, renamed to LimitType and LimitValue, for
        // this login only.
        string sql = string.Format(@"SELECT LimitID LimitType,Main LimitValue 
                                                                                    FROM Belrator_UserLimitMain
                                                                            WHERE LimitID {0}
                                                                                        AND LoginID='{1}' ", limits, SqlText(loginID));
        return SQLDBManger.getDbHelper(dbName).Query(sql).Tables[0];
    }

    #region 手持端客户信息更新信息
    /// <summary>
    /// Runs after the field initializers, so EditionName and the six flags are already set when a
    /// derived constructor body starts.
    /// </summary>
    protected BasePhoneInterface()
    {

    }

    /// <summary>
    /// Page length sent with every GetPhotoList paging request.
    /// </summary>
    public const int pageSize = 50;
    /// <summary>
    /// Reports whether any pending-change row in Belrator_UpdateCustomer exists for the customer.
    /// UploadData uses it to choose between update and insert.
    /// </summary>
    public bool UpdateCustomerifexists(string DbName, string BTypeID)
    {
        bool result = false;
        // COUNT(*) without GROUP BY always yields exactly one row, so the Rows.Count guard below
        // only protects against an unexpected empty result, in which case false is returned.
        string sql = " select count(*) AS numcount from Belrator_UpdateCustomer where  Btypeid='" + SqlText(BTypeID) + "';";
        DataTable dt = new DataTable();
        dt = SQLDBManger.getDbHelper(DbName).Query(sql).Tables[0];
        if (dt.Rows.Count > 0)
        {
            if (Convert.ToInt32(dt.Rows[0][0]) > 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// Overwrites the existing Belrator_UpdateCustomer row for BTypeID and resets its review state:
    /// Checkzt and Uploadzt become '0', Checkid is cleared, and date and CheckDate become today as
    /// yyyy-MM-dd. The result is true when the update touched at least one row.
    /// </summary>
    public bool UpdateCustomerupdate(string DbName, string BTypeID, string ETypeID, string OldAddress,
                               string NewAddress, string UpdateReason, string Person, string Mobile,
                               string Image1, string Image2, string Image3,
                               string Longitude, string Latitude, string Distance, string LineID,
                               string BtypeName, string phone, string priceType)
    {
        bool result = false;
        string date = System.DateTime.Now.ToString("yyyy-MM-dd");
        string sql = "";
        try
        {
            // The nested checks decide which image columns are written; an empty image argument
            // keeps the stored image. Image3 is examined only when Image2 is empty or Image1 is
            // non-empty, so with Image1 empty and Image2 supplied, only Image2 is written. A null
            // image is not equal to "" and is written as ''.
            if (Image1 == "")
            {
                if (Image2 == "")
                {
                    if (Image3 == "")
                    {
                        // All three images empty: only the text, location, price type and review
                        // fields change.
                        sql = " update Belrator_UpdateCustomer set BtypeName='" + SqlText(BtypeName) + "',phone='" + SqlText(phone) + "', " +
                        "Person='" + SqlText(Person) + "',Mobile='" + SqlText(Mobile) + "',   " +
                        "Longitude='" + SqlText(Longitude) + "', Latitude='" + SqlText(Latitude) + "',Distance='" + SqlText(Distance) + "',LineID='" + SqlText(LineID) + "', " +
                        "OldAddress='" + SqlText(OldAddress) + "',NewAddress='" + SqlText(NewAddress) + "',loginid='" + SqlText(ETypeID) + "',UpdateReason='" + SqlText(UpdateReason) + "'," +
                        "date='" + date + "',Checkzt='0',CheckDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',Checkid='',Uploadzt='0',priceType='" + SqlText(priceType) + "' where  Btypeid='" + SqlText(BTypeID) + "';";
                        result = SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) > 0;
                    }
                    else
                    {
                        // Only Image3 supplied; Image1 and Image2 keep their stored values.
                        sql = " update Belrator_UpdateCustomer set BtypeName='" + SqlText(BtypeName) + "',phone='" + SqlText(phone) + "', " +
                        "Person='" + SqlText(Person) + "',Mobile='" + SqlText(Mobile) + "', Image3='" + SqlText(Image3) + "', " +
                        "Longitude='" + SqlText(Longitude) + "', Latitude='" + SqlText(Latitude) + "',Distance='" + SqlText(Distance) + "',LineID='" + SqlText(LineID) + "', " +
                        "OldAddress='" + SqlText(OldAddress) + "',NewAddress='" + SqlText(NewAddress) + "',loginid='" + SqlText(ETypeID) + "',UpdateReason='" + SqlText(UpdateReason) + "'," +
                        "date='" + date + "',Checkzt='0',CheckDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',Checkid='',Uploadzt='0',priceType='" + SqlText(priceType) + "' where  Btypeid='" + SqlText(BTypeID) + "';";
                        result = SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) > 0;
                    }
                }
                else
                {
                    // Image1 empty and Image2 supplied: Image2 is written, and Image3 keeps its
                    // stored value whatever its argument is.
                    sql = " update Belrator_UpdateCustomer set BtypeName='" + SqlText(BtypeName) + "',phone='" + SqlText(phone) + "', " +
                        "Person='" + SqlText(Person) + "',Mobile='" + SqlText(Mobile) + "', Image2='" + SqlText(Image2) + "', " +
                        "Longitude='" + SqlText(Longitude) + "', Latitude='" + SqlText(Latitude) + "',Distance='" + SqlText(Distance) + "',LineID='" + SqlText(LineID) + "', " +
                        "OldAddress='" + SqlText(OldAddress) + "',NewAddress='" + SqlText(NewAddress) + "',loginid='" + SqlText(ETypeID) + "',UpdateReason='" + SqlText(UpdateReason) + "'," +
                        "date='" + date + "',Checkzt='0',CheckDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',Checkid='',Uploadzt='0',priceType='" + SqlText(priceType) + "' where  Btypeid='" + SqlText(BTypeID) + "';";
                    result = SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) > 0;
                }
            }
            else
            {

                if (Image2 == "")
                {
                    if (Image3 == "")
                    {
                        // Only Image1 supplied.
                        sql = " update Belrator_UpdateCustomer set BtypeName='" + SqlText(BtypeName) + "',phone='" + SqlText(phone) + "', " +
                        "Person='" + SqlText(Person) + "',Mobile='" + SqlText(Mobile) + "', Image1='" + SqlText(Image1) + "',  " +
                        "Longitude='" + SqlText(Longitude) + "', Latitude='" + SqlText(Latitude) + "',Distance='" + SqlText(Distance) + "',LineID='" + SqlText(LineID) + "', " +
                        "OldAddress='" + SqlText(OldAddress) + "',NewAddress='" + SqlText(NewAddress) + "',loginid='" + SqlText(ETypeID) + "',UpdateReason='" + SqlText(UpdateReason) + "'," +
                        "date='" + date + "',Checkzt='0',CheckDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',Checkid='',Uploadzt='0',priceType='" + SqlText(priceType) + "' where  Btypeid='" + SqlText(BTypeID) + "';";
                        result = SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) > 0;
                    }
                    else
                    {
                        // Image1 and Image3 supplied; Image2 keeps its stored value.
                        sql = " update Belrator_UpdateCustomer set BtypeName='" + SqlText(BtypeName) + "',phone='" + SqlText(phone) + "', " +
                        "Person='" + SqlText(Person) + "',Mobile='" + SqlText(Mobile) + "', Image1='" + SqlText(Image1) + "',  " +
                        "Image3='" + SqlText(Image3) + "', Longitude='" + SqlText(Longitude) + "', Latitude='" + SqlText(Latitude) + "',Distance='" + SqlText(Distance) + "',LineID='" + SqlText(LineID) + "', " +
                        "OldAddress='" + SqlText(OldAddress) + "',NewAddress='" + SqlText(NewAddress) + "',loginid='" + SqlText(ETypeID) + "',UpdateReason='" + SqlText(UpdateReason) + "'," +
                        "date='" + date + "',Checkzt='0',CheckDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',Checkid='',Uploadzt='0',priceType='" + SqlText(priceType) + "' where  Btypeid='" + SqlText(BTypeID) + "';";
                        result = SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) > 0;
                    }
                }
                else
                {
                    if (Image3 == "")
                    {
                        // Image1 and Image2 supplied; Image3 keeps its stored value.
                        sql = " update Belrator_UpdateCustomer set BtypeName='" + SqlText(BtypeName) + "',phone='" + SqlText(phone) + "', " +
                        "Person='" + SqlText(Person) + "',Mobile='" + SqlText(Mobile) + "', Image1='" + SqlText(Image1) + "',Image2='" + SqlText(Image2) + "',  " +
                        "Longitude='" + SqlText(Longitude) + "', Latitude='" + SqlText(Latitude) + "',Distance='" + SqlText(Distance) + "',LineID='" + SqlText(LineID) + "', " +
                        "OldAddress='" + SqlText(OldAddress) + "',NewAddress='" + SqlText(NewAddress) + "',loginid='" + SqlText(ETypeID) + "',UpdateReason='" + SqlText(UpdateReason) + "'," +
                        "date='" + date + "',Checkzt='0',CheckDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',Checkid='',Uploadzt='0',priceType='" + SqlText(priceType) + "' where  Btypeid='" + SqlText(BTypeID) + "';";
                        result = SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) > 0;
                    }
                    else
                    {
                        // All three images supplied.
                        sql = " update Belrator_UpdateCustomer set BtypeName='" + SqlText(BtypeName) + "',phone='" + SqlText(phone) + "', " +
                        "Person='" + SqlText(Person) + "',Mobile='" + SqlText(Mobile) + "', Image1='" + SqlText(Image1) + "',Image2='" + SqlText(Image2) + "',  " +
                        "Image3='" + SqlText(Image3) + "', Longitude='" + SqlText(Longitude) + "', Latitude='" + SqlText(Latitude) + "',Distance='" + SqlText(Distance) + "',LineID='" + SqlText(LineID) + "', " +
                        "OldAddress='" + SqlText(OldAddress) + "',NewAddress='" + SqlText(NewAddress) + "',loginid='" + SqlText(ETypeID) + "',UpdateReason='" + SqlText(UpdateReason) + "'," +
                        "date='" + date + "',Checkzt='0',CheckDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',Checkid='',Uploadzt='0',priceType='" + SqlText(priceType) + "' where  Btypeid='" + SqlText(BTypeID) + "';";
                        result = SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) > 0;
                    }
                }
            }
        }
        catch
        {
            // If anything above throws, a second update runs. It writes all three image arguments
            // as given, empty ones included, and leaves BtypeName out. An exception from this
            // retry is not caught here and reaches the caller.
            sql = " update Belrator_UpdateCustomer set  Person='" + SqlText(Person) + "',phone='" + SqlText(phone) + "',Mobile='" + SqlText(Mobile) +
            "',Image1='" + SqlText(Image1) + "',Image2='" + SqlText(Image2) + "',Image3='" + SqlText(Image3) + "',Longitude='" + SqlText(Longitude) + "', Latitude='" + SqlText(Latitude) + "',Distance='" + SqlText(Distance) + "',LineID='" + SqlText(LineID) + "', " +
            "OldAddress='" + SqlText(OldAddress) + "',NewAddress='" + SqlText(NewAddress) + "',loginid='" + SqlText(ETypeID) + "',UpdateReason='" + SqlText(UpdateReason) + "'," +
            "date='" + date + "',Checkzt='0',Checkid='',CheckDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',Uploadzt='0',priceType='" + SqlText(priceType) + "' where  Btypeid='" + SqlText(BTypeID) + "';";
            result = SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) > 0;
        }
        return result;
    }

    /// <summary>
    /// Adds the first Belrator_UpdateCustomer row for a customer, with both OldpriceType and
    /// PriceType. Checkzt, Checkid and Uploadzt are not listed, so they take the table's defaults.
    /// CheckDate and date are both set to today.
    /// </summary>
    public bool Insertdata(string DbName, string BTypeID, string ETypeID, string OldAddress,
                                 string NewAddress, string UpdateReason, string Person, string Mobile,
                                 string Image1, string Image2, string Image3,
                                 string Longitude, string Latitude, string Distance, string LineID,
                                 string btypename, string phone, string priceType, string oldPriceType)
    {
        bool result = false;
        string date = System.DateTime.Now.ToString("yyyy-MM-dd");
        string sql = "";
        try
        {
            sql = " insert into Belrator_UpdateCustomer(phone,BtypeName,Btypeid,loginid,OldAddress,NewAddress,UpdateReason,date, " +
                "Person  , Mobile,  Image1 , Image2 , Image3 , Longitude , Latitude , Distance,LineID,CheckDate,OldpriceType,PriceType ) values(" +
                "'" + SqlText(phone) + "','" + SqlText(btypename) + "','" + SqlText(BTypeID) + "','" + SqlText(ETypeID) + "','" + SqlText(OldAddress) + "','" + SqlText(NewAddress) + "','" + SqlText(UpdateReason) + "','" + date + "','" + SqlText(Person) + "','" + SqlText(Mobile) + "','" + SqlText(Image1) + "','" + SqlText(Image2) + "','" + SqlText(Image3) + "','" + SqlText(Longitude) + "','" + SqlText(Latitude) + "','" + SqlText(Distance) + "','" + SqlText(LineID) + "','" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + SqlText(oldPriceType) + "','" + SqlText(priceType) + "')";
            result = SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) > 0;
        }
        catch
        {
            // Runs after any exception from the first insert. It writes the same values except the
            // phone and BtypeName columns. A failure here propagates to the caller.
            sql = " insert into Belrator_UpdateCustomer( Btypeid,loginid,OldAddress,NewAddress,UpdateReason,date, " +
                "Person  , Mobile,  Image1 , Image2 , Image3 , Longitude , Latitude , Distance  , LineID,CheckDate,OldpriceType,PriceType ) values(" +
                " '" + SqlText(BTypeID) + "','" + SqlText(ETypeID) + "','" + SqlText(OldAddress) + "','" + SqlText(NewAddress) + "','" + SqlText(UpdateReason) + "','" + date + "','" + SqlText(Person) + "','" + SqlText(Mobile) + "','" + SqlText(Image1) + "','" + SqlText(Image2) + "','" + SqlText(Image3) + "','" + SqlText(Longitude) + "','" + SqlText(Latitude) + "','" + SqlText(Distance) + "','" + SqlText(LineID) + "','" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + SqlText(oldPriceType) + "','" + SqlText(priceType) + "')";
            result = SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) > 0;
        }
        return result;
    }

    /// <summary>
    /// Inserts a row that is already marked reviewed and uploaded: Checkzt and Uploadzt are '1',
    /// Checkid is LoginID and CheckDate is today. The pricetype argument is stored in the
    /// OldpriceType column, and no PriceType is written. Unlike Insertdata, there is no retry on
    /// failure.
    /// </summary>
    public bool UpdateCustomerinsertdatashenhe(string DbName, string pricetype, string BTypeID, string ETypeID, string OldAddress,
                                                    string NewAddress, string UpdateReason, string Person, string Mobile,
                                                    string Image1, string Image2, string Image3,
                                                    string Longitude, string Latitude, string Distance, string LineID, string LoginID,
                                                    string btypename, string phone)
    {
        string date = System.DateTime.Now.ToString("yyyy-MM-dd");
        string sql = " insert into Belrator_UpdateCustomer(phone,Btypeid,btypename,loginid,OldAddress,NewAddress,UpdateReason,date, " +
                        "Person  , Mobile,  Image1 , Image2 , Image3 , Longitude , Latitude , Distance  , LineID,Checkzt,CheckDate,Checkid,Uploadzt,OldpriceType ) values(" +
                        "'" + SqlText(phone) + "','" + SqlText(BTypeID) + "','" + SqlText(btypename) + "','" + SqlText(ETypeID) + "','" + SqlText(OldAddress) + "','" + SqlText(NewAddress) + "','" + SqlText(UpdateReason) + "','" + date + "','" + SqlText(Person) + "','" + SqlText(Mobile) + "','" + SqlText(Image1) + "','" + SqlText(Image2) + "','" + SqlText(Image3) + "','" + SqlText(Longitude) + "','" + SqlText(Latitude) + "','" + SqlText(Distance) + "','" + SqlText(LineID) + "'," +
                        "'1','" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + SqlText(LoginID) + "','1','" + SqlText(pricetype) + "')";
        // The result is false when no row was inserted. An exception from ExecuteSql is not caught
        // here.
        if (SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Upsert entry point for a customer change. UpdateCustomerifexists chooses
    /// UpdateCustomerupdate for an existing row or Insertdata for a new one. oldPriceType is used
    /// only on the insert path. Any exception, including one from the existence check or from a
    /// helper's retry, becomes false.
    /// </summary>
    public bool UploadData(string DbName, string BTypeID, string ETypeID, string OldAddress,
                                 string NewAddress, string UpdateReason, string Person, string Mobile,
                                 string Image1, string Image2, string Image3,
                                 string Longitude, string Latitude, string Distance, string LineID,
                                 string btypename, string phone, string priceType, string oldPriceType)
    {
        bool result = false;
        try
        {
            // The existence check and the write are separate queries, so two concurrent calls for
            // a new customer can both take the insert branch.
            if (UpdateCustomerifexists(DbName, BTypeID))
            {
                if (UpdateCustomerupdate(DbName, BTypeID, ETypeID, OldAddress, NewAddress, UpdateReason, Person, Mobile,
                      Image1, Image2, Image3, Longitude, Latitude, Distance, LineID, btypename, phone, priceType))
                {
                    result = true;
                }
            }
            else
            {
                if (Insertdata(DbName, BTypeID, ETypeID, OldAddress, NewAddress, UpdateReason, Person, Mobile,
                      Image1, Image2, Image3, Longitude, Latitude, Distance, LineID, btypename, phone, priceType, oldPriceType))
                {
                    result = true;
                }
            }
        }
        catch
        {
            result = false;
        }
        return result;
    }
    #endregion

    #region 新建客户信息
    /// <summary>
    ///  往来单位更新客户信息     
    /// </summary>
    /// <param name="DbName">库名</param>
    /// <param name="EditionName">版本名</param>
    /// <param name="BTypeID_">客户编号</param>
    /// <param name="LoginID">操作人</param>
    /// <param name="Address">地址</param>
    /// <param name="Person">联系人</param>
    /// <param name="Mobile">联系人电话</param>
    /// <param name="Phone">业务电话</param>
    /// <param name="BTypeName">单位全称</param>
    /// <param name="Comment">备注</param>
    /// <param name="PriceTypeid">定价类型</param>
    /// <param name="UserCode">客户代码</param>
    /// <param name="NamePY">客户拼音</param>
    /// <param name="STypeID">绑定店铺</param>
    /// <returns></returns>
    public string fzUploadData(string DbName, string EditionName, string BTypeID_, string LoginID, string Address, string Person, string Mobile, string BTypeName, string Phone, string Comment, string PriceTypeid, string UserCode, string NamePY,string STypeID)
    {
        // Returns "repeat" when another customer already uses UserCode, "true" when the field
        // updates changed rows, "" when they did not, or an exception message. The steps run as
        // separate calls in order, so the price type saved before the field updates stays changed
        // if a later step fails.
        string result = "";
        string sql = "";
        try
        {
            //判断UserCode是否重复
            sql = @" SELECT COUNT(*) nuym FROM dbo.Btype  WHERE usercode='" + SqlText(UserCode) + @"' AND typeid!='" + SqlText(BTypeID_) + @"'  ";
            // The duplicate check excludes the customer itself, so saving an unchanged UserCode
            // passes. An empty UserCode is still checked and returns "repeat" if any other
            // customer has an empty code.
            if (int.Parse(SQLDBManger.getDbHelper(DbName).Query(sql).Tables[0].Rows[0][0].ToString()) > 0)
            {
                return "repeat";

            }
            //修改定价类型
            if (PriceTypeid == "RetailPrice")
            {
                // The client value "RetailPrice" is stored under the key LSSJ1. Any other value is
                // stored unchanged.
                PriceTypeid = "LSSJ1";
            }
            // Upserts the customer's price type in BtypeDistribute. A new row gets TaxRate '0',
            // Flag 0 and Type 2.
            sql = @" SELECT COUNT(*) num FROM BtypeDistribute  WHERE BtypeId='" + SqlText(BTypeID_) + @"' ";
            if (int.Parse(SQLDBManger.getDbHelper(DbName).Query(sql).Tables[0].Rows[0][0].ToString()) > 0)
            {
                sql = @"  UPDATE  BtypeDistribute SET PriceTypeid='" + SqlText(PriceTypeid) + @"' WHERE BtypeId='" + SqlText(BTypeID_) + @"' ";
                SQLDBManger.getDbHelper(DbName).ExecuteSql(sql);
            }
            else
            {
                sql = @"  INSERT INTO dbo.BtypeDistribute(BtypeId,PriceTypeid,TaxRate,Flag,Type)  VALUES('" + SqlText(BTypeID_) + @"','" + SqlText(PriceTypeid) + @"','0',0,2) ";
                SQLDBManger.getDbHelper(DbName).ExecuteSql(sql);
            }


            // Builds one UPDATE per non-empty field, so empty arguments leave existing values
            // alone. ToString on a null argument throws, and the outer catch turns that into the
            // returned message.
            sql = "";
            if (Address.ToString() != "")
            {
                sql += @"   UPDATE btype SET Address='" + SqlText(Address) + @"'      WHERE TypeId='" + SqlText(BTypeID_) + @"';  ";
            }

            if (Mobile.ToString() != "")
            {
                sql += @"   UPDATE btype SET tel2='" + SqlText(Mobile) + @"'      WHERE TypeId='" + SqlText(BTypeID_) + @"';  ";
            }

            if (Person.ToString() != "")
            {
                sql += @"   UPDATE btype SET Person='" + SqlText(Person) + @"'      WHERE TypeId='" + SqlText(BTypeID_) + @"';  ";
            }

            if (Phone.ToString() != "")
            {
                sql += @"   UPDATE btype SET tel1='" + SqlText(Phone) + @"'      WHERE TypeId='" + SqlText(BTypeID_) + @"';  ";
            }

            if (Comment.ToString() != "")
            {
                sql += @"   UPDATE btype SET Comment='" + SqlText(Comment) + @"'      WHERE TypeId='" + SqlText(BTypeID_) + @"';  ";
            }

            if (BTypeName.ToString() != "")
            {
                sql += @"   UPDATE btype SET FullName='" + SqlText(BTypeName) + @"'      WHERE TypeId='" + SqlText(BTypeID_) + @"';  ";
            }

            if (UserCode.ToString() != "")
            {
                sql += @"   UPDATE btype SET UserCode='" + SqlText(UserCode) + @"'      WHERE TypeId='" + SqlText(BTypeID_) + @"';  ";
            }

            if (NamePY.ToString() != "")
            {
                sql += @"   UPDATE btype SET NamePY='" + SqlText(NamePY) + @"'      WHERE TypeId='" + SqlText(BTypeID_) + @"';  ";
            }

            if (STypeID.ToString() != "")
            {
                sql += @"   UPDATE btype SET BranchID='" + SqlText(STypeID) + @"'      WHERE TypeId='" + SqlText(BTypeID_) + @"';  ";
            }

            // The whole batch counts as one success test. Rows affected by any queued UPDATE give
            // "true".
            if (SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) > 0)
            {
                result = "true";
            }


            // Refreshes the customer's UpdateTag from what sql_table_updatebtype returns for
            // "XW_GetUpdateTag", with BaseType "Btype" and an empty UpdateTag. Any failure here,
            // including an empty result table, is swallowed and does not change the result already
            // chosen.
            try
            {
                Dictionary<string, object> dictpare = new Dictionary<string, object>();
                dictpare["BaseType"] = "Btype";
                dictpare["UpdateTag"] = "";
                DataTable dt = new DataTable();
                dt = SQLDBManger.getDbHelper(DbName).sql_table_updatebtype("XW_GetUpdateTag", dt, dictpare).Copy();
                sql = @"   UPDATE btype SET UpdateTag='" + SqlText(dt.Rows[0][0].ToString()) + @"' WHERE TypeId='" + SqlText(BTypeID_) + @"';  ";
                SQLDBManger.getDbHelper(DbName).ExecuteSql(sql);
            }
            catch
            {


            }
        }
        catch (Exception ex)
        {
            // Errors from the duplicate check, the price type upsert or the field updates come
            // back as the exception's message instead of being thrown.
            result = ex.Message;
        }


        return result;
    }
    #endregion
    //获取掌上销售路线数据
    public DataTable GetData(string DbName, string BTypeID)
    {
        string date = System.DateTime.Now.ToString("yyyy-MM-dd");
        // Returns the stored image columns of every Belrator_UpdateCustomer row for the customer.
        // An empty table means no pending-change row exists.
        string sql = @"  select Image1 , Image2 , Image3  from  Belrator_UpdateCustomer where  Btypeid='" + SqlText(BTypeID) + @"'   ";
        return SQLDBManger.getDbHelper(DbName).Query(sql).Tables[0];
    }
    //新增客户路线数据
    public bool insertnewbtypeid(string DbName, string Btypeid, string Lodeid,string loginid)
    {
        // Adds a route link for the customer with Deleted '0'. The result is false only when no
        // row was inserted.
        string sql = " insert into Belrator_BtypeCusLode (Btypeid,Lodeid,loginid,Deleted) values('" + SqlText(Btypeid) + "','" + SqlText(Lodeid) + "','"+SqlText(loginid)+"','0') ";
        if (SQLDBManger.getDbHelper(DbName).ExecuteSql(sql) <= 0)
        {
            return false;
        }
        return true;
    }
    /// <summary>  向客户经纬度表中保存数据</summary>
    /// <returns></returns>
    public bool savedata(string DbName, string btypeid, string Longitude, string Latitude)
    {
        // An empty Longitude skips the insert and still reports success, and Latitude is not
        // checked. Otherwise a row is added with the server's current time as yyyy-MM-dd HH:mm:ss.
        if (Longitude != "")
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Belrator_Latitude(btypeid,Longitude,Latitude,xiwamaxtime)values");
            strSql.Append(" ('" + SqlText(btypeid) + @"','" + SqlText(Longitude) + @"','" + SqlText(Latitude) + @"','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')");
            if (SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql.ToString()) > 0)
            {
                return true;
            }
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 工作签到 插入前检查今日是否已签到
    /// </summary>
    /// <param name="Signing"></param>
    /// <returns></returns>
    public bool TodayExists(string DbName, Belrator_Signing Signing)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select count(1) from Belrator_Signing");
        // Signing.Time must parse as a date. SUBSTRING(time,0,11) starts before the first
        // character and so returns the first 10 characters, the yyyy-MM-dd part, which is compared
        // with that date.
        strSql.Append(@" where EmployeeID='" + SqlText(Signing.EmployeeID) + "' and substring(time,0,11)='" + Convert.ToDateTime(Signing.Time).ToString("yyyy-MM-dd") + "' ");

        // GetCounts turns the count into the returned bool.
        return SQLDBManger.getDbHelper(DbName).GetCounts(strSql.ToString());
    }

    /// <summary>
    /// 获取至卸货时间
    /// </summary>
    /// <returns></returns>
    public string GetLoadTime(string DbName, Belrator_Signing model)
    {
        string Time = "0";

        // Finds the latest EndTime among the employee's QianType '1' signings on the same day as
        // model.Time.
        string sql = @"    select max(endtime) endtime   from belrator_signing where    qiantype='1' and substring(time,0,11)='" + Convert.ToDateTime(model.Time).ToString("yyyy-MM-dd") + @"'   and employeeid='" + SqlText(model.EmployeeID) + @"'  ";
        DataTable dt = SQLDBManger.getDbHelper(DbName).Query(sql).Tables[0];
        // No row, or a null maximum, leaves the result at "0".
        if (dt.Rows.Count > 0 && !string.IsNullOrEmpty(dt.Rows[0]["endtime"].ToString()))
        {
            // Minutes from that EndTime to model.Time. An EndTime 90 seconds earlier gives "1.5"
            // (ToString uses the current culture's decimal separator), and an EndTime after
            // model.Time gives a negative value.
            TimeSpan timeDifference = Convert.ToDateTime(model.Time).Subtract(Convert.ToDateTime(dt.Rows[0]["endtime"]));
            Time = timeDifference.TotalMinutes.ToString();
        }
        return Time;
    }

    /// <summary>
    /// 获取间隔时间
    /// </summary>
    /// <returns></returns>
    public string GetBetweenTime(string DbName, Belrator_Signing model)
    {
        string Time = "0";

        // The inner query finds the latest signing time for this employee at this customer on any
        // day, and the outer query returns that same time again, so the result is that maximum.
        string sql = @"    select max(time) time   from belrator_signing where EmployeeID='" + SqlText(model.EmployeeID) + @"' and BtypeId='" + SqlText(model.BtypeId) + @"' and time =(SELECT max(time) FROM dbo.Belrator_Signing  WHERE EmployeeID='" + SqlText(model.EmployeeID) + "' and BtypeId='" + SqlText(model.BtypeId) + "')";
        DataTable dt = SQLDBManger.getDbHelper(DbName).Query(sql).Tables[0];
        if (dt.Rows.Count > 0 && !string.IsNullOrEmpty(dt.Rows[0]["time"].ToString()))
        {
            // Minutes between model.Time and that previous visit, fractional and culture-formatted
            // by ToString. The result is "0" when there was no earlier visit.
            TimeSpan timeDifference = Convert.ToDateTime(model.Time).Subtract(Convert.ToDateTime(dt.Rows[0]["time"]));
            Time = timeDifference.TotalMinutes.ToString();
        }
        return Time;
    }

    /// <summary>
    /// 获得数据列表
    /// </summary>
    public DataSet BelratorSigningGetList(string DbName, string strWhere)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select  c.TypeID_ Btypeid,c.FullName, EmployeeID,EmployeeName,DepartmentID,DepartmentName,Time,isnull(EndTime,'') EndTime,longitude,latitude,s.Address, ");
        strSql.Append(" Accuracy,s.obligate,s.obligate1,s.obligate2,s.obligate3,s.Comment   FROM Belrator_Signing s left join Belrator_Customer c ");
        strSql.Append("  on c.TypeID_  =s .BtypeID ");
        // strWhere is appended unchanged after WHERE, so it must be a complete predicate using the
        // s and c aliases and its own quoting. A blank string means no filter, and a null string
        // throws on Trim.
        if (strWhere.Trim() != "")
        {
            strSql.Append(" where " + strWhere);
        }
        // GROUP BY over every selected column collapses identical rows, and the result is ordered
        // by employee and then time.
        strSql.Append("  group by  c.TypeID_ ,c.FullName, EmployeeID,EmployeeName,DepartmentID,DepartmentName,Time,EndTime,longitude,latitude,s.Address, ");
        strSql.Append(" Accuracy,s.obligate,s.obligate1,s.obligate2,s.obligate3,s.Comment order by EmployeeID,Time ASC    ");

        return SQLDBManger.getDbHelper(DbName).Query(strSql.ToString());
    }


    //修改自动签到时间
    public bool BelratorSignCountUpdate(string DbName, string EmployeeID, string Time, string obligate)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("update Belrator_SignCount set obligate='" + SqlText(obligate) + "' where  EmployeeID='" + SqlText(EmployeeID) + "' and Time='" + SqlText(Time) + "';");

        // The result is false when no Belrator_SignCount row matched the employee and time text.
        if (SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql.ToString()) <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>获取自增量</summary>
    /// <returns></returns>
    public int GetMaxId(string DbName, string EmployeeID, string Time, string SomeID)
    {
        StringBuilder strSql = new StringBuilder();
        // SomeID is used as the column name itself, not as a value, so it must name a column of
        // Belrator_SignCount.
        strSql.Append("select " + SomeID + " from Belrator_SignCount where EmployeeID='" + SqlText(EmployeeID) + "' and Time='" + SqlText(Time) + "' ");
        Object obj = SQLDBManger.getDbHelper(DbName).IntGetCounts(strSql.ToString());
        // A null from IntGetCounts gives 0. Any other result must parse as an int, or int.Parse
        // throws.
        if (obj == null)
        {
            return 0;
        }
        return int.Parse(obj.ToString());
    }

    /// <summary>
    /// 增加一条数据
    /// </summary>
    public int Belrator_SignCountAdd(string DbName, Belrator_SignCount model)
    {
        StringBuilder strSql = new StringBuilder();
        StringBuilder strSql1 = new StringBuilder();
        StringBuilder strSql2 = new StringBuilder();
        // Only non-null properties become columns, each followed by a comma in both builders. An
        // empty string still counts as a value and is written as ''.
        if (model.EmployeeID != null)
        {
            strSql1.Append("EmployeeID,");
            strSql2.Append("'" + SqlText(model.EmployeeID) + "',");
        }
        if (model.EmployeeName != null)
        {
            strSql1.Append("EmployeeName,");
            strSql2.Append("'" + SqlText(model.EmployeeName) + "',");
        }
        if (model.DepartmentID != null)
        {
            strSql1.Append("DepartmentID,");
            strSql2.Append("'" + SqlText(model.DepartmentID) + "',");
        }
        if (model.DepartmentName != null)
        {
            strSql1.Append("DepartmentName,");
            strSql2.Append("'" + SqlText(model.DepartmentName) + "',");
        }
        if (model.Time != null)
        {
            strSql1.Append("Time,");
            strSql2.Append("'" + SqlText(model.Time) + "',");
        }
        if (model.Comment != null)
        {
            strSql1.Append("Comment,");
            strSql2.Append("'" + SqlText(model.Comment) + "',");
        }
        if (model.obligate != null)
        {
            strSql1.Append("obligate,");
            strSql2.Append("'" + SqlText(model.obligate) + "',");
        }
        if (model.obligate1 != null)
        {
            strSql1.Append("obligate1,");
            strSql2.Append("'" + SqlText(model.obligate1) + "',");
        }
        if (model.obligate2 != null)
        {
            strSql1.Append("obligate2,");
            strSql2.Append("'" + SqlText(model.obligate2) + "',");
        }
        if (model.obligate3 != null)
        {
            strSql1.Append("obligate3,");
            strSql2.Append("'" + SqlText(model.obligate3) + "',");
        }
        if (model.obligate4 != null)
        {
            strSql1.Append("obligate4,");
            strSql2.Append("'" + SqlText(model.obligate4) + "',");
        }
        if (model.obligate5 != null)
        {
            strSql1.Append("obligate5,");
            strSql2.Append("'" + SqlText(model.obligate5) + "',");
        }
        if (model.obligate6 != null)
        {
            strSql1.Append("obligate6,");
            strSql2.Append("'" + SqlText(model.obligate6) + "',");
        }
        // Remove(Length - 1) drops the trailing comma, so at least one property must be non-null.
        // With none set, the builder is empty and Remove(-1) throws ArgumentOutOfRangeException.
        strSql.Append("insert into Belrator_SignCount(");
        strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
        strSql.Append(")");
        strSql.Append(" values (");
        strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
        strSql.Append(")");
        // The appended SELECT @@IDENTITY returns the new row's identity in the same batch, and
        // GetSingle reads it. A null result gives 0.
        strSql.Append(";select @@IDENTITY");
        Object obj = SQLDBManger.getDbHelper(DbName).GetSingle(strSql.ToString());
        if (obj == null)
        {
            return 0;
        }
        return Convert.ToInt32(obj);
    }

    /// <summary>
    /// 签到自动签退不能重复添加
    /// </summary>
    public bool BelratorSignCountExists(string DbName, Belrator_SignCount model)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select count(1) from Belrator_SignCount");
        // Matches the exact EmployeeID and Time text, the same pair that BelratorSignCountUpdate
        // and GetMaxId use to locate a row.
        strSql.Append(" where EmployeeID='" + SqlText(model.EmployeeID) + "' and Time='" + SqlText(model.Time) + @"' ");

        return SQLDBManger.getDbHelper(DbName).GetCounts(strSql.ToString());
    }

    /// <summary>
    /// 修改间隔时间
    /// </summary>
    /// <returns></returns>
    public bool AddBtypeSign(string DbName, string EtypeId, string BtypeId, string BetweenTime, string LeaveAddress)
    {
        bool result = false;
        StringBuilder strSql = new StringBuilder();
        // Closes the employee's most recent visit at this customer, the row with the latest time
        // as in GetBetweenTime. It writes BetweenTime, LeaveAddress, and EndTime as the server's
        // current yyyy-MM-dd HH:mm:ss. If several rows share that maximum time, all of them are
        // updated.
        strSql.Append("update Belrator_Signing set  BetweenTime='" + SqlText(BetweenTime) + "' ,LeaveAddress='" + SqlText(LeaveAddress) + "', EndTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'   " +
                                "where EmployeeID='" + SqlText(EtypeId) + "' and BtypeId='" + SqlText(BtypeId) + "' and time =(SELECT max(time) FROM dbo.Belrator_Signing  WHERE EmployeeID='" + SqlText(EtypeId) + "' and BtypeId='" + SqlText(BtypeId) + "')");

        // The result is false when no earlier visit exists, because nothing matches the subquery.
        if (SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql.ToString()) > 0)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>  工作签到  </summary>
    /// <param name="model"></param>
    public int BelratorSigningAdd(string DbName, Belrator_Signing model)
    {
        StringBuilder strSql = new StringBuilder();
        StringBuilder strSql1 = new StringBuilder();
        StringBuilder strSql2 = new StringBuilder();
        // Uses the same column and value builder as Belrator_SignCountAdd. Note that OnLinetype is
        // written to the OnLineType column.
        if (model.EmployeeID != null)
        {
            strSql1.Append("EmployeeID,");
            strSql2.Append("'" + SqlText(model.EmployeeID) + "',");
        }
        if (model.OnLinetype != null)
        {
            strSql1.Append("OnLineType,");
            strSql2.Append("'" + SqlText(model.OnLinetype) + "',");
        }
        if (model.EmployeeName != null)
        {
            strSql1.Append("EmployeeName,");
            strSql2.Append("'" + SqlText(model.EmployeeName) + "',");
        }
        if (model.Lodeid != null)
        {
            strSql1.Append("LodeID,");
            strSql2.Append("'" + SqlText(model.Lodeid) + "',");
        }
        if (model.Mileage != null)
        {
            strSql1.Append("Mileage,");
            strSql2.Append("'" + SqlText(model.Mileage) + "',");
        }
        if (model.LeaveAddress != null)
        {
            strSql1.Append("LeaveAddress,");
            strSql2.Append("'" + SqlText(model.LeaveAddress) + "',");
        }
        if (model.DayMileage != null)
        {
            strSql1.Append("DayMileage,");
            strSql2.Append("'" + SqlText(model.DayMileage) + "',");
        }
        if (model.BetweenTime != null)
        {
            strSql1.Append("BetweenTime,");
            strSql2.Append("'" + SqlText(model.BetweenTime) + "',");
        }
        if (model.LoadTime != null)
        {
            strSql1.Append("LoadTime,");
            strSql2.Append("'" + SqlText(model.LoadTime) + "',");
        }
        if (model.DepartmentID != null)
        {
            strSql1.Append("DepartmentID,");
            strSql2.Append("'" + SqlText(model.DepartmentID) + "',");
        }
        if (model.DepartmentName != null)
        {
            strSql1.Append("DepartmentName,");
            strSql2.Append("'" + SqlText(model.DepartmentName) + "',");
        }
        if (model.Time != null)
        {
            strSql1.Append("Time,");
            strSql2.Append("'" + SqlText(model.Time) + "',");
        }
        if (model.longitude != null)
        {
            strSql1.Append("longitude,");
            strSql2.Append("'" + SqlText(model.longitude) + "',");
        }
        if (model.latitude != null)
        {
            strSql1.Append("latitude,");
            strSql2.Append("'" + SqlText(model.latitude) + "',");
        }
        if (model.Address != null)
        {
            strSql1.Append("Address,");
            strSql2.Append("'" + SqlText(model.Address) + "',");
        }
        if (model.Accuracy != null)
        {
            strSql1.Append("Accuracy,");
            strSql2.Append("'" + SqlText(model.Accuracy) + "',");
        }
        if (model.QianType != null)
        {
            strSql1.Append("QianType,");
            strSql2.Append("'" + SqlText(model.QianType) + "',");
        }
        if (model.Comment != null)
        {
            strSql1.Append("Comment,");
            strSql2.Append("'" + SqlText(model.Comment) + "',");
        }
        if (model.obligate != null)
        {
            strSql1.Append("obligate,");
            strSql2.Append("'" + SqlText(model.obligate) + "',");
        }
        if (model.obligate1 != null)
        {
            strSql1.Append("obligate1,");
            strSql2.Append("'" + SqlText(model.obligate1) + "',");
        }
        if (model.obligate2 != null)
        {
            strSql1.Append("obligate2,");
            strSql2.Append("'" + SqlText(model.obligate2) + "',");
        }
        if (model.obligate3 != null)
        {
            strSql1.Append("obligate3,");
            strSql2.Append("'" + SqlText(model.obligate3) + "',");
        }
        // obligate4 is always written as '1', so the column list is never empty and the Remove
        // calls below cannot fail.
        strSql1.Append("obligate4,");
        strSql2.Append("'1',");
        if (model.BtypeId != null)
        {
            strSql1.Append("BtypeId,");
            strSql2.Append("'" + SqlText(model.BtypeId) + "',");
        }
        strSql.Append("insert into Belrator_Signing(");
        strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
        strSql.Append(")");
        strSql.Append(" values (");
        strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
        strSql.Append(")");
        strSql.Append(";select @@IDENTITY");
        // Returns the new identity from the appended SELECT @@IDENTITY, or 0 when nothing came
        // back.
        Object obj = SQLDBManger.getDbHelper(DbName).GetSingle(strSql.ToString());
        if (obj == null)
        {
            return 0;
        }
        return Convert.ToInt32(obj);
    }

    /// <summary>
    /// 工作签退 添加前检查今日是否已签退
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public bool TodayendtimeExists(string DbName, Belrator_Signing model)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select count(1) from Belrator_Signing");
        // Compares EndTime's yyyy-MM-dd part with the date of model.Time, so a sign-out stamped on
        // another day does not count for this one.
        strSql.Append(" where EmployeeID='" + SqlText(model.EmployeeID) + "' and substring(endtime,0,11)='" + Convert.ToDateTime(model.Time).ToString("yyyy-MM-dd") + "' ");

        return SQLDBManger.getDbHelper(DbName).GetCounts(strSql.ToString());
    }

    /// <summary>
    /// 获取签退两点的坐标，距离，总距离
    /// </summary>
    public string[] GetDstance(string DbName, Belrator_Signing model)
    {
        // Index 0 is the distance in metres from the employee's latest signing that day to the
        // model's coordinates. Index 1 is that signing's Mileage plus this distance. Both stay "0"
        // when there is no earlier signing.
        string[] Mileage = new string[2];
        Mileage[0] = "0";
        Mileage[1] = "0";
        // Takes the row whose time equals the employee's latest time on model.Time's day. If
        // several rows share that time, the first row returned is used.
        string sql = @"  select  longitude,latitude,Mileage  from belrator_signing where EmployeeID='" + SqlText(model.EmployeeID) + @"' and time=(  select max(time)   from belrator_signing     where EmployeeID='" + SqlText(model.EmployeeID) + @"' and substring(time,0,11)='" + Convert.ToDateTime(model.Time).ToString("yyyy-MM-dd") + @"')  ";
        DataTable dt = SQLDBManger.getDbHelper(DbName).Query(sql).Tables[0];
        if (dt.Rows.Count > 0)
        {
            // GetDistance takes latitude before longitude for each point. An empty or non-numeric
            // coordinate, in the stored row or in the model, makes double.Parse throw.
            Mileage[0] = GetDistance(
                        double.Parse(dt.Rows[0]["latitude"].ToString()),
                        double.Parse(dt.Rows[0]["longitude"].ToString()),
                        double.Parse(model.latitude),
                        double.Parse(model.longitude)
                        ).ToString();
            // An empty stored Mileage is treated as 0 by changing the in-memory row only; the
            // database is not updated here.
            if (dt.Rows[0]["Mileage"].ToString() == "")
            {
                dt.Rows[0]["Mileage"] = "0";
            }
            // Example: a stored Mileage of 1200 and a new segment of 350.5 gives {"350.5",
            // "1550.5"}.
            Mileage[1] = (double.Parse(dt.Rows[0]["Mileage"].ToString()) + double.Parse(Mileage[0])).ToString();
        }
        else
        {
            Mileage[0] = "0";
            Mileage[1] = "0";
        }

        return Mileage;
    }


    #region 求2点度距离

    /// <summary>
    /// Equatorial Earth radius in kilometres (the WGS-84 value), so GetDistance computes in
    /// kilometres before converting to metres.
    /// </summary>
    private const double EARTH_RADIUS = 6378.137;

    private static double rad(double d)
    {
        return d * Math.PI / 180.0;
    }

    /// <summary>
    /// 通过经纬度获取距离(单位：米)
    /// </summary>
    public static double GetDistance(double lat1, double lng1, double lat2, double lng2)
    {
        // Haversine formula: a and b are the latitude and longitude differences in radians, and
        // the expression gives the great-circle distance in kilometres.
        double radLat1 = rad(lat1);
        double radLat2 = rad(lat2);
        double a = radLat1 - radLat2;
        double b = rad(lng1) - rad(lng2);
        double result = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a / 2), 2) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Pow(Math.Sin(b / 2), 2))) * EARTH_RADIUS;
        // Rounds to four decimal places of a kilometre (0.1 m) and then returns metres. Example:
        // (0,0) to (0,1) is 2·asin(sin 0.5°)·6378.137 ≈ 111.3195 km, returned as about 111319.5.
        result = Math.Round(result * 10000) / 10000;
        return result * 1000;
    }
    #endregion

    /// <summary>
    /// 检查测试图片是否存在
    /// </summary>
    public bool UploadImageExists(string DbName, string BillNumberID)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select count(1) from Belrator_UpLoadImage");
        strSql.Append(" where BillId='" + SqlText(BillNumberID) + "' ");
        // Exists interprets the count; true means an upload header with this BillId is already
        // stored.
        return SQLDBManger.getDbHelper(DbName).Exists(strSql.ToString());
    }

    /// <summary>
    /// 增加一条数据
    /// </summary>
    public int UploadImagelistAdd(string DbName, UploadImage_list model)
    {
        StringBuilder strSql = new StringBuilder();
        StringBuilder strSql1 = new StringBuilder();
        StringBuilder strSql2 = new StringBuilder();
        if (model.BillID != null)
        {
            strSql1.Append("billid,");
            strSql2.Append("'" + SqlText(model.BillID) + "',");
        }
        if (model.ImgIn != null)
        {
            strSql1.Append("ImgIn,");
            strSql2.Append("'" + SqlText(model.ImgIn) + "',");
        }

        if (model.Detailrowid != null)
        {
            strSql1.Append("detailrowid,");
            strSql2.Append("'" + SqlText(model.Detailrowid) + "',");
        }
        if (model.Comment != null)
        {
            strSql1.Append("Comment,");
            strSql2.Append("'" + SqlText(model.Comment) + "',");
        }
        if (model.ImageTypeid != null)
        {
            strSql1.Append("ImageTypeID,");
            strSql2.Append("'" + SqlText(model.ImageTypeid) + "',");
        }
        if (model.Times != null)
        {
            strSql1.Append("Times,");
            strSql2.Append("'" + SqlText(model.Times) + "',");
        }
        if (model.Deleted != null)
        {
            strSql1.Append("Deleted,");
            strSql2.Append("'" + SqlText(model.Deleted) + "',");
        }
        if (model.Isstop != null)
        {
            strSql1.Append("Isstop,");
            strSql2.Append("'" + SqlText(model.Isstop) + "',");
        }
        // Same builder as Belrator_SignCountAdd: at least one property must be non-null, or
        // Remove(-1) throws.
        strSql.Append("insert into Belrator_UpLoadImage_list(");
        strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
        strSql.Append(")");
        strSql.Append(" values (");
        strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
        strSql.Append(")");
        strSql.Append(";select @@IDENTITY");
        Object obj = SQLDBManger.getDbHelper(DbName).GetSingle(strSql.ToString());
        if (obj == null)
        {
            return 0;
        }
        return Convert.ToInt32(obj);
    }

    /// <summary>
    /// 单张图片上传获取图片类型
    /// </summary>
    public DataTable GetImageTypeById(string DbName, string id)
    {
        DataTable dt = new DataTable();
        // Only non-deleted types match, and the type ID '00000' is excluded even when requested,
        // which returns an empty table.
        string strMore = @"  select * from Belrator_ImageType where deleted='0' and TypelId='" + SqlText(id) + @"' and TypelId!='00000' ";

        return SQLDBManger.getDbHelper(DbName).Query(strMore.ToString()).Tables[0];
    }

    /// <summary>
    /// 增加一条数据
    /// </summary>
    public int UploadImageAdd(string DbName, UploadImage model)
    {
        StringBuilder strSql = new StringBuilder();
        StringBuilder strSql1 = new StringBuilder();
        StringBuilder strSql2 = new StringBuilder();
        if (model.BillID != null)
        {
            strSql1.Append("billid,");
            strSql2.Append("'" + SqlText(model.BillID) + "',");
        }
        if (model.BranchID != null)
        {
            // BranchID is written twice, into BtypeID here and into StoreID below. GetPhotoList
            // filters and joins on StoreID.
            strSql1.Append("BtypeID,");
            strSql2.Append("'" + SqlText(model.BranchID) + "',");
        }
        if (model.BillDate != null)
        {
            strSql1.Append("BillDate,");
            strSql2.Append("'" + SqlText(model.BillDate) + "',");
        }
        if (model.Address != null)
        {
            strSql1.Append("Address,");
            strSql2.Append("'" + SqlText(model.Address) + "',");
        }
        if (model.ETypeID != null)
        {
            strSql1.Append("ETypeID,");
            strSql2.Append("'" + SqlText(model.ETypeID) + "',");
        }
        if (model.DeviceID != null)
        {
            strSql1.Append("DeviceID,");
            strSql2.Append("'" + SqlText(model.DeviceID) + "',");
        }
        if (model.GPS != null)
        {
            strSql1.Append("GPS,");
            strSql2.Append("'" + SqlText(model.GPS) + "',");
        }
        if (model.Comment != null)
        {
            strSql1.Append("Comment,");
            strSql2.Append("'" + SqlText(model.Comment) + "',");
        }
        // Deleted is tested against "" rather than null. A null Deleted passes the test and is
        // written as the empty literal ''.
        if (model.Deleted != "")
        {
            strSql1.Append("Deleted,");
            strSql2.Append("'" + SqlText(model.Deleted) + "',");
        }
        if (model.BranchID != null)
        {
            strSql1.Append("StoreID,");
            strSql2.Append(" '" + SqlText(model.BranchID) + "',");
        }
        strSql.Append("insert into Belrator_UpLoadImage(");
        strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
        strSql.Append(")");
        strSql.Append(" values (");
        strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
        strSql.Append(")");
        strSql.Append(";select @@IDENTITY");
        Object obj = SQLDBManger.getDbHelper(DbName).GetSingle(strSql.ToString());
        if (obj == null)
        {
            return 0;
        }
        return Convert.ToInt32(obj);
    }

    /// <summary>
    /// 删除一条数据
    /// </summary>
    public bool UploadImageDelete(string DbName, string BillNumberID)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("delete from Belrator_UpLoadImage ");
        strSql.Append(" where BillId=@BillId ");
        SqlParameter[] paramters = new SqlParameter[]{
                    new SqlParameter("@BillId", SqlDbType.VarChar)};
        paramters[0].Value = BillNumberID;
        // Removes every header row with this BillId through a VarChar parameter. The result is
        // false when no row existed.
        if (SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql.ToString(), paramters) > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检查图片详情是否存在
    /// </summary>
    public bool UpLoadImagelistExists(string DbName, string BillNumberID)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select count(1) from Belrator_UpLoadImage_list");
        strSql.Append(" where BillId='" + SqlText(BillNumberID) + "' ");
        // Checks detail rows in the list table, not the header table that UploadImageExists
        // checks.
        return SQLDBManger.getDbHelper(DbName).Exists(strSql.ToString());
    }

    /// <summary>
    /// 删除一条数据
    /// </summary>
    public bool UpLoadImagelistDelete(string DbName, string BillNumberID)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("delete from Belrator_UpLoadImage_list ");
        strSql.Append(" where BillId=@BillId ");
        SqlParameter[] paramters = new SqlParameter[]{
					new SqlParameter("@BillId", SqlDbType.VarChar)};
        paramters[0].Value = BillNumberID;
        // Deletes every detail row of the bill through a parameter, and returns false when there
        // were none.
        if (SQLDBManger.getDbHelper(DbName).ExecuteSql(strSql.ToString(), paramters) > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取至卸货时间重复单次数加1
    /// </summary>
    /// <returns></returns>
    public string ZtUnique(string DbName)
    {
        string sql = "select typevalues from Belrator_Sysdata where TypeName ='ZtUnique'";
        // Returns the TypeValues text of the ZtUnique setting as read by sqltoname with index 0.
        return SQLDBManger.getDbHelper(DbName).sqltoname(sql, 0);
    }

    /// <summary>
    /// 获取通知数据列表
    /// </summary>
    public DataTable ManageNoticeGetList(string DbName, string strWhere)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select Num,NoticeTitle,Content,Time,EmployeeName ");
        strSql.Append(" FROM Belrator_ManageNotice ");
        if (strWhere.Trim() != "")
        {
            // strWhere is spliced in unchanged after WHERE. A blank string lists every notice,
            // newest first.
            strSql.Append(" where " + strWhere);
        }
        strSql.Append(" order by time DESC ");
        return SQLDBManger.getDbHelper(DbName).Query(strSql.ToString()).Tables[0];
    }

    /// <summary>
    /// 获取促销数据列表
    /// </summary>
    public DataTable ManagePromotionGetList(string DbName, string strWhere)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select Num,ContentTitle,Content,ContentTime,Time,EmployeeName,Priority  ");
        strSql.Append(" FROM Belrator_ManagePromotion ");
        if (strWhere.Trim() != "")
        {
            // strWhere is spliced in unchanged. Rows come back with the highest Priority first.
            strSql.Append(" where " + strWhere);
        }
        strSql.Append("   order by Priority DESC ");
        return SQLDBManger.getDbHelper(DbName).Query(strSql.ToString()).Tables[0];
    }

    /// <summary>
    /// 获取推荐商品数据列表
    /// </summary>
    public DataTable ManageRecommendedGetList(string DbName, string strWhere)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select Num,FullName,Price,ImagesAddress,Time,EmployeeName,Priority from Belrator_ManageRecommended ");
        if (strWhere.Trim() != "")
        {
            // strWhere is spliced in unchanged. Rows come back with the highest Priority first.
            strSql.Append(" where " + strWhere);
        }
        strSql.Append("    order by Priority DESC   ");
        return SQLDBManger.getDbHelper(DbName).Query(strSql.ToString()).Tables[0];
    }

    /// <summary>
    /// 根据ptypeid 获取商品的单张图片
    /// </summary>
    /// <param name="ptypeid"></param>
    /// <returns></returns>
    public DataTable GetPtypeImages(string DbName, string ptypeid)
    {
        DataTable dt = new DataTable();
        string strMore = "";
        // A blank ptypeid returns every image row of every product. ToString on a null ptypeid
        // throws.
        if (ptypeid.ToString().Trim() != "")
        {
            strMore = " and  PtypeID_='" + SqlText(ptypeid) + "' ";
        }

        string sql = @" select Nub,PtypeID_,NubCount,Image from Belrator_PtypeImage where 1=1 " + strMore;
        return SQLDBManger.getDbHelper(DbName).Query(sql).Tables[0];
    }

    /// <summary>
    /// 考勤日统计数据函数里获取基础数据
    /// </summary>
    public DataTable GetSignTotalDatadal(string DbName, string BeginDate, string EndDate, string LoginID, string UserID)
    {
        DataTable dt = new DataTable();
        string strMore = "";
        string strMoreUser = "";
        // Employee filter. An empty LoginID sums every employee. An empty UserID covers the login
        // plus every RightID under it. A UserID equal to LoginID covers the login itself. Any
        // other UserID covers that user only when it is listed under LoginID, and otherwise
        // matches nothing.
        if (LoginID != "")
        {
            if (UserID != "")
            {
                if (UserID == LoginID)
                {
                    strMoreUser = " and  RightID='" + SqlText(UserID) + "' ";

                    strMore = "  and (employeeid='" + SqlText(LoginID) + @"'    or    EmployeeId in (select RightID from belrator_userright where LoginID ='" + SqlText(LoginID) + @"' " + strMoreUser + @")  )     ";
                }
                else
                {
                    strMoreUser = " and  RightID='" + SqlText(UserID) + "' ";

                    strMore = "  and      EmployeeId in (select RightID from belrator_userright where LoginID ='" + SqlText(LoginID) + @"' " + strMoreUser + @")       ";
                }

            }
            else
            {

                strMore = " and (employeeid='" + SqlText(LoginID) + @"'    or  EmployeeId in (select RightID from belrator_userright where LoginID ='" + SqlText(LoginID) + @"' " + strMoreUser + @")  )     ";
            }
        }

        StringBuilder sb = new StringBuilder();
        // Mileage, BetweenTime and LoadTime are cast to decimals and summed. A value that cannot
        // convert makes the query fail, and no matching rows yields null sums in the single result
        // row.
        sb.Append(" select  sum(cast(mileage as decimal(20,8))) Mileage   ");
        sb.Append("  ,sum(cast(betweentime as decimal(20,0))) BetweenTime ");
        sb.Append("  ,sum(cast(loadtime as decimal(20,0))) LoadTime  ");
        // BeginDate and EndDate are compared with the yyyy-MM-dd part of time, inclusive at both
        // ends, so they should be given in that format.
        sb.Append(" from  belrator_signing where  substring(time,0,11)>='" + SqlText(BeginDate) + "' and substring(time,0,11)<='" + SqlText(EndDate) + "'   " + strMore);

        return SQLDBManger.getDbHelper(DbName).Query(sb.ToString()).Tables[0];
    }

    /// <summary>
    ///  判断是否属于盘点仓库
    /// </summary>
    /// <param name="KTypeID_">盘点仓库编号 商铺或者仓库</param>
    /// <returns></returns>
    public bool StockPDState(String DbName, String KTypeID_, string Time)
    {
        // Counts open stocktakes (State '0') for the warehouse on Time's date. int.Parse needs
        // sqltoname to return the count as text.
        int num = int.Parse(SQLDBManger.getDbHelper(DbName).sqltoname(@" Select Count(*) From StockPDState where State='0' and KTypeID='" + SqlText(KTypeID_) + "' and PDdate= Convert(varchar(10),'" + SqlText(Time) + "',120)", 0));
        if (num <= 0)
        {
            return false;
        }
       else
       {
           return true;
       }
    }

    /// <summary>
    /// 判断权限获取数据PNum, BNum, KNum, ANum === 0:不可查  1：可查
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="loginID"></param>
    /// <param name="PNum"></param>
    /// <param name="BNum"></param>
    /// <param name="KNum"></param>
    /// <param name="ANum"></param>
    public void GetUserPower(String DbName, string loginID, ref string PNum, ref string BNum, ref string KNum, ref string ANum, ref string SNum, ref string ENum)
    {
        // These parameters shadow the instance fields, so this overload changes only the caller's
        // variables, never the fields that GetLimitSqlStr reads. They are reset first, so an early
        // return leaves every ref argument at full access ("1").
        DbHelperSQL dbHelper = SQLDBManger.getDbHelper(DbName);
        PNum = "1";
        KNum = "1";
        BNum = "1";
        ANum = "1";
        SNum = "1";
        ENum = "1";
        // Restrictions apply only when the UserPower setting in Belrator_Sysdata reads exactly 是.
        // Any other value returns with every flag "1". Unlike the two-argument overload, login
        // "00000" is not exempt here.
        if (dbHelper.sqltoname("SELECT TypeValues FROM dbo.Belrator_Sysdata WHERE TypeName='UserPower'", 0) != "是")
        {
            return;
        }
        // One batch of six counts in the order P, B, K, A, S, E. Each count looks for a RightId
        // '00000' row with Rstate '2' for this login, and a hit means full access for that right
        // table.
        string sql = @" SELECT COUNT(*) FROM Belrator_PRight WHERE EtypeId='" + SqlText(loginID) + @"' AND RightId='00000' AND Rstate='2'; 
                                        SELECT COUNT(*) FROM Belrator_BRight WHERE EtypeId='" + SqlText(loginID) + @"' AND RightId='00000' AND Rstate='2'; 
                                        SELECT COUNT(*) FROM Belrator_KRight WHERE EtypeId='" + SqlText(loginID) + @"' AND RightId='00000' AND Rstate='2'; 
                                        SELECT COUNT(*) FROM Belrator_ARight WHERE EtypeId='" + SqlText(loginID) + @"' AND RightId='00000' AND Rstate='2'; 
                                        SELECT COUNT(*) FROM Belrator_SRight WHERE EtypeId='" + SqlText(loginID) + @"' AND RightId='00000' AND Rstate='2'; 
                                        SELECT COUNT(*) FROM Belrator_ERight WHERE EtypeId='" + SqlText(loginID) + "' AND RightId='00000' AND Rstate='2'; ";
        DataSet ds = dbHelper.Query(sql);

        // Table order follows statement order, so Tables[1] holds the B count and Tables[2] the K
        // count, even though the flags are assigned in a different order from the resets above.
        PNum = Convert.ToInt32(ds.Tables[0].Rows[0][0]) > 0 ? "1" : "0";
        BNum = Convert.ToInt32(ds.Tables[1].Rows[0][0]) > 0 ? "1" : "0";
        KNum = Convert.ToInt32(ds.Tables[2].Rows[0][0]) > 0 ? "1" : "0";
        ANum = Convert.ToInt32(ds.Tables[3].Rows[0][0]) > 0 ? "1" : "0";
        SNum = Convert.ToInt32(ds.Tables[4].Rows[0][0]) > 0 ? "1" : "0";
        ENum = Convert.ToInt32(ds.Tables[5].Rows[0][0]) > 0 ? "1" : "0";
        ds = null;
    }

    /// <summary>
    /// 判断权限获取数据PNum, BNum, KNum, ANum === 0:不可查  1：可查
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="loginID"></param>
    public void GetUserPower(String DbName, string loginID)
    {
        // Same logic as the ref overload, but it writes the instance fields that the four-argument
        // GetLimitSqlStr reads. It also returns early for login "00000", leaving that login with
        // every flag "1".
        DbHelperSQL dbHelper = SQLDBManger.getDbHelper(DbName);
        PNum = "1";
        KNum = "1";
        BNum = "1";
        ANum = "1";
        SNum = "1";
        ENum = "1";
        if (dbHelper.sqltoname("SELECT TypeValues FROM dbo.Belrator_Sysdata WHERE TypeName='UserPower'", 0) != "是" || loginID == "00000")
        {
            return;
        }
        string sql = @" SELECT COUNT(*) FROM Belrator_PRight WHERE EtypeId='" + SqlText(loginID) + @"' AND RightId='00000' AND Rstate='2'; 
                                        SELECT COUNT(*) FROM Belrator_BRight WHERE EtypeId= '" + SqlText(loginID) + @"' AND RightId='00000' AND Rstate='2'; 
                                        SELECT COUNT(*) FROM Belrator_KRight WHERE EtypeId='" + SqlText(loginID) + @"' AND RightId='00000' AND Rstate='2'; 
                                        SELECT COUNT(*) FROM Belrator_ARight WHERE EtypeId='" + SqlText(loginID) + @"' AND RightId='00000' AND Rstate='2'; 
                                        SELECT COUNT(*) FROM Belrator_SRight WHERE EtypeId='" + SqlText(loginID) + @"' AND RightId='00000' AND Rstate='2'; 
                                        SELECT COUNT(*) FROM Belrator_ERight WHERE EtypeId='" + SqlText(loginID) + "' AND RightId='00000' AND Rstate='2'; ";
        DataSet ds = dbHelper.Query(sql);

        PNum = Convert.ToInt32(ds.Tables[0].Rows[0][0]) > 0 ? "1" : "0";
        BNum = Convert.ToInt32(ds.Tables[1].Rows[0][0]) > 0 ? "1" : "0";
        KNum = Convert.ToInt32(ds.Tables[2].Rows[0][0]) > 0 ? "1" : "0";
        ANum = Convert.ToInt32(ds.Tables[3].Rows[0][0]) > 0 ? "1" : "0";
        SNum = Convert.ToInt32(ds.Tables[4].Rows[0][0]) > 0 ? "1" : "0";
        ENum = Convert.ToInt32(ds.Tables[5].Rows[0][0]) > 0 ? "1" : "0";
        ds = null;
    }
    /// <summary>
    /// 权限级联
    /// </summary>
    /// <param name="num">判断是否可查</param>
    /// <param name="limitNum">用于判断参数</param>
    /// <param name="columnName">用于关联的字段</param>
    /// <param name="loginId">操作人ID</param>
    /// <returns></returns>
    public string GetLimitSqlStr(string num, string limitNum, string columnName, string loginId)
    {
        string where = "";
        // Returns nothing when access is full or the login is "00000". Otherwise it returns an
        // INNER JOIN that keeps only rows whose columnName matches a RightID granted to loginId.
        // An unrecognised limitNum also gives "".
        if (num == "1" || loginId == "00000")
        {
            return "";
        }
        else
        {
            // columnName is inserted unchanged as a SQL expression, so it must be a qualified
            // column valid in the caller's query.
            switch (limitNum)
            {
                case "PNum":
                    where = @" INNER JOIN dbo.Belrator_PRight Wlt_pr ON Wlt_pr.RightID = " + columnName + @" AND wlt_pr.Etypeid = '" + SqlText(loginId) + @"' ";
                    break;
                case "BNum":
                    where = @" INNER JOIN dbo.Belrator_BRight Wlt_br ON Wlt_br.RightID = " + columnName + @" AND wlt_br.Etypeid = '" + SqlText(loginId) + @"' ";
                    break;
                case "KNum":
                    where = @" INNER JOIN dbo.Belrator_KRight Wlt_kr ON Wlt_kr.RightID = " + columnName + @" AND wlt_kr.Etypeid = '" + SqlText(loginId) + @"' ";
                    break;
                // KNum2 joins the same right table under a second alias, so two warehouse columns
                // can be restricted in one query.
                case "KNum2":
                    where = @" INNER JOIN dbo.Belrator_KRight Wlt_kr2 ON Wlt_kr2.RightID = " + columnName + @" AND wlt_kr2.Etypeid = '" + SqlText(loginId) + @"' ";
                    break;
                case "ANum":
                    where = @" INNER JOIN dbo.Belrator_ARight Wlt_ar ON Wlt_ar.RightID = " + columnName + @" AND wlt_ar.Etypeid = '" + SqlText(loginId) + @"' ";
                    break;
                case "ENum":
                    where = @" INNER JOIN dbo.Belrator_ERight Wlt_er ON Wlt_er.RightID = " + columnName + @" AND wlt_er.Etypeid = '" + SqlText(loginId) + @"' ";
                    break;
                case "SNum":
                    where = @" INNER JOIN dbo.Belrator_SRight wlt_sr ON wlt_sr.RightID = " + columnName + @" AND wlt_sr.Etypeid = '" + SqlText(loginId) + @"' ";
                    break;
            }
        }
        return where;
    }

    /// <summary>
    /// 权限级联根据类型判断
    /// </summary>
    /// <param name="columnName">级联ID</param>
    /// <param name="limitNum"></param>
    /// <param name="loginId"></param>
    /// <returns></returns>
    public string GetLimitSqlStr(string columnName, string limitNum, string loginId)
    {
        // Adds no extra allowed values. The argument order differs from the four-string overload
        // above, which takes num first; a call with four strings binds to that join version, not
        // to this filter.
        return GetLimitSqlStr(columnName, limitNum, loginId,new string []{});
    }

    /// <summary>
    /// 权限级联根据类型判断
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="limitNum"></param>
    /// <param name="loginId"></param>
    /// <param name="where">用于拓展顶级的where</param>
    /// <returns></returns>
    public string GetLimitSqlStr(string columnName, string limitNum, string loginId,string[] where )
    {
        string limit = string.Empty;
        string num = string.Empty;
        // Maps the limit name to the instance flag set by GetUserPower(DbName, loginID) and to its
        // right table. KNum2 is not handled here and yields no filter.
        switch (limitNum)
        {
            case "PNum":
                num = PNum;
                limit = "Belrator_PRight";
                break;
            case "BNum":
                num = BNum;
                limit = "Belrator_BRight";
                break;
            case "KNum":
                num = KNum;
                limit = "Belrator_KRight";
                break;
            case "ANum":
                num = ANum;
                limit = "Belrator_ARight";
                break;
            case "ENum":
                num = ENum;
                limit = "Belrator_ERight";
                break;
            case "SNum":
                num = SNum;
                limit = "Belrator_SRight";
                break;
        }

        // A filter is produced only for a known limit name, a flag other than "1" and a login
        // other than "00000".
        if (!string.IsNullOrEmpty(limit) && num != "1" && loginId!="00000")
        {
            // The subquery always also yields '' and each extra value. Example: columnName
            // b.TypeID, limitNum "BNum", login u and where {"X"} give  AND b.TypeID IN (SELECT
            // RightID FROM dbo.Belrator_BRight WHERE Etypeid='u' UNION ALL SELECT '' UNION ALL
            // SELECT 'X').
            string wheres = " UNION ALL SELECT '' ";
            foreach (string item in where)
            {
                wheres += " UNION ALL SELECT '" + SqlText(item) + "'  ";
            }
            return @" AND " + columnName + @" IN (
                                    SELECT RightID FROM  dbo." + limit + @" WHERE Etypeid='" + SqlText(loginId) + @"'
                                    " + wheres + @"
                                ) ";
        }
        return "";
    }

    /// <summary>
    /// 处理数据信息查询条件
    /// 将字符串处理为 LIKEN'xx%'OR
    /// </summary>
    /// <param name="columnName">列名</param>
    /// <param name="str">处理字符串</param>
    /// <returns></returns>
    public string StrConverToWhereLikes(string columnName, string str)
    {
        // Uses AND as the connective.
        return StrConverToWhereLikes("AND", columnName, str);
    }

    /// <summary>
    /// 处理数据信息查询条件
    /// 将字符串处理为 LIKEN'xx%'OR
    /// </summary>
    /// <param name="columnName">列名</param>
    /// <param name="str">处理字符串</param>
    /// <returns></returns>
    public string StrConverToWhereLikes(string type, string columnName, string str)
    {
        string where = "";
        if (!string.IsNullOrWhiteSpace(str))
        {
            // Null or whitespace-only input produces no condition at all.
            string[] ids = str.Split(',');//拆分字符串成数组
            where = StrConverToWhereLikes(type, columnName, ids);
        }
        return where;
    }

    /// <summary>
    /// 处理数据信息查询条件
    /// 将字符串处理为 LIKEN'xx%'OR
    /// </summary>
    /// <param name="columnName">列名</param>
    /// <param name="ids">处理字符串</param>
    /// <returns></returns>
    public string StrConverToWhereLikes(string type, string columnName, string[] ids)
    {
        string where = "";
        // Example: ids {"A","","B"} with type AND and column c give AND (  c LIKE 'A%' OR c LIKE
        // 'B%' ). Blank entries are skipped, and TrimEnd removes the final OR because it strips
        // every trailing O and R character. Each value is a prefix match, so % or _ inside a value
        // act as wildcards.
        if (ids.Length > 0)
        {
            where = type + " ( ";
            foreach (var item in ids)
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    where += " " + columnName + " LIKE '" + SqlText(item) + "%' OR";
                }
            }
            where = where.TrimEnd(new char[] { 'O', 'R' }) + ") ";
        }
        return where;

    }

    /// <summary>
    /// 处理数据信息查询条件
    /// 将字符串处理为 IN ('xx','yy')
    /// </summary>
    /// <param name="columnName">列名</param>
    /// <param name="str">处理字符串</param>
    /// <returns></returns>
    public string StrConverToWhereIN(string columnName, string str)
    {
        string where = "";
        // Example: "a,b" becomes  AND col  IN ('a','b'). Quotes are doubled before commas become
        // separators, and spaces next to commas stay inside the values.
        if (!string.IsNullOrWhiteSpace(str))
        {
            where = " AND " + columnName + @"  IN ('" + SqlText(str).Replace(",", @"','") + "')";
        }

        return where;
    }

    /// <summary>
    /// 获取单据类型列表
    /// type  =0---对应客户-0更新为0         =1---对应供应商---1更新为0       =2---对应其他--二更新为0
    /// </summary>
    /// <param name="DBName"></param>
    /// <param name="loginid"></param>
    /// <returns></returns>
    public DataTable GetBillTypeList(string DBName, string loginid,string billtype,string type, string typename)
    {

        // The filters are exclusive and checked in order: billtype first, then type, then
        // typename. Only the first one that applies is used, and deleted='0' is always added.
        string strWhere = @" 1=1 ";
        if (!string.IsNullOrEmpty(billtype))
        {
             strWhere +=@" and  billtype='" + SqlText(billtype) + "' ";

        }
        else if (!string.IsNullOrEmpty(type))
        {
            // type "1" selects rows with type '0', and type "2" selects a fixed list of twelve
            // bill types. Any other non-empty type adds no filter and still skips typename.
            if (type == "1")
            {
                strWhere += " and type='0'";
            }
            else if(type=="2")
            {
                strWhere += " and billtype in('Buy','BuyBack','Sale','SaleBack','Retail','SameMove','OtherInBill','OtherOutBill','CollectionBill','PayBill','MoneyBill','CashBill')";
            }

        }
        else if (!string.IsNullOrEmpty(typename))
        {
            strWhere += @" and typename='"+SqlText(typename)+"'";
        }
        string sql = @"select * from belrator_billname where "+strWhere+ @" and deleted='0'";
        return SQLDBManger.getDbHelper(DBName).Query(sql).Tables[0];
    }

    public DataTable GetUserList(string DBName ,string weichatid)
    {
        // Returns every binding row for the WeChatID, so one ID bound to several logins gives
        // several rows.
        string sql = @"select * from Belrator_UserWeChat where wechatid='" + SqlText(weichatid) + "'";
        return SQLDBManger.getDbHelper(DBName).Query(sql).Tables[0];
    
    }

    /// <summary>
    /// 今日微小助手
    /// </summary>
    /// <param name="DBName"></param>
    /// <returns></returns>
    public DataTable GetToDayReport(string DBName, string startdate,string enddate)
    {
        // Builds per-login figures in three parts joined by UNION: sale and SaleOrder bills
        // together as 'saleorsaleorder', SaleBack bills alone, and 'CollectionBill', which
        // combines pdaprice sums of collection-bill lines with the paymoney of sale bills, at qty
        // 0. For bill parts, qty counts bills and total sums pdaqty*pdaprice, rounded up. Dates
        // compare billdate's yyyy-MM-dd text, inclusive at both ends.
        string sql = "select a.billtype,sum(a.qty) as qty ,sum(a.total) as total,b.loginid,b.loginname from " +
                "  ( select a.loginid,a.loginname, 'saleorsaleorder' as billtype, CEILING(count(a.billnumberid))as qty,CEILING(sum(b.total))as total" +
                " from belrator_billindex a " +
                " join " +
                " ( select sum(pdaqty)as qty,sum(pdaqty*pdaprice)as total,a.billnumberid" +
                " from belrator_billindex_List a join belrator_billindex b on " +
                "  a.billnumberid=b.billnumberid group by a.billnumberid " +
                " ) b on a.billnumberid=b.billnumberid " +
                " join belrator_user c on a.loginid=c.loginid " +
                " where (a.billtype='sale' or a.billtype='SaleOrder') and  CONVERT(varchar(10), a.billdate, 20) between '" + SqlText(startdate) + "' and '" + SqlText(enddate) + "' " +
                " group by a.loginid,a.loginname " +
                " union " +
                " select a.loginid,a.loginname,a.billtype, CEILING(count(a.billnumberid))as qty,CEILING(sum(b.total))as total" +
                " from belrator_billindex a " +
                " join " +
                " ( select sum(pdaqty)as qty,sum(pdaqty*pdaprice)as total,a.billnumberid" +
                " from belrator_billindex_List a join belrator_billindex b on " +
                "  a.billnumberid=b.billnumberid group by a.billnumberid " +
                " ) b on a.billnumberid=b.billnumberid " +
                " where a.billtype='SaleBack' and  CONVERT(varchar(10), a.billdate, 20) between  '" + SqlText(startdate) + "' and '" + SqlText(enddate) + "' " +
                " group by a.billtype,a.loginid,a.loginname " +
                " union " +
                " select loginid,loginname,billtype,sum(qty),sum(total)" +
                " from(" +
                " select a.loginid,a.loginname,a.billtype," +
                " CEILING(sum(b.qty))as qty,CEILING(sum(b.total))as total" +
                " from belrator_billindex a " +
                " join " +
                " ( select 0 as qty, sum(pdaprice)as total,a.billnumberid" +
                " from belrator_billindex_List a join belrator_billindex b on" +
                " a.billnumberid=b.billnumberid group by a.billnumberid " +
                " ) b on a.billnumberid=b.billnumberid " +
                " where a.billtype='CollectionBill' " +
                " and  CONVERT(varchar(10), a.billdate, 20) between '" + SqlText(startdate) + "' and '" + SqlText(enddate) + "' " +
                " group by a.billtype,a.loginid,a.loginname" +
                " union " +
                " select a.loginid,a.loginname,'CollectionBill' as billtype, 0 as qty,CEILING(sum(a.paymoney))as total" +
                " from belrator_billindex a " +
                " where a.billtype='sale' " +
                " and  CONVERT(varchar(10), a.billdate, 20) between  '" + SqlText(startdate) + "' and '" + SqlText(enddate) + "' " +
                " group by a.billtype,a.loginid,a.loginname " +
                " ) a" +
                " group by billtype,a.loginid,a.loginname " +
                " ) a " +
                " join belrator_user b on a.loginid=b.loginid " +
                " group by a.billtype,b.loginid,b.loginname" +
                " order by b.loginid;";
        // The outer query re-groups by billtype and login, drops logins missing from belrator_user
        // through the join, and orders by loginid.
        return SQLDBManger.getDbHelper(DBName).Query(sql).Tables[0];
    }

    /// <summary>
    /// 获取员工列表
    /// </summary>
    /// <param name="DBName"></param>
    /// <param name="where"></param>
    /// <returns></returns>
    public DataTable GetBelrator_User(string DBName, string where)
    {
        DataTable dt = new DataTable();
        // where is appended after AND without a check, so it must be a non-empty predicate.
        // signloginid is non-null for users that have a belrator_autosignset row.
        string sql = @" Select a.*,b.loginid as signloginid From belrator_user a left join belrator_autosignset b on a.loginid=b.loginid where a.deleted=0 and " + where + @"";
        return SQLDBManger.getDbHelper(DBName).Query(sql).Tables[0];
    }
    /// <summary>
    /// Carries a single string result, "true" or "false", as set by GetListWeChat.
    /// </summary>
    public class GetReportPower
    {
        public string returnvalue { get; set; }
    }
    /// <summary>
    /// 根据微信号判断是否有指定权限
    /// </summary>
    /// <param name="DBName"></param>
    /// <returns></returns>
    public GetReportPower GetListWeChat(string DBName, string UserLimitType, string weChatID)
    {
        GetReportPower model = new GetReportPower();
        string sql = @"SELECT * FROM Belrator_UserWeChat WHERE WeChatID='" + SqlText(weChatID) + @"';";
        DataTable dt = SQLDBManger.getDbHelper(DBName).Query(sql).Tables[0];
        // Resolves the WeChatID to the LoginID of the first binding row, then looks up that
        // login's limit of the requested type.
        if (dt != null && dt.Rows.Count > 0)
        {
            string typeid_ = dt.Rows[0]["LoginID"].ToString();
            string where = @" limittype='" + SqlText(UserLimitType) + @"' and typeid_='" + SqlText(typeid_) + @"' ";
            DataTable userlist = GetUserLimitList(DBName, where);
            if (userlist != null && userlist.Rows.Count > 0)
            {
                // Only a LimitValue of exactly "1" on the first matching row grants the right. A
                // missing binding or a missing limit row also gives "false".
                if (userlist.Rows[0]["LimitValue"].ToString() == "1")
                {
                    model.returnvalue = "true";
                }
                else
                {
                    model.returnvalue = "false";
                }
            }
            else
            {
                model.returnvalue = "false";
            }
        }
        else
        {
            model.returnvalue = "false";
        }
        return model;
    }

    /// <summary>
    /// 用户首页列表 
    /// </summary>
    /// <returns></returns>
    public System.Data.DataTable GetALLListWeChat(string DBName, string weChatID)
    {
        #region 查询
        List<Belrator_UserLimit> Belrator_UserLimitModel = new List<Belrator_UserLimit>();
        string sql = @"select * from Belrator_UserWeChat where WeChatID='" + SqlText(weChatID) + @"';";
        DataTable dt = SQLDBManger.getDbHelper(DBName).Query(sql).Tables[0];
        if (dt != null && dt.Rows.Count > 0)
        {
            string typeid_ = dt.Rows[0]["LoginID"].ToString();
            // Returns the limit rows of eight fixed limit types for the bound login. An unbound ID
            // returns null rather than an empty table, so callers must check for null.
            string where = @" limittype  in('TodayData','PTypeSaleReport','PTypeStock','BTypeApArReport','AType','Woolprocess','WoolOrder','LookJiFen') and typeid_='" + SqlText(typeid_) + @"' ";
            return GetUserLimitList(DBName, where);
        }
        else
        {
            return null;
        }
        #endregion
    }


    /// <summary>
    /// 根据类型  和用户ID  查询是否由权限
    /// </summary>
    /// <param name="strWhere"></param>
    /// <returns></returns>
    public DataTable GetUserLimitList(string DBName, string strWhere)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select Num,TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Deleted,Comment,Feld1,Feld2,Feld3,Feld4,Feld5 ");
        strSql.Append(" FROM Belrator_UserLimit ");
        // strWhere is appended unchanged after WHERE. GetListWeChat and GetALLListWeChat pass
        // escaped predicates on limittype and typeid_.
        if (strWhere.Trim() != "")
        {
            strSql.Append(" where " + strWhere);
        }
        return SQLDBManger.getDbHelper(DBName).Query(strSql.ToString()).Tables[0];
    }

    /// <summary>
    /// 根据登录人获取typeid
    /// </summary>
    /// <param name="DbName"></param>
    /// <param name="loginID"></param>
    /// <returns></returns>
    public string GetTypeidByLid(string DbName, string loginID)
    {
        DataTable dt = new DataTable();
        string strMore = @" SELECT TypeID_ FROM  belrator_user WHERE LoginID='" + SqlText(loginID) + @"' AND Deleted=0";
        dt = SQLDBManger.getDbHelper(DbName).sql_table(strMore.ToString(), dt);
        // The first non-deleted match wins. No match returns an empty string.
        if (dt.Rows.Count > 0)
        {
            return dt.Rows[0][0].ToString();
        }
        else
        {
            return "";
        }
    }

    #region 客户终端协同签到
    /// <summary>
    /// 客户终端协同签到
    /// </summary>
    /// <param name="uPback"></param>
    /// <returns></returns>
    public bool UserSignIn(UserBaiduSignObject uPback)
    {
        // SignTime comes from the database server's clock as style-120 text (yyyy-mm-dd hh:mi:ss),
        // not from the client. No SignType is written here.
        string sql = string.Format(@"INSERT INTO  Belrator_UserSignData(LoginID,StoreID,DeviceID,SignTime,Longitude,Latitude, Address,Comment) VALUES
                                                                        ('{0}','{1}','{2}',CONVERT(VARCHAR(20),GETDATE(),120),'{3}','{4}','{5}','{6}')"
                                                                        , SqlText(uPback.LoginID), SqlText(uPback.BranchID), SqlText(uPback.DeviceID), SqlText(uPback.Longitude), SqlText(uPback.Latitude), SqlText(uPback.Address), SqlText(uPback.Comment));

        // The result is true when ExcueNoQuery reports at least one inserted row.
        return SQLDBManger.getDbHelper(uPback.DbName).ExcueNoQuery(sql) > 0;
    }

    /// <summary>
    /// 获取当日签到次数
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public DataTable GetUserSignInToDay(GetBaiduSignBySignTypeRootObject json)
    {
        // DATEADD(DAY, 0, LEFT(style-120 text, 11)) is today's midnight. The query therefore
        // counts the login's sign-ins after midnight and before now, on the server's clock.
        string sql = string.Format(@"SELECT COUNT(SysID) SignCount FROM  Belrator_UserSignData WHERE SignTime<GETDATE()  AND  SignTime > DATEADD(DAY, 0, LEFT(CONVERT(VARCHAR(20), GETDATE(), 120), 11))
                                                        AND  LoginID = '{0}'", SqlText(json.LoginID));
        return SQLDBManger.getDbHelper(json.DbName).Query(sql).Tables[0];
    }
    #endregion

    ///<summary>
    ///將單據類型 AuditBill 轉換為 对应类型
    ///</summary>
    /// <param name="isBusiness">单据类型</param>
    /// <returns>转换后的类型</returns>
    public string ConverAuditToIsBusiness(string isBusiness,string billtype)
    {
        // Only "AuditBill" is translated; any other isBusiness is returned as given. Example:
        // ("AuditBill","SaleOrder") gives "OrderBill", ("AuditBill","SaleNotice") gives
        // "NoticeBill", and ("AuditBill","Sale") falls back to "DraftBill".
        if (isBusiness == "AuditBill")
        {
            string newIsbusiness = "DraftBill";
            switch (billtype)
            {
                case "SaleBackNotice":
                case "SaleNotice":
                case "BuyNotice":
                case "BuyBackNotice":
                    newIsbusiness = "NoticeBill";
                    break;
                case "SaleOrder":
                case "BuyOrder":
                case "SendOrder":
                    newIsbusiness = "OrderBill";
                    break;
            }
            isBusiness = newIsbusiness;
        }
        return isBusiness;
    }
}
}
