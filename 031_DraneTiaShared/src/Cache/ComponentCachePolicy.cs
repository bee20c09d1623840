/*
 * Settings for ComponentCache: idle expiration span and an item cap, where zero or less means no
 * cap.
 */
namespace DraneTia.Shared.Cache
{
    using System;

    public class ComponentCachePolicy
    {
        public TimeSpan Expiration { get; set; }
        public int MaxItemCount { get; set; }
    }
}
