/*
 * An abstract base class for the data access of the web back end, one subclass per edition. The
 * base class runs only one query itself: Login reads Belrator_User through the helper that
 * SQLDBManger.getDbHelper returns for the given database name. The three WLT-prefixed virtual
 * methods forward to their RALMEVEL-prefixed counterparts, so an edition gets both behaviours by
 * implementing the RALMEVEL one. Every other member is abstract and must be supplied by each
 * concrete edition. All of them except GenerateId take a database-name string, which routes the
 * call to that account set's database.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBUtility.DBManager;
using Model;
using Model.WebModels;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// 网页后台各版本的基类，版本类由 WEBEditionNameManger 按账套的 EditionName 创建
    /// </summary>
    public abstract class BaseWEBEditionName
    {
        /// <summary>
        /// 用户登录：返回用户名与密码相符、未删除未停用的 Belrator_User 行
        /// </summary>
        public DataTable Login(string name, string pwd, string dBName)
        {
            // A row matches only when the login name and password both equal the given values and
            // both Deleted and IsStop are 0. A user who is deleted or stopped gets an empty
            // result, the same as a wrong password. SELECT * returns every column of the matching
            // row, including PassWord, to the caller.
            string sql = "SELECT * FROM Belrator_User WHERE LoginName=@LoginName AND PassWord=@PassWord AND Deleted=0 AND IsStop=0";
            // The two values travel as SqlParameter objects and are not spliced into the SQL text,
            // and their names must match the @LoginName and @PassWord placeholders exactly. The
            // helper is fetched from dBName on every call. Only Tables[0], the first table of the
            // returned set, is handed back.
            return SQLDBManger.getDbHelper(dBName).Query(sql, new SqlParameter("@LoginName", name), new SqlParameter("@PassWord", pwd)).Tables[0];
        }

        /// <summary>同 GetRALMEVELCommoditiesTreeList</summary>
        public virtual DataTable GetWLTCommoditiesTreeList(string DBName)
        {
            // Because GetRALMEVELCommoditiesTreeList is abstract, virtual dispatch runs the
            // edition's own override here. An edition that needs a different WLT tree overrides
            // this method and leaves the RALMEVEL one alone.
            return GetRALMEVELCommoditiesTreeList(DBName);
        }
        /// <summary>同 DeleteRALMEVELRights</summary>
        public virtual int DeleteWLTRights(string loginID, string fromID, string DBName)
        {
            // The arguments are forwarded unchanged and in the same order. For example,
            // DeleteWLTRights("A", "B", db) becomes DeleteRALMEVELRights("A", "B", db), and the
            // edition's int result is returned as is.
            return DeleteRALMEVELRights(loginID, fromID, DBName);
        }
        /// <summary>同 GetRALMEVELBankRights</summary>
        public virtual DataTable GetWLTBankRights(string typeId, string UserId, string aparid, string type, string DBName)
        {
            // All five arguments keep their positions: typeId, UserId, aparid, type, then DBName.
            return GetRALMEVELBankRights(typeId, UserId, aparid, type, DBName);
        }

        /// <summary>
        /// Every abstract member from here on must be implemented by each concrete edition class.
        /// Adding a new abstract member here stops every derived edition from compiling until it
        /// gets an override.
        /// </summary>
        public abstract DataSet GetGrapPriceTypes(string dBName);
        public abstract string GetUserGrapBranchType(string loginID, string dbName);
        public abstract int OpenMessageRights(string loginid, string DBName);
        public abstract int IfCommoditiesImagesExists(string ptypeid, string nubcount, string DBName);
        public abstract int AddPtypeImage(string ptypeid, string nub, string ImagePath, string DBName);
        public abstract int UpdateSeal(byte[] imageBytes, string indexnum, int imagenum, string DBName);
        public abstract int UpdateImage2(byte[] imageBytes, string DBName);
        public abstract int UpdateImage3(byte[] imageBytes, string DBName);
        /// <summary>
        /// Unlike UpdateImage2 and UpdateImage3, this method and UpdateSeal also take key arguments
        /// (ptypeid and nub here, indexnum and imagenum there) alongside the bytes.
        /// </summary>
        public abstract int UpdateCommoditiesImages(string ptypeid, string nub, byte[] imageBytes, string DBName);
        public abstract int NewCommoditiesPhotoes(string ptypeid, string imagePath, string DBName);
        public abstract DataTable GetPhotosList(string numcount, string ptypeid, string DBName);
        public abstract DataTable GetPhotosWallList(string ptypeid, string DBName);
        /// <summary>
        /// The edition name arrives here as an explicit argument, separate from the subclass this
        /// call is dispatched to.
        /// </summary>
        public abstract bool InsertImages(string typeid, string DBName, string EditionName);
        public abstract DataTable GetUnitName(string typeid, string DBName);
        public abstract int SaveStockStandard(string value1, string value2, string typeid, string DBName);
        /// <summary>
        /// The ref count parameter lets the implementation write a value back into the caller's
        /// variable. C# requires that variable to be definitely assigned before the call. The order
        /// here is page, then pagesize.
        /// </summary>
        public abstract DataTable GetCommoditiesInfo(int page, int pagesize, ref int count, string parid, string typeid, string contion, string search, string DBName);
        public abstract DataTable GetRALMEVELCommoditiesTreeList(string DBName);
        public abstract string GetTagsName(string ptypeid, string DBName);
        public abstract DataTable GetTagsList(int page, int pagesize, ref int count, string strWhere, string DBName);
        public abstract int TagsIsExitsts(string classname, string DBName);
        public abstract int UpdateTags(string operation, string nub, string classname, string comment, string DBName);
        public abstract int DeleteTags(string nub, string DBName);
        public abstract int DeleteRelationship(string ptypeid, string DBName);
        public abstract int ExistsRelationship(string ptypeid, string classid, string DBName);
        public abstract int NewRelationship(string nub, string ptypeid, string classid, string DBName);
        public abstract bool DeleteCommoditiesPhotoes(string ptypeid, string count, string DBName);
        public abstract string IsStockStandards(string DBName);
        public abstract int SetProducer(string btypeid, string fullname, string DBName);
        /// <summary>
        /// DBName comes first in this signature. The ref fullName parameter means the
        /// implementation can replace the caller's string.
        /// </summary>
        public abstract int PLImportEmploee(string DBName, ref string fullName, string etypeid);
        public abstract string IsUserPower(string DBName);
        public abstract DataTable GetRALMEVELUserRightsList(int page, int pagesize, ref int count, string DBName);
        public abstract DataTable GetisstopUserRegister(string typeid, string VirualName, string DBName);
        public abstract bool updateBindingPnoneMode(string loginid, string guid, string DBName);
        public abstract bool delBindingPnoneMode(string loginid, string DBName);
        public abstract DataTable GetRALMEVELPriceRightsList(string userid, string DBName);
        public abstract int UpdateRALMEVELPriceRights(string loginID, List<ReqUserPriceLimits> priceLimits, string type, string dbName);
        public abstract DataTable GetFastSetCommoditiesRights(string DBName);
        public abstract DataTable GetRALMEVELCommoditiesRightsList(string sqlWhere, string order, string ParId, string UserId, string DBName);
        public abstract DataTable GetCommoditiesByGroup(string PtypeCode, string DBName);
        /// <summary>
        /// The Update*Rights methods from here down to UpdateRALMEVELBranchRights all take an
        /// EditionName first and the user ID and database name last. The codes and flags in between
        /// are plain strings, so swapping two of them still compiles.
        /// </summary>
        public abstract int UpdateRALMEVELCommoditiesRights(string EditionName, string PCode, string PZT, string UserId, string DBName);
        public abstract DataTable GetWTCompaniesRights(string sqlWhere, string order, string ParId, string UserId, string DBName);
        public abstract int UpdateRALMEVELCompaniesRights(string EditionName, string BCode, string BZT, string UserId, string DBName);
        public abstract DataTable GetRALMEVELWarehousesRights(string sqlWhere, string order, string ParId, string UserId, string DBName);
        public abstract int UpdateRALMEVELWarehousesRights(string EditionName, string SCode, string SZT, string UserId, string DBName);
        public abstract DataTable GetRALMEVELBankRights(string typeId, string UserId, string aparid, string type, string DBName);
        public abstract int UpdateRALMEVELBankRights(string EditionName, string AtypeId, string PZT, string UserId, string DBName);
        public abstract DataTable GetRALMEVELStaffMemberRights(string ParId, string UserId, string DBName);
        public abstract int UpdateRALMEVELStaffMemberRights(string EditionName, string AtypeId, string PZT, string UserId, string DBName);
        public abstract DataTable GetRALMEVELBranchList(string sqlWhere, string order, string ParId, string UserId, string DBName);
        public abstract int UpdateRALMEVELBranchRights(string EditionName, string PCode, string PZT, string UserId, string DBName);
        public abstract DataTable GetRALMEVELCopyRightsList(string where, string DBName);
        public abstract int DeleteRALMEVELRights(string loginID, string fromID, string DBName);
        public abstract int CopyRALMEVELBasicRights(string _LoginID, string FromID, string DBName);
        /// <summary>
        /// This is the three-string overload of UpdateRALMEVELPriceRights (two IDs plus the
        /// database name). It sits beside CopyRALMEVELBasicRights, which has the same parameter
        /// shape.
        /// </summary>
        public abstract int UpdateRALMEVELPriceRights(string _LoginID, string FromID, string DBName);
        /// <summary>
        /// The paging order here is pagesize before page, which is the reverse of
        /// GetCommoditiesInfo. Because both are int, passing them in the wrong order compiles
        /// without error.
        /// </summary>
        public abstract DataTable GetLimitGroupSet(int pagesize, int page, string LimitId, ref int count, string DBName);
        public abstract bool UpdateLimitGroupSet(string LimitValue, string LimitId, string Sort, string LimitType, string DBName);
        public abstract bool UpdateLimitGroupSetList(string LimitValue, string LimitId, string LimitType, string DBName);
        /// <summary>
        /// GetPtypeGroup and GetPtypeGroupSet also take pagesize before page, followed by ref
        /// count.
        /// </summary>
        public abstract DataTable GetPtypeGroup(int pagesize, int page, ref int count, string DBName);
        public abstract DataTable GetPtypeGroupSet(string PtypeCode, int pagesize, int page, ref int count, string DBName);
        public abstract bool InsertCheckPtypeCode(string ptypeCode, string ptypeName, string DBName);
        public abstract bool AddPtypeGroup(string ptypeCode, string ptypeName, string comment, string DBName);
        public abstract bool EditCheckPtypeCode(string ptypeId, string ptypeCode, string ptypeName, string DBName);
        public abstract bool EditPtypeGroup(string ptypeId, string ptypeCode, string ptypeName, string comment, string DBName);
        public abstract bool DelPtypeGroup(string ptypeId, string DBName);
        public abstract bool AddPtypeGroupSet(string ptypeid, string commodityBtypeid, string DBName);
        public abstract DataTable GetFastCommodities(string DBName);
        public abstract bool DelPtypeGroupSet(string ptypeId, string typeid, string DBName);
        public abstract int DeleteUserRights(string LoginID, int Num, string DBName);
        public abstract int RepeatLoginID(string loginCode, string DBName);
        public abstract int OnlineVerificationAndRevOrStop(string loginsetOrIsStop, string LoginID, string OperationType, string DBName);
        /// <summary>
        /// DBName is the ninth of twelve string parameters here, not the last. Callers must place
        /// loginBetweenTime, retailEffaceDigit and retailEffaceType after it, by position.
        /// </summary>
        public abstract int NewOrUpdateUser(string OperationType, string LoginCode, string LoginID, string LoginName, string PassWord, string employee, string loginset, string Comment, string DBName, string loginBetweenTime, string retailEffaceDigit, string retailEffaceType);
        public abstract DataTable GetUserList(string DBName);
        public abstract DataTable GetLoginUserList(string DbName);
        /// <summary>
        /// C# cannot overload on return type alone. This DataTable version and the int version
        /// below are told apart by the extra pagesize and page parameters.
        /// </summary>
        public abstract DataTable GetcustomerSelect(string selType, string nameORcode, int pagesize, int page, string parid, string DBName);
        public abstract int GetcustomerSelect(string selType, string nameORcode, string parid, string DBName);
        /// <summary>
        /// This pair follows the same pattern: the DataTable overload takes pagesize and page, and
        /// the int overload takes only parid and the database name.
        /// </summary>
        public abstract DataTable GetBackcustomerSelect(int pagesize, int page, string parid, string DBName);
        public abstract int GetBackcustomerSelect(string parid, string DBName);
        /// <summary>
        /// This is the only member with no database-name parameter.
        /// </summary>
        public abstract string GenerateId();
        public abstract DataTable GetPtypeList(string aSel, string aCondition, string parid, string DBName);
        public abstract DataTable GetStore(string selType, string nameORcode, int pagesize, int page, string parid, string DBName);
        /// <summary>
        /// GetStoreCount takes the same filters as GetStore minus the two paging ints. GetBranch
        /// and GetBranchCount, and the *Back pairs, follow the same split.
        /// </summary>
        public abstract int GetStoreCount(string selType, string nameORcode, string parid, string DBName);
        public abstract DataTable GetStoreBack(int pagesize, int page, string parid, string DBName);
        public abstract int GetStoreCountBack(string parid, string DBName);
        public abstract DataTable GetBranch(string selType, string nameORcode, int pagesize, int page, string parid, string DBName);
        public abstract int GetBranchCount(string selType, string nameORcode, string parid, string DBName);
        public abstract DataTable GetBranchBack(int pagesize, int page, string parid, string DBName);
        public abstract int GetBranchCountBack(string parid, string DBName);
        public abstract DataTable GetEmployeeList(string aSel, string aCondition, string parid, string DBName);
        public abstract DataTable GetOriginatorSList(string aSel, string aCondition, string DBName);
        public abstract DataTable GetUserListMore(string aSel, string aCondition, string strWhere, string DBName);
        public abstract DataTable GetUserDataTable(string DBName);
        public abstract DataTable GetAttendanceStatLat(string employeeid, string starttime, string DBName);
        public abstract DataTable GetPhotoQueryUrl(string bdate, string edate, string etypeid, string btypeid, string imagetype, string deletedFlag, string DBName);
        /// <summary>
        /// This takes the same six filters as GetPhotoQueryUrl, then adds pagesize, page and ref
        /// count in that order.
        /// </summary>
        public abstract DataTable GetPhotoQueryList(string bdate, string edate, string etypeid, string btypeid, string imagetype, string deletedFlag, int pagesize, int page, ref int count, string DBName);
        public abstract DataTable ImageType(string DBName);
        public abstract bool UpdateImgType(string isstop, string typeusercode, string DBName);
        public abstract bool AddImgType(string typename, string DBName);
        public abstract bool IsImgType(string typename, string DBName);
        public abstract bool UpdataTypeName(string typename, string num, string DBName);
        public abstract DataTable GetRegisteList(string VirualName, string DbName);
        public abstract string GetIfRegister(string DbName);
        public abstract string GetTijiao(string DbName);
        public abstract bool GetRegister(string DbName);
        public abstract DataTable GetAllRegisterInfo(string virtualname, string DbName);
        /// <summary>
        /// UpdateGetRegisterID and SaveRegSoftware have identical lists of thirteen string
        /// parameters, so a call written for one compiles against the other.
        /// </summary>
        public abstract bool UpdateGetRegisterID(string Cusercode, string Company, string Sheng, string Shi, string RegisterType, string Person, string Tel, string Usercount, string Payfor, string banben, string id, string virtualname, string DbName);
        public abstract bool SaveRegSoftware(string Cusercode, string Company, string Sheng, string Shi, string RegisterType, string Person, string Tel, string Usercount, string Payfor, string banben, string id, string virtualname, string DbName);
        public abstract DataTable GetRegisterIDIstop(string virtualname, string DbName);
        public abstract bool UpdateRegisterData(string type, string uniqueid, string pcid, string Cusercode, string Company, string Sheng, string Shi, string Person, string Tel, string Usercount, string PayFor, string banben, string virualname, string DbName);
        public abstract DataTable GetUserLife(string VirualName, string DbName);
        public abstract DataTable GetDataBy(string virualname, string DbName);
        /// <summary>
        /// Model.Belrator_Register is written with its full namespace qualification here.
        /// </summary>
        public abstract bool UpdateWltdata(Model.Belrator_Register model, string virualname, string DbName);
        public abstract int GetUserRegisterCount(string VirualName, string DbName);
        public abstract bool DelImieInfo(string pcid, string uniqueid, string VirualName, string DbName);
        public abstract bool DelAllRegisterUser(string VirualName, string DbName);
        public abstract bool LeavingorRestong(string Guid, string deleted, string VirualName, string DbName);
        public abstract bool Updatep(string type, string uniqueid, string pcid, string Cusercode, string Company, string Sheng, string Shi, string Person, string Tel, string Usercount, string PayFor, string banben, string virualname, string DbName);
        /// <summary>
        /// DelHolidayData returns an int count rather than a bool like the surrounding update
        /// methods.
        /// </summary>
        public abstract int DelHolidayData(string num,string DBName);
        /// <summary>
        /// The argument order is DBName first and lonLat second.
        /// </summary>
        public abstract bool UpdateLatitudeLongitude(string DBName, string lonLat);
        public abstract DataTable GetLoginData(string imie, string name, string type, string tel, string virual, string DbName);
        public abstract bool UpdateUserUpID(string Guid, string upid, string VirualName, string DbName);
        public abstract bool UpdateOne(string imie, string VirualName, string DbName);
        public abstract DataTable GetInOutImg(string loginID, string aQDate, string aFlag, string DBName);
        public abstract DataTable GetDataByCus(string contion, string DbName);
        public abstract DataTable GetDataByEmp(string contion, string DbName);
        public abstract DataTable GetDataByImgType(string contion, string DbName);
        public abstract DataTable GetDataByDate(string contion, string DbName);
        public abstract DataTable GetImgType(string DbName);
        /// <summary>
        /// The four *Detail methods here return List&lt;Belrator_UpimageModel&gt; instead of
        /// DataTable. Each one takes a filter value, dateType, pagetype and the database name.
        /// </summary>
        public abstract List<Belrator_UpimageModel> GetDataByCusDetail(string storeID, string dateType, string pagetype, string DbName);
        public abstract List<Belrator_UpimageModel> GetDataByEmpDetail(string eTypeid, string dateType, string pagetype, string DbName);
        public abstract List<Belrator_UpimageModel> GetDataByTypeDetail(string imgType, string dateType, string pagetype, string DbName);
        public abstract List<Belrator_UpimageModel> GetDataByDateDetail(string Date, string dateType, string pagetype, string DbName);
        /// <summary>
        /// Each GetImageBy*Detail method pairs one filter value with choosestype... (choosetype)
        /// and the database name, and returns a DataTable.
        /// </summary>
        public abstract DataTable GetImageByCusDETAIL(string BTYPEID, string choosetype, string DbName);
        public abstract DataTable GetImageByEmpDetail(string ETYPEID, string choosetype, string DbName);
        public abstract DataTable GetImageByTypeDetail(string TYPEID, string choosetype, string DbName);
        public abstract DataTable GetImageByDateDetail(string Date, string choosetype, string DbName);
        public abstract DataTable GetPhotoDetailDataUrl(string id, string dateType, string pagetype, string DbName);
        public abstract DataTable RefreshImage(string DbName);
        /// <summary>
        /// DeleteImage takes a type ID and a number, and returns an int.
        /// </summary>
        public abstract int DeleteImage(string typeid, string num, string DbName);
    }
}
