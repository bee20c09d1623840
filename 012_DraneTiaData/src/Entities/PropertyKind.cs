/*
 * Classifies a property as a normal, primary key or version field.
 */
namespace DraneTia.Data.Entities
{
	public enum PropertyKind
	{
		Normal, PrimaryKey, Version
	}
}
