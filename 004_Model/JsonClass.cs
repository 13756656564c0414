/*
 * Declares the JSON request and response shapes of the phone interface: report filters, sign-in
 * data, a bill check submission and a generic data list. Every scalar member is a string except
 * CountNub in the two FZStockArea request classes, which is an int. Dates, quantities and
 * coordinates therefore arrive as text, and whoever reads them has to parse them. Several classes
 * declare no members, and none inherits from another, so shared fields such as DbName are repeated
 * class by class.
 */
using System.Collections.Generic;

namespace Model.JsonClass
{
    // 手机端请求与返回的 JSON 对象，各只含调用方用到的成员

    public class BTypeARAPTotalDetailList
    {
        /// <summary>
        /// This class has the same members as ReqJsonGetBTypeAPARTotal plus BeginDate, so copying
        /// between the two only needs the extra date.
        /// </summary>
        public string EditionName { get; set; }

        public string STypeID_ { get; set; }

        public string DbName { get; set; }

        public string ArApType { get; set; }

        public string BTypeID_ { get; set; }

        /// <summary>
        /// BeginDate is plain text: this type does no date parsing or validation, and an unset
        /// value is null.
        /// </summary>
        public string BeginDate { get; set; }
    }

    public class GetApprovedBillList
    {
    }

    public class GetAuditBillQty
    {
    }

    public class GetBaiduSignBySignTypeRootObject
    {
        /// <summary>
        /// Carries the same two members as ReqBaseJson but is a separate type, so it cannot be
        /// passed where a ReqBaseJson is expected.
        /// </summary>
        public string LoginID { get; set; }

        public string DbName { get; set; }
    }

    public class GetBillAndits
    {
    }

    public class GetBillAuditHistory
    {
    }

    public class GetBillAuditReason
    {
    }

    public class GetBTypeAPTotalReportRootObject
    {
        public string EditionName { get; set; }

        /// <summary>
        /// CountNub is a string here but an int in the two FZStockArea request classes, so moving a
        /// value between them needs an explicit conversion.
        /// </summary>
        public string CountNub { get; set; }

        public string DbName { get; set; }

        public string LoginID { get; set; }

        public string ParID_ { get; set; }

        public string STypeID_ { get; set; }
    }

    public class GetCheckBillDetail
    {
    }

    public class GetCheckBillList
    {
    }

    public class GetCheckDownLoadState
    {
        /// <summary>
        /// Identifies a bill by BillNumberID, BillItem and BillType, in addition to the usual
        /// LoginID and DbName.
        /// </summary>
        public string BillNumberID { get; set; }

        public string DbName { get; set; }

        public string BillItem { get; set; }

        public string LoginID { get; set; }

        public string BillType { get; set; }
    }

    public class GetCostATypeReport
    {
        /// <summary>
        /// GetCostATypeReport, GetStockSaleBranchReport, GetStockSaleStockReport and
        /// ReqJsonGetCollectionReport all declare exactly these five members, in different orders;
        /// GetCostBranchReport has the same members without STypeID_.
        /// </summary>
        public string EditionName { get; set; }

        public string DbName { get; set; }

        /// <summary>
        /// BeginDate and EndDate are both text, so any ordering or range check between them must be
        /// done by the reader after parsing.
        /// </summary>
        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string STypeID_ { get; set; }
    }

    public class GetCostBranchReport
    {
        public string EditionName { get; set; }

        public string DbName { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }
    }

    public class GetFZStockAreaDetailReportObject
    {
        public string EditionName { get; set; }

        /// <summary>
        /// CountNub is an int here, so a request that leaves it unset holds 0 rather than null.
        /// </summary>
        public int CountNub { get; set; }

        public string DbName { get; set; }

        public string LoginID { get; set; }

        public string ParID_ { get; set; }

        public string KTypeID_ { get; set; }

        public string STypeID_ { get; set; }
    }

    public class GetFZStockAreaReportObject
    {
        /// <summary>
        /// The member list is identical to GetFZStockAreaDetailReportObject, including the int
        /// CountNub.
        /// </summary>
        public string EditionName { get; set; }

        public int CountNub { get; set; }

        public string DbName { get; set; }

        public string LoginID { get; set; }

        public string ParID_ { get; set; }

        public string KTypeID_ { get; set; }

        public string STypeID_ { get; set; }
    }

    public class GetProcurementDetailObject
    {
    }

    public class GetProcurementGoodsStatObject
    {
    }

    public class GetPTypeHistorySaleReport
    {
        public string STypeID_ { get; set; }

        public string EditionName { get; set; }

        public string DbName { get; set; }

        public string PTypeID_ { get; set; }

        public string BTypeID_ { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }
    }

    public class GetPTypeImageList
    {
        public string PTypeID_ { get; set; }

        public string DbName { get; set; }
    }

    public class GetPTypeSaleReportRootObject
    {
        public string EditionName { get; set; }

