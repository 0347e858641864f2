using System;
using Travelport.Smartpoint.Common;
using Travelport.Smartpoint.Helpers.Core;
using Travelport.Smartpoint.Helpers.UI;

namespace MIR.Files.Retrieve
{
    [SmartPointPlugin(
        Developer = "Sample Developer",
        Company = "Travelport, Inc", 
        Description = "Recovering MIR files from PCC",
        Version = "1.2.3.0",
        Build = "1.2.3.0")]
    public class Plugin : HostPlugin
    {
        private Common.Handler handler;
        private Common.Handler newmenuitem;
        public override void Execute()
        {
            // The menu item is added only from OnSmartpointReady, after the host raises the ready
            // event.
            CoreHelper.Instance.OnSmartpointReady += OnSmartpointReady; // We have to wait until CoreHelper fully initialized.
            handler = new Common.Handler(); // Our Initializer.
        }

        /// <summary>
        /// Runs on the host's ready event; it creates a second Handler, whose constructor sets
        /// "csWindow" back to "Never Opened".
        /// </summary>
        private void OnSmartpointReady(object sender, CoreHelperEventArgs e)
        {
            newmenuitem = new Common.Handler();// Calling another instance of our class.
            newmenuitem.AddNewMenuItem();// Using "AddNewMenuItem" function.
        }
    }
}
