/*
 * Declares an empty public class SKSqlOptions with no members.
 */
namespace TaltaDex
{
	public class SKSqlOptions {}
}
