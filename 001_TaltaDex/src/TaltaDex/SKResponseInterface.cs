/*
 * Contract for a request's result: a form, a single bean or a bean list, accumulated Exceptions
 * that can be replaced or appended, and an integer SQL result.
 */
using System;
using System.Collections.Generic;

namespace TaltaDex
{
    public interface SKResponseInterface
    {
        SKFormInterface getForm();
        void setForm(SKFormInterface item);

        List<SKBeanInterface> getItemList();
        void setItemList(List<SKBeanInterface> items);

        SKBeanInterface getItemTable();
        void setItemTable(SKBeanInterface table);

        List<Exception> getExceptions();
        void setExceptions(List<Exception> exceptions);
        void addException(Exception exception);
        void addExceptions(List<Exception> exceptions);

        int getSqlResult();
        void setSqlResult(int sqlResult);
    }
}
