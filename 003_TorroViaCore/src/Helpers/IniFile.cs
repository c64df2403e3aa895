using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace TorroVia.Core.Helpers
{
    public sealed class IniFile
    {
        #region Ini Patterns

        /// <summary>
        /// Key: letters, digits, underscore, hyphen and spaces. The separator is '=' or ':'. An
        /// unescaped '#' or ';' starts a trailing comment. For example, "a = b ; c" gives key "a"
        /// and value "b".
        /// </summary>
        private const string INI_SETTING_PATTERN = @"^\s*(?<Key>([A-Za-z0-9_-]|\s)+?)\s*[=:]\s*(?<Value>[^\s#;=]+?((?<=\\)[=:]|[^=])*?)?\s*((?<!\\)[#;].*)?$";

        private const string INI_SECTION_PATTERN = @"^\s*\[(?<Name>[^\[\]]+)\]\s*([#;].*)?$";

        #endregion

        public IniSections Sections { get; set; }
        public IniParameters Parameters { get; set; }
        public string FilePath { get; set; }

        //	Creates a new ini file
        #region Constructor

        public IniFile()
        {
            Sections = new IniSections();
            Parameters = new IniParameters();
            FilePath = "";
        }

        public IniFile(string filePath)
            : this(File.ReadAllLines(filePath, Encoding.UTF8))
        {
            FilePath = filePath;
        }

        private IniFile(IEnumerable<string> iniLines) : this()
        {
            //	Holds a reference of the current section
            //	We are default to the global section
            var workingParameterSection = Parameters;
            Regex settingRegex = new Regex(INI_SETTING_PATTERN, RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
            Regex sectionRegex = new Regex(INI_SECTION_PATTERN, RegexOptions.Compiled);

            long currentLineNumber = 0L;
            foreach (var currentLine in iniLines)
            {
                var settingMatch = settingRegex.Match(currentLine);
                var sectionMatch = sectionRegex.Match(currentLine);
                // Settings are tested before sections. A line that matches neither, such as a
                // comment or a blank line, is skipped but still counted.
                if (settingMatch.Success)
                {
                    // Add this setting to our dictionary
                    string key = settingMatch.Groups["Key"].Value;
                    string value = settingMatch.Groups["Value"].Value;

                    if (workingParameterSection.ContainsKey(key))
                    {
                        // If the dictionary already contains the key, it will be overwritten by the last occurence
                        workingParameterSection[key].ParameterValue = value;
                    }
                    else
                    {
                        // If the dictionary does not contain the key the key will be added
                        IniParameter para = new IniParameter(key, value, currentLine, currentLineNumber);
                        workingParameterSection.Add(key, para);
                    }
                }
                else if (sectionMatch.Success)
                {
                    // We are now in a new section
                    if (Sections.ContainsKey(sectionMatch.Groups["Name"].Value))
                    {
                        //	We already have had such a section
                        workingParameterSection = Sections[sectionMatch.Groups["Name"].Value].Parameters;
                    }
                    else
                    {
                        //	This section is a new one
                        IniSection section = new IniSection(sectionMatch.Groups["Name"].Value);
                        //	Get the section parameter list
                        workingParameterSection = section.Parameters;
                        //	Add this section to list
                        Sections.Add(section);
                    }
                }
                currentLineNumber++;
            }
        }

        #endregion

        #region Get / Set

        /// <summary>
        /// Gives access to the sections and parameters
        /// </summary>
        /// <param name="sectionName">The section in the ini file</param>
        /// <param name="key">the key to access</param>
        /// <returns>The keys value</returns>
        public string this[string sectionName, string key]
        {
            get
            {
                //	We have to get a value out of the ini file
                if (Sections.ContainsKey(sectionName))
                {
                    //	The section was there for sure
                    if (Sections[sectionName].Parameters.ContainsKey(key))
                    {
                        //	The key was in list too
                        return Sections[sectionName].Parameters[key].ToString();
                    }
                }
                //	The key or section could not be found
                //	Return null
                return null;
            }
            set
            {
                //	We have to set a new value
                if (Sections.ContainsKey(sectionName))
                {
                    var parameters = Sections[sectionName].Parameters;
                    //	The section was there for sure
                    if (parameters.ContainsKey(key))
                    {
                        //	The key was in list too
                        parameters[key].ParameterValue = value;
                    }
                    else
                    {
                        //	The key must be added
                        parameters.Add(key, new IniParameter(key, value));
                    }
                }
                else
                {
                    //	The Section must be added Section must be added
                    IniSection sec = new IniSection(sectionName);
                    //	The key is new too
                    sec.Parameters.Add(key, new IniParameter(key, value));
                    //	Add it to section list
                    Sections.Add(sec);
                }
            }
        }

        /// <summary>
        /// Gives access to the parameters
        /// </summary>
        public string this[string key]{
            get
            {
                if (Parameters.ContainsKey(key))
                {
                    return Parameters[key].ToString();
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (Parameters.ContainsKey(key))
                {
                    Parameters[key].ParameterValue = value;
                }
                else
                {
                    Parameters.Add(key, new IniParameter(key, value));
                }
            }
        }
        #endregion

        /// <summary>
        /// Only sections are written. Global parameters, comments and the original line order are
        /// lost.
        /// </summary>
        public string ConvertToString()
        {
            StringBuilder ini = new StringBuilder();
            foreach (var section in Sections)
            {
                ini.Append(FormatSection(section.Value));
            }
            return ini.ToString();
        }

        private static StringBuilder FormatSection(IniSection section)
        {
            StringBuilder sb = new StringBuilder();
            //	Start with section Tag
            sb.Append('[');
            sb.Append(section.SectionName);
            sb.Append("]\r\n");
            foreach (var par in section.Parameters)
            {
                sb.Append(FormatIniParameter(par.Value));
            }
            return sb;
        }

        private static StringBuilder FormatIniParameter(IniParameter iniParameter)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(iniParameter.ParameterKey);
            sb.Append("=");
            sb.Append(iniParameter.ParameterValue);
            sb.Append("\r\n");
            return sb;
        }
    }
}
