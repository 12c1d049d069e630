/*
 * Checks that TemplateStartLoad creates one instance of each plug-in that the test App.config
 * names, in the order the config gives. It also checks that the folder parser and a TemplateType
 * lookup find the matching template. The other tests cover TemplateConfigurationElementCollection:
 * it refuses duplicate names, looks templates up by name and by predicate, and rejects null
 * arguments.
 */
using System;
using System.Configuration;
using System.Linq;
using Xunit;
using ZalmeFen.Controls.PatternTemplate.ConfigModule;
using ZalmeFen.Controls.PatternTemplate.Interface;
using ZalmeFen.Controls.PatternTemplate.ViewModel;

namespace ZalmeFen.Controls.PatternTemplate.Tests
{
    public class PluginLoadTests
    {
        [Fact]
        public void TemplateStartLoad_creates_the_plugins_that_the_config_names()
        {
            // Equal compares the two sequences in order, so the config must list Ncc before Shape.
            Assert.Equal(new[] { typeof(NccTemplate), typeof(ShapeTemplate) },
                TemplateStartLoad.TemplateTests.Select(t => t.GetType()));
            Assert.IsType<FolderNameParser>(TemplateStartLoad.Parser);
            Assert.IsType<TestCaliper>(TemplateStartLoad.CaliperTool);

            // as CameraModelViewModel.Open finds the template of a folder
            var type = TemplateStartLoad.Parser.GetTemplateType("/templates/Shape");
            Assert.IsType<ShapeTemplate>(TemplateStartLoad.TemplateTests.Find(w => w.TemplateType == type));
        }

        private static TemplateConfigurationElement Template(string name, string type)
        {
            return new TemplateConfigurationElement { TemplateName = name, TemplateType = type };
        }

        [Fact]
        public void Collection_refuses_a_second_template_of_the_same_name()
        {
            var collection = new TemplateConfigurationElementCollection(new[] { Template("Ncc", "A") });

            // Only the name counts: "Ncc" is refused even though its type "B" differs from the
            // first entry's "A".
            Assert.Throws<ConfigurationErrorsException>(() => collection.Add(Template("Ncc", "B")));
            Assert.Throws<ConfigurationErrorsException>(() =>
                new TemplateConfigurationElementCollection(new[] { Template("Shape", "A"), Template("Shape", "B") }));
            // The failed Add leaves the collection with its one original element.
            Assert.Single(collection.FindAll(t => true));
        }

        [Fact]
        public void Collection_finds_templates_by_name_and_by_predicate()
        {
            var collection = new TemplateConfigurationElementCollection(
                new[] { Template("Ncc", "A"), Template("Shape", "B"), Template("NccTen", "A") });

            Assert.True(collection.Contains("Shape"));
            // Contains matches whole names only.
            Assert.False(collection.Contains("Circle"));
            // FindAll keeps the collection's order and skips "Shape", whose type is "B".
            Assert.Equal(new[] { "Ncc", "NccTen" }, collection.FindAll(t => t.TemplateType == "A").Select(t => t.TemplateName));
            Assert.Throws<ArgumentNullException>(() => collection.FindAll(null));
            Assert.Throws<ArgumentNullException>(() => new TemplateConfigurationElementCollection(null));
        }
    }
}
