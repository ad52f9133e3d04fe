/*
 * Database access contract that exposes the raw connection, runs SQL updates returning an int, and
 * hands each query's reader to a callback.
 */
using System;
using System.Data.Common;

namespace TaltaDex
{
    public interface SKDBManagerInterface
    {
        DbConnection getSysConn();
        int executeUpdate(String sql_str);
        void executeQuery(String sql_str, Action<DbDataReader> DelegateAction);
        
    }
}
