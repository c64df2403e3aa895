using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorroVia.Core.Helpers
{
    public sealed class IniParameter
    {
        /// <summary>
        /// The parameters key without '=' sign
        /// </summary>
        public string ParameterKey { get; set; }
        /// <summary>
        /// The parameters value
        /// </summary>
        public string ParameterValue { get; set; }
        /// <summary>
        /// The original line. This should be used only for rereading an IniFile.
        /// </summary>
        public string OriginalLine { get; set; }
        /// <summary>
        /// Holds the line in the file where this parameter could be located
        /// </summary>
        public long LineNumber { get; set; }
        public IniParameter(string parameterKey, string parameterValue, string originalLine, long lineNumber)
        {
            ParameterKey = parameterKey;
            ParameterValue = parameterValue;
            OriginalLine = originalLine;
            LineNumber = lineNumber;
        }
        /// <summary>
        /// Use this for parameters that did not come from a file: the original line is empty and
        /// the line number is -1.
        /// </summary>
        public IniParameter(string parameterKey, string parameterValue)
            : this(parameterKey, parameterValue, "", -1)
        {
        }

        public override string ToString()
        {
            // The indexers return this value, so a null value reads back the same as a missing
            // key.
            return ParameterValue;
        }
    }

    [Serializable]
    public sealed class IniParameters : Dictionary<string, IniParameter>
    {
        /// <summary>
        /// Keys are looked up case-insensitively within a section.
        /// </summary>
        public IniParameters() : base(StringComparer.OrdinalIgnoreCase) { }

        private IniParameters(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
