/*
 * A WPF Paragraph subclass that adds no members of its own.
 */
using System.Windows.Documents;

namespace MIR.Files.Retrieve.Views
{
    public class FlowDocumentView : Paragraph
    {
    }
}
