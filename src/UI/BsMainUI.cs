namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// Base of the main-screen controllers; holds the main screen's data class.
    /// </summary>
    public abstract class BsMainUI
    {
        protected DtMainUI DC { get; }

        protected BsMainUI(DtMainUI DC)
        {
            this.DC = DC;
        }
    }
}
