/*
 * Pairs a category id with an item id; both default to zero.
 */
namespace MelveTor.Security.User
{
	public struct SecurityRight
	{
		public int categoryId;
		public int itemId;
	}
}
