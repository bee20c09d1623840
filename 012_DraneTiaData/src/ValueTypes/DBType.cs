/*
 * Chooses the database type for a value: default, string or text.
 */
namespace DraneTia.Data.ValueTypes
{
	public enum DBType
	{
		Default, String, Text
	}
}
