/*
 * Opens one MIR Files Retrieve dialog from a Tools menu item and records its state in the process
 * environment variable csWindow. AddNewMenuItem adds a menu item whose click calls StartWindow.
 * StartWindow either builds the dialog, holding a RetrieveMIRView with a new RetrieveMIRViewModel,
 * or activates the dialog already shown. SpWindow_Closed clears the shared fields so the next
 * click builds the dialog again.
 */
using MIR.Files.Retrieve.ViewModels;
using MIR.Files.Retrieve.Views;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using Travelport.Smartpoint;
using Travelport.Smartpoint.Common;
using Travelport.Smartpoint.Controls;
using Travelport.Smartpoint.Helpers.Core;
using Travelport.Smartpoint.Helpers.UI;

namespace MIR.Files.Retrieve.Common
{
    class Handler
    {
        /// <summary>
        /// Static, so every Handler instance shares the same dialog; null means no dialog is open.
        /// </summary>
        private static ISmartDialogWindow spWindow;
        private static RetrieveMIRView csWindow;
        
        public Handler()
        {
            Initialize();
        }
        
        public void StartWindow()
        {
            if (spWindow == null)
            {
                spWindow = UIHelper.Instance.CreateNewSmartDialogWindow("Travelport Smartpoint - MIR Files Retrieve");
                csWindow = new RetrieveMIRView
                {
                    DataContext = new RetrieveMIRViewModel()
                };
                spWindow.Content = csWindow;
                spWindow.SizeToContent = SizeToContent.WidthAndHeight;
                spWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                spWindow.Title = "Travelport Smartpoint - MIR Files Retrieve";
                // Subscribed once per window and removed in SpWindow_Closed, so each rebuilt
                // window has exactly one handler.
                spWindow.Closed += SpWindow_Closed;
                Environment.SetEnvironmentVariable("csWindow", "Open");
                spWindow.Show();
            }
            else
            {
                spWindow.Activate();
            }
        }

        public void AddNewMenuItem()
        {

            SmartMenuItem i = new SmartMenuItem();
            i.Header = "MIR Files Retrieve"; // Our menu item content will be "MIR Files Retrieve"
            i.Click += delegate
            {
                StartWindow();
            };
            // Asking SP to set it to the menu section with name "<Tools>"
            UIHelper.Instance.SetMenuItemInToolsMenu(i, UIHelper.Instance.CurrentSmartpointUserControl);
        }

        private void SpWindow_Closed(object sender, EventArgs e)
        {
            // Clearing both fields makes the next StartWindow call build a new window instead of
            // calling Activate on a closed one.
            spWindow.Closed -= SpWindow_Closed;
            csWindow = null;
            spWindow = null;
            Environment.SetEnvironmentVariable("csWindow", "Closed");

        }

        private Paragraph MakeFlowDocument()
        {
            return new FlowDocumentView
            {
                DataContext = new FlowDocumentViewModel()
            };
        }

        private void Initialize()
        {
            // The constructor sets this starting value; StartWindow then changes it to Open, and
            // SpWindow_Closed changes it to Closed.
            Environment.SetEnvironmentVariable("csWindow", "Never Opened");
        }

    }
}
