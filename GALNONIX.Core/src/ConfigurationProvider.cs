/*
 * Keeps one settings object of type T tied to a file, loading it at construction and writing it
 * back on WriteConfig. Reading goes through Binary.ReadFromFile and always ends with a usable
 * object: a missing file, a failed read or a result of the wrong type each give a new T(). Writing
 * goes through Binary.WriteToFile, and the throwExceptions flag decides whether a write failure
 * reaches the caller after being logged.
 */
using System;
using System.IO;
using GALNONIX.Core.Serialization;

namespace GALNONIX.Core
{
    public class ConfigurationProvider<T> where T : new()
    {
        private readonly bool _throwExceptions;

        public ConfigurationProvider(FileInfo file, bool throwExceptions = true)
        {
            File = file;
            _throwExceptions = throwExceptions;
            ReadConfig();
        }

        /// <summary>
        /// The logger is named after the open generic type, so every ConfigurationProvider&lt;T&gt;
        /// logs under the same name.
        /// </summary>
        private static readonly NLog.Logger Logger = MyNLogger.LogManager(typeof(ConfigurationProvider<>).FullName);

        public FileInfo File { get; }

        public T Config { get; set; }

        //Helpers
        public void ReadConfig()
        {
            if (File.Exists)
            {
                // LOAD FILE
                var res = LoadFile(File, typeof(T), _throwExceptions);
                if (res != null && (res is T))
                {
                    Config = (T)res;
                }
                else
                {
                    Config = new T();
                }
            }
            else
            {
                Logger.Info($"No SETTINGS file found at <{File}>");

                Config = new T();
            }
        }

        public object Load()
        {
            return Config;
        }

        public void WriteConfig()
        {
            // A null Config, for example one set to null through the public setter, leaves the
            // file untouched.
            if (Config != null)
            {
                SaveFile(File, Config, _throwExceptions);
            }
        }

        //Static helpers
        private static object LoadFile(FileInfo file, Type tipo, bool throwEx)
        {
            // ***********************************************************
            // * RESULT: null or Object                                  *
            // ***********************************************************
            object res = null;

            if (!file.Exists) { return null; }

            try
            {
                res = Binary.ReadFromFile<T>(file, throwEx);
            }
            catch (Exception ex)
            {
                // Any read error is logged here and not passed on, whatever throwEx says, so
                // ReadConfig falls back to new T().
                Logger.Error(ex, $"ERROR deserializing: <{file}>");
            }

            return res;
        }

        private static void SaveFile(FileInfo file, object sload, bool throwEx)
        {
            // ***********************************************************
            // * RESULT: NONE!!!                                         *
            // ***********************************************************
            if (sload == null) { return; }

            try
            {
                // Always asks the writer to throw; the catch below logs it and passes it on to the
                // caller when throwExceptions is set.
                Binary.WriteToFile(file, sload, true);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"ERROR Serializing: <{file}>");
                if (throwEx) { throw; }
            }
        }
    }
}
