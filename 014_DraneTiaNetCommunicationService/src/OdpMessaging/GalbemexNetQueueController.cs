using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web.Http;
using DraneTia.Net.CommunicationService.Properties;
using Galbemex.Services.OPGateway.Shared;

namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    /// <summary>
    /// A queue used for GalbemexNet
    /// </summary>
    public class GalbemexNetQueue
    {
        /// <summary>
        /// The name of the queue
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// Manages Queue API call.
    /// </summary>
    public sealed class GalbemexNetQueuesController : ApiController
    {
        /// <summary>
        /// When set, the check for the queue named with the instance name is skipped and the older
        /// naming pattern is always used.
        /// </summary>
        internal static bool TestMode { get; set; }

        /// <summary>
        /// Gets the name of the response queue.
        /// </summary>
        public static string LocalResponseQueueName => GetLocalQueueName();

        /// <summary>
        /// Gets the name of the dead letter queue.
        /// </summary>
        public static string DeadLetterQueueName => LocalResponseQueueName + "DeadLetters";

        /// <summary>
        /// Gets the fully qualified name of the dead letter queue.
        /// </summary>
        public static string FullyQualifiedDeadLetterQueueName => string.Format(CultureInfo.InvariantCulture, "FormatName:Direct=OS:{0}\\private$\\{1}", Environment.MachineName, DeadLetterQueueName);

        /// <summary>
        /// Get a array containing the full path to the local MSMQ response queue.
        /// </summary>
        /// <returns>returns a array containing the full path to the local MSMQ response queue.</returns>
        /// <remarks>This array can be used to wait for where it can send messages to, but even there is as only ever one local instance the MSMQ utility requires and array</remarks>
        public IEnumerable<GalbemexNetQueue> GetFullyQualifiedResponseQueueNames()
        {
            // The list always holds one entry, and callers rely on this through Single().
            return new List<GalbemexNetQueue> { new GalbemexNetQueue { Name = string.Format(CultureInfo.InvariantCulture, "FormatName:Direct=OS:{0}\\private$\\{1}", Environment.MachineName, LocalResponseQueueName) } };
        }

        private static string GetLocalQueueName()
        {
            // Example: instance name "X" gives "DraneTiaMessagesX" if that queue exists,
            // otherwise "DraneTiaMessages_<random part>_X".
            var localQueueNameWithOpgInstanceName = "DraneTiaMessages" + Settings.Default.OpgInstanceName;
            //First verify if the local queue name with OpgInstanceName exists, this is the default value for new installations.
            if (!TestMode && new IPPReceiveMSMQUtility(localQueueNameWithOpgInstanceName).CheckQueueExist())
            {
                return localQueueNameWithOpgInstanceName;
            }
            //If the local queue name with OpgInstanceName does not exist, then try the older value, or value without an OpgInstanceName
            if (string.IsNullOrEmpty(Settings.Default.OpgInstanceName))
            {
                // Without an instance name, only the random part is added. The dead-letter queue
                // name is derived from whichever name is chosen here.
                return string.Join("_", "DraneTiaMessages", Settings.Default.RandomQueueNamePart);
            }
            return string.Join("_", "DraneTiaMessages", Settings.Default.RandomQueueNamePart, Settings.Default.OpgInstanceName);
        }
    }
}
