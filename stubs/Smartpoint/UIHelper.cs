// Stand-in for the host's SDK: its UI helper, the Tools menu and the terminal control.
using System;
using System.Windows.Controls;
using Travelport.Smartpoint.Controls;
using Travelport.TravelData.Factory;

namespace Travelport.Smartpoint.Helpers.UI
{
    public class TEConnection
    {
        private readonly SessionedCommunicationFactory communicationFactory = new SessionedCommunicationFactory();

        public SessionedCommunicationFactory CommunicationFactory
        {
            get { return communicationFactory; }
        }
    }

    public class TEControl
    {
        private readonly TEConnection connection = new TEConnection();

        public TEConnection Connection
        {
            get { return connection; }
        }
    }

    public class UIHelper
    {
        private static readonly UIHelper instance = new UIHelper();
        private readonly TEControl currentTEControl = new TEControl();
        // Typed object: Mono cannot load a class that has a field of a WPF type.
        private object currentSmartpointUserControl;

        public static UIHelper Instance
        {
            get { return instance; }
        }

        public TEControl CurrentTEControl
        {
            get { return currentTEControl; }
        }

        /// <summary>
        /// The host's main control: a menu whose only entry is Tools.
        /// </summary>
        public UserControl CurrentSmartpointUserControl
        {
            get
            {
                if (currentSmartpointUserControl == null)
                {
                    Menu menu = new Menu();
                    menu.Items.Add(new MenuItem { Header = "Tools" });
                    currentSmartpointUserControl = new UserControl { Content = menu };
                }
                return (UserControl)currentSmartpointUserControl;
            }
        }

        public ISmartDialogWindow CreateNewSmartDialogWindow(string title)
        {
            return new SmartDialogWindow { Title = title };
        }

        public void SetMenuItemInToolsMenu(SmartMenuItem item, UserControl control)
        {
            Menu menu = (Menu)control.Content;
            ((MenuItem)menu.Items[0]).Items.Add(item);
        }

        public void AddMessageInTerminal(string msg, TEControl control, bool addSOM)
        {
            Console.WriteLine(msg);
        }

        public void ShowPopup(string msg, int seconds)
        {
            Console.WriteLine(msg);
        }

        public void ShowMessageBox(string text)
        {
            System.Windows.Forms.MessageBox.Show(text);
        }
    }
}
