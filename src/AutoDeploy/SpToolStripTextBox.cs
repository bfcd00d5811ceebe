/*
 * Text box that writes its text into the Name of the first ADB.DB.TitleDL entry and shows pink
 * while the text is empty.
 */
using CommonClass;
using NetworkDesignAutomation.UI;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace NetworkDesignAutomation.AutoDeploy
{
  public class SpToolStripTextBox : ToolStripTextBox
  {
    public SpToolStripTextBox() : base()
    {
    }

    public void Initialize()
    {
      if (Text.Null()) {
        BackColor = Color.LightPink;
      }
      else {
        BackColor = Color.White;
      }
      // Each call adds another handler, so Initialize should run once.
      TextChanged += SpToolStripTextBox_TextChanged;
    }
    private void SpToolStripTextBox_TextChanged(object sender, EventArgs e)
    {
      // Creates the title entry on first edit when the list is empty, so index 0 exists.
      if (ADB.DB.TitleDL.Count == 0) {
        ADB.DB.TitleDL.Add(new ItemsTitleDL());
      }
      ADB.DB.TitleDL[0].Name = Text;
      if (Text.Null()) {
        BackColor = Color.LightPink;
      }
      else {
        BackColor = Color.White;
      }
    }
  }
}
