/*
 * Saves and loads an object graph as a SharpSerializer binary file in burst mode. Both methods log
 * failures and rethrow them only when throwExceptions is true; otherwise a failed write is silent
 * to the caller and a failed read returns default(T). ConfigurationProvider uses this pair to
 * persist its settings.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Polenter.Serialization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace GALNONIX.Core.Serialization
{
    public class Binary
    {
        public Binary() { }

        private static readonly NLog.Logger Logger = MyNLogger.LogManager(typeof(Binary).FullName);

        /// <summary>
        /// Binary serialization <see cref="https://www.codeproject.com/Articles/298819/SharpSerializer"/>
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
                // FileMode.Create replaces any existing file, so the previous content is gone once
                // the stream opens.
                using (Stream stream = File.Open(file.FullName, FileMode.Create))
                {
                    var settings = new SharpSerializerBinarySettings(BinarySerializationMode.Burst);

                    // Clearing the list first makes XmlIgnoreAttribute the only attribute that
                    // hides a property from serialization.
                    settings.AdvancedSettings.AttributesToIgnore.Clear();
                    settings.AdvancedSettings.AttributesToIgnore.Add(typeof(XmlIgnoreAttribute));
                    settings.AdvancedSettings.PropertiesToIgnore.Add(typeof(List<>), @"IsReadOnly"); // <- *Not sure if this helped*

                    // Type names are written without assembly version and culture, so a stored
                    // file does not name the version that wrote it.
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
        /// Binary deserialization
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="file"></param>
        /// <param name="throwExceptions"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Not a real error!")]
        public static T ReadFromFile<T>(FileInfo file, bool throwExceptions = true)
        {
            // A missing file is not an error: it returns default(T) without logging, which is null
            // for reference types.
            if (!file.Exists) { return default(T); }

            try
            {
                using (Stream stream = File.Open(file.FullName, FileMode.Open))
                {
                    // Burst mode matches the mode WriteToFile uses, so the stream can be read
                    // back.
                    var settings = new SharpSerializerBinarySettings(BinarySerializationMode.Burst);
                    var serializer = new SharpSerializer(settings);

                    // A stored object of another type makes the cast fail, which goes through the
                    // same log-and-maybe-rethrow path.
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
