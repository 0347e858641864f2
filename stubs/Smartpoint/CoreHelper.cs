// Stand-in for the host's SDK: the host's ready event.
using System;

namespace Travelport.Smartpoint.Helpers.Core
{
    public class CoreHelperEventArgs : EventArgs
    {
    }

    public class CoreHelper
    {
        private static readonly CoreHelper instance = new CoreHelper();

        public static CoreHelper Instance
        {
            get { return instance; }
        }

        public event EventHandler<CoreHelperEventArgs> OnSmartpointReady;

        /// <summary>
        /// The host's part: raised once the host is ready for plug-ins to add their menu items.
        /// </summary>
        public void RaiseSmartpointReady()
        {
            if (OnSmartpointReady != null)
            {
                OnSmartpointReady(this, new CoreHelperEventArgs());
            }
        }
    }
}
