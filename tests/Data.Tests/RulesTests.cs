/*
 * Tests the data layer against a SQL Server database from the shared "db" collection fixture. KV
 * turns a key and a value into T-SQL text, with quoting and formats that do not depend on the
 * culture. SET_DATA inserts a row or updates the row with the same key columns, and DELETE_DATA
 * deletes by key values or by an object's key columns. Each test gets a new instance, so
 * Initialize runs again on the shared DBMgr.Inst before every test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRILELIN.Data;
using BRILELIN.Data.Model;
using Xunit;

namespace Data.Tests
{
    [Collection("db")]
    public class RulesTests
    {
        readonly DBMgr db = DBMgr.Inst;

        public RulesTests(DbFixture fx)
        {
            Assert.True(db.Initialize("MSSQL", fx.Ds, DbFixture.Db, "sa", "pw"));
        }

        [Fact]
        public void KV_RendersMssqlText()
        {
            // A single quote in a value is doubled inside the literal, and a ']' in a key is
            // doubled inside the brackets.
            Assert.Equal("[Name] = 'O''Neil'", new KV("Name", "O'Neil").STRING_VAL);
            Assert.Equal("[a]]b]", new KV("a]b", 1).QUERY_KEY);
            // Booleans render as 1 and 0 and enums as their quoted names. Null becomes an empty
            // string literal, dates use the ISO form with milliseconds, and byte arrays become the
            // @BINARY parameter name instead of a literal.
            Assert.Equal("1", new KV("B", true).QUERY_VAL);
            Assert.Equal("0", new KV("B", false).QUERY_VAL);
            Assert.Equal("42", new KV("N", 42L).QUERY_VAL);
            Assert.Equal("'Monday'", new KV("E", DayOfWeek.Monday).QUERY_VAL);
            Assert.Equal("''", new KV("S", null).QUERY_VAL);
            Assert.Equal("'2024-05-06T07:08:09.250'", new KV("D", new DateTime(2024, 5, 6, 7, 8, 9, 250)).QUERY_VAL);
            Assert.Equal("@BINARY", new KV("P", new byte[] { 1 }).QUERY_VAL);
            Assert.Equal("'00000000-0000-0000-0000-000000000000'", new KV("G", Guid.Empty).QUERY_VAL);
        }

        [Fact]
        public void KV_WritesNumbersWithAPointUnderACommaCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE, culture-sensitive formatting would write 1.5 as "1,5". The finally
            // block restores the thread's culture so later tests on this thread are not affected.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal("1.5", new KV("F", 1.5).QUERY_VAL);
                Assert.Equal("[M] = 2.25", new KV("M", 2.25m).STRING_VAL);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        static ModelParameter Mp(string model, string name, string value) =>
            new ModelParameter { ModelID = model, Name = name, Value = value };

        /// <summary>
        /// The rows are sorted by Name so that the asserts do not depend on the order the database
        /// returns.
        /// </summary>
        List<ModelParameter> Rows(string model) =>
            ((List<ModelParameter>)db.GET_DATA_LIST(DBNAME.ModelParameter, new KV("ModelID", model))).OrderBy(p => p.Name).ToList();

        [Fact]
        public void SetData_UpsertsOnAllKeyColumns_DeleteMatchesKeysOnly()
        {
            Assert.Equal(1, db.SET_DATA(DBNAME.ModelParameter, Mp("R1", "A", "a1")));
            Assert.Equal(1, db.SET_DATA(DBNAME.ModelParameter, Mp("R1", "B", "b1")));
            // The same ModelID and Name update the existing row, so only one A row remains, with
            // the value a2.
            Assert.Equal(1, db.SET_DATA(DBNAME.ModelParameter, Mp("R1", "A", "a2")));        // same keys: update
            Assert.Equal(1, db.SET_DATA(DBNAME.ModelParameter, Mp("R1", "O'Neil", "q1")));   // quoted key
            Assert.Equal(1, db.SET_DATA(DBNAME.ModelParameter, Mp("R1", "O'Neil", "q2")));
            Assert.Equal(new[] { "A=a2", "B=b1", "O'Neil=q2" }, Rows("R1").Select(p => p.Name + "=" + p.Value));

            Assert.Equal("a2", ((ModelParameter)db.GET_DATA(DBNAME.ModelParameter, new KV("ModelID", "R1"), new KV("Name", "A"))).Value);
            // With no filter at all, DELETE_DATA runs no statement and returns -1.
            Assert.Equal(-1, db.DELETE_DATA(DBNAME.ModelParameter, new KV[0]));              // no filter: no statement runs
            // Deleting by object matches only the key columns, so row A is deleted even though the
            // Value given differs. Two rows, B and O'Neil, are left.
            Assert.Equal(1, db.DELETE_DATA(DBNAME.ModelParameter, (object)Mp("R1", "A", "other value")));
            Assert.Equal(new[] { "B", "O'Neil" }, Rows("R1").Select(p => p.Name));
            // Deleting by ModelID alone removes the two remaining rows, which leaves R1 empty for
            // the next run.
            Assert.Equal(2, db.DELETE_DATA(DBNAME.ModelParameter, new KV("ModelID", "R1")));
            Assert.Empty(Rows("R1"));
        }
    }
}
