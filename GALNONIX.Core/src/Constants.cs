/*
 * Fixed upper limits shared by the program, each exposed as a read-only static property returning
 * a literal rather than as a const field.
 */
namespace GALNONIX.Core
{
    public static class Constants
    {
        public static int MaxBands { get { return 30; } }
        public static int MaxCntys { get { return 1; } }
        public static int MaxContinents { get { return 7; } }
        public static int MaxCQZones { get { return 40; } }
        public static int MaxDxccs { get { return 340; } }
        public static int MaxITUZones { get { return 70; } }
        public static int MaxModes { get { return 8; } }
        public static int MaxStates { get { return 50; } }
    }
}
