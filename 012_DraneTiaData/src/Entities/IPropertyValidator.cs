/*
 * Validates one value, returning a pass flag and a message through an out parameter.
 */
namespace DraneTia.Data.Entities
{
	public interface IPropertyValidator
	{
		bool Validate(object value, out string message);
	}
}
