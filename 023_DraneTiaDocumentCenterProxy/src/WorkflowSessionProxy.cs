/*
 * Creates or wraps a workflow session object and calls its Logon and GetDocumentService methods by
 * reflection, so there is no compile-time reference to the API assembly. The document service it
 * obtains is handed back inside a WorkflowDocumentServiceProxy, which uses the same late-bound
 * approach. Both wrappers derive from MarshalByRefObject, so callers in another application domain
 * hold references rather than copies.
 */
using System;
using System.Reflection;

namespace DraneTia.DocumentCenter.Proxy {
    public class WorkflowSessionProxy : MarshalByRefObject, IDisposable {
        private object _session;
        private static Type _sessionType = Type.GetType("Galbemex.Workflow.Client.Api.WorkflowSession, Galbemex.Workflow.Client.Api", true);

        public WorkflowSessionProxy() {
            // This uses the public parameterless constructor from the assembly the static type
            // came from, and yields null if that name is absent.
            _session = _sessionType.Assembly.CreateInstance("Galbemex.Workflow.Client.Api.WorkflowSession");
        }

        public WorkflowSessionProxy(object session) {
            _session = session;
        }

        public int Logon(string companyId, string userName, string password) {
            Type[] parameterTypes = new Type[] { typeof(String), typeof(String), typeof(String) };
            MethodInfo method = _sessionType.GetMethod("Logon", parameterTypes);
            object[] parameters = new object[] { companyId, userName, password };
            // The boxed result is unboxed to Int32, so the target must return int.
            return (Int32)method.Invoke(_session, parameters);
        }

        public WorkflowDocumentServiceProxy GetDocumentService() {
            // An empty Type array selects the parameterless overload.
            MethodInfo method1 = _sessionType.GetMethod("GetDocumentService", new Type[] { });
            object[] parameters = new object[] { };
            return new WorkflowDocumentServiceProxy(method1.Invoke(_session, parameters));
        }

        public void Dispose() {
            IDisposable d = _session as IDisposable;
            if (d != null) {
                d.Dispose();
            }
            // Document-service proxies obtained earlier are not disposed here and must each be
            // disposed separately.
            _session = null;
        }
    }
}
