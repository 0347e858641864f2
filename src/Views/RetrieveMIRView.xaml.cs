using System.Windows.Controls;
using Travelport.Smartpoint.Common;

namespace MIR.Files.Retrieve.Views
{
    /// <summary>
    /// Interaction logic for RetrieveMIRView.xaml
    /// </summary>
    public partial class RetrieveMIRView : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML and must run before any named element such as PCC or
        /// MainList is used.
        /// </summary>
        public RetrieveMIRView()
        {
            this.InitializeComponent();// Required automatically by form designer.
        }

    }
}
