using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorroVia.Core.Helpers
{
    /// <summary>
    /// Only the constructor that takes a line number sets LineNumber. The parser uses the other
    /// one, so parsed sections keep 0.
    /// </summary>
    public sealed class IniSection
    {
        /// <summary>
        /// Holds a list of parameters
        /// </summary>
        public IniParameters Parameters { get; set; }

        /// <summary>
        /// Holds the title from this section
        /// </summary>
        public string SectionName { get; set; }

        /// <summary>
        /// Holds the line in the file where this section could be located
        /// </summary>
        public long LineNumber { get; set; }

        /// <summary>
        /// New Section
        /// </summary>
        /// <param name="sectionName">given section name</param>
        public IniSection(string sectionName) 
        {
            SectionName = sectionName;
            Parameters = new IniParameters();
        }

        /// <summary>
        /// New Section with the line number it was found in
        /// </summary>
        /// <param name="sectionName">given section name</param>
        /// <param name="lineNumber">line number of the section line</param>
        public IniSection(string sectionName, long lineNumber)
        {
            SectionName = sectionName;
            LineNumber = lineNumber;
            Parameters = new IniParameters();
        }
    }

    [Serializable]
    public sealed class IniSections : Dictionary<string, IniSection>
    {
        /// <summary>
        /// Section names are case-insensitive, so "[Main]" and "[main]" are the same section.
        /// </summary>
        public IniSections() : base(StringComparer.OrdinalIgnoreCase) { }

        /// <summary>
        /// The serialization constructor lets the Serializable dictionary be deserialized.
        /// </summary>
        private IniSections(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public void Add(IniSection section)
        {
            // Throws ArgumentException when a section with the same name already exists.
            base.Add(section.SectionName, section);
        }
    }
}
