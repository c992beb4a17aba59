namespace Fennetor.IO
{
    /// <summary>
    ///     Specifies IO mode of LEF.
    /// </summary>
    public enum Mode
    {
        /// <summary>
        ///     Common mode, which requires registration.
        /// </summary>
        Common = 0,

        /// <summary>
        ///     Portable mode allows to use LEF without registration but years depend on Common mode.
        /// </summary>
        Portable = 1
    }
}
