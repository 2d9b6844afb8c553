using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using BRILELIN.Data;
using BRILELIN.Data.Model;
using SqlServerStandIn;
using Xunit;

namespace Data.Tests
{
    /// <summary>One stand-in server and one created DB for all tests (DBMgr.Inst is a singleton).</summary>
    public class DbFixture : IDisposable
    {
        public const string Db = "DataTests";
        /// <summary>
        /// Port 0 lets the listener take a free port; Ds reads the resulting data source back from
        /// the server.
        /// </summary>
        public readonly TdsServer Server = new TdsServer("127.0.0.1", 0).Start();
        public string Ds => Server.DataSource;
        /// <summary>
        /// The creation result is stored rather than asserted here, so Job1 can fail with DBMgr's
        /// last exception message.
        /// </summary>
        public readonly bool Created;

        public DbFixture()
        {
            Created = DBMgr.Inst.CreateDB("MSSQL", Ds, Db, "sa", "pw");
        }

        public void Dispose() => Server.Dispose();
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<DbFixture> { }

    [Collection("db")]
    public class DataJobsTests
    {
        readonly DbFixture fx;
        readonly DBMgr db = DBMgr.Inst;

        public DataJobsTests(DbFixture fx)
        {
            this.fx = fx;
            // Re-initializing is needed because Job5 leaves the shared DBMgr connected to the
            // Empty5 database, and later tests would otherwise run there.
            Assert.True(db.Initialize("MSSQL", fx.Ds, DbFixture.Db, "sa", "pw"));
        }

        static readonly DateTime When = new DateTime(2024, 5, 6, 7, 8, 9);

        /// <summary>
        /// Picks a value by property type, so strings differ per column and per test (for example
        /// "Description-j2"); a property of any other type gets null.
        /// </summary>
        static object Sample(PropertyInfo p, string tag)
        {
            Type t = p.PropertyType;
            if (t == typeof(string)) return p.Name + "-" + tag;
            if (t == typeof(int)) return 7;
            if (t == typeof(bool)) return true;
            if (t == typeof(DateTime)) return When;
            if (t == typeof(byte[])) return new byte[] { 0xCA, 0xFE };
            return null;
        }

        /// <summary>
        /// Every public property except DataManager is treated as a column, both for filling a row
        /// and for choosing the key and text columns.
        /// </summary>
        static PropertyInfo[] Columns(object o) => o.GetType().GetProperties().Where(p => p.Name != "DataManager").ToArray();

        [Fact]
        public void Job1_CreateDbThenInitialize()
        {
            Assert.True(fx.Created, db.GetLastExceptionMessage());
            Assert.True(db.IsConnected);
            foreach (DBNAME t in Enum.GetValues(typeof(DBNAME)))
                Assert.Empty((IList)db.GET_DATA_LIST(t));
        }

        [Fact]
        public void Job2_EveryTable_InsertUpdateGetListDelete()
        {
            foreach (DBNAME t in Enum.GetValues(typeof(DBNAME)))
            {
                object row = db.CREATE(t);
                PropertyInfo[] cols = Columns(row);
                foreach (PropertyInfo p in cols) p.SetValue(row, Sample(p, "j2"));
                // Assumes the first property is the table's key; the updated column is Description
                // when there is one, otherwise the second property.
                PropertyInfo key = cols[0], text = cols.FirstOrDefault(p => p.Name == "Description") ?? cols[1];

                Assert.Equal(1, db.SET_DATA(t, row));
                text.SetValue(row, "changed");
                // A second SET_DATA with the same key must also report one row, so SET_DATA
                // updates a row that already exists.
                Assert.Equal(1, db.SET_DATA(t, row));

                object got = db.GET_DATA(t, new KV(key.Name, key.GetValue(row)));
                Assert.NotNull(got);
                Assert.Equal("changed", text.GetValue(got));
                // DateTime columns other than State must come back exactly equal to When, down to
                // the second.
                foreach (PropertyInfo p in cols.Where(p => p.PropertyType == typeof(DateTime) && p.Name != "State"))
                    Assert.Equal(When, p.GetValue(got));
                Assert.Single((IList)db.GET_DATA_LIST(t));
                Assert.Single((IList)db.GET_DATA_LIST(t, new KV(key.Name, key.GetValue(row))));
                Assert.Empty((IList)db.GET_DATA_LIST(t, new KV(key.Name, "nobody")));

                Assert.Equal(1, db.DELETE_DATA(t, row));
                Assert.Empty((IList)db.GET_DATA_LIST(t));
            }
        }

