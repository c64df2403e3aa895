using System;

namespace AbSettings
{
    /// <summary>
    /// The German text of a language property; DefaultValueAttribute holds the English one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GermanAttribute : Attribute
    {
        public GermanAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
