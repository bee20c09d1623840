/*
 * Lists cascade choices for related entities: none or delete.
 */
namespace DraneTia.Data.Entities
{
	public enum CascadeOperation
	{
		None, Delete
	}
}
