/*
 * Declares a parameterless Validate method that an entity can implement to check itself.
 */
namespace DraneTia.Data.Entities
{
	public interface IValidatable
	{
		void Validate();
	}
}
