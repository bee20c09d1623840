using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace DraneTia.CytaDor.Shared.ComInterop
{
    /// <summary>
    /// Fills the constructor arguments of a registered type from one of its values.
    /// </summary>
    public delegate void ConstructorParametersProvider(object value, ArrayList parametersList);

    /// <summary>
    /// Keeps, per type name, the constructor and the provider of its arguments, so that the host can
    /// build an object of a plug-in's type from a value it was handed.
    /// </summary>
    public class TypeFactory
    {
        private readonly Dictionary<string, KeyValuePair<ConstructorInfo, ConstructorParametersProvider>> _types =
            new Dictionary<string, KeyValuePair<ConstructorInfo, ConstructorParametersProvider>>();

        public void RegisterType(string typeName, ConstructorInfo constructor, ConstructorParametersProvider parametersProvider)
        {
            if (typeName == null)
            {
                throw new ArgumentNullException(nameof(typeName));
            }

            if (constructor == null)
            {
                throw new ArgumentNullException(nameof(constructor));
            }

            if (parametersProvider == null)
            {
                throw new ArgumentNullException(nameof(parametersProvider));
            }

            _types[typeName] = new KeyValuePair<ConstructorInfo, ConstructorParametersProvider>(constructor, parametersProvider);
        }

        /// <summary>
        /// Builds a new object of the registered type with the arguments its provider takes from value.
        /// </summary>
        public object CreateInstance(string typeName, object value)
        {
            if (!_types.TryGetValue(typeName, out var registration))
            {
                throw new ArgumentException($"Type '{typeName}' is not registered.", nameof(typeName));
            }

            var parametersList = new ArrayList();
            registration.Value(value, parametersList);
            return registration.Key.Invoke(parametersList.ToArray());
        }
    }
}
