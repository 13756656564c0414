using System;
using System.Collections.Generic;
using System.Data;
using Model;
using Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机接口的版本类，与网页后台的版本类同名（见 BaseWebEditionName.cs）
    /// </summary>
    public class FZNetII64 : BasePhoneInterface
    {
        #region 本代码未调用的成员

        public override void UpdateBelrator_BillArApTotal(string billID, string dbName, string sumTotal)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetGetBillCodeFromGrasp(string DbName, string LoginID, string nWork, string BillType, string oldBillCode, string BillDate)
        {
            throw new NotImplementedException();
        }

        public override bool CheckPriceSort(string dbName,string priceTypes)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBillReportOfBillList(ReqJsonGetBillReportOfBillList json)
        {
            throw new NotImplementedException();
        }

        public override DataTable Wx_UserBindVipCard(ReqJsonwx_UserBindVipCard json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBillJointSearchOfBillList(ReqJsonGetBillJointSearchOfBillList json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetBranchInteriorReport(ReqJsonGetBranchInteriorReport json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetListBySignType(string DbName, string strWhere, string SignType)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSaleProfitRanking(ReqJsonGetSaleProfitRanking json)
        {
            throw new NotImplementedException();
        }

        public override ResponseJson Wx_UserModifyPassWord(ReqJsonwx_UserModifyPassWord json)
        {
            throw new NotImplementedException();
        }

        public override string UpdatePtypeFZ(string DbName, UpdatePFZ UPback)
        {
            throw new NotImplementedException();
        }

        public override bool SubmitSendCheckBill(string vchcode,string dbName,string eTypeID_,string userTypeID,string billID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetOnePTypeColorSizeSaleRanking(ReqJsonGetOnePTypeColorSizeSaleRanking json)
        {
            throw new NotImplementedException();
        }

        public override bool IfDataTrue(string DbName, string billnumberid, string BillType)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBranchPriceTrack(ReqJsonGetBranchPriceTrack json)
        {
            throw new NotImplementedException();
        }

        public override bool SubmitSendBillCheck(ReqJsonSubmitSendBillCheck json)
        {
            throw new NotImplementedException();
        }

        public override bool IfEXistsBillcode(string DbName, string billnumberid, string billtypeid)
        {
            throw new NotImplementedException();
        }

        public override bool IfoverExists(string DbName,string billtype, string vchcode)
        {
            throw new NotImplementedException();
        }

        public override bool IfusedExists(string DbName, string billtype, string vchcode)
        {
            throw new NotImplementedException();
        }

        public override bool IfztExists(string DbName, string billtype, string vchcode)
        {
            throw new NotImplementedException();
        }

        public override string InsertPtype(string DbName, InsertP upback)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetCostReport(string DbName, string STypeid, string StartTime, string EndTime, string Etypeid_, string ATypeID_, string loginid)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetListFZ(string DbName, string editionname, string stypeid, string StartTime, string EndTime, string type, string LoginID, ref DataTable atypeDt, ref DataTable dts)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfInstantSumReports(ReqJsonGetStatsBoardOfInstantSumReports json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfBuyReport(ReqJsonGetStatsBoardOfBuySaleReport json)
        {
            throw new NotImplementedException();
        }

        public override string AddBtype(string DbName, string editionname, string Parid, string UserCode, string FullName, string TelAndAddress, string LinkMan1, string LinkMobile1, string LinkTel1, string LinkComment1, string pricetype, string ETypeID, string UpdateReason, string Image1, string Image2, string Image3, string Longitude, string Latitude, string Distance, string LineID, string loginid, string GatherBTypeID, string NamePY, string STypeID)
        {
            throw new NotImplementedException();
        }

        public override DataTable Wx_GetUserVipCardInfo(ReqJsonwx_GetUserVipCardInfo json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetBranchInteriorDetailReport(ReqJsonGetBranchInteriorDetailReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetApprovedBillList(GetApprovedBillList json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetAuditBillQty(GetAuditBillQty json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfSaleReport(ReqJsonGetStatsBoardOfBuySaleReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable SalesRanking(Model.JsonClass.GetSaleTopDataListRootObject json)
        {
            throw new NotImplementedException();
        }

        public override bool GetIfAudit(string DbName, string ETypeID_)
        {
            throw new NotImplementedException();
        }

        public override string images(string DbName, string ptypeid)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBelratorLatitudeCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBTypeCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPTypeCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPTypeUnitCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetCheckBillList(GetCheckBillList json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPTypeBarCodeCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetCYListDealers(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSIZECYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override string BillAuditingDeal(SubmitBillAudit json)
        {
            throw new NotImplementedException();
        }

        public override bool IsLastLevel(SubmitBillAudit json, string billtype)
        {
            throw new NotImplementedException();
        }

        public override bool AuditCheckData(SubmitBillAudit json,string billtype)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetColorCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSizeGroupCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSizeGroupRelationCYList(string DbName, string zaltelionumber)
        {
            throw new NotImplementedException();
        }

        public override bool Belrator_PriceType_BasicInfoData_FillSqlite(string DbName, string connectstr, string typeid, string EditionName)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetFZSaleDetailReport(GetSaleDetailReportRootObject back, string PNum,string BNum,string ENum)
        {
            throw new NotImplementedException();
        }

        public override DataTable Wx_GetUserIntegralDetail(ReqJsonwx_GetUserIntegralDetail json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfBuySaleTrendReport(ReqJsonGetStatsBoardOfBuySaleTrendReport json, ref string sumtotal)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetFZSaleDetaillxReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum)
        {
            throw new NotImplementedException();
        }

        public override DataTable Wx_GetUserDepositPTypeList(ReqJsonwx_GetUserDepositPTypeList json)
        {
            throw new NotImplementedException();
        }

        public override string UnCheckBill(SubmitBillAudit json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetFZFZGetBillCourse(string DbName, string BeginDate, string EndDate, string State, string EtypeID_, string BillCode, string KtypeID_, string KtypeID2_, string PtypeID_, string SaveBeginDate, string SaveEnddate, string LoginID, string StypeID_)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBillReportOfBillBody(ReqJsonGetBillReportOfBillBody json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetSTypeBuyReport(ReqJsonGetSTypeBuyReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetCheckBillDetail(GetCheckBillDetail json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetFZFZGetBillCourseDetail(string DbName, string Vchcode)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStockReport(GetStockReportRootObject json, int j)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetLinearList(GetStockReportRootObject json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStockAreaReport(string DbName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, string KNum, string LoginID, string CargoID, string ColorID, string SizeID)
        {
            throw new NotImplementedException();
        }

        public override DataTable Wx_GetUserStoredDetail(ReqJsonwx_GetUserStoredDetail json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStockMXReport(GetStockFZReportRootObject json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetPTypeStockAreaDetailReport(ReqJsonGetPTypeStockAreaDetailReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipCardInfo(string vipCardNo, string DbName)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetETypeBusinessReportByFZNet(ReqJsonGetETypeBusinessReportByFZNet json)
        {
            throw new NotImplementedException();
        }

        public override string GetBillAndits(Model.JsonClass.GetBillAndits json)
        {
            throw new NotImplementedException();
        }

        public override string GetBillAuditReason(Model.JsonClass.GetBillAuditReason json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetSTypeBuyPTypeReport(ReqJsonGetSTypeBuyPTypeReport json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetStatsBoardOfARAPTotalReport(ReqJsonGetStatsBoardOfARAPTotalReport json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetBillAuditHistory(GetBillAuditHistory json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetReceivableListfz(string DbName, string STypeID_, string starttime, string endtime, string BTypeID_,ref DataTable dtTotal)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetSTypeBuyPTypeDetailReport(ReqJsonGetSTypeBuyPTypeDetailReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPayableListfz(string DbName, string STypeID_, string starttime, string endtime,string BTypeID_, ref DataTable dtTotal)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBTypeAPTotalReport(GetBTypeAPTotalReportRootObject json, int len)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStockSaleBranchReport(Model.JsonClass.GetStockSaleBranchReport json,ref DataTable dtSum)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBTypeAPTotalLinerReport(GetBTypeAPTotalReportRootObject json, int len)
        {
            throw new NotImplementedException();
        }

        public override bool IsUserAudits(string billID, string BillIndexType, string dBName, string loginID)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetETypeBusinessReportByFZS(ReqJsonGetETypeBusinessReportByFZS json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfSaleTopReportOfStock(ReqJsonGetStatsBoardOfSaleTopReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfSaleTopReportOfEtype(ReqJsonGetStatsBoardOfSaleTopReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfSaleTopReportOfBtype(ReqJsonGetStatsBoardOfSaleTopReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable Wx_GetUserDepositPTypeDetail(ReqJsonwx_GetUserDepositPTypeDetail json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfSaleTopReportOfPtype(ReqJsonGetStatsBoardOfSaleTopReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBillBeforeTotal(string billTypeID, string billNumberID,string dbName,string IsBusiness)
        {
            throw new NotImplementedException();
        }

        public override bool SubAudits(string billID, string billTypeID, string billIndexType, string loginID, string dBName)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetATypeTotalReport(string DbName, string SortID, string STypeID_, string ATypeID_, string ANum, string UserID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetATypeTotalDetailList(string DbName, string BeginDate, string EndDate, string STypeID_, string ATypeID_, string UserID,ref DataTable dtTotal)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBTypeSaleReport(GetPTypeSaleReportRootObject back, int j)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBTypeSaleReportLine(GetPTypeSaleReportRootObject back, int j)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPTypeSaleReport(GetPTypeSaleReportRootObject back, int j)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPTypeSaleReportByLine(GetPTypeSaleReportRootObject back, int j)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStockSaleStockReport(Model.JsonClass.GetStockSaleStockReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetKTypeSaleReport(GetPTypeSaleReportRootObject back, int j)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSaleDetailReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum, int NotZreo, string DTypeID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSaleDetaillxReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBusinessInReport(string DbName, string SortID, string STypeID_, string IsBusiness, string BTypeID_, string ETypeID_, string ETypeID2_, string KTypeID_, string DTypeID_, string BillCode, string BillType, string Comment, string BeginDate, string EndDate, string JHBeginDate, string JHEndDate, string ZT, string DJTQ, string UserID, string PTypeID_)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBusinessBillReport(string DbName, string SortID, string IsBusiness, string BillTypeID, string BillNumberID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfInventoryTopReport(ReqJsonGetStatsBoardOfInventoryTopReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBusinessBillListReport(string DbName, string SortID, string UsedType, string IsBusiness, string BillTypeID, string BillNumberID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetProcurementGoodsStat(GetProcurementGoodsStatObject json,ref string SumQty,ref string SumTotal)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetProcurementSupplierStat(string DbName, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string DTypeID_, int j, string UserId)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetProcurementDetailStat(GetProcurementDetailObject json,ref string SumQty,ref string SumTotal)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBTypeDetailInfo(string dbName, string bTypeID, string loginID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStockSalePTypeDistrReport(GetStockSalePTypeDistrReport json,ref DataTable dtBody)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipCardConsumeReport(ReqJsonGetVipCardConsumeReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipCard(GetVipCardRootObject json)
        {
            throw new NotImplementedException();
        }

        public override string VipCardRecharge(string DbName, string CardNO, string ETypeID_, string STypeID_, string PayAtypeID_, string PayMoney, string Preferential, string Comment, string LoginID, string BillCode)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipCardRecharge(string DbName, string VipCardCode, string LoginId, string StratDate, string EndDate, string CountNub)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipCardConsumption(string DbName, string VipCardCode, string LoginId, string StratDate, string EndDate, string CardType, string VipCardName, string VipCardPhone)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipCardBirthday(string DbName, string STypeID_, string BeginDate, string EndDate)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPriceTrackOnLine(string DbName, string PTypeID, string BTypeID, string STYPEID)
        {
            throw new NotImplementedException();
        }

        public override Object GetPTypeSaleBillDetailReport(ReqJsonGetPTypeSaleBillDetailReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSaleOrderPTypeSumReport(GetSaleOrderPTypeReportObject back, int j, ref DataTable SumDt)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipStoredCard(ReqJsonGetVipStoredCard json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSaleOrderPTypeDetailReport(string DbName, string LoginID, string BeginDate, string EndDate, string JHBeginDate, string JHEndDate, string STypeID_, string KTypeID_, string BTypeID_, string ETypeID_, string PTypeID_, int CountNub, int NotZreo, int j, ref DataTable SumDt)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetFZStockAreaReportList(GetFZStockAreaReportObject json, int len, ref DataTable kdt, ref DataTable dts)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStockSalePTypeReport(Model.JsonClass.GetStockSalePTypeReport json, ref DataTable dtSum)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetFZStockAreaDetailReportList(GetFZStockAreaDetailReportObject json, int len, ref DataTable kdt, ref DataTable dts)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPtypeStock(string dbName, string pTypeID, string loginID,string countNub, ref string sumQty)
        {
            throw new NotImplementedException();
        }

        public override string InsertVipCard(string DbName, InsertVip back)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetStatsBoardOfBuySaleTrendReport(ReqJsonGetCollectionReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPtypePrice(string dbName, string pTypeID, string loginID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetCostATypeReport(GetCostATypeReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetCostBranchReport(GetCostBranchReport json, ref DataTable dtSum)
        {
            throw new NotImplementedException();
        }

        public override DataTable PTypeHistorySaleReportData(GetPTypeHistorySaleReport json, ref DataTable sumdt)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBTypeAPARTotal(ReqJsonGetBTypeAPARTotal json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPTypeStockQtyDetail(GetPTypeStockQtyDetail json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPTypeStockQty(GetPTypeStockQty json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPtypeList(string DBName, string loginid, string Parid, string UserCode, string FullName, string PY, string Stand, string Type, string CountNub)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStockList(string DBName, string loginid, string parid, string Searchstr, string CountNub, string StypeID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetCustomerList(string DBName, string loginid, string parid, string usercode, string fullname, string tel, string py, string CountNub)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetEmployeeList(string DBName, string loginid, string parid, string SearchStr ,string CountNub)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetDepartmentList(string DBName, string loginid, string Parid)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSTypeList(string DBName, string loginid, string parid, string SearchStr, string CountNub)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetFZVipCardConsumptionDetail(VipCardFZConsumptionObject back, string BillType)
        {
            throw new NotImplementedException();
        }

        public override string GetBeforeTotal(string type, string BTypeID_, string starttime, string STypeID_, string DbName)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBTypeARAPTotalDetailList(BTypeARAPTotalDetailList json)
        {
            throw new NotImplementedException();
        }

        public override DataTable CheckVipBalance(string dbName, string vchCode, string billType)
        {
            throw new NotImplementedException();
        }

        public override void SelectBranchAddress(string DbName, Model.Belrator_UserSignData Signing)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBillReportOfBillHead(ReqJsonGetBillReportOfBillHead json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBillHeadPayInfo(string billtype, string IsBusiness, string billID,string DbName)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    public class FZSIIV30 : FZNetII64
    {
    }

    public class FZSIIV87 : FZSIIV30
    {
    }

    public class FZSIIV88 : FZSIIV87
    {
    }

    public class FZSIIV89 : FZSIIV88
    {
    }

    public class FZPJ55 : FZSIIV30
    {
    }

    public class FZPJ58 : FZPJ55
    {
    }

    public class FZPJ59 : FZPJ58
    {
    }

    public class FZNetII97 : FZNetII64
    {
    }

    public class FZNetII98 : FZNetII97
    {
    }

    public class FZNetII995 : FZNetII98
    {
    }
}
