/*
 * Declares an empty public class SKUser with no members.
 */
namespace TaltaDex
{
	public class SKUser {}
}
