/*
 * Contract for a request passed to execute on an action or remote facade. It carries a method name
 * and target class name and path, and a payload as a bean, a bean list, a form or a primary key.
 * It also holds SQL options, the acting user, a flag to suppress messages, and a matching response
 * object.
 */
using System;
using System.Collections.Generic;

namespace TaltaDex
{
    public interface SKRequestInterface
    {
        String getMethod();
        void setMethod(String method);


        String getClass_name();
        void setClass_name(String class_name);
        String getClass_path();
        void setClass_path(String class_path);

        SKBeanInterface getItemTable();
        void setItemTable(SKBeanInterface itemTable);

        List<SKBeanInterface> getItemList();
        void setItemList(List<SKBeanInterface> itemList);

        SKFormInterface getForm();
        void setForm(SKFormInterface item);

        SKPkeyInterface getPkey();
        void setPkey(SKPkeyInterface o);

        SKSqlOptions getSqlOptions();
        void setSqlOptions(SKSqlOptions options);

        SKResponseInterface getResponseInterface();

        SKUser getUser();
        void setUser(SKUser user);

        Boolean isNoMessages();
        void setNoMessages(Boolean NoMessages);
    }
}
