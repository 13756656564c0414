/*
 * Resolves a version name to an instance of a class in this namespace, created by reflection and
 * kept in a shared static cache. It also defines one SQL-backed edition, FZSIIV30, plus
 * member-less subclasses that inherit behaviour unchanged. Each FZSIIV30 query is built as text
 * from escaped inputs, run through SQLDBManger.getDbHelper(dbName), and returned as a table, data
 * set, first cell or helper result. The user-type lookups feed permission pruning: NewOrUpdateUser
 * and DeleteWLTRights use the returned tag as a column name in Belrator_UserLimitModel, and skip
 * that filter when the lookup gives "NotType".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using DBUtility.DBManager;
using System.Data;


namespace DBUtility.WEBEditionName
{
    public class WEBEditionNameManger
    {
        private static object lockObject = new object();


        /// <summary>
        /// Keyed by the requested version name. A value is null when no type of that name exists or
        /// the type does not derive from BaseWEBEditionName, and that null stays cached for later
        /// calls.
        /// </summary>
        public static Dictionary<string, object> operClassesDict = new Dictionary<string, object>();

        /// <summary>
        /// Synchronized on a static method locks on the type, so only one caller at a time runs the
        /// check, create and add sequence.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static BaseWEBEditionName GetPhoneInterfaceVersion(string Version)
        {
           

            if (!operClassesDict.Keys.Contains(Version))
            {
                // Version must be a bare class name, e.g. "FZSIIV88" becomes
                // "DBUtility.WEBEditionName.FZSIIV88". The "as" cast turns an unrelated type into
                // null.
                BaseWEBEditionName edition = Assembly.GetExecutingAssembly().CreateInstance("DBUtility.WEBEditionName." + Version) as BaseWEBEditionName;

                lock (lockObject)
                {
                    if (!operClassesDict.Keys.Contains(Version))
                    {
                        operClassesDict.Add(Version, edition);
                    }
                }

                // On the first request the caller gets the instance that was just created and
                // stored.
                return edition;
            }

            object outObj = null;
            // Later requests return the stored object, so every caller shares one instance per
            // version name.
            operClassesDict.TryGetValue(Version, out outObj);

            return outObj as BaseWEBEditionName;
        }
    }

    public class FZSIIV30 : FZNetII64
    {
        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null value stays null, which concatenation and string.Format render
        /// as empty text.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 检索商品树
        public override DataTable GetWLTCommoditiesTreeList(string DBName)
        {
            StringBuilder sbSql = new StringBuilder();
            // Returns every undeleted PType row whose leveal is not 0. Constant columns such as ''
            // BarCode and '0' UseLifeDay give the table the column set its callers read.
            sbSql.Append("select A.TypeID TypeID_,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName name, Standard,Type,Area,name NamePy,'0' as UseLifeDay,'' as PerMitNo,''as Unit1, '' as ColorIdList,'' as SizeIdList,Comment,'' rowindex from PType a where  a.leveal != 0 and    a.deleted=0 ");
            return SQLDBManger.getDbHelper(DBName).Query(sbSql.ToString()).Tables[0];
        }
        #endregion

        #region 获取用户类型
        /// <summary>
        /// 获取用户类型
        /// </summary>
        public override string GetUserGrapBranchType(string loginID, string dbName)
        {
            try
            {
                // BranchType 4, 7 and 3 map to tags. Any other value, including null when the LEFT
                // JOIN finds no branch, maps to HeadquartersTag. Any exception from the query or
                // its conversion is turned into "NotType".
                string sql = @"SELECT CASE WHEN br.BranchType = 4 THEN 'JoinShopTag'--加盟
	                                        WHEN br.BranchType = 7 THEN 'SelfShopTag'--自营
	                                        WHEN br.BranchType = 3 THEN 'ShoppeTag'--专柜
                                            ELSE 'HeadquartersTag' END UserType --总部
                                        FROM
                                            Belrator_User wu
                                            INNER JOIN Employee e ON e.TypeId = wu.TypeID_
                                            LEFT JOIN Branch br ON e.BranchId = br.BranchID
                                        Where  wu.LoginID='" + SqlEscape(loginID) + "'";

                return SQLDBManger.getDbHelper(dbName).GetFirstCell(sql).ToString();
            }
            catch(Exception)
            {
                return "NotType";
            }
        }

        /// <summary>
        /// Same tag mapping, but it starts from an employee TypeId instead of a login, so no
        /// Belrator_User row is needed.
        /// </summary>
        public string GetUserGrapBranchTypeByGrapID(string typeID, string dbName)
        {
            try
            {
                string sql = @"SELECT CASE WHEN br.BranchType = 4 THEN 'JoinShopTag'--加盟
                                            WHEN br.BranchType = 7 THEN 'SelfShopTag'--自营
                                            WHEN br.BranchType = 3 THEN 'ShoppeTag'--专柜
                                            ELSE 'HeadquartersTag' END UserType --总部
                                        FROM
                                             Employee e 
                                            LEFT JOIN Branch br ON e.BranchId = br.BranchID
                                            WHERE e.TypeId='" + SqlEscape(typeID) + "'";

                return SQLDBManger.getDbHelper(dbName).GetFirstCell(sql).ToString();
            }
            catch (Exception)
            {
                return "NotType";
            }
        }
        #endregion

        #region 添加修改用户基本信息
        public override int NewOrUpdateUser(string OperationType, string LoginCode, string LoginID, string LoginName, string PassWord, string employee, string loginset, string Comment, string DBName, string loginBetweenTime, string retailEffaceDigit, string retailEffaceType)
        {
            string sql = string.Empty;
            // employee must be "typeId,fullName". Both org[0] and org[1] are read, so a value
            // without a comma throws here.
            string[] org = employee.Split(',');
            if (!string.IsNullOrEmpty(OperationType) && OperationType == "new")
            {
                // A new login gets a fresh 32-hex-digit GUID as LoginID, and the LoginID argument
                // is not used on this path.
                string id = System.Guid.NewGuid().ToString("N");
                sql = string.Format(@" Insert Into Belrator_User(SysType,LoginCode,LoginID,LoginName,TypeID_,FullName,PassWord,loginset,Comment,LoginTimeControl,retailEffaceDigit,retailEffaceType)  
                               values(0,'{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}' ,'{8}','{9}','{10}');", SqlEscape(LoginCode), id, SqlEscape(LoginName), SqlEscape(org[0]), SqlEscape(org[1]), SqlEscape(PassWord), SqlEscape(loginset), SqlEscape(Comment), SqlEscape(loginBetweenTime), SqlEscape(retailEffaceDigit), SqlEscape(retailEffaceType));
                // Adds a Belrator_UserRight row with LoginID '00000' and the new id as RightID,
                // stamped with the server's local time.
                sql += string.Format(@"insert into Belrator_UserRight(LoginID,RightID,xiwamaxtime) values('00000','{0}','{1}') ;", id, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if (!string.IsNullOrEmpty(OperationType) && OperationType == "update")
            {
                // The placeholders are out of order: {6} is the WHERE key and {7} is LoginCode.
                // Setting Deleted='0' also revives a deleted login.
                sql = string.Format(@"Update Belrator_User Set LoginTimeControl ='{0}',Deleted='0',LoginName='{1}',TypeID_='{2}',
                                                        FullName='{3}',PassWord='{4}',Comment='{5}',LoginCode='{7}',retailEffaceDigit='{8}',retailEffaceType='{9}' Where loginid='{6}' ;", SqlEscape(loginBetweenTime), SqlEscape(LoginName), SqlEscape(org[0]), SqlEscape(org[1]), SqlEscape(PassWord), SqlEscape(Comment), SqlEscape(LoginID), SqlEscape(LoginCode), SqlEscape(retailEffaceDigit), SqlEscape(retailEffaceType));

                // The tag comes from the employee being assigned (org[0]), not from the login's
                // current employee.
                string branchType = GetUserGrapBranchTypeByGrapID(org[0], DBName);

                // Given a tag, e.g. JoinShopTag for BranchType 4, the appended DELETE drops the
                // login's limits whose model row lacks JoinShopTag = 1. The tag is inserted
                // unescaped and comes only from the fixed CASE values.
                if (branchType != "NotType")
                {
                    //判断需要删除的权限
                    sql += string.Format(@"DELETE  Belrator_UserLimitMain
                                                        WHERE LoginID = '{0}'
                                                            AND LimitID NOT IN(SELECT  LimitID  FROM  dbo.Belrator_UserLimitModel  WHERE {1}= 1)", SqlEscape(LoginID), branchType);
                }
            }
            // An OperationType other than "new" or "update" leaves sql empty and passes it on
            // unchanged.
            return SQLDBManger.getDbHelper(DBName).ExcueNoQuery(sql);
        }
        #endregion

        #region 复制角色
        /// <summary>
        /// 复制角色
        /// </summary>
        public override int DeleteWLTRights(string loginID, string fromID, string DBName)
        {
            // The type is taken from the target login, so the copy is filtered by what the target
            // may hold.
            string userType = GetUserGrapBranchType(loginID, DBName);
            // The target's limits are deleted before the source's are copied. If loginID equals
            // fromID, the copy then finds no rows and the login ends with no limits.
            List<string> sqlArray = new List<string>()
            {
                "DELETE FROM Belrator_UserLimitMain WHERE LoginID='"+SqlEscape(loginID)+"';",
                @"INSERT INTO dbo.Belrator_UserLimitMain
                            ( LoginID,LimitID, LimitName, BillTag, Main, BillEdit, BillAccount,
                              BillRedAccount, BillQuery, BillCall, BillShare, BillAudit, BillCheck,
                              BillPickCheck, XiWaMaxTime, Comment )
                    SELECT  '"+SqlEscape(loginID)+@"',LimitID, LimitName, BillTag, Main, BillEdit, BillAccount,
                              BillRedAccount, BillQuery, BillCall, BillShare, BillAudit, BillCheck,
                              BillPickCheck, XiWaMaxTime, Comment FROM Belrator_UserLimitMain 
                    WHERE LoginID='"+SqlEscape(fromID)+"'" + (userType == "NotType" ? "" : " AND LimitID IN (SELECT LimitID FROM Belrator_UserLimitModel WHERE " + userType+"=1)")
            };
            // Both statements are handed together to ExecuteSqlTran, in list order.
            return SQLDBManger.getDbHelper(DBName).ExecuteSqlTran(sqlArray);
        }
        #endregion

        #region 获取价格类型
        /// <summary>
        /// 获取价格类型
        /// </summary>       
        public override DataSet GetGrapPriceTypes(string dBName)
        {
            // Produces two tables: type 'S' prices in Tables[0] and type 'D' prices in Tables[1],
            // each ordered by SortLevel.
            string sql = @"SELECT PriceTypeID,DisplayName AS PriceName FROM  PriceType WHERE Type IN ('S') ORDER BY SortLevel;
                                       SELECT PriceTypeID,DisplayName AS PriceName FROM  PriceType WHERE Type IN ('D') ORDER BY SortLevel;";

            return SQLDBManger.getDbHelper(dBName).Query(sql);
        }
        #endregion

        #region 获取用户银行账户权限
        /// <summary>
        ///  获取用户银行账户权限
        /// </summary>
        public override DataTable GetWLTBankRights(string typeId, string UserId, string aparid, string type, string DBName)
        {
            string sql = "";
            string sqlWhere = "";
            string TypeId1 = "";
            string ParID = "";
            string FullName = "";
            string UserCode = "";
            DataTable dtReturn = new DataTable();
            // An empty typeId selects top-level accounts (leveal 0); any other value selects the
            // children of that ParId. A null typeId throws at the Length check further down.
            if (typeId != "")
            {
                sqlWhere = " and A.ParId='" + SqlEscape(typeId) + "'";
            }
            if (typeId == "")
            {
                sqlWhere = " and A.leveal='0' ";
            }
            string strWhere = "";
            // Every variant is limited to branch '0000100001'.
            strWhere = "  AND a.BranchID ='0000100001' ";
            // "00000" keeps typeids starting 00001 or 00004. Other ids of five or more characters
            // keep four fixed groups, the last matched exactly because it has no %. Shorter ids
            // add no prefix filter.
            if (typeId == "00000")
            {
                sqlWhere += " and (A.typeid like '00001%' or A.typeid like '00004%' )";
            }
            else if (typeId.Length >= 5)
            {
                sqlWhere += " and (A.typeid like '0000100003%' or A.typeid like '0000100004%' or A.typeid like '0000400003%' OR A.typeid like '0000200005')      ";
            }
            TypeId1 = "A.typeid  ";
            ParID = "A.sonnum ";
            FullName = "fullname ";
            UserCode = "usercode";
            // For UserId "00000" every row gets SZT '2'. The join to Belrator_ARight contributes
            // no columns, and DISTINCT removes duplicates it might add.
            if (UserId == "00000")
            {
                sql = "select distinct " + ParID + "  ASonnum ,parid," + UserCode + " Ausercode," + TypeId1 + " AtypeId," + FullName + " AfullName, SZT='2'  from ATYPE A left join Belrator_ARight T on T.RightID=" + TypeId1 + " and   t.etypeid='" + SqlEscape(UserId) + "' where A.deleted!='1' " + sqlWhere + strWhere;
            }
            else
            {
                // Reads the user's RState on the root right '00000' to choose how SZT is filled.
                string SqlWlt = "Select RState From Belrator_ARight where etypeid='" + SqlEscape(UserId) + "' and RightId='00000'";
                string flg = SQLDBManger.getDbHelper(DBName).sqltoname(SqlWlt, 0);
                // "2" marks every account SZT '2'. With typeId "00000" the query is also
                // restricted to leveal '1'.
                if (flg == "2")
                {
                    if (typeId == "00000")
                    {
                        sql = "select " + ParID + " ASonnum,parid," + UserCode + "  Ausercode," + TypeId1 + " AtypeId," + FullName + "  AfullName,SZT='2' from ATYPE A where A.deleted!='1' AND A.leveal='1' " + sqlWhere + strWhere + "" + "  group by typeid ,parid,usercode,FullName,sonnum";
                    }
                    else
                    {
                        sql = "select " + ParID + "  ASonnum,parid," + UserCode + "  Ausercode," + TypeId1 + " AtypeId," + FullName + " AfullName,SZT='2' from ATYPE A where A.deleted!='1' " + sqlWhere + strWhere + "" + " group by typeid ,parid,usercode,FullName,sonnum";
                    }
                }
                else if (flg == "0")
                {
                    sql = "select " + ParID + "  ASonnum,parid," + UserCode + "  Ausercode," + TypeId1 + " AtypeId," + FullName + "  AfullName ,SZT='' from ATYPE A where A.deleted!='1'" + sqlWhere + strWhere + "" + " group by typeid ,parid,usercode,FullName,sonnum";
                }
                else
                {
                    // Any other flag reads per-account RState, which is null where the user has no
                    // Belrator_ARight row for that account.
                    sql = "select distinct " + ParID + "  ASonnum,parid," + UserCode + "  Ausercode," + TypeId1 + " AtypeId," + FullName + "  AfullName,T.RState SZT  from ATYPE A left join Belrator_ARight T on T.RightID=" + TypeId1 + " and   t.etypeid='" + SqlEscape(UserId) + "' where A.deleted!='1' " + sqlWhere + strWhere + "";
                }
            }

            return SQLDBManger.getDbHelper(DBName).Query(sql).Tables[0];
        }
        #endregion

    }
    /// <summary>
    /// Has no members. Resolving this name through GetPhoneInterfaceVersion yields FZSIIV30
    /// behaviour, and the same holds for its subclasses and for the FZPJ chain below.
    /// </summary>
    class FZSIIV87 : FZSIIV30
    {
    }
    class FZSIIV88 : FZSIIV87
    {
    }
    class FZSIIV89 : FZSIIV88
    {

    }
    public class FZPJ55 : FZSIIV30
    {
    }
    class FZPJ58 : FZPJ55
    {
    }
    class FZPJ59 : FZPJ58
    {
    }

    /// <summary>
    /// This chain adds nothing to FZNetII64, so these names resolve to its behaviour rather than
    /// FZSIIV30's overrides.
    /// </summary>
    class FZNetII97 : FZNetII64
    {
    }
    class FZNetII98 : FZNetII97
    {
    }
    class FZNetII995 : FZNetII98
    {
    }
}
