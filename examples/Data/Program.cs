// The configuration DB jobs through DBMgr.Inst against the SQL Server stand-in (stubs/SqlServer).
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using BRILELIN.Data;
using BRILELIN.Data.Model;
using SqlServerStandIn;

static class Program
{
    static void Main()
    {
        // The DataSource and Database settings come from the app config. An empty DataSource is
        // handled below.
        string ds = ConfigurationManager.AppSettings["DataSource"];
        string dbName = ConfigurationManager.AppSettings["Database"];
        TdsServer server = null;
        // With no DataSource configured, a local TdsServer is started on a port the OS picks (port
        // 0), and its DataSource is used instead. Only in this case is server non-null, so only
        // then is it disposed at the end.
        if (string.IsNullOrEmpty(ds))
        {
            server = new TdsServer("127.0.0.1", 0).Start();
            ds = server.DataSource;
        }
        DBMgr db = DBMgr.Inst;

        // 1. create the DB, then connect to it
        Console.WriteLine("CreateDB({0}) -> {1} {2}", dbName, db.CreateDB("MSSQL", ds, dbName, "sa", "pw"), db.GetLastExceptionMessage());
        // Initialize gets the same provider, source, name and credentials as CreateDB, so it
        // connects to the database just created.
        Console.WriteLine("Initialize -> {0}, IsConnected {1}", db.Initialize("MSSQL", ds, dbName, "sa", "pw"), db.IsConnected);

        // 2. every table: insert, update, read one, read lists, delete
        foreach (DBNAME t in Enum.GetValues(typeof(DBNAME)))
        {
            // CREATE gives a model object for the table. Every public property except DataManager
            // is then filled by Sample.
            object row = db.CREATE(t);
            PropertyInfo[] props = row.GetType().GetProperties().Where(p => p.Name != "DataManager").ToArray();
            foreach (PropertyInfo p in props) p.SetValue(row, Sample(p.PropertyType, p.Name));
            // The first property is the lookup key. The property to change is Description if there
            // is one, otherwise the second property, so each model needs at least two properties
            // besides DataManager.
            PropertyInfo first = props[0], text = props.FirstOrDefault(p => p.Name == "Description") ?? props[1];
            // SET_DATA is called twice on the same row. The first result is printed as the insert
            // and the second, after the text changes to "changed", as the update.
            int ins = db.SET_DATA(t, row);
            text.SetValue(row, "changed");
            int upd = db.SET_DATA(t, row);
            object got = db.GET_DATA(t, new KV(first.Name, first.GetValue(row)));
            // There are three list counts: the whole table, rows matching the key value, and rows
            // matching "nobody". No sample string can equal "nobody", because each one ends in
            // "-1".
            int all = ((IList)db.GET_DATA_LIST(t)).Count;
            int some = ((IList)db.GET_DATA_LIST(t, new KV(first.Name, first.GetValue(row)))).Count;
            int none = ((IList)db.GET_DATA_LIST(t, new KV(first.Name, "nobody"))).Count;
            int del = db.DELETE_DATA(t, row);
            // The first DateTime property, if any, is printed from the row read back, so the
            // stored timestamp shows beside the changed text.
            PropertyInfo when = props.FirstOrDefault(p => p.PropertyType == typeof(DateTime));
            Console.WriteLine("{0,-22} insert {1} update {2} get {3}={4} {5} list {6}/{7}/{8} delete {9} left {10}",
                t, ins, upd, text.Name, got == null ? "(none)" : text.GetValue(got), when == null || got == null ? "" : when.Name + "=" + when.GetValue(got),
                all, some, none, del, ((IList)db.GET_DATA_LIST(t)).Count);
        }

        // 3. raw SQL
        Console.WriteLine("ExecuteNonQuery insert -> {0}", db.ExecuteNonQuery("INSERT INTO [Settings] ([Name],[Value],[Description]) VALUES ('LogLevel','DEBUG','raw')"));
        // The byte array goes with the statement that names the @BINARY parameter.
        Console.WriteLine("ExecuteNonQuery with bytes -> {0}", db.ExecuteNonQuery("INSERT INTO [EquipmentModel] ([ModelID],[Picture]) VALUES ('M-RAW', @BINARY)", new byte[] { 1, 2, 3 }));
        // Rows[0] is read with no count check. It relies on the raw Settings insert just above.
        DataTable dt = db.ExecuteQuery("SELECT [Name],[Value] FROM [Settings] WITH(NOLOCK)").Tables[0];
        Console.WriteLine("ExecuteQuery -> {0} row(s): {1}={2}", dt.Rows.Count, dt.Rows[0]["Name"], dt.Rows[0]["Value"]);

        // 4. GEM object, main exe, users by group
        db.SetGEMObject("M1", "GEM1", new System.Collections.Generic.List<string> { "CEID=100", "TRID=1" }, "admin");
        // GetGEMObject returns object, so the result is cast back to the List<string> that
        // SetGEMObject stored.
        Console.WriteLine("GetGEMObject -> {0}", string.Join(",", (System.Collections.Generic.List<string>)db.GetGEMObject("M1", "GEM1")));
        db.SET_DATA(DBNAME.Equipment, new Equipment { EquipmentID = "EQ1", ModelID = "M1", Version = "1.0", LogBackupDays = 7, DateTime = DateTime.Now });
        db.SET_DATA(DBNAME.FileInfo, new FileInfo { ModelID = "M1", Version = "1.0", FileName = "EQ1App.exe", FileType = "MainEXE" });
        // The Equipment and FileInfo rows just written share ModelID M1 and Version 1.0, and the
        // FileInfo row has FileType MainEXE. That is the data GetMainExeFilename(EQ1) is asked to
        // find.
        Console.WriteLine("GetMainExeFilename(EQ1) -> {0}", db.GetMainExeFilename("EQ1"));
        db.SET_DATA(DBNAME.User, new User { ID = "op1", Name = "Operator", UserGroup = "OPERATOR" });
        db.SET_DATA(DBNAME.User, new User { ID = "eng1", Name = "Engineer", UserGroup = "ENGINEER" });
        Console.WriteLine("GetUserListByUserGroup(OPERATOR) -> {0}", string.Join(",", db.GetUserListByUserGroup("OPERATOR").Select(u => u.ID)));

        // 5. a failing statement
        try { db.ExecuteQuery("SELECT * FROM [NoSuchTable]"); }
        catch (Exception e) { Console.WriteLine("ExecuteQuery on a missing table -> {0}: {1}", e.GetType().Name, e.Message); }
        // This call has no try block. Its return value is printed, unlike the ExecuteQuery above.
        Console.WriteLine("ExecuteNonQuery on a missing table -> {0}", db.ExecuteNonQuery("DELETE [NoSuchTable] WHERE [ID] = 'x'"));

        if (server != null) server.Dispose();
    }

    /// <summary>
    /// Gives one sample value per property type. A string becomes its property name plus "-1", so a
    /// ModelID property gets "ModelID-1". Types not listed get null.
    /// </summary>
    static object Sample(Type t, string name)
    {
        if (t == typeof(string)) return name + "-1";
        if (t == typeof(int)) return 7;
        if (t == typeof(bool)) return true;
        if (t == typeof(DateTime)) return new DateTime(2024, 5, 6, 7, 8, 9);
        if (t == typeof(byte[])) return new byte[] { 0xCA, 0xFE };
        return null;
    }
}
