/*
 * Raw service and implementing type names for one configured dependency.
 */
namespace DraneTia.Data.DataAccess.Cfg
{
    internal class ConfigurationDependencyElement
    {
        public string Service { get; set; }
        public string ImplementingClass { get; set; }
    }
}
