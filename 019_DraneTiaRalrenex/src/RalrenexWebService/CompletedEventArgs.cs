using System;
using System.ComponentModel;

// The completed-event arguments of the generated proxy's event-based calls.
namespace DraneTia.Ralrenex.RalrenexWebService
{
    /// <summary>
    /// Base for the event-based completed arguments. It gives a typed Result over the proxy's
    /// results array, and each subclass only fixes T.
    /// </summary>
    public abstract class ServiceCompletedEventArgs<T> : AsyncCompletedEventArgs
    {
        private readonly object[] _results;

        protected ServiceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            // The array is kept as given, and Result reads from it on every access.
            _results = results;
        }

        public T Result
        {
            get
            {
                // This throws before the cast when the call was cancelled or failed. It raises
                // InvalidOperationException on cancel and TargetInvocationException wrapping Error
                // on failure, so a failed call never yields a value.
                RaiseExceptionIfNecessary();
                // Only the first element is read, so results needs at least one entry. Every T
                // used here is a reference type, so a null entry gives a null Result.
                return (T)_results[0];
            }
        }
    }

    public class getBankStatementCompletedEventArgs : ServiceCompletedEventArgs<GetBankStatementResult>
    {
        public getBankStatementCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class getDocumentObjCompletedEventArgs : ServiceCompletedEventArgs<DocumentDetailsVO>
    {
        public getDocumentObjCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class getConvertedDocumentInstanceCompletedEventArgs : ServiceCompletedEventArgs<DocumentInstanceResult>
    {
        public getConvertedDocumentInstanceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class getDocumentCountByStatusCompletedEventArgs : ServiceCompletedEventArgs<string>
    {
        public getDocumentCountByStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class getDocumentListCompletedEventArgs : ServiceCompletedEventArgs<GetDocumentListResult>
    {
        public getDocumentListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class getTransactionDetailsCompletedEventArgs : ServiceCompletedEventArgs<TransactionDetailsVO>
    {
        public getTransactionDetailsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class getYsbProcessDocumentsCompletedEventArgs : ServiceCompletedEventArgs<YsbProcessDocResponse>
    {
        public getYsbProcessDocumentsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class getDocumentCompletedEventArgs : ServiceCompletedEventArgs<DocumentDetailsVO>
    {
        public getDocumentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
