/*
 * Reads a custom configuration section that names a parser type, an optional caliper type and an
 * assembly file, and lists template entries that each map a unique templateName to a templateType.
 * The section exposes the entries through a default collection, so template elements sit directly
 * inside the section element. The collection creates a TemplateConfigurationElement for each
 * entry, keys it by TemplateName and rejects duplicate names. Callers can then test for a name
 * with Contains, index by position, or filter with FindAll.
 */
using System;
using System.Configuration;
using System.Collections.Generic;

namespace ZalmeFen.Controls.PatternTemplate.ConfigModule
{
    public class TemplateConfigurationElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// The configuration system uses this parameterless constructor when it loads the section
        /// from a file.
        /// </summary>
        public TemplateConfigurationElementCollection()
        {
        }


        /// <summary>
        /// Builds a collection in code, adding each module in array order through BaseAdd, so a
        /// repeated TemplateName throws partway through while the earlier modules stay added.
        /// </summary>
        public TemplateConfigurationElementCollection(TemplateConfigurationElement[] modules)
        {
            if (modules == null) throw new ArgumentNullException("templates");
            foreach (TemplateConfigurationElement module in modules)
            {
                BaseAdd(module);
            }
        }


        /// <summary>
        /// Returning true makes adding a second element with a key that is already present throw an
        /// exception.
        /// </summary>
        protected override bool ThrowOnDuplicate { get { return true; } }


        /// <summary>
        /// BasicMap means the file lists the template elements directly, with no add, remove or
        /// clear directives.
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType { get { return ConfigurationElementCollectionType.BasicMap; } }


        /// <summary>
        /// Gets the element name identifier.
        /// </summary>
        /// <value>The name of the element.</value>
        protected override string ElementName { get { return "template"; } }


        /// <summary>
        /// The cast holds because CreateNewElement and Add only ever put
        /// TemplateConfigurationElement instances into the collection.
        /// </summary>
        public TemplateConfigurationElement this[int index] { get { return (TemplateConfigurationElement)BaseGet(index); } }


        public void Add(TemplateConfigurationElement module)
        {
            BaseAdd(module);
        }


        /// <summary>
        /// Looks the name up by key, which is TemplateName, instead of scanning the elements.
        /// </summary>
        public bool Contains(string moduleName)
        {
            return BaseGet(moduleName) != null;
        }


        /// <summary>
        /// Walks the elements in collection order and returns a new list of those the predicate
        /// accepts, which is empty rather than null when none match.
        /// </summary>
        public IList<TemplateConfigurationElement> FindAll(Predicate<TemplateConfigurationElement> match)
        {
            if (match == null) throw new ArgumentNullException("match");

            IList<TemplateConfigurationElement> result = new List<TemplateConfigurationElement>();
            foreach (TemplateConfigurationElement module in this)
            {
                if (match(module))
                {
                    result.Add(module);
                }
            }

            return result;
        }


        protected override ConfigurationElement CreateNewElement()
        {
            return new TemplateConfigurationElement();
        }


        /// <summary>
        /// TemplateName, the attribute marked IsKey, is the key used for duplicate checks and for
        /// lookups by name.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((TemplateConfigurationElement)element).TemplateName;
        }
    }

    /// <summary>
    /// Both attributes are required, so loading fails if a template element lacks either of them.
    /// </summary>
    public class TemplateConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// Gets or sets the template name, the key of the element.
        /// </summary>
        [ConfigurationProperty("templateName", IsKey = true, IsRequired = true)]
        public string TemplateName
        {
            get { return (string)this["templateName"]; }
            set { this["templateName"] = value; }
        }


        /// <summary>
        /// Gets or sets the full name of an ITemplate type in the assembly file.
        /// </summary>
        [ConfigurationProperty("templateType", IsRequired = true)]
        public string TemplateType
        {
            get { return (string)this["templateType"]; }
            set { this["templateType"] = value; }
        }
    }

    public class TemplateConfigurationSection : ConfigurationSection
    {


        /// <summary>
        /// Gets or sets the property modules.
        /// </summary>
        /// <value>The property modules.</value>
        [ConfigurationProperty("", IsDefaultCollection = true, IsKey = false)]
        public TemplateConfigurationElementCollection Templates
        {
            // The empty property name together with IsDefaultCollection binds this property to the
            // section's own child elements rather than to a named wrapper element.
            get { return (TemplateConfigurationElementCollection)this[""]; }
            set { this[""] = value; }
        }

        /// <summary>
        /// Gets or sets the parse type.
        /// </summary>
        /// <value>The parse type.</value>
        [ConfigurationProperty("parserType", IsRequired = true)]
        public string ParseType
        {
            get { return (string)this["parserType"]; }
            set { this["parserType"] = value; }
        }


        /// <summary>
        /// Unlike parserType and assemblyFile, this attribute is optional, so the section loads
        /// without it.
        /// </summary>
        [ConfigurationProperty("caliperType", IsRequired = false)]
        public string CaliperType
        {
            get { return (string)this["caliperType"]; }
            set { this["caliperType"] = value; }
        }


        [ConfigurationProperty("assemblyFile", IsRequired = true)]
        public string AssemblyFile
        {
            get { return (string)this["assemblyFile"]; }
            set { this["assemblyFile"] = value; }
        }
        
    }

}
