// Stand-in for the SharpSerializer package (not served here): the settings that
// GALNONIX.Core's Serialization/Binary.cs and Xml.cs set, and nothing more.
using System;
using System.Collections.Generic;

namespace Polenter.Serialization
{
    public enum BinarySerializationMode
    {
        Burst
    }

    public abstract class SharpSerializerSettings
    {
        public AdvancedSettings AdvancedSettings { get; } = new AdvancedSettings();

        public bool IncludeAssemblyVersionInTypeName { get; set; } = true;

        public bool IncludeCultureInTypeName { get; set; } = true;
    }

    public class SharpSerializerXmlSettings : SharpSerializerSettings
    {
    }

    public class SharpSerializerBinarySettings : SharpSerializerSettings
    {
        public SharpSerializerBinarySettings(BinarySerializationMode mode)
        {
            Mode = mode;
        }

        public BinarySerializationMode Mode { get; }
    }

    /// <summary>
    /// Properties carrying one of AttributesToIgnore, or named in PropertiesToIgnore for their
    /// declaring type, are not written.
    /// </summary>
    public class AdvancedSettings
    {
        public List<Type> AttributesToIgnore { get; } = new List<Type>();

        public PropertiesToIgnore PropertiesToIgnore { get; } = new PropertiesToIgnore();
    }

    public class PropertiesToIgnore
    {
        private readonly List<KeyValuePair<Type, string>> _entries = new List<KeyValuePair<Type, string>>();

        public void Add(Type type, string propertyName)
        {
            _entries.Add(new KeyValuePair<Type, string>(type, propertyName));
        }

        /// <summary>
        /// An open generic type such as List&lt;&gt; matches each of its constructed types.
        /// </summary>
        public bool Contains(Type type, string propertyName)
        {
            var definition = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
            return _entries.Exists(e => e.Value == propertyName && (e.Key == type || e.Key == definition));
        }
    }
}
