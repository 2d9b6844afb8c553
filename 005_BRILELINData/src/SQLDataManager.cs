/*
 * Implements IDataManager for Microsoft SQL Server with SqlClient. Initialize stores the server,
 * database and credentials and builds the connection string that ExecuteQuery and both
 * ExecuteNonQuery overloads use; each of those opens a fresh connection per call into the
 * thread-static field and closes it before returning. IsConnected tests a login to the server
 * without selecting a database, and CreateDB creates the database, re-initializes against it and
 * runs a CreateDB.sql script. Initialize or CreateDB must run first, since queries otherwise use
 * an empty connection string.
 */
namespace BRILELIN.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;

    /// <summary>
    /// MS SQL 데이터베이스 조작을 하는 클래스의 정의
    /// </summary>
    class SQLDataManager : IDataManager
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

        #region connection
        /// <summary>
        /// Thread-static, so each thread has its own field, and each Execute or CreateDB call
        /// replaces it with a new connection.
        /// </summary>
        [ThreadStatic]
        private static SqlConnection connection;       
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
                dataSource = datasource;
                dataBase = database;
                id = userid;
                passWord = password;
                // Values are placed in as given, e.g. ("srv", "Plant", "u1", "pw") gives "Data
                // Source=srv; Initial Catalog=Plant; ... User ID=u1; Password=pw"; Persist
                // Security Info=True keeps the password in the connection's ConnectionString after
                // it opens.
                connectionString = string.Format("Data Source={0}; Initial Catalog={1}; Persist Security Info=True; User ID={2}; Password={3}",
                                                 datasource,
                                                 database,
                                                 userid,
                                                 password);

                // The check ignores the catalog, so true means the server accepted the login, not
                // that the database exists.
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
            DataSet ds = new DataSet();         

            // Assigning in the using header replaces this thread's connection field with a new
            // one, and using disposes it when the call ends.
            using (connection = new SqlConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand cmd = new SqlCommand(query, connection);

                    SqlDataAdapter adap = new SqlDataAdapter(cmd);
                    // Fill loads each result set the query returns into its own table of ds.
                    adap.Fill(ds);

                    connection.Close();

                }
                catch (Exception)
                {
                    // Unlike ExecuteNonQuery, errors here propagate to the caller after finally
                    // closes the connection.
                    throw;
                }
                finally
                {
                    connection.Close();
                }
            }

            return ds;
        }
        #endregion

        #region ExecuteNonQuery
        /// <summary>
        /// SQL Query문으로 데이터베이스에서 데이터를 입력/수정/삭제함
        /// </summary>
        /// <param name="query">쿼리문</param>
        /// <returns>입력/수정/삭제된 행 수, 오류시 실행된 쿼리가 없으므로 실패(-1) 리턴</returns>
        public int ExecuteNonQuery(string query)
        {
            using (connection = new SqlConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand cmd = new SqlCommand(query, connection);
                    // SqlCommand.ExecuteNonQuery also returns -1 for statements other than INSERT,
                    // UPDATE and DELETE, so -1 alone does not mean the query failed.
                    return cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {   
                    // Any failure, from opening the connection to running the query, is reported
                    // only as -1 and the exception is discarded.
                    return -1;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        public int ExecuteNonQuery(string query, byte[] bf)
        {
            using (connection = new SqlConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(query, connection);

                    // The query text must refer to the byte array as @BINARY; it is sent as a
                    // parameter, not inlined into the SQL.
                    command.Parameters.AddWithValue("@BINARY", bf);

                    return command.ExecuteNonQuery();
                }
                catch (Exception)
                {   
                    return -1;
                }
                finally
                {
                    connection.Close();
                }
            }
        }
        #endregion

        #region IsConnected
        /// <summary>
        /// 데이터베이스가 연결됐는지 확인함
        /// </summary>
        public bool IsConnected
        {
            get {
                
                bool state = false;

                // This local connection hides the thread-static field, so the check leaves the
                // field untouched; without Initial Catalog it logs into the login's default
                // database, and before Initialize dataSource is empty, Open throws and the result
                // is false.
                using (SqlConnection connection = new SqlConnection(string.Format("Data Source={0}; Persist Security Info=True; User ID={1}; Password={2}", dataSource, id, passWord)))
                {
                    try
                    {
                        connection.Open();
                        state = (connection.State == ConnectionState.Open);

                        connection.Dispose();
                    }
                    catch (Exception)
                    {
                        // Any open failure, such as a bad server name, login or password, reads as
                        // not connected.
                        return false;
                    }
                    finally
                    {
                        if (connection != null)
                            connection.Close();
                    }

                    return state;
                }
            }
        }
        #endregion

        #region LastException
        /// <summary>
        /// 오류 정보
        /// </summary>
        public Exception LastException
        {
            get { throw new NotImplementedException(); }
        }
        #endregion

        public bool CreateDB(string datasource, string database, string userid, string password)
        {
            try
            {
                dataSource = datasource;
                dataBase = database;
                id = userid;
                passWord = password;

                // Connects at server level, without a catalog, because the target database does
                // not exist yet.
                using (connection = new SqlConnection
                                   (
                                      string.Format
                                            (
                                                "Data Source={0};Persist Security Info=True; User ID={1}; Password={2}",
                                                 dataSource,
                                                 id,
                                                 passWord
                                            )
                                    )
                )
                {
                    // The script ships beside the binaries, so it is looked up in the
                    // application's folder, whatever the current directory is.
                    string dbScriptFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CreateDB.sql");
                    // Checked before contacting the server, so a missing script leaves no created
                    // database behind.
                    if (!File.Exists(dbScriptFileName))
                    {
                        throw new Exception("Fail Create DB");
                    }

                    connection.Open();
                    // Brackets quote the name and any ] is doubled, so "a]b" becomes CREATE
                    // DATABASE [a]]b].
                    SqlCommand cmd = new SqlCommand(string.Format("CREATE DATABASE [{0}]", database.Replace("]", "]]")), connection);
                    cmd.ExecuteNonQuery();
                    // Points connectionString at the new database for later ExecuteQuery and
                    // ExecuteNonQuery calls; its bool result is not used.
                    Initialize(datasource, database, userid, password);

                    string dbScriptText = File.ReadAllText(dbScriptFileName);
                    // The script is a format template: {0} becomes the database name, and any
                    // literal brace in it must be doubled or string.Format throws FormatException.
                    string stmt = string.Format(dbScriptText, database);

                    cmd = new SqlCommand(stmt, connection);
                    // Runs on the server-level connection, so statements act in the login's
                    // default database unless the script selects the new one itself.
                    cmd.ExecuteNonQuery();
                }
                
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing script or a database name that already exists,
                // reaches the caller as an exception, with Close still run in finally.
                throw ex;
            }
            finally
            {
                connection.Close();
            }
        }


        /// <summary>
        /// GetLastExceptionMessage and the Rollback and SaveChanges overloads throw
        /// NotImplementedException; only Initialize, the query methods, IsConnected and CreateDB do
        /// work.
        /// </summary>
        public string GetLastExceptionMessage()
        {
            throw new NotImplementedException();
        }

        public void Rollback()
        {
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
