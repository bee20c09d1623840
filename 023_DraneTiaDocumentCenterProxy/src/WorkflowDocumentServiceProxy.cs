/*
 * Wraps a workflow document-service object whose type is resolved by name at runtime, and forwards
 * calls to it through reflection. Deriving from MarshalByRefObject lets the wrapper be used across
 * application domain boundaries by reference. Instances come from
 * WorkflowSessionProxy.GetDocumentService. Dispose clears the wrapped object, so no calls should
 * follow it.
 */
using System;
using System.Reflection;

namespace DraneTia.DocumentCenter.Proxy {
    public class WorkflowDocumentServiceProxy : MarshalByRefObject, IDisposable {
        private object _documentService;
        /// <summary>
        /// Passing true makes GetType throw if the type is missing, and that failure surfaces as a
        /// TypeInitializationException on first use of the class.
        /// </summary>
        private static Type _serviceType = Type.GetType("Galbemex.Workflow.Client.Api.DocumentService, Galbemex.Workflow.Client.Api", true);

        public WorkflowDocumentServiceProxy(object documentService) {
            _documentService = documentService;
        }

        public void ShowDocument(int documentId) {
            Type[] parameterTypes = new Type[] { typeof(Int32) };
            // The exact parameter array selects the overload taking one Int32, and GetMethod
            // returns null when none matches.
            MethodInfo method = _serviceType.GetMethod("ShowDocument", parameterTypes);
            object[] parameters = new object[] { documentId };
            // Any return value is discarded, and exceptions thrown by the target arrive wrapped in
            // TargetInvocationException.
            method.Invoke(_documentService, parameters);
        }

        public void SaveDocumentImageFile(int documentId, string dir) {
            Type[] parameterTypes = new Type[] { typeof(Int32), typeof(string) };
            MethodInfo method = _serviceType.GetMethod("SaveDocumentImageFile", parameterTypes);
            object[] parameters = new object[] { documentId, dir };
            method.Invoke(_documentService, parameters);
        }

        public void Dispose() {
            IDisposable d = _documentService as IDisposable;
            if (d != null) {
                d.Dispose();
            }
            _documentService = null;
        }
    }
}
