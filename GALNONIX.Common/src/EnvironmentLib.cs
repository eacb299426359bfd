using System;

namespace GALNONIX.Common
{
    public static class EnvironmentLib
    {
        /// <summary>
        /// True when running on the Mono runtime under Unix or macOS.
        /// </summary>
        public static bool IsMonoUnix()
        {
            var platform = Environment.OSVersion.Platform;
            return Type.GetType("Mono.Runtime") != null && (platform == PlatformID.Unix || platform == PlatformID.MacOSX);
        }
    }
}
