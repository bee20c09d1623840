/*
 * Fails only for null, returning "The value is required."; EntityPropertyInfo adds it first for
 * non-nullable properties that are not System value types.
 */
namespace DraneTia.Data.Entities
{
    public sealed class NotNullValidator : IPropertyValidator
    {
        public bool Validate(object value, out string message)
        {
            bool result = value != null;

            if (value == null)
            {
                message = "The value is required.";
                return result;
            }

            message = null;
            return result;
        }
    }
}
