/*
 * Runs SQL text and stored procedures against one database through a provider-neutral
 * DbProviderFactory, opening a fresh connection for each call. The constructor resolves the
 * factory and connection string once from the "SqlServer" setting. Every public method then goes
 * through Fill, which turns result sets into a DataSet, or NonQuery, which returns an affected-row
 * count, and both build their commands through Command. Cell reduces a DataSet to its first value
 * for the scalar helpers. ExecuteSqlTran is the only method that runs several statements on one
 * connection and transaction.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace DBUtility
{
    /// <summary>
    /// 数据库访问类：一个数据库一个对象，经 System.Data.Common 连接 connectionStrings 中 "SqlServer" 项所指的服务器
    /// </summary>
    public class DbHelperSQL
    {
        /// <summary>
        /// Both fields are set once in the constructor and never change, so one instance serves
        /// every call for its database.
        /// </summary>
        private readonly DbProviderFactory factory;
        private readonly string connectionString;

        public DbHelperSQL(string dbName)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["SqlServer"];
            factory = DbProviderFactories.GetFactory(setting.ProviderName);
            // The configured connection string is a format string whose {0} receives dbName; for
            // example, a value containing Database={0} with dbName ABC yields Database=ABC. If the
            // SqlServer entry is missing, setting is null and the constructor throws.
            connectionString = string.Format(setting.ConnectionString, dbName);
        }

        private DbParameter Parameter(string name, object value)
        {
            DbParameter parameter = factory.CreateParameter();
            parameter.ParameterName = name;
            // Null values become DBNull.Value because ADO.NET treats a null Value as a parameter
            // that was not supplied.
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        /// <summary>
        /// Every call opens its own connection, and each caller wraps it in using so it is closed
        /// when the call ends.
        /// </summary>
        private DbConnection Open()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            return connection;
        }

        private static DbCommand Command(DbConnection connection, string sql, IEnumerable<IDataParameter> parameters, CommandType type = CommandType.Text, int timeout = -1)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            command.CommandType = type;
            // A negative timeout keeps the provider default; 0 is passed through, which ADO.NET
            // treats as no limit.
            if (timeout >= 0)
            {
                command.CommandTimeout = timeout;
            }
            if (parameters != null)
            {
                foreach (IDataParameter parameter in parameters)
                {
                    // Null entries are skipped and null values are replaced by DBNull, so callers
                    // may pass optional parameters as null.
                    if (parameter != null)
                    {
                        if (parameter.Value == null)
                        {
                            parameter.Value = DBNull.Value;
                        }
                        command.Parameters.Add(parameter);
                    }
                }
            }
            return command;
        }

        private DataSet Fill(string sql, IEnumerable<IDataParameter> parameters, CommandType type = CommandType.Text, int timeout = -1, string tableName = null)
        {
            DataSet ds = new DataSet();
            using (DbConnection connection = Open())
            using (DbCommand command = Command(connection, sql, parameters, type, timeout))
            using (DbDataReader reader = command.ExecuteReader())
            {
                // DataTable.Load moves the reader to the next result set and closes it after the
                // last one, so each result set of a batch becomes one table named Table, Table1,
                // Table2 and so on, with tableName replacing only the first name.
                while (!reader.IsClosed)
                {
                    DataTable table = new DataTable(ds.Tables.Count == 0 && tableName != null ? tableName : "Table" + (ds.Tables.Count == 0 ? "" : ds.Tables.Count.ToString()));
                    table.Load(reader);
                    ds.Tables.Add(table);
                }
                // Detaches the parameters from the command so the same parameter objects can be
                // added to another command later.
                command.Parameters.Clear();
            }
            // This guarantees at least one table, so callers can index Tables[0] without checking
            // the count.
            if (ds.Tables.Count == 0)
            {
                ds.Tables.Add(new DataTable(tableName ?? "Table"));
            }
            return ds;
        }

        private int NonQuery(string sql, IEnumerable<IDataParameter> parameters, CommandType type = CommandType.Text)
        {
            using (DbConnection connection = Open())
            using (DbCommand command = Command(connection, sql, parameters, type))
            {
                int rows = command.ExecuteNonQuery();
                command.Parameters.Clear();
                return rows;
            }
        }

        /// <summary>
        /// Returns the first cell of the first table that has columns, or null when that table has
        /// no rows; the cell itself may be DBNull.Value. GetSingle maps DBNull to null, but
        /// GetFirstCell does not.
        /// </summary>
        private static object Cell(DataSet ds)
        {
            foreach (DataTable table in ds.Tables)
            {
                if (table.Columns.Count > 0)
                {
                    return table.Rows.Count > 0 ? table.Rows[0][0] : null;
                }
            }
            return null;
        }

        public DataSet Query(string SQLString)
        {
            return Fill(SQLString, null);
        }

        /// <summary>执行查询，Times 为超时秒数（0 为不限）</summary>
        public DataSet Query(string SQLString, int Times)
        {
            return Fill(SQLString, null, CommandType.Text, Times);
        }

        public DataSet Query(string SQLString, params IDataParameter[] cmdParms)
        {
            return Fill(SQLString, cmdParms);
        }

        /// <summary>执行查询，结果表命名为 tableName</summary>
        public DataSet Query(string SQLString, string tableName)
        {
            return Fill(SQLString, null, CommandType.Text, -1, tableName);
        }

        public DataTable QueryTable(string SQLString)
        {
            return Fill(SQLString, null).Tables[0];
        }

        public int ExecuteSql(string SQLString)
        {
            return NonQuery(SQLString, null);
        }

        public int ExecuteSql(string SQLString, params IDataParameter[] cmdParms)
        {
            return NonQuery(SQLString, cmdParms);
        }

        public int ExcueNoQuery(string SQLString)
        {
            return NonQuery(SQLString, null);
        }

        /// <summary>在一个事务中依次执行（每句都带上 cmdParms），返回影响的行数；出错时回滚并返回 0</summary>
        public int ExecuteSqlTran(List<string> SQLStringList, params IDataParameter[] cmdParms)
        {
            using (DbConnection connection = Open())
            using (DbTransaction transaction = connection.BeginTransaction())
            {
                try
                {
                    int count = 0;
                    foreach (string sql in SQLStringList)
                    {
                        // Strings of at most one character after trimming are skipped and add
                        // nothing to the count.
                        if (sql.Trim().Length > 1)
                        {
                            // Every statement receives the same cmdParms; clearing them after each
                            // run lets the next command take them.
                            DbCommand command = Command(connection, sql, cmdParms);
                            command.Transaction = transaction;
                            count += command.ExecuteNonQuery();
                            command.Parameters.Clear();
                        }
                    }
                    transaction.Commit();
                    return count;
                }
                catch
                {
                    // Any failure rolls back all earlier statements and returns 0, the same value
                    // as a batch that touched no rows; the exception is not rethrown.
                    transaction.Rollback();
                    return 0;
                }
            }
        }

        public bool Exists(string strSql)
        {
            object obj = GetSingle(strSql);
            // Applies Convert.ToInt32 to the first cell: a COUNT of 3 gives true, 0 or no row
            // gives false, and a non-numeric value throws.
            return obj != null && Convert.ToInt32(obj) > 0;
        }

        public bool GetCounts(string strSql)
        {
            return Exists(strSql);
        }

        public object IntGetCounts(string strSql)
        {
            return GetSingle(strSql);
        }

        /// <summary>首行首列，空值为 null</summary>
        public object GetSingle(string SQLString)
        {
            object obj = Cell(Fill(SQLString, null));
            // DBNull becomes null here, so a NULL cell and an empty result look the same to
            // callers.
            return obj == DBNull.Value ? null : obj;
        }

        public object GetFirstCell(string SQLString, params IDataParameter[] cmdParms)
        {
            return Cell(Fill(SQLString, cmdParms));
        }

        /// <summary>首行首列的文本，无行为空串</summary>
        public string sqltoname(string SQLString, int Times)
        {
            object obj = Cell(Fill(SQLString, null, CommandType.Text, Times));
            // A NULL cell gives DBNull, whose ToString is an empty string, so a NULL cell and no
            // rows both return "".
            return obj == null ? "" : obj.ToString();
        }

        /// <summary>查询；isNeedPaging 为 true 时取自第 startIndex 行起的 pageLength 行</summary>
        public DataTable Sql_table(string SQLString, Dictionary<string, object> parameters)
        {
            // All rows are loaded first, and the page is cut in memory.
            DataTable dt = Fill(SQLString, null).Tables[0];
            object paging;
            if (parameters != null && parameters.TryGetValue("isNeedPaging", out paging) && Convert.ToBoolean(paging))
            {
                // Both keys must be present when paging is on, or the dictionary lookup throws.
                // For example, startIndex 20 and pageLength 10 over 25 rows copies rows 20 to 24,
                // and a negative start begins at row 0 but still ends at start + length.
                int start = Convert.ToInt32(parameters["startIndex"]);
                int length = Convert.ToInt32(parameters["pageLength"]);
                DataTable page = dt.Clone();
                for (int i = Math.Max(start, 0); i < dt.Rows.Count && i < start + length; i++)
                {
                    page.ImportRow(dt.Rows[i]);
                }
                return page;
            }
            return dt;
        }

        public DataTable sql_table(string SQLString, DataTable dt)
        {
            // The dt argument is replaced, not filled, so only the returned table holds the data.
            dt = Fill(SQLString, null).Tables[0];
            return dt;
        }

        /// <summary>执行存储过程，参数取自字典（键为参数名，不含 @）</summary>
        public DataTable sql_table_updatebtype(string procName, DataTable dt, Dictionary<string, object> parameters)
        {
            List<IDataParameter> list = new List<IDataParameter>();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                // Each key gets an @ prefix here, so dictionary keys must not include it; null
                // values become DBNull through Parameter. A null dictionary throws.
                list.Add(Parameter("@" + pair.Key, pair.Value));
            }
            dt = Fill(procName, list, CommandType.StoredProcedure).Tables[0];
            return dt;
        }

        public DataTable sql_table_run(string procName)
        {
            return Fill(procName, null, CommandType.StoredProcedure).Tables[0];
        }

        /// <summary>过账存储过程，参数 @VchCode、@NewVchCode</summary>
        public DataTable sql_table_billposting(string procName, string vchcode, string newvchcode)
        {
            return Fill(procName, new IDataParameter[] { Parameter("@VchCode", vchcode), Parameter("@NewVchCode", newvchcode) }, CommandType.StoredProcedure).Tables[0];
        }

        /// <summary>执行存储过程，成功为 true，出错为 false</summary>
        public bool IsRunProcedure(string procName, IDataParameter[] parameters)
        {
            try
            {
                // Any exception is caught and reported only as false, so the caller does not see
                // the error detail.
                NonQuery(procName, parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>以参数 @TypeImage 写入图片</summary>
        public int WriteImage(string strSQL, byte[] fs)
        {
            return WriteBytes(strSQL, "@TypeImage", fs);
        }

        /// <summary>以参数 @image 写入图片</summary>
        public int Write(string strSQL, byte[] fs)
        {
            return WriteBytes(strSQL, "@image", fs);
        }

        private int WriteBytes(string strSQL, string name, byte[] fs)
        {
            DbParameter parameter = Parameter(name, fs);
            // Marks the value as binary; a null array becomes DBNull through Parameter.
            parameter.DbType = DbType.Binary;
            return NonQuery(strSQL, new IDataParameter[] { parameter });
        }
    }
}
