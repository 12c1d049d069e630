/*
 * The static constructor, run once before first use, reads the templates configuration section,
 * loads the named assembly from the application base directory, and creates each listed template,
 * the parser and an optional caliper by type name. With no section, the list stays empty and both
 * tools stay null.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using ZalmeFen.Controls.PatternTemplate.ConfigModule;
using ZalmeFen.Controls.PatternTemplate.Interface;

namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    /// <summary>
    /// 按应用程序配置节 templates 加载算法插件：模板、模板类型解析器、卡尺
    /// </summary>
    public static class TemplateStartLoad
    {
        public static List<ITemplate> TemplateTests { get; } = new List<ITemplate>();

        public static ITemplateTypeParser Parser { get; private set; }

        public static ICaliper CaliperTool { get; private set; }

        static TemplateStartLoad()
        {
            var section = ConfigurationManager.GetSection("templates") as TemplateConfigurationSection;
            if (section == null) return;

            var assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, section.AssemblyFile));
            foreach (TemplateConfigurationElement template in section.Templates)
            {
                TemplateTests.Add((ITemplate)Create(assembly, template.TemplateType));
            }
            // Unlike the caliper, the parser type is created unconditionally.
            Parser = (ITemplateTypeParser)Create(assembly, section.ParseType);
            if (!string.IsNullOrEmpty(section.CaliperType))
                CaliperTool = (ICaliper)Create(assembly, section.CaliperType);
        }

        private static object Create(Assembly assembly, string typeName)
        {
            // An unknown type name throws instead of returning null; the type needs a public
            // parameterless constructor.
            return Activator.CreateInstance(assembly.GetType(typeName, true));
        }
    }
}
