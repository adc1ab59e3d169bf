namespace MINENEX.Tools.PFTemplateCreator
{
    using System.ComponentModel;

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 起始页
    /// </summary>
    public partial class FrmInit : Form
    {
        /// <summary>
        /// 清理正在使用的任何资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose ( );
            }

            base.Dispose ( disposing );
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInit));

            this.button_frmInit_access = new System.Windows.Forms.Button();
            this.comboBox_frmInit_lang = new System.Windows.Forms.ComboBox();
            this.label_frmInit_select_lang = new System.Windows.Forms.Label();

            this.SuspendLayout();
            // 
            // 访问按钮
            // 
            resources.ApplyResources(this.button_frmInit_access, "button_frmInit_access");
            this.button_frmInit_access.Name = "button_frmInit_access";
            this.button_frmInit_access.UseVisualStyleBackColor = true;
            this.button_frmInit_access.Click += new System.EventHandler(this.button_frmInit_access_Click_1);
            // 
            // 语言选择
            // 
            this.comboBox_frmInit_lang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_frmInit_lang.FormattingEnabled = true;
            this.comboBox_frmInit_lang.Items.AddRange(new object[] {
            resources.GetString("comboBox_frmInit_lang.Items"),
            resources.GetString("comboBox_frmInit_lang.Items1"),
            resources.GetString("comboBox_frmInit_lang.Items2")});

            resources.ApplyResources(this.comboBox_frmInit_lang, "comboBox_frmInit_lang");
            this.comboBox_frmInit_lang.Name = "comboBox_frmInit_lang";
            // 
            // 选择语言标签
            // 
            resources.ApplyResources(this.label_frmInit_select_lang, "label_frmInit_select_lang");
            this.label_frmInit_select_lang.Name = "label_frmInit_select_lang";
            // 
            // 起始页
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.label_frmInit_select_lang);
            this.Controls.Add(this.comboBox_frmInit_lang);
            this.Controls.Add(this.button_frmInit_access);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInit";

            this.ResumeLayout ( false );
            this.PerformLayout ( );
        }

        #region 引用

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 访问按钮
        /// </summary>
        private System.Windows.Forms.Button button_frmInit_access;

        /// <summary>
        /// 语言选择
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_frmInit_lang;

        /// <summary>
        /// 选择语言标签
        /// </summary>
        private System.Windows.Forms.Label label_frmInit_select_lang;

        #endregion
    }
}
