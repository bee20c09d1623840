/*
 * Pairs a service type with its implementing type or ready instance.
 */
using System;

namespace DraneTia.Data.DataAccess.Cfg
{
    internal class ConfigurationDependency
    {
        public Type Service { get; set; }
        public Type ImplementingType { get; set; }
        public Object Instance { get; set; }
    }
}
