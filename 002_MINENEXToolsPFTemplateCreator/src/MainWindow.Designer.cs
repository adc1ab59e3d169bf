namespace MINENEX.Tools.PFTemplateCreator
{
    partial class MainWindow
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.label_mainwnd_format_string = new System.Windows.Forms.Label();
            this.textBox_mainwnd_pic_dir = new System.Windows.Forms.TextBox();
            this.label_mainwnd_select_pic_dir = new System.Windows.Forms.Label();
            this.button_mainwnd_sel_pic_dir = new System.Windows.Forms.Button();
            this.button_mainwnd_create = new System.Windows.Forms.Button();
            this.checkBox_mainwnd_open_dir_after_create = new System.Windows.Forms.CheckBox();
            this.label_mainwnd_face_name_sample = new System.Windows.Forms.Label();
            this.textBox_mainwnd_pic_name_sample = new System.Windows.Forms.TextBox();
            this.label_mainwnd_encoding = new System.Windows.Forms.Label();
            this.comboBox_mainwnd_encoding = new System.Windows.Forms.ComboBox();
            this.checkBox_mainwnd_fullpath = new System.Windows.Forms.CheckBox();
            this.label_mainwnd_faceimg_ext = new System.Windows.Forms.Label();
            this.comboBox_mainwnd_faceimg_ext = new System.Windows.Forms.ComboBox();
            this.comboBox_mainwnd_name_split = new System.Windows.Forms.ComboBox();
            this.label_mainwnd_name_split = new System.Windows.Forms.Label();
            this.groupBox_set = new System.Windows.Forms.GroupBox();
            this.richTextBox_info = new System.Windows.Forms.RichTextBox();
            this.button_mainwnd_stop_create = new System.Windows.Forms.Button();
            this.label_select_template_type = new System.Windows.Forms.Label();
            this.comboBox_template_type = new System.Windows.Forms.ComboBox();
            this.textBox_format_string = new System.Windows.Forms.TextBox();
            this.button_open_folder = new System.Windows.Forms.Button();
            this.button_string_format_setting = new System.Windows.Forms.Button();
            this.richTextBox_help = new System.Windows.Forms.RichTextBox();
            this.label_mainwnd_sample_note = new System.Windows.Forms.Label();
            this.groupBox_set.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_mainwnd_format_string
            // 
            this.label_mainwnd_format_string.AutoSize = true;
            this.label_mainwnd_format_string.Location = new System.Drawing.Point(12, 115);
            this.label_mainwnd_format_string.Name = "label_mainwnd_format_string";
            this.label_mainwnd_format_string.Size = new System.Drawing.Size(161, 12);
            this.label_mainwnd_format_string.TabIndex = 0;
            this.label_mainwnd_format_string.Text = "人脸图片名称的格式化字符串";
            // 
            // textBox_mainwnd_pic_dir
            // 
            this.textBox_mainwnd_pic_dir.Location = new System.Drawing.Point(11, 34);
            this.textBox_mainwnd_pic_dir.MaxLength = 1000;
            this.textBox_mainwnd_pic_dir.Name = "textBox_mainwnd_pic_dir";
            this.textBox_mainwnd_pic_dir.Size = new System.Drawing.Size(583, 21);
            this.textBox_mainwnd_pic_dir.TabIndex = 2;
            // 
            // label_mainwnd_select_pic_dir
            // 
            this.label_mainwnd_select_pic_dir.AutoSize = true;
            this.label_mainwnd_select_pic_dir.Location = new System.Drawing.Point(12, 17);
            this.label_mainwnd_select_pic_dir.Name = "label_mainwnd_select_pic_dir";
            this.label_mainwnd_select_pic_dir.Size = new System.Drawing.Size(125, 12);
            this.label_mainwnd_select_pic_dir.TabIndex = 1;
            this.label_mainwnd_select_pic_dir.Text = "选择人脸图片所在目录";
            // 
            // button_mainwnd_sel_pic_dir
            // 
            this.button_mainwnd_sel_pic_dir.BackColor = System.Drawing.SystemColors.Control;
            this.button_mainwnd_sel_pic_dir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_mainwnd_sel_pic_dir.Location = new System.Drawing.Point(602, 34);
            this.button_mainwnd_sel_pic_dir.Name = "button_mainwnd_sel_pic_dir";
            this.button_mainwnd_sel_pic_dir.Size = new System.Drawing.Size(91, 23);
            this.button_mainwnd_sel_pic_dir.TabIndex = 4;
            this.button_mainwnd_sel_pic_dir.Text = "选择";
            this.button_mainwnd_sel_pic_dir.UseVisualStyleBackColor = false;
            this.button_mainwnd_sel_pic_dir.Click += new System.EventHandler(this.button_mainwnd_sel_pic_dir_Click);
            // 
            // button_mainwnd_create
            // 
            this.button_mainwnd_create.BackColor = System.Drawing.SystemColors.Control;
            this.button_mainwnd_create.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_mainwnd_create.Location = new System.Drawing.Point(602, 213);
            this.button_mainwnd_create.Name = "button_mainwnd_create";
            this.button_mainwnd_create.Size = new System.Drawing.Size(90, 59);
            this.button_mainwnd_create.TabIndex = 6;
            this.button_mainwnd_create.Text = "开始生成";
            this.button_mainwnd_create.UseVisualStyleBackColor = false;
            this.button_mainwnd_create.Click += new System.EventHandler(this.button_mainwnd_create_Click);
            // 
            // checkBox_mainwnd_open_dir_after_create
            // 
            this.checkBox_mainwnd_open_dir_after_create.AutoSize = true;
            this.checkBox_mainwnd_open_dir_after_create.Location = new System.Drawing.Point(272, 55);
            this.checkBox_mainwnd_open_dir_after_create.Name = "checkBox_mainwnd_open_dir_after_create";
            this.checkBox_mainwnd_open_dir_after_create.Size = new System.Drawing.Size(132, 16);
            this.checkBox_mainwnd_open_dir_after_create.TabIndex = 9;
            this.checkBox_mainwnd_open_dir_after_create.Text = "生成后打开文件目录";
            this.checkBox_mainwnd_open_dir_after_create.UseVisualStyleBackColor = true;
            this.checkBox_mainwnd_open_dir_after_create.CheckedChanged += new System.EventHandler(this.checkBox_mainwnd_open_dir_after_create_CheckedChanged);
            // 
            // label_mainwnd_face_name_sample
            // 
            this.label_mainwnd_face_name_sample.AutoSize = true;
            this.label_mainwnd_face_name_sample.Location = new System.Drawing.Point(12, 164);
            this.label_mainwnd_face_name_sample.Name = "label_mainwnd_face_name_sample";
            this.label_mainwnd_face_name_sample.Size = new System.Drawing.Size(101, 12);
            this.label_mainwnd_face_name_sample.TabIndex = 10;
            this.label_mainwnd_face_name_sample.Text = "人脸图片名称演示";
            // 
            // textBox_mainwnd_pic_name_sample
            // 
            this.textBox_mainwnd_pic_name_sample.Location = new System.Drawing.Point(12, 179);
            this.textBox_mainwnd_pic_name_sample.MaxLength = 1000;
            this.textBox_mainwnd_pic_name_sample.Name = "textBox_mainwnd_pic_name_sample";
            this.textBox_mainwnd_pic_name_sample.Size = new System.Drawing.Size(583, 21);
            this.textBox_mainwnd_pic_name_sample.TabIndex = 11;
            // 
            // label_mainwnd_encoding
            // 
            this.label_mainwnd_encoding.AutoSize = true;
            this.label_mainwnd_encoding.Location = new System.Drawing.Point(15, 26);
            this.label_mainwnd_encoding.Name = "label_mainwnd_encoding";
            this.label_mainwnd_encoding.Size = new System.Drawing.Size(53, 12);
            this.label_mainwnd_encoding.TabIndex = 12;
            this.label_mainwnd_encoding.Text = "编码类型";
            // 
            // comboBox_mainwnd_encoding
            // 
            this.comboBox_mainwnd_encoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_mainwnd_encoding.FormattingEnabled = true;
            this.comboBox_mainwnd_encoding.Items.AddRange(new object[] {
            "ANSI",
            "UTF-8"});
            this.comboBox_mainwnd_encoding.Location = new System.Drawing.Point(126, 22);
            this.comboBox_mainwnd_encoding.Name = "comboBox_mainwnd_encoding";
            this.comboBox_mainwnd_encoding.Size = new System.Drawing.Size(95, 20);
            this.comboBox_mainwnd_encoding.TabIndex = 13;
            this.comboBox_mainwnd_encoding.SelectedIndexChanged += new System.EventHandler(this.comboBox_mainwnd_encoding_SelectedIndexChanged);
            // 
            // checkBox_mainwnd_fullpath
            // 
            this.checkBox_mainwnd_fullpath.AutoSize = true;
            this.checkBox_mainwnd_fullpath.Location = new System.Drawing.Point(272, 26);
            this.checkBox_mainwnd_fullpath.Name = "checkBox_mainwnd_fullpath";
            this.checkBox_mainwnd_fullpath.Size = new System.Drawing.Size(156, 16);
            this.checkBox_mainwnd_fullpath.TabIndex = 14;
            this.checkBox_mainwnd_fullpath.Text = "人脸图片名是否是全路径";
            this.checkBox_mainwnd_fullpath.UseVisualStyleBackColor = true;
            this.checkBox_mainwnd_fullpath.CheckedChanged += new System.EventHandler(this.checkBox_mainwnd_fullpath_CheckedChanged);
            // 
            // label_mainwnd_faceimg_ext
            // 
            this.label_mainwnd_faceimg_ext.AutoSize = true;
            this.label_mainwnd_faceimg_ext.Location = new System.Drawing.Point(15, 77);
            this.label_mainwnd_faceimg_ext.Name = "label_mainwnd_faceimg_ext";
            this.label_mainwnd_faceimg_ext.Size = new System.Drawing.Size(65, 12);
            this.label_mainwnd_faceimg_ext.TabIndex = 15;
            this.label_mainwnd_faceimg_ext.Text = "图片扩展名";
            // 
            // comboBox_mainwnd_faceimg_ext
            // 
            this.comboBox_mainwnd_faceimg_ext.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_mainwnd_faceimg_ext.FormattingEnabled = true;
            this.comboBox_mainwnd_faceimg_ext.Items.AddRange(new object[] {
            "jpg"});
            this.comboBox_mainwnd_faceimg_ext.Location = new System.Drawing.Point(126, 74);
            this.comboBox_mainwnd_faceimg_ext.Name = "comboBox_mainwnd_faceimg_ext";
            this.comboBox_mainwnd_faceimg_ext.Size = new System.Drawing.Size(95, 20);
            this.comboBox_mainwnd_faceimg_ext.TabIndex = 16;
            this.comboBox_mainwnd_faceimg_ext.SelectedIndexChanged += new System.EventHandler(this.comboBox_mainwnd_faceimg_ext_SelectedIndexChanged);
            // 
            // comboBox_mainwnd_name_split
            // 
            this.comboBox_mainwnd_name_split.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_mainwnd_name_split.FormattingEnabled = true;
            this.comboBox_mainwnd_name_split.Items.AddRange(new object[] {
            "_"});
            this.comboBox_mainwnd_name_split.Location = new System.Drawing.Point(126, 48);
            this.comboBox_mainwnd_name_split.Name = "comboBox_mainwnd_name_split";
            this.comboBox_mainwnd_name_split.Size = new System.Drawing.Size(95, 20);
            this.comboBox_mainwnd_name_split.TabIndex = 18;
            this.comboBox_mainwnd_name_split.SelectedIndexChanged += new System.EventHandler(this.comboBox_mainwnd_name_split_SelectedIndexChanged);
            // 
            // label_mainwnd_name_split
            // 
            this.label_mainwnd_name_split.AutoSize = true;
            this.label_mainwnd_name_split.Location = new System.Drawing.Point(14, 51);
            this.label_mainwnd_name_split.Name = "label_mainwnd_name_split";
            this.label_mainwnd_name_split.Size = new System.Drawing.Size(65, 12);
            this.label_mainwnd_name_split.TabIndex = 17;
            this.label_mainwnd_name_split.Text = "名称分隔符";
            // 
            // groupBox_set
            // 
            this.groupBox_set.Controls.Add(this.label_mainwnd_encoding);
            this.groupBox_set.Controls.Add(this.comboBox_mainwnd_name_split);
            this.groupBox_set.Controls.Add(this.checkBox_mainwnd_open_dir_after_create);
            this.groupBox_set.Controls.Add(this.label_mainwnd_name_split);
            this.groupBox_set.Controls.Add(this.comboBox_mainwnd_encoding);
            this.groupBox_set.Controls.Add(this.comboBox_mainwnd_faceimg_ext);
            this.groupBox_set.Controls.Add(this.checkBox_mainwnd_fullpath);
            this.groupBox_set.Controls.Add(this.label_mainwnd_faceimg_ext);
            this.groupBox_set.Location = new System.Drawing.Point(12, 202);
            this.groupBox_set.Name = "groupBox_set";
            this.groupBox_set.Size = new System.Drawing.Size(583, 114);
            this.groupBox_set.TabIndex = 19;
            this.groupBox_set.TabStop = false;
            // 
            // richTextBox_info
            // 
            this.richTextBox_info.BackColor = System.Drawing.Color.DimGray;
            this.richTextBox_info.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_info.ForeColor = System.Drawing.Color.Lime;
            this.richTextBox_info.Location = new System.Drawing.Point(12, 322);
            this.richTextBox_info.Name = "richTextBox_info";
            this.richTextBox_info.Size = new System.Drawing.Size(682, 243);
            this.richTextBox_info.TabIndex = 20;
            this.richTextBox_info.Text = "";
            // 
            // button_mainwnd_stop_create
            // 
            this.button_mainwnd_stop_create.BackColor = System.Drawing.SystemColors.Control;
            this.button_mainwnd_stop_create.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_mainwnd_stop_create.Location = new System.Drawing.Point(602, 279);
            this.button_mainwnd_stop_create.Name = "button_mainwnd_stop_create";
            this.button_mainwnd_stop_create.Size = new System.Drawing.Size(90, 37);
            this.button_mainwnd_stop_create.TabIndex = 21;
            this.button_mainwnd_stop_create.Text = "终止生成";
            this.button_mainwnd_stop_create.UseVisualStyleBackColor = false;
            this.button_mainwnd_stop_create.Click += new System.EventHandler(this.button_mainwnd_stop_create_Click);
            // 
            // label_select_template_type
            // 
            this.label_select_template_type.AutoSize = true;
            this.label_select_template_type.Location = new System.Drawing.Point(12, 69);
            this.label_select_template_type.Name = "label_select_template_type";
            this.label_select_template_type.Size = new System.Drawing.Size(77, 12);
            this.label_select_template_type.TabIndex = 23;
            this.label_select_template_type.Text = "选择模板类型";
            // 
            // comboBox_template_type
            // 
            this.comboBox_template_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_template_type.FormattingEnabled = true;
            this.comboBox_template_type.Location = new System.Drawing.Point(11, 84);
            this.comboBox_template_type.Name = "comboBox_template_type";
            this.comboBox_template_type.Size = new System.Drawing.Size(583, 20);
            this.comboBox_template_type.TabIndex = 24;
            this.comboBox_template_type.SelectedIndexChanged += new System.EventHandler(this.comboBox_template_type_SelectedIndexChanged);
            // 
            // textBox_format_string
            // 
            this.textBox_format_string.Location = new System.Drawing.Point(11, 130);
            this.textBox_format_string.Name = "textBox_format_string";
            this.textBox_format_string.Size = new System.Drawing.Size(583, 21);
            this.textBox_format_string.TabIndex = 25;
            this.textBox_format_string.TextChanged += new System.EventHandler(this.textBox_fomat_string_TextChanged);
            // 
            // button_open_folder
            // 
            this.button_open_folder.BackColor = System.Drawing.SystemColors.Control;
            this.button_open_folder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_open_folder.Location = new System.Drawing.Point(602, 82);
            this.button_open_folder.Name = "button_open_folder";
            this.button_open_folder.Size = new System.Drawing.Size(91, 23);
            this.button_open_folder.TabIndex = 26;
            this.button_open_folder.Text = "打开目录";
            this.button_open_folder.UseVisualStyleBackColor = false;
            this.button_open_folder.Click += new System.EventHandler(this.button_open_folder_click);
            // 
            // button_string_format_setting
            // 
            this.button_string_format_setting.BackColor = System.Drawing.SystemColors.Control;
            this.button_string_format_setting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_string_format_setting.Location = new System.Drawing.Point(601, 129);
            this.button_string_format_setting.Name = "button_string_format_setting";
            this.button_string_format_setting.Size = new System.Drawing.Size(91, 23);
            this.button_string_format_setting.TabIndex = 27;
            this.button_string_format_setting.Text = "设置";
            this.button_string_format_setting.UseVisualStyleBackColor = false;
            this.button_string_format_setting.Click += new System.EventHandler(this.button_string_format_setting_Click);
            // 
            // richTextBox_help
            // 
            this.richTextBox_help.BackColor = System.Drawing.Color.Gray;
            this.richTextBox_help.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_help.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.richTextBox_help.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTextBox_help.ForeColor = System.Drawing.Color.Lime;
            this.richTextBox_help.Location = new System.Drawing.Point(700, 10);
            this.richTextBox_help.MaxLength = 20000;
            this.richTextBox_help.Name = "richTextBox_help";
            this.richTextBox_help.Size = new System.Drawing.Size(302, 555);
            this.richTextBox_help.TabIndex = 28;
            this.richTextBox_help.Text = "";
            // 
            // label_mainwnd_sample_note
            // 
            this.label_mainwnd_sample_note.AutoSize = true;
            this.label_mainwnd_sample_note.Location = new System.Drawing.Point(119, 164);
            this.label_mainwnd_sample_note.Name = "label_mainwnd_sample_note";
            this.label_mainwnd_sample_note.Size = new System.Drawing.Size(0, 12);
            this.label_mainwnd_sample_note.TabIndex = 29;
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(1016, 577);
            this.Controls.Add(this.label_mainwnd_sample_note);
            this.Controls.Add(this.richTextBox_help);
            this.Controls.Add(this.button_string_format_setting);
            this.Controls.Add(this.button_open_folder);
            this.Controls.Add(this.textBox_format_string);
            this.Controls.Add(this.comboBox_template_type);
            this.Controls.Add(this.label_select_template_type);
            this.Controls.Add(this.button_mainwnd_stop_create);
            this.Controls.Add(this.richTextBox_info);
            this.Controls.Add(this.groupBox_set);
            this.Controls.Add(this.textBox_mainwnd_pic_name_sample);
            this.Controls.Add(this.label_mainwnd_face_name_sample);
            this.Controls.Add(this.button_mainwnd_create);
            this.Controls.Add(this.button_mainwnd_sel_pic_dir);
            this.Controls.Add(this.textBox_mainwnd_pic_dir);
            this.Controls.Add(this.label_mainwnd_select_pic_dir);
            this.Controls.Add(this.label_mainwnd_format_string);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "人员和人脸入库模板生成工具";
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.groupBox_set.ResumeLayout(false);
            this.groupBox_set.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_mainwnd_format_string;
        private System.Windows.Forms.TextBox textBox_mainwnd_pic_dir;
        private System.Windows.Forms.Label label_mainwnd_select_pic_dir;
        private System.Windows.Forms.Button button_mainwnd_sel_pic_dir;
        private System.Windows.Forms.Button button_mainwnd_create;
        private System.Windows.Forms.CheckBox checkBox_mainwnd_open_dir_after_create;
        private System.Windows.Forms.Label label_mainwnd_face_name_sample;
        private System.Windows.Forms.TextBox textBox_mainwnd_pic_name_sample;
        private System.Windows.Forms.Label label_mainwnd_encoding;
        private System.Windows.Forms.ComboBox comboBox_mainwnd_encoding;
        private System.Windows.Forms.CheckBox checkBox_mainwnd_fullpath;
        private System.Windows.Forms.Label label_mainwnd_faceimg_ext;
        private System.Windows.Forms.ComboBox comboBox_mainwnd_faceimg_ext;
        private System.Windows.Forms.ComboBox comboBox_mainwnd_name_split;
        private System.Windows.Forms.Label label_mainwnd_name_split;
        private System.Windows.Forms.GroupBox groupBox_set;
        private System.Windows.Forms.RichTextBox richTextBox_info;
        private System.Windows.Forms.Button button_mainwnd_stop_create;
        private System.Windows.Forms.Label label_select_template_type;
        private System.Windows.Forms.ComboBox comboBox_template_type;
        private System.Windows.Forms.TextBox textBox_format_string;
        private System.Windows.Forms.Button button_open_folder;
        private System.Windows.Forms.Button button_string_format_setting;
        private System.Windows.Forms.RichTextBox richTextBox_help;
        private System.Windows.Forms.Label label_mainwnd_sample_note;
    }
}
