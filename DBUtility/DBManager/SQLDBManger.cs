/*
 * Caches one DbHelperSQL per database name for the life of the process, creating each helper on
 * first request.
 */
using System.Collections.Generic;

namespace DBUtility.DBManager
{
    /// <summary>
    /// 按数据库名取 DbHelperSQL，每个数据库一个对象
    /// </summary>
    public class SQLDBManger
    {
        private static readonly object objs = new object();

        private static readonly Dictionary<string, DbHelperSQL> helpers = new Dictionary<string, DbHelperSQL>();

        public static DbHelperSQL getDbHelper(string name)
        {
            // The lock makes the lookup and the add one step, so concurrent first calls for a name
            // create a single helper. Names use the default case-sensitive comparer, so "abc" and
            // "ABC" get separate helpers.
            lock (objs)
            {
                DbHelperSQL helper;
                if (!helpers.TryGetValue(name, out helper))
                {
                    helper = new DbHelperSQL(name);
                    helpers.Add(name, helper);
                }
                return helper;
            }
        }
    }
}
