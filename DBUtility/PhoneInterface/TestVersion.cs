/*
 * Reads TypeValues for the SerVer and SerEdition rows of Belrator_Sysdata in one UNION ALL query
 * and returns them as a table.
 */
using System.Data;

namespace DBUtility.PhoneInterface
{
    public class TestVersion
    {
        public DataTable GetList(string DbName)
        {
            string sqlstr = " select TypeValues from Belrator_Sysdata WHERE (TypeName='SerVer' )   UNION ALL   select TypeValues from Belrator_Sysdata WHERE (TypeName='SerEdition')  ";
            return DBManager.SQLDBManger.getDbHelper(DbName).Query(sqlstr).Tables[0];
        }
    }
}
