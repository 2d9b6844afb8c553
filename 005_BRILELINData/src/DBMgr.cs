/*
 * DBMgr is one process-wide entry point to the database. It picks an SQL Server or Oracle data
 * manager, passes raw queries to it, and routes typed read, create, delete and save calls to one
 * model object per table, chosen by a DBNAME key. Initialize must run first, because it creates
 * the data manager and gives every model the database type string. Helper methods build on the
 * generic calls: finding an equipment's main executable, and storing GEM objects as
 * binary-serialized bytes that are read back through a binder limiting the allowed types. CreateDB
 * runs initialization, database creation and trigger setup, and records any failure in
 * LastException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using BRILELIN.Data.Model;
using FileInfo = BRILELIN.Data.Model.FileInfo;

namespace BRILELIN.Data
{
    /// <summary>
    /// Each member keys one model object in DBMgr's dictionary, and the constructor adds exactly
    /// one entry per member.
    /// </summary>
    public enum DBNAME
    {
        DriverInfo = 0,
        DriverParameter,
        Equipment,
        EquipmentModel,
        EquipmentModelDetails,
        FileInfo,
        GEMParameter,
        ModelParameter,
        Parameter,
        Settings,
        User,
        WorkflowMapping,
        AgentServerInfo
    }

    public class DBMgr
    {
        IDataManager dataMgr;
        /// <summary>
        /// Holds the database type string. It starts as "MSSQL" and Initialize replaces it;
        /// GetUserListByUserGroup switches on it to choose the SQL dialect.
        /// </summary>
        private string _TYPE = "MSSQL";
        /// <summary>
        /// Holds one model instance per DBNAME, shared by every call on this manager. A lookup with
        /// a key the constructor did not add would throw KeyNotFoundException.
        /// </summary>
        private Dictionary<DBNAME, baseModel> dic = new Dictionary<DBNAME, baseModel>();

        public DBMgr()
        {
            dic.Add(DBNAME.DriverInfo, new DriverInfo());
            dic.Add(DBNAME.DriverParameter, new DriverParameter());
            dic.Add(DBNAME.Equipment, new Equipment());
            dic.Add(DBNAME.EquipmentModel, new EquipmentModel());
            dic.Add(DBNAME.EquipmentModelDetails, new EquipmentModelDetails());
            dic.Add(DBNAME.FileInfo, new FileInfo());
            dic.Add(DBNAME.GEMParameter, new GEMParameter());
            dic.Add(DBNAME.ModelParameter, new ModelParameter());
            dic.Add(DBNAME.Parameter, new Parameter());
            dic.Add(DBNAME.Settings, new Settings());
            dic.Add(DBNAME.User, new User());
            dic.Add(DBNAME.WorkflowMapping, new WorkflowMapping());
            dic.Add(DBNAME.AgentServerInfo, new AgentServerInfo());
        }

        private static DBMgr singleton = null;
        private static readonly object _lock = new object();

        /// <summary>
        /// Creates the single instance lazily; the lock ensures that concurrent first calls build
        /// only one DBMgr.
        /// </summary>
        public static DBMgr Inst
        {
            get
            {
                lock (_lock)
                {
                    if (singleton == null) singleton = new DBMgr();
                    return singleton;
                }
            }
        }

        /// <summary>
        /// Returns the first row of the query's first table, or null when that table has no rows;
        /// any further rows are ignored.
        /// </summary>
        private System.Data.DataRow execQuery(string query)
        {
            DataTable dt = this.ExecuteQuery(query).Tables[0];
            // check number of data
            if (dt.Rows.Count < 1) return null;
            return dt.Rows[0];
        }

        /// <summary>
        /// Only "MSSQL" and "ORACLE" select a data manager. The same string is copied into each
        /// model's DataManager property and kept in _TYPE.
        /// </summary>
        public bool Initialize(string datamanager, string datasource, string database, string userid, string password, bool isIniOnly = false)
        {
            switch (datamanager)
            {
                case "MSSQL":
                    this.dataMgr = new SQLDataManager();
                    break;
                case "ORACLE":
                    this.dataMgr = new OracleDataManager();
                    break;
            }

            // Every model in the dictionary gets the type string here, so a table added to the
            // constructor needs a matching line in this list.
            dic[DBNAME.DriverInfo].DataManager = datamanager;
            dic[DBNAME.DriverParameter].DataManager = datamanager;
            dic[DBNAME.Equipment].DataManager = datamanager;
            dic[DBNAME.EquipmentModel].DataManager = datamanager;
            dic[DBNAME.EquipmentModelDetails].DataManager = datamanager;
            dic[DBNAME.FileInfo].DataManager = datamanager;
            dic[DBNAME.GEMParameter].DataManager = datamanager;
            dic[DBNAME.ModelParameter].DataManager = datamanager;
            dic[DBNAME.Parameter].DataManager = datamanager;
            dic[DBNAME.Settings].DataManager = datamanager;
            dic[DBNAME.User].DataManager = datamanager;
            dic[DBNAME.WorkflowMapping].DataManager = datamanager;
            dic[DBNAME.AgentServerInfo].DataManager = datamanager;

            _TYPE = datamanager;

            // The return value is the data manager's result for connecting with the given server,
            // database and credentials.
            return this.dataMgr.Initialize(datasource, database, userid, password);
        }

        /// <summary>
        /// These methods call dataMgr directly, so Initialize must have run before any of them is
        /// used.
        /// </summary>
        public DataSet ExecuteQuery(string query)
        {
            return dataMgr.ExecuteQuery(query);
        }

        public int ExecuteNonQuery(string query)
        {
            return dataMgr.ExecuteNonQuery(query);
        }

        public int ExecuteNonQuery(string query, byte[] bf)
        {
            return dataMgr.ExecuteNonQuery(query, bf);
        }
        /// <summary>
        /// Each method looks up the model for the DBNAME and passes the call on. Results come back
        /// as object, and callers cast them to the model type or a List of it, as
        /// GetMainExeFilename does.
        /// </summary>
        public object CREATE(DBNAME type, System.Data.DataRow row)
        {
            return dic[type].CREATE(row);
        }

        public object CREATE(DBNAME type)
        {
            return dic[type].CREATE();
        }
        
        public object GET_DATA(DBNAME type, params KV[] args)
        {
            return dic[type].GET_DATA(args);
        }

        public object GET_DATA_LIST(DBNAME type)
        {
            return dic[type].GET_DATA_LIST();
        }

        public object GET_DATA_LIST(DBNAME type, params KV[] args)
        {
            return dic[type].GET_DATA_LIST(args);
        }

        public int DELETE_DATA(DBNAME type, object obj)
        {
            return dic[type].DELETE_DATA(obj);
        }

        public int DELETE_DATA(DBNAME type, params KV[] args)
        {
            var tt = dic[type].DELETE_DATA(args);
            return tt;
        }

        public int SET_DATA(DBNAME type, object obj)
        {
            return dic[type].SET_DATA(obj);
        }

        /// <summary>
        /// Finds the equipment by ID, then returns the FileName of the first FileInfo whose Version
        /// and ModelID match the equipment and whose FileType is "LIB_MainEXE" or "MainEXE". For
        /// example, equipment with ModelID "M1" and Version "2", and files (M1, 2, "Config") and
        /// (M1, 2, "MainEXE"), gives the second file's name. It returns null when there is no such
        /// equipment or file.
        /// </summary>
        public string GetMainExeFilename(string eqpid)
        {
            Equipment eqp = (Equipment)GET_DATA(DBNAME.Equipment, new KV("EquipmentID", eqpid));

            if (eqp != null)
            {
                List<FileInfo> fileList = (List<FileInfo>)GET_DATA_LIST(DBNAME.FileInfo);
                // Loads the whole FileInfo list and does the filtering in memory.
                FileInfo file = fileList.Where(f => (f.Version.Equals(eqp.Version) && f.ModelID.Equals(eqp.ModelID))).ToList()
                                              .Where(f => (f.FileType == "LIB_MainEXE" || f.FileType == "MainEXE")).FirstOrDefault();
                if (file != null) return file.FileName;
            }

            return null;
        }

        /// <summary>
        /// Deserializes every GEMParameter row for the model. When there are no rows it returns an
        /// empty list, and a row whose bytes cannot be read becomes a null entry.
        /// </summary>
        public List<object> GetGEMObject(string modelId)
        {
            List<GEMParameter> list = (List<GEMParameter>)GET_DATA_LIST(DBNAME.GEMParameter, new KV("ModelID", modelId));
            if (list != null && list.Count > 0) return list.Select(a => ByteArrayToObject(a.GEMObject)).ToList();
            else return new List<object>();
        }

        /// <summary>
        /// Matches on both ModelID and GemSettingID and deserializes only the first matching row;
        /// returns null when no row matches.
        /// </summary>
        public object GetGEMObject(string modelId, string gspId)
        {
            List<GEMParameter> list = (List<GEMParameter>)GET_DATA_LIST(DBNAME.GEMParameter, new KV("ModelID", modelId), new KV("GemSettingID", gspId));
            if (list != null && list.Count > 0) return list.Select(a => ByteArrayToObject(a.GEMObject)).First();
            return null;
        }
        /// <summary>
        /// If a row exists for the model and setting ID, it is updated; otherwise a new row is
        /// built. Either way it gets the serialized object, the current local time and the
        /// modifier, and the method returns the count from SET_DATA.
        /// </summary>
        public int SetGEMObject(string modelId, string gspID, object gemObj, string modifier)
        {
            GEMParameter obj = (GEMParameter)GET_DATA(DBNAME.GEMParameter, new KV("ModelID", modelId), new KV("GemSettingID", gspID));
            if (obj != null)
            {
                obj.GEMObject = ObjectToByteArray(gemObj);
                obj.DateTime = DateTime.Now;
                obj.Modifier = modifier;
            }
            else
            {
                obj = new GEMParameter();
                obj.ModelID = modelId;
                obj.GEMObject = ObjectToByteArray(gemObj);
                obj.DateTime = DateTime.Now;
                obj.Modifier = modifier;
                obj.GemSettingID = gspID;
            }
            return (SET_DATA(DBNAME.GEMParameter, obj));
        }

        /// <summary>
        /// A null object gives null. Otherwise BinaryFormatter writes the whole object graph and
        /// the stream's bytes are returned; Serialize throws if any type in the graph is not
        /// serializable.
        /// </summary>
        private static byte[] ObjectToByteArray(Object obj)
        {
            if (obj == null)
                return null;
 
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(ms, obj);

            return ms.ToArray();
        }

        /// <summary>
        /// Reverses ObjectToByteArray. A type the binder refuses raises SerializationException,
        /// which is caught like any other failure, so the caller receives null and no exception.
        /// </summary>
        private static Object ByteArrayToObject(byte[] array)
        {
            try
            {
                if (array == null) return null;
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                // The binder must be set before Deserialize, because it is asked to resolve each
                // type named in the stream.
                bf.Binder = new GEMObjectBinder();
                ms.Write(array, 0, array.Length);
                ms.Seek(0, SeekOrigin.Begin);

                return bf.Deserialize(ms);
            }
            catch (Exception)
            {
            }

            return null;
        }

        public List<User> GetUserListByUserGroup(string userGroup)
        {
            try
            {
                DataTable table = null;
                List<User> retList = new List<Model.User>();
                // Single quotes are doubled so the value stays inside the SQL literal: a'b becomes
                // a''b. A null group becomes an empty string.
                string safeGroup = (userGroup ?? "").Replace("'", "''");
                // The MSSQL form brackets the table name and reads WITH(NOLOCK); the Oracle form
                // double-quotes the table and column names. Any other type leaves table null, and
                // the method returns null.
                switch (this._TYPE)
                {
                    case "MSSQL":
                        table = ExecuteQuery(String.Format("SELECT * FROM [User] WITH(NOLOCK) WHERE UserGroup = '{0}'", safeGroup)).Tables[0]; break;
                    case "ORACLE":
                        table = ExecuteQuery(String.Format("SELECT * FROM \"User\" WHERE \"UserGroup\" = '{0}'", safeGroup)).Tables[0]; break;
                }
                if (table == null) return null;
                foreach (DataRow dr in table.Rows)
                {
                    retList.Add(new User(dr));
                }
                return retList;
            }
            catch (Exception)
            {
                // Any failure, such as a query error, returns null and not a list, so callers must
                // tell null apart from an empty list.
                return null;
            }

        }

        private string getConnectionString(string datasource, string database, string userid, string password)
        {
            string ret = "metadata=res://*/DataDataManager.Instance.BRILELINModel.csdl | res://*/DataDataManager.Instance.BRILELINModel.ssdl | res://*/DataDataManager.Instance.BRILELINModel.msl;provider=System.Data.SqlClient;provider connection string=\";data source=" + datasource + ";initial catalog=" + database + ";persist security info=True;user id=" + userid + ";password=" + password + ";Connection Timeout=5;multipleactiveresultsets=True;App=EntityFramework\";";
            return ret;
        }

        /// <summary>
        /// Only CreateDB sets this: it stores the exception from a failed attempt and clears it on
        /// success.
        /// </summary>
        public Exception LastException { get; private set; }

        public string GetLastExceptionMessage()
        {
            return GetExceptionMessage(LastException);
        }
        /// <summary>
        /// Joins the messages of the inner-exception chain with ", ". An outer "A" wrapping an
        /// inner "B" gives "A, B", and a null exception gives an empty string.
        /// </summary>
        private string GetExceptionMessage(Exception ex)
        {
            if (ex == null)
                return "";

            if (ex.InnerException == null)
                return ex.Message;

            return ex.Message + ", " + GetExceptionMessage(ex.InnerException);
        }


        /// <summary>
        /// Creates a trigger on AgentServerInfo: after each insert or update, it sets State to the
        /// server's current time on the affected rows, matched by AgentID.
        /// </summary>
        private void additinalCommand()
        {
            this.ExecuteNonQuery(@"CREATE TRIGGER [dbo].[DateTimeTrigger]
                                               ON  [dbo].[AgentServerInfo]
                                               AFTER INSERT, UPDATE
                                            AS 
                                            BEGIN
	                                            SET NOCOUNT ON;
	                                            update [dbo].[AgentServerInfo] set State=GETDATE()
	                                            from [dbo].[AgentServerInfo] t
	                                            inner join inserted i on t.AgentID=i.AgentID
                                            END"
            );
        }

        /// <summary>
        /// Initialize runs outside the try, so its exceptions reach the caller and are not stored
        /// in LastException. The trigger is created whenever dataMgr.CreateDB returns, even when it
        /// returns false; an exception from either step is stored and false is returned.
        /// </summary>
        public bool CreateDB(string dbType, string datasource, string database, string userid, string password)
        {
            this.Initialize(dbType, datasource, database, userid, password, false);
            
            try
            {
                bool res = dataMgr.CreateDB(datasource, database, userid, password);
                additinalCommand();
                LastException = null;
                return res;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return false;
            }
            
        }

        /// <summary>
        /// Reads the data manager's state, so it needs Initialize to have created dataMgr first.
        /// </summary>
        public bool IsConnected { get { return dataMgr.IsConnected; } }

        public string TYPE
        {
            get
            {
                return _TYPE;
            }
        }

        /// <summary>
        /// Lets a stored GEM object bring back only what such objects are made of: the product's own
        /// BRILELIN types, plain values and the generic collections that hold them.
        /// </summary>
        private sealed class GEMObjectBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the assembly-qualified name and returns the type only if IsAllowed accepts
            /// it. A name that does not resolve, or a refused type, throws and stops the whole
            /// deserialization.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
                if (type == null || !IsAllowed(type))
                    throw new SerializationException(string.Format("Type {0} is not allowed in a GEM object.", typeName));
                return type;
            }

            /// <summary>
            /// Arrays are checked by their element type, and generic types by their definition and
            /// each type argument, recursively. For example, Dictionary&lt;string,
            /// List&lt;int&gt;&gt; passes, but List&lt;object&gt; fails, because object is not
            /// primitive, string, DateTime or decimal and is not from a BRILELIN. assembly.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray) return IsAllowed(type.GetElementType());
                if (type.IsGenericType)
                {
                    Type definition = type.GetGenericTypeDefinition();
                    // The last definition check admits the generic type of the default string
                    // comparer, which a serialized Dictionary stores along with its entries.
                    return (definition == typeof(List<>) || definition == typeof(Dictionary<,>) || definition == typeof(KeyValuePair<,>)
                        || definition == EqualityComparer<string>.Default.GetType().GetGenericTypeDefinition())
                        && type.GetGenericArguments().All(IsAllowed);
                }
                return type.IsPrimitive || type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal)
                    || type.Assembly.GetName().Name.StartsWith("BRILELIN.");
            }
        }
    }
}
