/*
 * Declares an empty public interface SKRestAdapterInterface with no members.
 */
namespace TaltaDex
{
	public interface SKRestAdapterInterface {}
}
