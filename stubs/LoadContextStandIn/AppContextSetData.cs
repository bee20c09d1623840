// Stand-in for .NET's AppContext.SetData on .NET Framework/Mono, where AppContext has no SetData
// (001's comhost workaround calls it): the value goes to the AppDomain's data, where
// AppDomain.GetData and the runtime's own lookups find it.
namespace System
{
    public static class AppContextSetData
    {
        extension(AppContext)
        {
            public static void SetData(string name, object data)
            {
                AppDomain.CurrentDomain.SetData(name, data);
            }
        }
    }
}
