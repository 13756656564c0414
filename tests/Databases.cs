/*
 * Builds fresh system and Test001 databases once per test run in a new temporary folder from the
 * scripts under DBUtility/Database, and lets tests run T-SQL on them. Parallel runs are turned off
 * because every test class shares these two databases.
 */
using System;
using System.IO;
using SqlServerStandIn;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A fresh system database and account-set database Test001 in a folder of their own.</summary>
    public static class Databases
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Three levels up from the test output directory, where the DBUtility folder is looked up.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));

        static Databases()
        {
            // Set before the databases are created so that |DataDirectory| in connection strings
            // resolves to Folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", Folder);
            Program.Create(Folder, "RalmevelSystemData", Script("RalmevelSystemData.sql"));
            Program.Create(Folder, "Test001", Script("AccountSet.sql"));
        }

        public static string Script(string name)
        {
            return Path.Combine(Root, "DBUtility", "Database", name);
        }

        /// <summary>Runs T-SQL on database <paramref name="name"/>.</summary>
        public static void Sql(string name, string sql)
        {
            DBUtility.DBManager.SQLDBManger.getDbHelper(name).ExecuteSql(sql);
        }
    }
}
