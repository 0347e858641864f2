/*
 * An empty view model that adds no members to ViewModelBase.
 */
using Travelport.MvvmHelper.ViewModels;

namespace MIR.Files.Retrieve.ViewModels
{
    public class FlowDocumentViewModel : ViewModelBase
    {
    }
}
