/*
 * Reads company account set rows for login, either through TestZT or by querying Belrator_ZT in
 * the RalmevelSystemData database.
 */
using System.Data;
using System.Data.SqlClient;
using DBUtility.DBManager;
using DBUtility.PhoneInterface;

namespace BLL
{
    /// <summary>
    /// 登录用的账套信息（系统库 RalmevelSystemData 的 Belrator_ZT）
    /// </summary>
    public class NewLoginBLL
    {
        /// <summary>启用的账套：virtualName 为空时取非虚拟账套，否则取该虚拟目录的账套</summary>
        public DataTable GetZTInfo(string virtualName)
        {
            // Both null and an empty string take the non-virtual branch.
            return string.IsNullOrEmpty(virtualName) ? new TestZT().GetListData() : new TestZT().GetListvirtualData(virtualName);
        }

        /// <summary>账套编号为 ztCode 的账套</summary>
        public DataTable GetZTInfoWithZTCode(string ztCode)
        {
            string sql = "SELECT * FROM Belrator_ZT WHERE ZTCode=@ZTCode AND State!='3'";
            // Rows with State '3' are excluded, and the code is passed as a parameter. Tables[0]
            // always exists because DbHelperSQL adds an empty table when no result set comes back.
            return SQLDBManger.getDbHelper("RalmevelSystemData").Query(sql, new SqlParameter("@ZTCode", ztCode)).Tables[0];
        }
    }
}
