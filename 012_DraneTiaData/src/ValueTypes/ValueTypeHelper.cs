using System;

namespace DraneTia.Data.ValueTypes
{
    public static class ValueTypeHelper
    {
        /// <summary>
        /// Determines whether the type is a value type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Type GetGenericValueType(Type type)
        {
            // Walks up the inheritance chain, so an indirect subclass of ValueType<,> is also
            // found; the result is the closed generic base type, not the type passed in.
            Type typeToCheck = type;

            do
            {
                if (typeToCheck.IsGenericType)
                {
                    Type genericType = typeToCheck.GetGenericTypeDefinition();
                    if (genericType != null && genericType == typeof(ValueType<,>))
                    {
                        return typeToCheck;
                    }
                }
                // Ends when object's null BaseType is reached; a null type argument would throw
                // NullReferenceException on the first iteration.
                typeToCheck = typeToCheck.BaseType;
            }
            while (typeToCheck != null);

            return null;
        }

        /// <summary>
        /// Determines whether the type is a value type.
        /// </summary>
        /// <param name="type">Type to check, may not be null</param>
        /// <returns></returns>
        public static bool IsValueType(Type type)
        {
            return GetGenericValueType(type) != null;
        }

        /// <summary>
        /// Gets the type of a value type.
        /// </summary>
        /// <param name="type">Type to check, may not be null</param>
        /// <param name="systemType"></param>
        /// <returns>Returns true if the type indicates a valid type for a value type</returns>
        /// <exception cref="ArgumentNullException">If the type is null</exception>
        public static bool GetTypeOfValueType(Type type, out Type systemType)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            Type valueType = GetGenericValueType(type);

            if (valueType == null)
            {
                systemType = null;
                return false;
            }

            var arguments = valueType.GetGenericArguments();

            // The first generic argument of ValueType<TSystem, TImplementing> is TSystem, so a
            // date wrapper yields DateTime.
            systemType = arguments[0];

            return true;
        }
    }
}
