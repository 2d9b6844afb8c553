/*
 * Holds one user account record: ID, name, password, group, e-mail, phone, department,
 * description, modifier and change time. The default constructor sets every string to empty and
 * the time to now; the DataRow constructor fills the same properties from columns of the same
 * names. The overrides pass the User type to baseModel's generic data helpers, with ID as the only
 * key column.
 */
namespace BRILELIN.Data.Model
{
    using System;
    using System.ComponentModel;
    using System.Data;
    
    /// <summary>
    /// Excel의 이름과 Database Table의 이름을 동일하게 맞추어야 함.
    /// </summary>
    [Serializable]
    public class User : baseModel 
    {

        public User()
        {
            // Explicit empty strings keep every text property non-null on a new user, since
            // auto-properties would otherwise start as null.
            this.ID           = string.Empty;
            this.Name         = string.Empty;
            this.Password     = string.Empty;
            this.UserGroup    = string.Empty;
            this.Email        = string.Empty;
            this.Phone        = string.Empty;
            this.Department   = string.Empty;
            this.Description  = string.Empty;
            this.Modifier     = string.Empty;
            this.DateTime     = DateTime.Now;
        }

        public User(DataRow row)
        {
            this.ID           = row["ID"].ToString();
            this.Name         = row["Name"].ToString();
            // The password column is copied as stored, with no transformation in this class.
            this.Password     = row["Password"].ToString();
            this.UserGroup    = row["UserGroup"].ToString();
            this.Email        = row["Email"].ToString();
            this.Phone        = row["Phone"].ToString();
            this.Department   = row["Department"].ToString();
            this.Description  = row["Description"].ToString();
            this.Modifier     = row["Modifier"].ToString();
            // A direct cast, so a DBNull or non-DateTime value throws InvalidCastException; the
            // string columns above turn DBNull into "".
            this.DateTime     = (DateTime)row["DateTime"];
        }
        /// <summary>
        /// 사용자 ID
        /// </summary>
        public string ID
        {
            get;
            set;
        }

        /// <summary>
        /// 사용자 이름
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 사용자 비밀번호
        /// </summary>
        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// 사용자 그룹
        /// </summary>
        public string UserGroup
        {
            get;
            set;
        }
        /// <summary>
        /// 사용자 전자메일 주소
        /// </summary>
        public string Email
        {
            get;
            set;
        }

        /// <summary>
        /// 사용자 전화번호
        /// </summary>
        public string Phone
        {
            get;
            set;
        }

        /// <summary>
        /// 사용자 부서명
        /// </summary>
        public string Department
        {
            get;
            set;
        }

        /// <summary>
        /// 설명
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// 수정한 사용자 ID
        /// </summary>
        public string Modifier
        {
            get;
            set;
        }

        /// <summary>
        /// 등록 또는 수정된 시간
        /// </summary>
        public DateTime DateTime
        {
            get;
            set;
        }

        protected override string[] DB_Keys
        {
            // Users are identified by ID alone; Name and the other fields may repeat across users.
            get { return new string[] { "ID" }; }
        }
        protected override object Create(DataRow row)
        {
            // Routes through the DataRow constructor, so a row missing any of the ten columns
            // throws ArgumentException.
            return new User(row);
        }
        protected override object Create()
        {
            return new User();
        }

        protected override object GetData(params KV[] args)
        {
            return GetData<User>(args);
        }

        protected override object GetDataList()
        {
            return GetDataList<User>();
        }

        protected override object GetDataList(params KV[] args)
        {
            return GetDataList < User>(args);
        }

        protected override int DeleteData(object obj)
        {
            return DeleteData<User>((User)obj);
        }

        protected override int DeleteData(params KV[] args)
        {
            return DeleteData<User>(args);
        }

        protected override int SetData(object obj)
        {
            // Saving goes through baseModel's SeData helper with the concrete User type, as the
            // other models do.
            return SeData<User>((User)obj);
        }
    }
}