        public string CountNub { get; set; }

        /// <summary>
        /// ClassLinear appears only in this class; the other members overlap the other sale and
        /// stock report filters.
        /// </summary>
        public string ClassLinear { get; set; }

        public string DbName { get; set; }

        public string LoginID { get; set; }

        public string ParID_ { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string STypeID_ { get; set; }

        public string KTypeID_ { get; set; }

        public string BTypeID_ { get; set; }
    }

    public class GetPTypeStockQty
    {
        /// <summary>
        /// GetPTypeStockQty and GetPTypeStockQtyDetail declare the same four members in a different
        /// order.
        /// </summary>
        public string EditionName { get; set; }

        public string PTypeID_ { get; set; }

        public string STypeID_ { get; set; }

        public string DbName { get; set; }
    }

    public class GetPTypeStockQtyDetail
    {
        public string EditionName { get; set; }

        public string STypeID_ { get; set; }

        public string DbName { get; set; }

        public string PTypeID_ { get; set; }
    }

    public class GetSaleDetailReportRootObject
    {
        public string EditionName { get; set; }

        public string CountNub { get; set; }

        public string DbName { get; set; }

        public string LoginID { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string STypeID_ { get; set; }

        public string KTypeID_ { get; set; }

        public string PTypeID_ { get; set; }

        /// <summary>
        /// Spelled ETypeID with no trailing underscore, unlike the other type IDs of this class
        /// (STypeID_, KTypeID_, PTypeID_, BTypeID_).
        /// </summary>
        public string ETypeID { get; set; }

        public string BTypeID_ { get; set; }
    }

    public class GetSaleOrderPTypeReportObject
    {
    }

    public class GetSaleTopDataListRootObject
    {
    }

    public class GetStockFZReportRootObject
    {
    }

    public class GetStockReportRootObject
    {
        public string EditionName { get; set; }

        /// <summary>
        /// Same members as the two FZStockArea request classes, except that CountNub is a string
        /// here.
        /// </summary>
        public string CountNub { get; set; }

        public string STypeID_ { get; set; }

        public string DbName { get; set; }

        public string LoginID { get; set; }

        public string ParID_ { get; set; }

        public string KTypeID_ { get; set; }
    }

    public class GetStockSaleBranchReport
    {
        public string EditionName { get; set; }

        public string STypeID_ { get; set; }

        public string DbName { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }
    }

    public class GetStockSalePTypeDistrReport
    {
        public string EditionName { get; set; }

        public string STypeID_ { get; set; }

        public string KTypeID_ { get; set; }

        public string DbName { get; set; }

        public string PTypeID_ { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }
    }

    public class GetStockSalePTypeReport
    {
        public string EditionName { get; set; }

        public string STypeID_ { get; set; }

        public string KTypeID_ { get; set; }

        public string DbName { get; set; }

        public string ParID_ { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }
    }

    public class GetStockSaleStockReport
    {
        public string EditionName { get; set; }

        public string DbName { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string STypeID_ { get; set; }
    }

    public class GetVipCardRootObject
    {
    }

    public class ReqBaseJson
    {
        /// <summary>
        /// LoginID and DbName only; other request classes repeat these two members rather than
        /// deriving from this class.
        /// </summary>
        public string LoginID { get; set; }

        public string DbName { get; set; }
    }

    public class ReqJsonGetBillJointSearchOfBillList
    {
    }

    public class ReqJsonGetBillReportOfBillBody
    {
    }

    public class ReqJsonGetBillReportOfBillHead
    {
    }

    public class ReqJsonGetBillReportOfBillList
    {
    }

    public class ReqJsonGetBranchInteriorDetailReport
    {
    }

    public class ReqJsonGetBranchInteriorReport
    {
    }

    public class ReqJsonGetBranchPriceTrack
    {
        /// <summary>
        /// Carries PTypeID_ and STypeID_ with no date range, unlike
        /// ReqJsonGetPTypeSaleBillDetailReport, which adds BeginDate and EndDate to the same
        /// fields.
        /// </summary>
        public string EditionName { get; set; }

        public string DbName { get; set; }

        public string PTypeID_ { get; set; }

        public string STypeID_ { get; set; }
    }

    public class ReqJsonGetBTypeAPARTotal
    {
        public string EditionName { get; set; }

        public string DbName { get; set; }

        public string BTypeID_ { get; set; }

        public string STypeID_ { get; set; }

        public string ArApType { get; set; }
    }

    public class ReqJsonGetCollectionReport
    {
        public string EditionName { get; set; }

        public string DbName { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string STypeID_ { get; set; }
    }

    public class ReqJsonGetETypeBusinessReportByFZNet
    {
    }

    public class ReqJsonGetETypeBusinessReportByFZS
    {
    }

    public class ReqJsonGetOnePTypeColorSizeSaleRanking
    {
    }

