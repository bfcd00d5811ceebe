namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// Menu item that places an object (a device or a network) on the canvas.
    /// </summary>
    public abstract class BsItMenuObj : BsItMenu
    {
        // オブジェクトの種類
        public virtual string ObjType { get; set; } = "";
    }
}
