/*
 * Declares a parameterless Update hook that an entity can implement.
 */
namespace DraneTia.Data.Entities
{
	public interface IUpdateOnSave
	{
		void Update();
	}
}
