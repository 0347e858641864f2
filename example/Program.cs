using System;
using System.Windows;
using Travelport.Smartpoint.Helpers.Core;
using Travelport.Smartpoint.Helpers.UI;

namespace MIR.Files.Retrieve.Example
{
    /// <summary>
    /// Does the host's part: loads the plug-in, raises the ready event and shows the host's control,
    /// whose Tools menu then holds "MIR Files Retrieve".
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            new Plugin().Execute();
            CoreHelper.Instance.RaiseSmartpointReady();
            new Application().Run(new Window
            {
                Title = "Host",
                Width = 400,
                Height = 200,
                Content = UIHelper.Instance.CurrentSmartpointUserControl
            });
        }
    }
}
