/*
 * Defines three table models, each mapping one table named after its class onto baseModel's
 * reflection-driven queries: file metadata per model and version, workflow mappings per module and
 * trigger, and name/value settings. Each class reads its row in a DataRow constructor and exposes
 * every column as a public string property, which baseModel turns into a column/value pair. Each
 * also names its key columns in DB_Keys, so that saves can choose between UPDATE and INSERT and
 * deletes can match a row. The overrides only forward to the generic helpers with the concrete
 * type.
 */
using System;
using System.Data.SqlClient;

namespace BRILELIN.Data.Model
{
    [Serializable]
    public class FileInfo : baseModel
    {
        /// <summary>
        /// Fields start as empty strings, so an instance built with the parameterless constructor
        /// writes '' for each column left unset.
        /// </summary>
        private string modelID = string.Empty;
        private string version = string.Empty;
        private string fileName = string.Empty;
        private string fileType = string.Empty;
        private string configFileName = string.Empty;
        private string description = string.Empty;

        public FileInfo() { }

        public FileInfo(System.Data.DataRow row)
        {
            // Each column is read with ToString, so a DBNull value becomes an empty string, while
            // a column name absent from the row throws.
            ModelID = row["ModelID"].ToString();
            Version = row["Version"].ToString();
            FileName = row["FileName"].ToString();
            FileType = row["FileType"].ToString();
            ConfigFileName = row["ConfigFileName"].ToString();
            Description = row["Description"].ToString();
        }

        public string ModelID { get { return modelID; } set { modelID = value; } }
        public string Version { get { return version; } set { version = value; } }
        public string FileName { get { return fileName; } set { fileName = value; } }
        public string FileType { get { return fileType; } set { fileType = value; } }
        public string ConfigFileName { get { return configFileName; } set { configFileName = value; } }
        public string Description { get { return description; } set { description = value; } }

        /// <summary>
        /// Each override casts to FileInfo or passes it as the type argument. The base helpers
        /// therefore query the FileInfo table and build FileInfo objects from its rows.
        /// </summary>
        protected override object GetData(params KV[] args) => GetData<FileInfo>(args);
        protected override object GetDataList() => GetDataList<FileInfo>();
        protected override object GetDataList(params KV[] args) => GetDataList<FileInfo>(args);
        protected override int DeleteData(object obj) => DeleteData<FileInfo>((FileInfo)obj);
        protected override int DeleteData(params KV[] args) => DeleteData<FileInfo>(args);
        protected override int SetData(Object obj) => SeData<FileInfo>((FileInfo)obj);

        /// <summary>
        /// The three columns together form the key. Two files with the same name under different
        /// versions are separate rows, and a save updates only the row matching all three.
        /// </summary>
        protected override string[] DB_Keys => new string[] { "ModelID", "Version", "FileName" };

        protected override object Create(System.Data.DataRow row)
        {
            return new FileInfo(row);
        }

        protected override object Create()
        {
            return new FileInfo();
        }
    }

    [Serializable]
    public class WorkflowMapping : baseModel
    {
        private string modelID = string.Empty;
        private string version = string.Empty;
        private string moduleName = string.Empty;
        private string trigger = string.Empty;
        private string workflow = string.Empty;
        private string description = string.Empty;
        private string gemSettingID = string.Empty;

        public WorkflowMapping() { }

        public WorkflowMapping(System.Data.DataRow row)
        {
            // The same ToString reading applies here, so a null column in the table comes back as
            // an empty string, not null.
            ModelID = row["ModelID"].ToString();
            Version = row["Version"].ToString();
            ModuleName = row["ModuleName"].ToString();
            Trigger = row["Trigger"].ToString();
            Workflow = row["Workflow"].ToString();
            Description = row["Description"].ToString();
            GemSettingID = row["GemSettingID"].ToString();
        }

        public string ModelID { get { return modelID; } set { modelID = value; } }
        public string Version { get { return version; } set { version = value; } }
        public string ModuleName { get { return moduleName; } set { moduleName = value; } }
        public string Trigger { get { return trigger; } set { trigger = value; } }
        public string Workflow { get { return workflow; } set { workflow = value; } }
        public string Description { get { return description; } set { description = value; } }
        public string GemSettingID { get { return gemSettingID; } set { gemSettingID = value; } }

        protected override object GetData(params KV[] args) => GetData<WorkflowMapping>(args);
        protected override object GetDataList() => GetDataList<WorkflowMapping>();
        protected override object GetDataList(params KV[] args) => GetDataList<WorkflowMapping>(args);
        protected override int DeleteData(object obj) => DeleteData<WorkflowMapping>((WorkflowMapping)obj);
        protected override int DeleteData(params KV[] args) => DeleteData<WorkflowMapping>(args);
        protected override int SetData(Object obj) => SeData<WorkflowMapping>((WorkflowMapping)obj);

        /// <summary>
        /// A mapping is identified by model, version, module and trigger. Workflow, Description and
        /// GemSettingID are the columns a save overwrites when those four match.
        /// </summary>
        protected override string[] DB_Keys => new string[] { "ModelID", "Version", "ModuleName", "Trigger" };

        protected override object Create(System.Data.DataRow row)
        {
            return new WorkflowMapping(row);
        }

        protected override object Create()
        {
            return new WorkflowMapping();
        }
    }

    [Serializable]
    public class Settings : baseModel
    {
        private string name = string.Empty;
        /// <summary>
        /// The field is named value, so the Value setter below must write this.value to reach it
        /// instead of assigning the setter's own implicit parameter.
        /// </summary>
        private string value = string.Empty;
        private string description = string.Empty;

        public Settings() { }

        public Settings(System.Data.DataRow row)
        {
            Name = row["Name"].ToString();
            Value = row["Value"].ToString();
            Description = row["Description"].ToString();
        }

        public string Name { get { return name; } set { name = value; } }
        public string Value { get { return value; } set { this.value = value; } }
        public string Description { get { return description; } set { description = value; } }

        protected override object GetData(params KV[] args) => GetData<Settings>(args);
        protected override object GetDataList() => GetDataList<Settings>();
        protected override object GetDataList(params KV[] args) => GetDataList<Settings>(args);
        protected override int DeleteData(object obj) => DeleteData<Settings>((Settings)obj);
        protected override int DeleteData(params KV[] args) => DeleteData<Settings>(args);
        protected override int SetData(Object obj) => SeData<Settings>((Settings)obj);

        /// <summary>
        /// Name is the only key, so saving a Settings with an existing name replaces its Value and
        /// Description. For example, it runs UPDATE [Settings] SET [Value] = '5',[Description] = ''
        /// WHERE [Name] = 'Retry' on MSSQL.
        /// </summary>
        protected override string[] DB_Keys => new string[] { "Name" };

        protected override object Create(System.Data.DataRow row)
        {
            return new Settings(row);
        }

        protected override object Create()
        {
            return new Settings();
        }
    }
}
