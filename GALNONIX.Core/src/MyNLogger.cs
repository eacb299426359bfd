/*
 * Builds NLog configurations that send every logger's output to a single file with one shared
 * layout of time, thread, level, logger, call site, stack trace and message. The two name-based
 * builders place the file in the Logging subfolder of the profile directory and roll it over
 * daily, keeping at most maxArchiveFiles dated archives; the FileSystemInfo builder writes to the
 * given file with no archiving. LogManager is the entry point classes use for their static
 * loggers.
 */
using NLog;
using NLog.Config;
using NLog.Targets;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace GALNONIX.Core
{
    //https://github.com/nlog/nlog/wiki/Configuration-API

    public static class MyNLogger
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Not a real error!")]
        public static LoggingConfiguration LogConfigOld(string fileName = "", int maxArchiveFiles = 3)
        {
            // An empty name gives "_dxlab02.log"; any other name gets a "dxlab_" prefix, so
            // "app.log" becomes "dxlab_app.log".
            fileName = string.IsNullOrEmpty(fileName) ? @"_dxlab02.log" : "dxlab_" + fileName;
            // ProfileDir is called without create, so the directory is only resolved here, not
            // created.
            var dir = Path.Combine(HamAppsLib.ProfileDir().FullName, "Logging");
            var filepath = Path.Combine(dir, fileName);

            LoggingConfiguration config = new LoggingConfiguration();

            var target = new FileTarget()
            {
                FileName = filepath,
                Layout = "${longdate} (${threadid}) [${level}] | ${logger} | ${callsite} (${stacktrace}) | ${message}",
                ArchiveNumbering = ArchiveNumberingMode.Date,
                MaxArchiveFiles = maxArchiveFiles,
                ArchiveEvery = FileArchivePeriod.Day
            };

            config.AddTarget("file", target);

            // ... add each target added to a rule:
            var rule = new LoggingRule("*", LogLevel.Debug, target);
            // This rule takes Debug and above, so Trace messages are dropped, unlike the
            // Trace-to-Fatal rule in LogConfig.
            config.LoggingRules.Add(rule);

            return config;
        }

        public static LoggingConfiguration LogConfig(string fileName = "", int maxArchiveFiles = 3)
        {
            //***************************************************************************************************
            //* https://github.com/NLog/NLog/wiki/Configuration-API                                             *
            //* https://github.com/NLog/NLog/wiki/Configuration-file                                            *
            //***************************************************************************************************
            fileName = string.IsNullOrEmpty(fileName) ? @"_dxlab02.log" : "dxlab_" + fileName;
            var dir = Path.Combine(HamAppsLib.ProfileDir().FullName, "Logging");
            var filepath = Path.Combine(dir, fileName);

            // Step 1. Create configuration object 
            var config = new LoggingConfiguration();

            // Step 2. Create targets
            var fileTarget = new FileTarget()
            {
                FileName = filepath,
                Layout = @"${longdate} (${threadid}) [${level}] | ${logger} | ${callsite} (${stacktrace}) | ${message}",
                ArchiveNumbering = ArchiveNumberingMode.Date,
                MaxArchiveFiles = maxArchiveFiles,
                ArchiveEvery = FileArchivePeriod.Day
            };

            // Step 3. Add all targets to configuration object
            config.AddTarget("file", fileTarget);

            // Step 4. Define rules of what is written where to the targets: 
            config.LoggingRules.Add(new LoggingRule("*", NLog.LogLevel.Trace, NLog.LogLevel.Fatal, fileTarget)); // Return all                     

            return config;
        }

        /// <summary>
        /// A null file writes to the relative name "download.log", and the rule below passes Trace
        /// and above.
        /// </summary>
        public static LoggingConfiguration LogConfig(FileSystemInfo file)
        {
            var config = new LoggingConfiguration();

            var target = new FileTarget()
            {
                FileName = file == null ? @"download.log" : file.FullName,
                Layout = @"${longdate} (${threadid}) [${level}] | ${logger} | ${callsite} (${stacktrace}) | ${message}"
            };

            config.AddTarget("file", target);

            var rule = new LoggingRule("*", LogLevel.Trace, target);
            config.LoggingRules.Add(rule);

            return config;
        }

        /// <summary>
        /// Returns the named logger and applies the default logging configuration.
        /// </summary>
        /// <param name="fullName">The <b>fullname</b> is typically the name of the class with the namespace. Like: <em>public static Logger Log = MyNLogger.LogManager(typeof(Helper).FullName)</em></param>
        /// <returns></returns>
        public static Logger LogManager(string fullName)
        {
            var logger = NLog.LogManager.GetLogger(fullName);
            // Each call replaces the global NLog configuration with the LogConfig() defaults, so a
            // configuration installed earlier, for example from the FileSystemInfo overload, is
            // replaced when the next class initializes its static logger through this method.
            NLog.LogManager.Configuration = LogConfig();
            return logger;
        }
    }
}
