/*
 * Abstract base that only declares whether a configuration source reloads itself.
 */
namespace Galbemex.Core.v2.Configuration
{
    public abstract class ConfigurationSource
    {
        public abstract bool AutoRefresh { get; set; }
    }
}
