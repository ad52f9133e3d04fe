/*
 * Form contract that copies another form and holds one bean item, a validity flag and a command
 * string.
 */
using System;

namespace TaltaDex
{
    public interface SKFormInterface
    {
        void copyValue(SKFormInterface copy);
        SKBeanInterface getItem();
        void setItem(SKBeanInterface item);

        Boolean isFormValid();
        void setFormValid(Boolean formValid);

        String getCommand();
        void setCommand(String command);
    }
}
