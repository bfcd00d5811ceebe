namespace NetworkDesignAutomation.Common
{
    /// <summary>
    /// Filter values for the error checks: rows with Filter Add are not part of the shown table,
    /// so their flags are not counted as errors.
    /// </summary>
    public static class TFA
    {
        public static readonly int Add = FF.Nodisplay;
    }
}
