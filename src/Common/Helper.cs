using System.Linq;
using Travelport.Smartpoint.Helpers.UI;
using Travelport.TravelData.Factory;

namespace MIR.Files.Retrieve.Common
{
    static class Helper
    {
        #region Sending Information to Terminal
        //Message, that will be displayed on Terminal
        //Second bool variable is for check 
        //Can we proceed sendin command without SOM? Yes - true; No - false
        public static void SendTerminalOutput(string msg, bool addSOM = true) 
        {
            UIHelper.Instance.AddMessageInTerminal(msg, UIHelper.Instance.CurrentTEControl, addSOM);
        }

        /// <summary>
        /// The showInTE flag is not used by this method; every reply line is joined with the
        /// "&lt;CARRIAGE_RETURN/&gt;" marker into one string.
        /// </summary>
        public static string SendTerminalCommand(string command, bool showInTE = true)
        {
            SessionedCommunicationFactory teconnection = UIHelper.Instance.CurrentTEControl.Connection.CommunicationFactory;
            return string.Join("<CARRIAGE_RETURN/>", teconnection.SendTerminalCommand(command));
        }

        /// <summary>
        /// The popup stays on screen for ten seconds unless another duration is given.
        /// </summary>
        public static void ShowPopup(string msg, int seconds = 10)
        {
            UIHelper.Instance.ShowPopup(msg, seconds);
        }
        #endregion
    }
}
