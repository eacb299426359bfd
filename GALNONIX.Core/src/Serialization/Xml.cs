/*
 * Saves and loads an object graph as SharpSerializer XML, with the same error handling as the
 * binary version: failures are logged, rethrown only when throwExceptions is true, and a failed or
 * missing read gives default(T). The writer applies the same ignore rules and drops assembly
 * version and culture from type names.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Polenter.Serialization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace GALNONIX.Core.Serialization
{
    public class Xml
    {
        public Xml() { }

        private static readonly NLog.Logger Logger = MyNLogger.LogManager(typeof(Xml).FullName);

        /// <summary>
        /// XML serialization <see cref="https://www.codeproject.com/Articles/298819/SharpSerializer"/>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="file"></param>
        /// <param name="objectToWrite"></param>
        /// <param name="throwExceptions"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Not a real error!")]
        public static void WriteToFile<T>(FileInfo file, T objectToWrite, bool throwExceptions = true)
        {
            try
            {
                // FileMode.Create overwrites any existing file at this path.
                using (Stream stream = File.Open(file.FullName, FileMode.Create))
                {
                    var settings = new SharpSerializerXmlSettings();

                    // Only XmlIgnoreAttribute marks a property to skip, and the IsReadOnly
                    // property of every List<> is also left out.
                    settings.AdvancedSettings.AttributesToIgnore.Clear();
                    settings.AdvancedSettings.AttributesToIgnore.Add(typeof(XmlIgnoreAttribute));
                    settings.AdvancedSettings.PropertiesToIgnore.Add(typeof(List<>), @"IsReadOnly"); // <- *Not sure if this helped*

                    settings.IncludeAssemblyVersionInTypeName = false;
                    settings.IncludeCultureInTypeName = false;

                    var serializer = new SharpSerializer(settings);
                    serializer.Serialize(objectToWrite, stream);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                if (throwExceptions)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// XML deserialization
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="file"></param>
        /// <param name="throwExceptions"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Not a real error!")]
        public static T ReadFromFile<T>(FileInfo file, bool throwExceptions = true)
        {
            // A missing file returns default(T) without logging or throwing, even when
            // throwExceptions is true.
            if (!file.Exists) { return default(T); }

            try
            {
                using (Stream stream = File.Open(file.FullName, FileMode.Open))
                {
                    // The reader builds the serializer with its default settings instead of the
                    // XML settings object the writer configures.
                    var serializer = new SharpSerializer();
                    // A stored object of another type fails the cast and is handled by the catch
                    // below.
                    return (T)serializer.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                if (throwExceptions)
                {
                    throw;
                }
            }

            return default(T);
        }
    }
}
