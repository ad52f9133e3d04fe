/*
 * Primary key contract covering copying, the table the key belongs to, and its filter string.
 */
using System;

namespace TaltaDex
{
    public interface SKPkeyInterface
    {
        void copyValue(SKPkeyInterface copy);

        String getTableName();
        void setTableName(String tName);

        String getPkeyFilter();
    }
}
