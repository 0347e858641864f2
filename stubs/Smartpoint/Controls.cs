// Stand-in for the host's SDK: its dialog window and menu item.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Travelport.Smartpoint
{
    public interface ISmartDialogWindow
    {
        object Content { get; set; }
        SizeToContent SizeToContent { get; set; }
        WindowStartupLocation WindowStartupLocation { get; set; }
        string Title { get; set; }
        event EventHandler Closed;
        void Show();
        bool Activate();
    }

    public class SmartDialogWindow : Window, ISmartDialogWindow
    {
    }
}

namespace Travelport.Smartpoint.Controls
{
    public class SmartMenuItem : MenuItem
    {
    }
}
