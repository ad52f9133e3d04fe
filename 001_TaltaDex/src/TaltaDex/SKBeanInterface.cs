/*
 * Record contract with a table name, edit and insert modes, value copying, XML serialization, and
 * filling its fields from a DbDataReader row.
 */
using System;
using System.Data.Common;

namespace TaltaDex
{
    public interface SKBeanInterface
    {
        String getTableName();
        void setEdit(Boolean edit);
        Boolean isEdit();
        Boolean isInsert();

        void copyValue(SKBeanInterface copy);

        String getXmlSerialization();

        void setFields(DbDataReader rs);
    }
}
