using System;
using System.Net;
using DraneTia.Shared.Communication.IPFilters;
using DraneTia.Shared.Utility.DependencyInjection;

namespace Examples
{
    /// <summary>031: registers an IP filter in the dependency container, resolves it and checks addresses.</summary>
    internal static class SharedExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: shared \"FILTER[, FILTER...]\" ADDRESS... (filters: 10.0.0.0/8, 10.0.0.0/255.0.0.0, a-b, 2001:db8::, localhost)");
                return 2;
            }
            using (var container = new DependencyContainer())
            {
                // Registered as an instance, so Resolve returns this same parsed filter. A filter
                // that does not parse throws here.
                container.AddComponentInstance("ipFilter", typeof(IIPFilter), IPFilter.Parse(args[0]));
                var filter = container.Resolve<IIPFilter>();
                Console.WriteLine("filter: " + filter);
                // args[0] is the filter, so addresses start at 1. A malformed address makes
                // IPAddress.Parse throw, and there is no catch.
                for (int i = 1; i < args.Length; i++)
                {
                    Console.WriteLine(args[i] + ": " + (filter.Match(IPAddress.Parse(args[i])) ? "allowed" : "denied"));
                }
            }
            return 0;
        }
    }
}
