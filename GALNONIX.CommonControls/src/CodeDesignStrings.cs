namespace GALNONIX.CommonControls
{
    /// <summary>
    /// Default captions of the controls, as the designer shows them.
    /// </summary>
    internal static class CodeDesignStrings
    {
        public const string TextMotorPower = "馬達電力";
    }
}
