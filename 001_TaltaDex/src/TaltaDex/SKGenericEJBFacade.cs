/*
 * Declares an empty public class SKGenericEJBFacade with no members.
 */
namespace TaltaDex
{
	public class SKGenericEJBFacade {}
}
