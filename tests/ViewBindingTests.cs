using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using MIR.Files.Retrieve.ViewModels;
using Xunit;

namespace MIR.Files.Retrieve.Tests
{
    public class ViewBindingTests
    {
        /// <summary>
        /// WPF does not run here: every binding path of the view must name a public property of the
        /// view model or, inside the list's rows, of MirFileData.
        /// </summary>
        [Fact]
        public void EveryBindingNamesAPropertyOfItsSource()
        {
            XDocument view = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RetrieveMIRView.xaml"));
            var bindings = view.Descendants().SelectMany(e => e.Attributes())
                .Select(a => new { Attribute = a, Path = Regex.Match(a.Value, @"^\{Binding (?:Path=)?(\w+)").Groups[1].Value })
                .Where(b => b.Path != "")
                .ToList();

            foreach (var binding in bindings)
            {
                bool inRow = binding.Attribute.Name == "DisplayMemberBinding"
                    || binding.Attribute.Parent.Ancestors().Any(e => e.Name.LocalName == "GridViewColumn.CellTemplate");
                Type source = inRow ? typeof(MirFileData) : typeof(RetrieveMIRViewModel);
                Assert.True(source.GetProperty(binding.Path) != null, binding.Path + " is not a property of " + source.Name);
            }
            Assert.NotEmpty(bindings);
        }
    }
}