    public class ReqJsonGetPTypeSaleBillDetailReport
    {
        public string EditionName { get; set; }

        public string DbName { get; set; }

        public string PTypeID_ { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string STypeID_ { get; set; }
    }

    public class ReqJsonGetPTypeStockAreaDetailReport
    {
        public string EditionName { get; set; }

        public string DbName { get; set; }

        /// <summary>
        /// Carries LoginID alongside PTypeID_ and STypeID_ but, unlike the FZStockArea requests,
        /// has no KTypeID_ or CountNub.
        /// </summary>
        public string LoginID { get; set; }

        public string PTypeID_ { get; set; }

        public string STypeID_ { get; set; }
    }

    public class ReqJsonGetSaleProfitRanking
    {
    }

    public class ReqJsonGetStatsBoardOfARAPTotalReport
    {
    }

    public class ReqJsonGetStatsBoardOfBuySaleReport
    {
    }

    public class ReqJsonGetStatsBoardOfBuySaleTrendReport
    {
    }

    public class ReqJsonGetStatsBoardOfInstantSumReports
    {
    }

    public class ReqJsonGetStatsBoardOfInventoryTopReport
    {
    }

    public class ReqJsonGetStatsBoardOfSaleTopReport
    {
    }

    public class ReqJsonGetSTypeBuyPTypeDetailReport
    {
    }

    public class ReqJsonGetSTypeBuyPTypeReport
    {
    }

    public class ReqJsonGetSTypeBuyReport
    {
    }

    public class ReqJsonGetVipCardConsumeReport
    {
    }

    public class ReqJsonGetVipStoredCard
    {
    }

    public class ReqJsonSubmitSendBillCheck
    {
        /// <summary>
        /// The submission is a head object plus a list of rows; both are null until set, so readers
        /// must check BillBody before iterating it.
        /// </summary>
        public ReqJsonSubmitSendBillCheck_BillIndex BillIndex { get; set; }

        public List<ReqJsonSubmitSendBillCheck_BillBody> BillBody { get; set; }

        /// <summary>
        /// DbName sits on the outer object, not in BillIndex, and this request carries no LoginID;
        /// the head carries CheckUserID instead.
        /// </summary>
        public string DbName { get; set; }
    }

    public class ReqJsonSubmitSendBillCheck_BillBody
    {
        public string SourceDlyOrder { get; set; }

        /// <summary>
        /// PTypeID and UnitID have no trailing underscore here, unlike the ID members of the report
        /// request classes.
        /// </summary>
        public string PTypeID { get; set; }

        public string UnitID { get; set; }

        public string UnitNum { get; set; }

        /// <summary>
        /// SourceQty and CheckQty are text, so comparing them means parsing both first; an empty or
        /// non-numeric value fails at that parse, not when the object is built.
        /// </summary>
        public string SourceQty { get; set; }

        public string CheckQty { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// ColorID and SizeID sit beside PTypeID on each row, so the type allows one product to
        /// appear on several rows that differ only in these two values.
        /// </summary>
        public string ColorID { get; set; }

        public string SizeID { get; set; }
    }

    public class ReqJsonSubmitSendBillCheck_BillIndex
    {
        public string BillID { get; set; }

        public string BillType { get; set; }

        public string SourceBillType { get; set; }

        public string SourceBillID { get; set; }

        /// <summary>
        /// BillDate is text, like every other date in this file.
        /// </summary>
        public string BillDate { get; set; }

        public string CheckMode { get; set; }

        public string CheckUserID { get; set; }

        public string Comment { get; set; }
    }

    public class ReqJsonwx_GetUserDepositPTypeDetail
    {
    }

    public class ReqJsonwx_GetUserDepositPTypeList
    {
    }

    public class ReqJsonwx_GetUserIntegralDetail
    {
    }

    public class ReqJsonwx_GetUserStoredDetail
    {
    }

    public class ReqJsonwx_GetUserVipCardInfo
    {
    }

    public class ReqJsonwx_UserBindVipCard
    {
    }

    public class ReqJsonwx_UserModifyPassWord
    {
    }

    public class ReturnJSon
    {
        /// <summary>
        /// Rows are typed as object, so a row of any shape can be placed in the list; the list is
        /// null until assigned.
        /// </summary>
        public List<object> DataList { get; set; }
    }

    public class SubmitBillAudit
    {
    }

    public class UserBaiduSignObject
    {
        public string BranchID { get; set; }

        public string DeviceID { get; set; }

        /// <summary>
        /// Coordinates are strings, so their precision is whatever text the client sends, and
        /// nothing here checks their range.
        /// </summary>
        public string Longitude { get; set; }

        public string Latitude { get; set; }

        public string Address { get; set; }

        public string Comment { get; set; }

        public string LoginID { get; set; }

        public string DbName { get; set; }
    }

    public class VipCardFZConsumptionObject
    {
    }
}
