/*
 * Groups the controls of the settings tab as one object: the line-style combo columns, the retry,
 * thread and timeout combos, the object and line grids with their color columns, and the database
 * connection fields. No property has an initializer, so each reference must be set before use.
 */
using CommonClass;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Property;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class DtMainUISetting
    {
        // 設定タブ
        public DataGridViewComboBoxColumn Corner { get; set; }
        public DataGridViewComboBoxColumn LineStyle { get; set; }
        public DataGridViewComboBoxColumn Weight { get; set; }

        public ComboBox TryCountCombo { get; set; }
        public ComboBox MaxThreadCombo { get; set; }
        public ComboBox ComboTimeout { get; set; }  // リモートログインのタイムアウト値のコンボボックス

        public TabPage SettingTab { get; set; }
        public Panel PanelSetting { get; set; }
        public SpObjectDGV ObjectDGV { get; set; }
        public SpLineDGV LineDGV { get; set; }
        /// <summary>
        /// One dialog instance is held here for picking the object, font and line colors.
        /// </summary>
        public ColorDialog colorDiag { get; set; }
        /// <summary>
        /// The color columns are typed as plain DataGridViewColumn, unlike the combo-box columns
        /// above.
        /// </summary>
        public DataGridViewColumn ColObjColor { get; set; }
        public DataGridViewColumn ColFontColor { get; set; }
        public DataGridViewColumn ColLineColor { get; set; }

        // DB接続情報
        public TextBox TextDbServer { get; set; }       // DBサーバー
        public TextBox TextDbUserID { get; set; }       // DBログインユーザー
        public TextBox TextDbPass { get; set; }         // DBログインパス
        public TextBox TextDbName { get; set; }         // DB名
        public CheckBox CheckUseDb { get; set; }        // DB使用有無
    }
}
