/*
 * Writes the rows of an in-memory table into a SQLite database in one transaction. A command
 * builder derives the INSERT from the columns that the caller's SELECT returns. The DataSet
 * overload writes only its first table, and a DataSet with no tables throws on Tables[0].
 */
using System.Data;
using System.Data.SQLite;

namespace DBUtility.SQLiteDBManager
{
    /// <summary>
    /// 手机端 SQLite 数据库访问
    /// </summary>
    public class DbHelperSQLite
    {
        /// <summary>将 ds 第一个表中新增的行经 SQLString 所选的表写入 SQLite 库</summary>
        public static int ExecuteSqlUpte(string SQLString, DataSet ds, string connectionString)
        {
            return ExecuteSqlUpte(SQLString, ds.Tables[0], connectionString);
        }

        /// <summary>将 dt 中新增的行经 SQLString 所选的表写入 SQLite 库</summary>
        public static int ExecuteSqlUpte(string SQLString, DataTable dt, string connectionString)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(SQLString, connection))
                using (SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter))
                {
                    // The adapter's commands are tied to the open transaction, so Commit covers
                    // every row written. If Update throws, Commit is skipped, and disposing the
                    // uncommitted transaction discards the partial write.
                    adapter.SelectCommand.Transaction = transaction;
                    adapter.InsertCommand = builder.GetInsertCommand();
                    adapter.InsertCommand.Transaction = transaction;
                    int rows = adapter.Update(dt);
                    transaction.Commit();
                    return rows;
                }
            }
        }
    }
}
