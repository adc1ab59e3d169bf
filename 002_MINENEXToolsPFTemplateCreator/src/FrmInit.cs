namespace MINENEX.Tools.PFTemplateCreator
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// 起始页
    /// </summary>
    public partial class FrmInit : Form
    {
        /// <summary>
        /// 初始化 FrmInit 类的新实例。
        /// </summary>
        public FrmInit()
        {
            this.InitializeComponent();

            // InitializeMembers must run before InitializeOtherComponent, because the
            // Translator.Do calls there read the loaded key values.
            this.InitializeMembers();
            this.InitializeOtherComponent();
        }

        /// <summary>
        /// 初始化起始页
        /// </summary>
        private void InitializeOtherComponent()
        {
            this.Load += new EventHandler(this.FrmInit_Load);
            this.button_frmInit_access.Click += new EventHandler(this.button_frmInit_access_Click);

            this.comboBox_frmInit_lang.SelectedIndexChanged += new EventHandler(this.comboBox_frmInit_lang_SelectedIndexChanged);
            // The combo box index follows the Items order from resources: 0, 1, 2. Any CurrentLang
            // other than the three names shown falls back to index 0. Setting SelectedIndex after
            // the handler is attached fires it, so the startup language and the page's texts are
            // applied at once.
            this.comboBox_frmInit_lang.SelectedIndex = Program.Translator.CurrentLang == "SimplifiedChiness" ? 0 : (Program.Translator.CurrentLang == "TraditionalChiness" ? 1 : (Program.Translator.CurrentLang == "English" ? 2 : 0));
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitializeMembers()
        {
            Program.Translator.InitLangKeyValues();
        }

        /// <summary>
        /// 载入事件
        /// </summary>
        /// <param name="sender">事件發送者</param>
        /// <param name="e">事件參數</param>
        private void FrmInit_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 開始訪問按鈕點擊事件
        /// </summary>
        /// <param name="sender">事件發送者</param>
        /// <param name="e">事件參數</param>
        private void button_frmInit_access_Click(object sender, EventArgs e)
        {
            // Setting OK before Close lets ShowDialog's caller tell confirmation apart from
            // closing the window.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 語言選擇改變事件
        /// </summary>
        /// <param name="sender">事件發送者</param>
        /// <param name="e">事件參數</param>
        private void comboBox_frmInit_lang_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means no item is selected; SelectedItem would then be null.
            if ((-1 == this.comboBox_frmInit_lang.SelectedIndex))
            {
                return;
            }

            string lang = this.comboBox_frmInit_lang.SelectedItem.ToString();

            // The item text itself is passed as the language name, so the resource strings must
            // match what SetCurrentLanguageType accepts.
            Program.Translator.SetCurrentLanguageType(lang);
            Program.Translator.InitLangKeyValues();

            this.Text = Program.Translator.Do("起始页");
            this.label_frmInit_select_lang.Text = Program.Translator.Do("选择语言");
            this.button_frmInit_access.Text = Program.Translator.Do("开始访问");
        }

        /// <summary>
        /// 設計器綁定的按鈕點擊事件
        /// </summary>
        /// <param name="sender">事件發送者</param>
        /// <param name="e">事件參數</param>
        private void button_frmInit_access_Click_1(object sender, EventArgs e)
        {
        }
    }
}
