using System;
using System.Runtime.InteropServices;

using PMPolicyEngineLib;
using PureMessage;
using Microsoft.Exchange.Data.Mime;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Email;
using Microsoft.Exchange.Data.Transport.Routing;

using Microsoft.Win32;


using Evtenia.Utils;

namespace RoutingProcessor
{
    /// <summary>
    /// COM component for integration with Microsoft Exchange 2007 transport routing agents.
    /// </summary>
    [Guid("77AD9895-E9FA-4477-B1F7-548E8395FE3A")]
    public interface ITransportProcessor
    {
        /// <summary>
        /// This method must be called well before PostInitialise takes place and well before any message routing events take place.
        /// This method sets up delegates for handling of the main routing events that the transport processor needs to know about.
        /// Calling PreInitialise, then setting up the event delegates, has the advantage of giving
        /// a finer degree of control over Exchange 2007 transport agent initialisation order than
        /// would otherwise be the case if the initialisation took place during Microsoft Exchange  
        /// 2007's transport agent method OnLoad.
        /// When using this method you must use it in conjunction with the method PostInitialise.
        /// PostInitialise method is expected to be called AFTER PreIntialise.
        /// PreInitialise - > PostInitialise
        /// </summary>
        /// <param name="strInstance"> String that identifies the instance. Used for indexing the configuration. It can be any string set by the user or an empty one.  </param>
        [DispId(1)]
        void PreInitialise(string strInstance);

        /// <summary>
        /// This method must be called after PreInitialise.
        /// </summary>
        [DispId(2)]
        void PostInitialise();

        /// <summary>
        /// Called to process a message.  The virus scanning jobs should be invoked from this method.
        /// </summary>
        /// <param name="source">the source of the routing event</param>
        /// <param name="e">args of the routing event</param>
        /// <returns>true on success, false on error.</returns>
        [DispId(3)]
        Boolean PostCatScan(RoutedMessageEventSource source, QueuedMessageEventArgs e);

        /// <summary>
        /// Called to process a submitted message.  The virus scanning jobs should be invoked from this method.
        /// </summary>
        /// <param name="source">the source of the routing event</param>
        /// <param name="e">args of the routing event</param>
        /// <returns>true on success, false on error.</returns>
        [DispId(4)]
        Boolean SubmitScan(SubmittedMessageEventSource source, QueuedMessageEventArgs e);
    }
}
