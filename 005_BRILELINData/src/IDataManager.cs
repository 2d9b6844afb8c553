/*
 * Declares a database manager contract: set it up with datasource, database, user id and password
 * through Initialize or CreateDB, read connection state and the last exception, save or roll back
 * changes for all, one or several objects, and run query strings.
 */
using System;
using System.Collections.Generic;

namespace BRILELIN.Data
{
    interface IDataManager
    {
        bool IsConnected { get; }
        Exception LastException { get; }

        bool CreateDB(string datasource, string database, string userid, string password);
        string GetLastExceptionMessage();
        bool Initialize(string datasource, string database, string userid, string password);
        void Rollback();
        void Rollback(object refObject);
        void Rollback(List<object> refObjectList);
        void SaveChanges();
        void SaveChanges(object refObject);
        void SaveChanges(IList<object> refObjectList);

        System.Data.DataSet ExecuteQuery(string query);
        int ExecuteNonQuery(string query);
        int ExecuteNonQuery(string query, byte[] bf);
    }
}
