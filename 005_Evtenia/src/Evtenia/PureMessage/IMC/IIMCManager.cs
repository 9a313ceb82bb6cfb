using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Evtenia.PureMessage.IMC
{
    [ComVisible(true)]
    [Guid("923618F1-0891-4697-AF85-8FF344523983")]
    public interface IIMCManager
    {
        void OpenRegistration(String computerClusterName);

        void CloseRegistration();

        /// <param name="isRegistered">[Out] True if registration is open.</param>
        void IsIMCRegistered(out bool isRegistered);

        /// <summary>
        /// Gets GUID for 'this' product instance
        /// </summary>
        /// <param name="guid">Out: The product instance GUID</param>
        void GetProductInstanceGuid(out String guid);

        /// <summary>
        /// Send Dashboard message
        /// </summary>
        /// <param name="message">XML dashboard message.</param>
        void SendDashboardMessage(String message);
    }
}
