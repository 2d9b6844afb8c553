/*
 * Turns model objects into SQL text through reflection and runs it through the DBMgr singleton.
 * Subclasses supply a row-to-object factory (Create), their key columns (DB_Keys) and thin
 * overrides that call the generic helpers with their own type, while callers use the upper-case
 * public wrappers. The table name is the runtime class name, and every public property except
 * DataManager becomes a column/value KV. Table quoting and the NOLOCK hint follow the instance's
 * DataManager string, while KV formats columns and values by DBMgr.Inst.TYPE, so the two must name
 * the same database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Data;
using System.Reflection;


namespace BRILELIN.Data.Model
{
    public abstract class baseModel
    {
        protected abstract Object Create(DataRow row);
        protected abstract Object Create();
        protected abstract Object GetData(params KV[] args);
        protected abstract Object GetDataList();
        protected abstract Object GetDataList(params KV[] args);
        protected abstract int DeleteData(object obj);
        protected abstract int DeleteData(params KV[] args);
        protected abstract int SetData(object obj);

        /// <summary>
        /// The default key is a single empty name that matches no property, so subclasses override
        /// it with their real key columns.
        /// </summary>
        protected virtual string[] DB_Keys { get { return new string[] { "" }; } }

        /// <summary>
        /// The table is named after the concrete class, e.g. Settings for a Settings object, so
        /// renaming a model class changes the table it reads and writes.
        /// </summary>
        private string TABLE_NAME { get { return this.GetType().Name; } }
        

        public Object CREATE(DataRow row) => Create(row);
        public Object CREATE() => Create();
        public Object GET_DATA(params KV[] args) => GetData(args);
        public Object GET_DATA_LIST() => GetDataList();
        public Object GET_DATA_LIST(params KV[] args) => GetDataList(args);
        public int DELETE_DATA(object obj) => DeleteData(obj);
        public int DELETE_DATA(params KV[] args) => DeleteData(args);
        public int SET_DATA(object obj) => SetData(obj);

        /// <summary>
        /// Must be "MSSQL" or "ORACLE" before any data call, since for any other value none of the
        /// dialect-specific statements are built. convertToKV skips it, so it is never written as a
        /// column.
        /// </summary>
        public string DataManager { get; set; }

        private class DataManagerType
        {
            public const string MSSQL = "MSSQL";
            public const string ORACLE = "ORACLE";
        }

        /// <summary>
        /// Returns only the first row of the first result table, or null when the query matched
        /// nothing.
        /// </summary>
        DataRow execQuery(string query) 
        {
            DataTable dbtable = DBMgr.Inst.ExecuteQuery(query).Tables[0];
            if (dbtable.Rows.Count < 1) 
            {
                return null;
            }
            return dbtable.Rows[0];
        }
        /// <summary>
        /// Scans every public property and keeps the last non-null byte array found, so a model
        /// with several binary properties sends only one of them.
        /// </summary>
        byte[] searchBinary<T>(T obj) 
        {
            byte[] ret = null;
            foreach(PropertyInfo prop in obj.GetType().GetProperties())
            {
               if(prop.GetValue(obj, null) != null && prop.GetValue(obj, null).GetType().Name.Equals("Byte[]")) 
               {
                    ret = (byte[])prop.GetValue(obj, null);
               }
            }
            return ret;
        }
        /// <summary>
        /// Reads every public property into KVs, in the order reflection returns them. This covers
        /// the subclass's columns but not protected members such as DB_Keys. Null values stay null
        /// here and become '' when QUERY_VAL is read.
        /// </summary>
        List<KV> convertToKV<T>(T obj)
        {
            List<KV> kvList = new List<KV>();
            foreach (PropertyInfo prop in obj.GetType().GetProperties()) 
            {
                if (!prop.Name.Equals("DataManager")) 
                {
                    kvList.Add(new KV(prop.Name, prop.GetValue(obj, null)));
                }
            }
            return kvList;
        }

        /// <summary>
        /// Filters on every given KV joined with AND, e.g. KV("Name","A") on a Settings model gives
        /// SELECT * FROM [Settings] WITH(NOLOCK) WHERE [Name] = 'A'. With no KVs the whole table is
        /// read. Only the first row is turned into an object, and no match or any exception yields
        /// default(T), which is null for the model classes.
        /// </summary>
        protected T GetData<T>(params KV[] args)
        {
            
            try
            {
                string query = string.Empty;
                List<string> query_args = new List<string>();
                // Both branches build the same conditions; only the table quoting and the MSSQL
                // NOLOCK hint differ.
                switch (this.DataManager)
                {
                    case DataManagerType.MSSQL:
                        query = string.Format(" SELECT * FROM [{0}] WITH(NOLOCK)", TABLE_NAME);
                        foreach (KV kv in args) 
                        {
                            query_args.Add(kv.STRING_VAL);
                        }
                        break;
                    case DataManagerType.ORACLE:
                        query = string.Format(" SELECT * FROM \"{0}\"", TABLE_NAME);
                        foreach (KV kv in args)
                        {
                            query_args.Add(kv.STRING_VAL);
                        }
                        break;
                }


                query += (query_args.Count() > 0 ? " WHERE " : "") + string.Join(" AND ", query_args);
                

                DataRow dbrow = execQuery(query);
                if (dbrow == null) 
                {
                    return default(T);
                }

                return (T)Create(dbrow);
            }
            catch (Exception)
            {

                return default(T);
            }

        }


        /// <summary>
        /// Reads the whole table into objects through Create. Unlike the filtered overloads, an
        /// exception here reaches the caller, and an unrecognised DataManager returns null.
        /// </summary>
        protected List<T> GetDataList<T>()
        {
            List<T> retList = new List<T>();
            try
            {
                DataTable dbrow = null;
                switch (this.DataManager)
                {
                    case DataManagerType.MSSQL:
                        dbrow = DBMgr.Inst.ExecuteQuery(string.Format(" SELECT * FROM [{0}] WITH(NOLOCK)", TABLE_NAME)).Tables[0];
                        break;
                    case DataManagerType.ORACLE:
                        dbrow = DBMgr.Inst.ExecuteQuery(string.Format(" SELECT * FROM \"{0}\"", TABLE_NAME)).Tables[0];
                        break;
                }

                if (dbrow == null)
                {
                    return null;
                }

                foreach(DataRow row in dbrow.Rows)
                {
                    retList.Add((T)Create(row));
                }
                return retList;
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Builds its filter the same way as GetData but creates every matching row. An empty
        /// result gives an empty list, while any exception gives null, so callers must handle both.
        /// </summary>
        protected List<T> GetDataList<T>(params KV[] args) 
        {
            List<T> retList = new List<T>();
            try
            {
                string query = string.Empty;
                List<string> query_args = new List<string>();

                switch (this.DataManager)
                {
                    case DataManagerType.MSSQL:
                        query = string.Format(" SELECT * FROM [{0}] WITH(NOLOCK)", TABLE_NAME);
                        foreach (KV kv in args)
                        {
                            query_args.Add(kv.STRING_VAL);
                        }
                        break;
                    case DataManagerType.ORACLE:
                        query = string.Format(" SELECT * FROM \"{0}\"", TABLE_NAME);
                        foreach (KV kv in args)
                        {
                            query_args.Add(kv.STRING_VAL);
                        }
                        break;
                }
                query += query_args.Count() > 0 ? " WHERE " + string.Join(" AND ", query_args) : "";

                DataTable dbrow = DBMgr.Inst.ExecuteQuery(query).Tables[0];

                if (dbrow == null)
                {
                    return null;
                }

                foreach (DataRow row in dbrow.Rows)
                {
                    retList.Add((T)Create(row));
                }
                return retList;
            }
            catch (Exception e)
            {
                return null;
            }

        }

        /// <summary>
        /// Looks up rows by key only, with conditions following DB_Keys order; KVs whose KEY is not
        /// in DB_Keys are ignored. SeData passes all of an object's properties here to learn
        /// whether its row already exists.
        /// </summary>
        protected List<T> GetDataList_Key<T>(params KV[] args)
        {
            List<T> retList = new List<T>();
            try
            {
                string query = string.Empty;
                List<string> query_args = new List<string>();
                switch (this.DataManager)
                {
                    case DataManagerType.MSSQL:
                        query = string.Format(" SELECT * FROM [{0}] WITH(NOLOCK)", TABLE_NAME);
                        foreach (string key in DB_Keys)
                        {
                            foreach (KV kv in args.Where((KV a) => a.KEY == key).ToArray())
                            {
                                query_args.Add(string.Format("[{0}] = {1}", key, kv.QUERY_VAL));
                            }
                        }
                        break;
                    case DataManagerType.ORACLE:
                        query = string.Format(" SELECT * FROM \"{0}\"", TABLE_NAME);
                        foreach (string key in DB_Keys)
                        {
                            foreach (KV kv in args.Where((KV a) => a.KEY == key).ToArray())
                            {
                                query_args.Add(string.Format("\"{0}\" = {1}", key, kv.QUERY_VAL));
                            }
                        }
                        break;
                }

                query += query_args.Count() > 0 ? " WHERE " + string.Join(" AND ", query_args) : "";

                DataTable dbrow = DBMgr.Inst.ExecuteQuery(query).Tables[0];

                if (dbrow == null)
                {
                    return null;
                }

                foreach (DataRow row in dbrow.Rows)
                {
                    retList.Add((T)Create(row));
                }
                return retList;
            }
            catch (Exception e)
            {
                return null;
            }

        }

        /// <summary>
        /// Builds the WHERE clause from the object's key properties only, e.g. a Settings named A
        /// gives DELETE [Settings] WHERE [Name] = 'A'. Returns what ExecuteNonQuery returns, or -1
        /// when building or running the statement throws.
        /// </summary>
        protected int DeleteData<T>(T obj) 
        {
            try
            {
                string query = string.Empty;
                switch (this.DataManager)
                {
                    case DataManagerType.MSSQL:
                        query = string.Format("DELETE [{0}] WHERE {1}", TABLE_NAME, string.Join(" AND ", convertToKV(obj).Where((KV a) => DB_Keys.Contains(a.KEY)).Select((KV a) => a.STRING_VAL)));
                        break;
                    case DataManagerType.ORACLE:
                        query = string.Format("DELETE \"{0}\" WHERE {1}", TABLE_NAME, string.Join(" AND ", convertToKV(obj).Where((KV a) => DB_Keys.Contains(a.KEY)).Select((KV a) => a.STRING_VAL)));
                        break;
                }
                return DBMgr.Inst.ExecuteNonQuery(query);
            }
            catch (Exception e) 
            {
                return -1;
            }
        }

        /// <summary>
        /// Deletes rows matching all given KVs joined with AND, whether or not they are key
        /// columns; any exception returns -1.
        /// </summary>
        protected int DeleteData<T>(params KV[] args)
        {
            try
            {
                string query = string.Empty;
                switch (this.DataManager)
                {
                    case DataManagerType.MSSQL:
                        query = string.Format("DELETE [{0}] WHERE {1}", TABLE_NAME, string.Join(" AND ", args.Select((KV a) => a.STRING_VAL)));
                        break;
                    case DataManagerType.ORACLE:
                        query = string.Format("DELETE \"{0}\" WHERE {1}", TABLE_NAME, string.Join(" AND ", args.Select((KV a) => a.STRING_VAL)));
                        break;
                }
                return DBMgr.Inst.ExecuteNonQuery(query);
            }
            catch (Exception e)
            {
                return -1;
            }
        }
        

        /// <summary>
        /// Upserts obj. When GetDataList_Key finds a row with the same key values, the non-key
        /// columns are SET and the key columns form the WHERE clause; otherwise every property is
        /// inserted. A null lookup result from a failed query also leads to INSERT. The dialect
        /// comes from this instance's DataManager, not from obj.
        /// </summary>
        protected int SeData<T>(T obj)
        {
            KV[] kvs = convertToKV(obj).ToArray();
            string query = "";
            List<T> dataList = GetDataList_Key<T>(kvs);
            switch (this.DataManager)
            {
                case DataManagerType.MSSQL:
                    if (dataList != null && dataList.Count > 0)
                    {
                        query = string.Format(@" UPDATE  [{0}] SET   {1} WHERE {2} ", TABLE_NAME
                            , string.Join(",", kvs.Where((KV a) => !DB_Keys.Contains(a.KEY)).Select((KV a) => a.STRING_VAL))
                            , string.Join(" AND ", kvs.Where((KV a) => DB_Keys.Contains(a.KEY)).Select((KV a) => a.STRING_VAL)));
                    }
                    else 
                    {

                        // Columns and values come from the same KV array, so each value lines up
                        // with its column, e.g. INSERT INTO [Settings]
                        // ([Name],[Value],[Description]) VALUES ( 'A','1','' ).
                        query = string.Format("INSERT INTO [{0}] ({1}) VALUES ( {2} ) ", TABLE_NAME, string.Join(",", kvs.Select((KV a) => a.QUERY_KEY)), string.Join(",", kvs.Select((KV a) => a.QUERY_VAL)));
                    }
                    break;
                case DataManagerType.ORACLE:
                    if (dataList != null && dataList.Count > 0)
                    {
                        query = string.Format(@" UPDATE ""{0}"" SET   {1} WHERE {2} ", TABLE_NAME
                            , string.Join(",", kvs.Where((KV a) => !DB_Keys.Contains(a.KEY)).Select((KV a) => a.STRING_VAL))
                            , string.Join(" AND ", kvs.Where((KV a) => DB_Keys.Contains(a.KEY)).Select((KV a) => a.STRING_VAL)));
                    }
                    else
                    {

                        query = string.Format(@"INSERT INTO ""{0}"" ({1}) VALUES ( {2} ) ", TABLE_NAME, string.Join(",", kvs.Select((KV a) => a.QUERY_KEY)), string.Join(",", kvs.Select((KV a) => a.QUERY_VAL)));
                    }
                    break;
            }

            // A byte[] property was written as a placeholder by QUERY_VAL. On MSSQL the array is
            // handed to ExecuteNonQuery with the query so the placeholder receives it.
            byte[] b_arg = searchBinary(obj);
            if (b_arg != null) 
            {
                if (this.DataManager == DataManagerType.MSSQL)
                {
                    return DBMgr.Inst.ExecuteNonQuery(query, b_arg);
                }
            }
            return DBMgr.Inst.ExecuteNonQuery(query);
        }
    }
}
