/*
 * Subclass of SpMainPicture that adds nothing and only calls the base constructor.
 */
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class SpSiMainPicture : SpMainPicture
    {
        public SpSiMainPicture() : base() { }
    }
}
