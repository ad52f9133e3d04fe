/*
 * Declares an empty public class ExceptionRes with no members.
 */
namespace TaltaDex
{
	public class ExceptionRes {}
}
