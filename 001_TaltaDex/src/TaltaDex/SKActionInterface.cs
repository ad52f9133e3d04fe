/*
 * An executable action that turns a request into a response, using a database manager that callers
 * can get or replace.
 */
namespace TaltaDex
{
    public interface SKActionInterface
    {
        SKResponseInterface execute(SKRequestInterface request);

        SKDBManagerInterface getConn();
        void setConn(SKDBManagerInterface conn);
        
    }
}
