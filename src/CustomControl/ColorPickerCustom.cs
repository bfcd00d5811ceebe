/*
 * A ColorDialog subclass that adds no members of its own.
 */
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    class ColorPickerCustom : ColorDialog
    {

    }
}