        [Fact]
        public void Job3_RawSql()
        {
            Assert.Equal(1, db.ExecuteNonQuery("INSERT INTO [Settings] ([Name],[Value]) VALUES ('raw', 'v1')"));
            // The byte cast wraps, so the 20000 bytes repeat 0 to 255; for example, i = 256 gives
            // 0.
            byte[] blob = Enumerable.Range(0, 20000).Select(i => (byte)i).ToArray();
            Assert.Equal(1, db.ExecuteNonQuery("INSERT INTO [EquipmentModel] ([ModelID],[Picture]) VALUES ('raw', @BINARY)", blob));

            Assert.Equal("v1", db.ExecuteQuery("SELECT [Value] FROM [Settings] WITH(NOLOCK) WHERE [Name] = 'raw'").Tables[0].Rows[0][0]);
            Assert.Equal(blob, ((EquipmentModel)db.GET_DATA(DBNAME.EquipmentModel, new KV("ModelID", "raw"))).Picture);

            // The two deletes run in one batch, and the result adds their counts: one Settings row
            // plus one EquipmentModel row gives 2.
            Assert.Equal(2, db.ExecuteNonQuery("DELETE [Settings] WHERE [Name] = 'raw'; DELETE [EquipmentModel] WHERE [ModelID] = 'raw'"));
        }

        [Fact]
        public void Job4_GemObject_MainExe_UsersByGroup()
        {
            db.SetGEMObject("M4", "GEM1", new List<string> { "CEID=100" }, "admin");
            // Storing the same model and name again replaces the list, so a single entry with both
            // values remains.
            db.SetGEMObject("M4", "GEM1", new List<string> { "CEID=100", "TRID=1" }, "admin");
            Assert.Equal(new[] { "CEID=100", "TRID=1" }, (List<string>)db.GetGEMObject("M4", "GEM1"));
            Assert.Single(db.GetGEMObject("M4"));
            // The list passed here is an ArrayList rather than a List<string>, and reading it back
            // must then give null.
            db.SetGEMObject("M4x", "GEM1", new System.Collections.ArrayList { "CEID=100" }, "admin");
            Assert.Null(db.GetGEMObject("M4x", "GEM1"));

            db.SET_DATA(DBNAME.Equipment, new Equipment { EquipmentID = "EQ4", ModelID = "M4", Version = "2" });
            db.SET_DATA(DBNAME.FileInfo, new FileInfo { ModelID = "M4", Version = "1", FileName = "Old.exe", FileType = "MainEXE" });
            db.SET_DATA(DBNAME.FileInfo, new FileInfo { ModelID = "M4", Version = "2", FileName = "Lib.dll", FileType = "LIB" });
            db.SET_DATA(DBNAME.FileInfo, new FileInfo { ModelID = "M4", Version = "2", FileName = "App.exe", FileType = "LIB_MainEXE" });
            // The equipment is on version 2, so the expected file is App.exe of version 2, not
            // Old.exe of version 1.
            Assert.Equal("App.exe", db.GetMainExeFilename("EQ4"));
            Assert.Null(db.GetMainExeFilename("EQ-none"));

            // The apostrophe in the group name checks that the filter value survives quoting in
            // the query.
            db.SET_DATA(DBNAME.User, new User { ID = "u4a", UserGroup = "O'Group" });
            db.SET_DATA(DBNAME.User, new User { ID = "u4b", UserGroup = "Other" });
            Assert.Equal(new[] { "u4a" }, db.GetUserListByUserGroup("O'Group").Select(u => u.ID));

            db.ExecuteNonQuery("DELETE [GEMParameter] WHERE [ModelID] = 'M4'; DELETE [Equipment] WHERE [EquipmentID] = 'EQ4'; DELETE [FileInfo] WHERE [ModelID] = 'M4'; DELETE [User] WHERE [ID] LIKE 'u4%'");
        }

        [Fact]
        public void Job5_FailingStatementsAreReportedAsTheCodeReportsThem()
        {
            var e = Assert.Throws<SqlException>(() => db.ExecuteQuery("SELECT * FROM [NoSuchTable] WITH(NOLOCK)"));
            Assert.Equal(208, e.Number);
            // Unlike ExecuteQuery, which throws, ExecuteNonQuery reports a failing statement as
            // -1.
            Assert.Equal(-1, db.ExecuteNonQuery("DELETE [NoSuchTable] WHERE [ID] = 'x'"));
            Assert.Equal(-1, db.ExecuteNonQuery("INSERT INTO [NoSuchTable] ([A]) VALUES (@BINARY)", new byte[] { 1 }));

            // the model calls against a database without the tables
            Assert.Equal(-1, db.ExecuteNonQuery("CREATE DATABASE [Empty5]"));
            Assert.True(db.Initialize("MSSQL", fx.Ds, "Empty5", "sa", "pw"));
            // Against a database without tables, the model calls differ: a keyed GET_DATA and a
            // filtered list return null, an unfiltered list throws, and deletes and sets return
            // -1.
            Assert.Null(db.GET_DATA(DBNAME.User, new KV("ID", "x")));
            Assert.Throws<SqlException>(() => db.GET_DATA_LIST(DBNAME.User));
            Assert.Null(db.GET_DATA_LIST(DBNAME.User, new KV("ID", "x")));
            Assert.Equal(-1, db.DELETE_DATA(DBNAME.User, new KV("ID", "x")));
            Assert.Equal(-1, db.SET_DATA(DBNAME.User, new User { ID = "x" }));
            Assert.Null(db.GetUserListByUserGroup("g"));

            // a second CreateDB of an existing database fails and keeps the server's message
            Assert.False(db.CreateDB("MSSQL", fx.Ds, DbFixture.Db, "sa", "pw"));
            Assert.Contains("already exists", db.GetLastExceptionMessage());
        }
    }
}
