using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using DraneTia.TaxonomySender.Utility;
using DraneTia.TaxonomySender.Utility.Tracing;
using Xunit;

namespace Utilities.Tests
{
    /// <summary>
    /// Name and namespace must match the body element. With another namespace the body is not read
    /// and the result is null.
    /// </summary>
    [DataContract(Name = "StatusResultaat", Namespace = "urn:digipoort:status")]
    public class StatusResultaat
    {
        [DataMember] public string Kenmerk { get; set; }
        [DataMember] public int Code { get; set; }
    }

    /// <summary>Created in the separate domain by ProcessUtility.</summary>
    public class DomainProbe : MarshalByRefObject
    {
        /// <summary>
        /// A MarshalByRefObject is reached through a proxy, so this reads the name of the domain
        /// the object lives in.
        /// </summary>
        public string DomainName => AppDomain.CurrentDomain.FriendlyName;
    }

    public class TaxonomySenderTests
    {
        [Fact]
        public void TraceEventsThatPassTheFilterReachTheHistory()
        {
            // EventTraceHistory is shared, so this test's messages are picked out by this id.
            string id = Guid.NewGuid().ToString("N");
            var source = new TraceSource("sender-" + id, SourceLevels.All);
            source.Listeners.Clear();
            // A Warning filter passes Warning, Error and Critical; Information is dropped.
            source.Listeners.Add(new CustomTraceListener { Filter = new EventTypeFilter(SourceLevels.Warning) });

            source.TraceEvent(TraceEventType.Warning, 1, "waarschuwing " + id);
            source.TraceEvent(TraceEventType.Error, 2, "fout {0} {1}", 42, id);
            // Several data items are joined with ", ".
            source.TraceData(TraceEventType.Critical, 3, "data", id);
            source.TraceEvent(TraceEventType.Information, 4, "info " + id);
            // A direct WriteLine bypasses the filter and still reaches the history.
            source.Listeners[0].WriteLine("regel " + id);

            var messages = new string[EventTraceHistory.Messages.Count];
            EventTraceHistory.Messages.CopyTo(messages, 0);
            Assert.Equal(new[] { "waarschuwing " + id, "fout 42 " + id, "data, " + id, "regel " + id },
                Array.FindAll(messages, m => m != null && m.EndsWith(id)));
        }

        [Fact]
        public void SoapBodyFromATraceRecordIsReadAsItsDataContract()
        {
            const string soap = "http://www.w3.org/2003/05/soap-envelope";
            string record = "<E2ETraceEvent><MessageLogTraceRecord><s:Envelope xmlns:s=\"" + soap + "\"><s:Header><a:Action xmlns:a=\"urn:a\">x</a:Action></s:Header>"
                + "<s:Body><StatusResultaat xmlns=\"urn:digipoort:status\"><Code>200</Code><Kenmerk>K-1</Kenmerk></StatusResultaat></s:Body></s:Envelope>"
                + "</MessageLogTraceRecord></E2ETraceEvent>";

            var envelope = WcfTrace.ExtractSoapEnvelope(record, soap);
            Assert.Equal("Envelope", envelope.Name.LocalName);
            var status = SoapParser.GetSoapBodyObject<StatusResultaat>(envelope);
            Assert.Equal("K-1", status.Kenmerk);
            Assert.Equal(200, status.Code);

            Assert.Null(SoapParser.GetSoapBodyObject<StatusResultaat>(WcfTrace.ExtractSoapEnvelope(record.Replace("urn:digipoort:status", "urn:other"), soap)));
            // A SOAP 1.1 namespace finds no envelope and gives null.
            Assert.Null(WcfTrace.ExtractSoapEnvelope(record, "http://schemas.xmlsoap.org/soap/envelope/"));
            Assert.Throws<ArgumentException>(() => WcfTrace.ExtractSoapEnvelope("", soap));
        }

        [Fact]
        public void InstanceIsCreatedInASeparateDomain()
        {
            var probe = ProcessUtility.ExecuteAsOutOfProcess<DomainProbe>(typeof(DomainProbe).Assembly.Location, typeof(DomainProbe).FullName);
            Assert.Equal("HELLO", probe.DomainName);
            Assert.NotEqual(AppDomain.CurrentDomain.FriendlyName, probe.DomainName);
        }
    }
}
