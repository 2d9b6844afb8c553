/*
 * Implements IDataManager for Oracle by building an Oracle connection descriptor from "host:port",
 * a service name and credentials, and storing it with those values. No member opens a connection:
 * queries return an empty DataSet or -1, IsConnected reports false, and CreateDB reports true
 * without running anything. The remaining members throw NotImplementedException. Because
 * Initialize returns IsConnected, it reports false even when the string was built.
 */
namespace BRILELIN.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Oracle 데이터베이스 조작을 하는 클래스의 정의
    /// </summary>
    class OracleDataManager : IDataManager
    {
        #region 멤버변수

        #region dataBase
        /// <summary>연결할 데이터베이스 명을 저장하는 변수</summary>
        private string dataBase = string.Empty;
        #endregion

        #region dataSource
        /// <summary>연결할 데이터베이스 주소를 저장하는 변수</summary>
        private string dataSource = string.Empty;
        #endregion

        #region id
        /// <summary>데이터베이스 사용자 아이디 저장하는 변수</summary>
        private string id = string.Empty;
        #endregion

        #region passWord
        /// <summary>데이터베이스 사용자 비밀번호 저장하는 변수</summary>
        private string passWord = string.Empty;
        #endregion

        #region connectionString
        /// <summary>데이터베이스 접속에 필요한 문자열</summary>
        private string connectionString = string.Empty;
        #endregion

        #endregion

        #region IDataManager Members

        #region Initialize
        /// <summary>
        /// 데이터베이스 초기화
        /// </summary>
        /// <param name="datasource">데이터 베이스 주소</param>
        /// <param name="database">데이터 베이스 명</param>
        /// <param name="userid">사용자 아이디</param>
        /// <param name="password">사용자 비밀번호</param>
        /// <returns>데이터베이스의 연결상태를 반환함</returns>
        public bool Initialize(string datasource, string database, string userid, string password)
        {
            try
            {
                // Expects "host:port", e.g. "dbhost:1521" gives HOST=dbhost and PORT=1521; input
                // with no colon makes arDataSource[1] throw, which the catch turns into false, and
                // parts after a second colon are ignored.
                string[] arDataSource = datasource.Split(new char[] { ':' });

                // This half leaves DESCRIPTION open; the service-name half below closes it with
                // its third parenthesis, so the two must be concatenated in this order to form a
                // balanced descriptor.
                dataSource      = string.Format("(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST={0})(PORT={1})))", arDataSource[0], arDataSource[1]);
                dataBase        = string.Format("(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME={0})))", database);
                id              = userid;
                passWord        = password;
                // Data Source receives the whole descriptor,
                // (DESCRIPTION=(ADDRESS_LIST=...)(CONNECT_DATA=...)), rather than a plain server
                // name.
                connectionString = string.Format("Data Source={0}{1}; User Id={2}; Password={3}",
                                                 dataSource,
                                                 dataBase,
                                                 userid,
                                                 password);

                // IsConnected yields false here, so Initialize returns false for every input.
                return IsConnected;
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        #endregion

        #region ExecuteQuery
        /// <summary>
        /// SQL Query문으로 데이터베이스에서 데이터를 가져옴
        /// </summary>
        /// <param name="query">쿼리문</param>
        /// <returns>DataSet</returns>
        public DataSet ExecuteQuery(string query)
        {
            // query is not used; callers get a DataSet with no tables.
            DataSet ds = new DataSet();

            return ds;
        }
        #endregion

        #region ExecuteNonQuery
        /// <summary>
        /// SQL Query문으로 데이터베이스에서 데이터를 입력/수정/삭제함
        /// </summary>
        /// <param name="query">쿼리문</param>
        /// <returns>실행된 쿼리가 없으므로 실패(-1) 리턴</returns>
        public int ExecuteNonQuery(string query)
        {
            // Every call reports -1 regardless of the query.
            return -1;
        }

        public int ExecuteNonQuery(string query, byte[] bf)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region IsConnected
        /// <summary>
        /// 데이터베이스가 연결됐는지 확인함
        /// </summary>
        public bool IsConnected
        {
            get {
                
                // state is never changed, so the property is false every time.
                bool state = false;

                return state;
            }
        }
        #endregion

        #region LastException
        /// <summary>
        /// 오류 정보
        /// </summary>
        public Exception LastException
        {
            // Reading this property throws rather than returning null.
            get { throw new NotImplementedException(); }
        }
        #endregion

        public bool CreateDB(string datasource, string database, string userid, string password)
        {
            try
            {
                // Reports success without contacting a server or using its arguments.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public string GetLastExceptionMessage()
        {
            throw new NotImplementedException();
        }

        public void Rollback()
        {
            // The Rollback and SaveChanges overloads all throw NotImplementedException, so
            // transaction work cannot be routed to this manager.
            throw new NotImplementedException();
        }

        public void Rollback(List<object> refObjectList)
        {
            throw new NotImplementedException();
        }

        public void Rollback(object refObject)
        {
            throw new NotImplementedException();
        }

        public void SaveChanges()
        {
            throw new NotImplementedException();
        }

        public void SaveChanges(System.Collections.Generic.IList<object> refObjectList)
        {
            throw new NotImplementedException();
        }

        public void SaveChanges(object refObject)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
