/*
 * Runs lookups against one table through a database helper fetched by name on every call. Each SQL
 * string is built by joining the arguments in after EscapeSql doubles their single quotes. Two
 * methods report whether a row with a given code exists, one also requiring a matching Virtual
 * value, and both ignore rows whose state is '3'. Two others return the rows with State '0',
 * either for one Virtual value or for rows with no Virtual value. No state is shared, so the calls
 * can come in any order.
 */
using DBUtility.DBManager;
using System;
namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 账套结果检索
    /// </summary>
    public class TestZT
    {
        /// <summary>
        /// 判断账套记录是否存在
        /// </summary>
        /// <param name="ZTCode"></param>
        /// <returns></returns>
        public Boolean GetList(string ZTCode)
        {
            Boolean returnvalue = false;
            System.Data.DataTable dt = new System.Data.DataTable();
            // A null ZTCode stays null after EscapeSql and joins the string as empty text, so the
            // query then matches rows whose ZTCode is ''.
            string sql = " Select *  "
                      + " From Belrator_ZT where 1=1 "
                      + " and  ZTCode='" + EscapeSql(ZTCode) + "' and state!='3'";
            dt = SQLDBManger.getDbHelper("RalmevelSystemData").Query(sql).Tables[0];
            // Any row count above zero means a match; the rows themselves are never read.
            if (dt.Rows.Count > 0)
            {
                returnvalue = true;
            }
            else
            {
                returnvalue = false;
            }
            return returnvalue;
        }


        /// <summary>
        /// 判断账套虚拟记录是否存在
        /// </summary>
        /// <param name="ZTCode"></param>
        /// <param name="virtualname"></param>
        /// <returns></returns>
        public Boolean GetListvirytual(string ZTCode,string virtualname)
        {
            Boolean returnvalue = false;
            System.Data.DataTable dt = new System.Data.DataTable();
            // Both filters must match, so a code stored under a different Virtual value gives
            // false.
            string sql = " Select *  "
                      + " From Belrator_ZT where 1=1 "
                      + " and  ZTCode='" + EscapeSql(ZTCode) + "'  and Virtual='"+EscapeSql(virtualname)+"'  and state!='3' ";
            dt = SQLDBManger.getDbHelper("RalmevelSystemData").Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                returnvalue = true;
            }
            else
            {
                returnvalue = false;
            }
            return returnvalue;
        }


        /// <summary>
        /// 检索账套虚拟记录
        /// </summary>
        /// <param name="virtualname"></param>
        /// <returns></returns>
        public System.Data.DataTable GetListvirtualData(string virtualname)
        {
            string sql = " Select  *  "
                      + " From Belrator_ZT  "+
                      " where 1=1 and State='0'  and Virtual='"+ EscapeSql(virtualname) + "'  and state!='3' ";
            return SQLDBManger.getDbHelper("RalmevelSystemData").Query(sql).Tables[0];
        }

        /// <summary>
        /// 检索账套非虚拟记录
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetListData()
        {
            // Both an empty string and null count as no Virtual value.
            string sql = " Select  *  "
                      + " From Belrator_ZT  " +
                      " where 1=1 and State='0'  and (Virtual='' or Virtual is null ) and state!='3' ";
            return SQLDBManger.getDbHelper("RalmevelSystemData").Query(sql).Tables[0];
        }

        private static string EscapeSql(string value)
        {
            // Doubling quotes keeps a value such as O'Neil inside its literal: it becomes
            // 'O''Neil'.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
