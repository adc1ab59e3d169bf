namespace MINENEX.Tools.PFTemplateCreator
{
    partial class FrmSet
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
            this.label_set_selected = new System.Windows.Forms.Label();
            this.listBox_set_selected = new System.Windows.Forms.ListBox();
            this.button_set_add = new System.Windows.Forms.Button();
            this.button_set_remove = new System.Windows.Forms.Button();
            this.button_set_up = new System.Windows.Forms.Button();
            this.button_set_down = new System.Windows.Forms.Button();
            this.label_set_fields = new System.Windows.Forms.Label();
            this.listBox_set_fields = new System.Windows.Forms.ListBox();
            this.button_set_ok = new System.Windows.Forms.Button();
            this.button_set_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_set_selected
            // 
            this.label_set_selected.AutoSize = true;
            this.label_set_selected.Location = new System.Drawing.Point(12, 9);
            this.label_set_selected.Name = "label_set_selected";
            this.label_set_selected.Size = new System.Drawing.Size(101, 12);
            this.label_set_selected.TabIndex = 0;
            this.label_set_selected.Text = "已选字段(按顺序)";
            // 
            // listBox_set_selected
            // 
            this.listBox_set_selected.FormattingEnabled = true;
            this.listBox_set_selected.Location = new System.Drawing.Point(12, 27);
            this.listBox_set_selected.Name = "listBox_set_selected";
            this.listBox_set_selected.Size = new System.Drawing.Size(150, 220);
            this.listBox_set_selected.TabIndex = 1;
            // 
            // button_set_add
            // 
            this.button_set_add.BackColor = System.Drawing.SystemColors.Control;
            this.button_set_add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_set_add.Location = new System.Drawing.Point(170, 60);
            this.button_set_add.Name = "button_set_add";
            this.button_set_add.Size = new System.Drawing.Size(80, 23);
            this.button_set_add.TabIndex = 2;
            this.button_set_add.Text = "添加";
            this.button_set_add.UseVisualStyleBackColor = false;
            this.button_set_add.Click += new System.EventHandler(this.button_set_add_Click);
            // 
            // button_set_remove
            // 
            this.button_set_remove.BackColor = System.Drawing.SystemColors.Control;
            this.button_set_remove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_set_remove.Location = new System.Drawing.Point(170, 90);
            this.button_set_remove.Name = "button_set_remove";
            this.button_set_remove.Size = new System.Drawing.Size(80, 23);
            this.button_set_remove.TabIndex = 3;
            this.button_set_remove.Text = "删除";
            this.button_set_remove.UseVisualStyleBackColor = false;
            this.button_set_remove.Click += new System.EventHandler(this.button_set_remove_Click);
            // 
            // button_set_up
            // 
            this.button_set_up.BackColor = System.Drawing.SystemColors.Control;
            this.button_set_up.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_set_up.Location = new System.Drawing.Point(170, 140);
            this.button_set_up.Name = "button_set_up";
            this.button_set_up.Size = new System.Drawing.Size(80, 23);
            this.button_set_up.TabIndex = 4;
            this.button_set_up.Text = "上移";
            this.button_set_up.UseVisualStyleBackColor = false;
            this.button_set_up.Click += new System.EventHandler(this.button_set_up_Click);
            // 
            // button_set_down
            // 
            this.button_set_down.BackColor = System.Drawing.SystemColors.Control;
            this.button_set_down.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_set_down.Location = new System.Drawing.Point(170, 170);
            this.button_set_down.Name = "button_set_down";
            this.button_set_down.Size = new System.Drawing.Size(80, 23);
            this.button_set_down.TabIndex = 5;
            this.button_set_down.Text = "下移";
            this.button_set_down.UseVisualStyleBackColor = false;
            this.button_set_down.Click += new System.EventHandler(this.button_set_down_Click);
            // 
            // label_set_fields
            // 
            this.label_set_fields.AutoSize = true;
            this.label_set_fields.Location = new System.Drawing.Point(258, 9);
            this.label_set_fields.Name = "label_set_fields";
            this.label_set_fields.Size = new System.Drawing.Size(65, 12);
            this.label_set_fields.TabIndex = 6;
            this.label_set_fields.Text = "可添加字段";
            // 
            // listBox_set_fields
            // 
            this.listBox_set_fields.FormattingEnabled = true;
            this.listBox_set_fields.Location = new System.Drawing.Point(258, 27);
            this.listBox_set_fields.Name = "listBox_set_fields";
            this.listBox_set_fields.Size = new System.Drawing.Size(150, 220);
            this.listBox_set_fields.TabIndex = 7;
            // 
            // button_set_ok
            // 
            this.button_set_ok.BackColor = System.Drawing.SystemColors.Control;
            this.button_set_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_set_ok.Location = new System.Drawing.Point(252, 260);
            this.button_set_ok.Name = "button_set_ok";
            this.button_set_ok.Size = new System.Drawing.Size(75, 23);
            this.button_set_ok.TabIndex = 8;
            this.button_set_ok.Text = "确定";
            this.button_set_ok.UseVisualStyleBackColor = false;
            this.button_set_ok.Click += new System.EventHandler(this.button_set_ok_Click);
            // 
            // button_set_cancel
            // 
            this.button_set_cancel.BackColor = System.Drawing.SystemColors.Control;
            this.button_set_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_set_cancel.Location = new System.Drawing.Point(333, 260);
            this.button_set_cancel.Name = "button_set_cancel";
            this.button_set_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_set_cancel.TabIndex = 9;
            this.button_set_cancel.Text = "取消";
            this.button_set_cancel.UseVisualStyleBackColor = false;
            this.button_set_cancel.Click += new System.EventHandler(this.button_set_cancel_Click);
            // 
            // FrmSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(420, 295);
            this.Controls.Add(this.button_set_cancel);
            this.Controls.Add(this.button_set_ok);
            this.Controls.Add(this.listBox_set_fields);
            this.Controls.Add(this.label_set_fields);
            this.Controls.Add(this.button_set_down);
            this.Controls.Add(this.button_set_up);
            this.Controls.Add(this.button_set_remove);
            this.Controls.Add(this.button_set_add);
            this.Controls.Add(this.listBox_set_selected);
            this.Controls.Add(this.label_set_selected);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "人脸图片名称格式设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSet_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_set_selected;
        private System.Windows.Forms.ListBox listBox_set_selected;
        private System.Windows.Forms.Button button_set_add;
        private System.Windows.Forms.Button button_set_remove;
        private System.Windows.Forms.Button button_set_up;
        private System.Windows.Forms.Button button_set_down;
        private System.Windows.Forms.Label label_set_fields;
        private System.Windows.Forms.ListBox listBox_set_fields;
        private System.Windows.Forms.Button button_set_ok;
        private System.Windows.Forms.Button button_set_cancel;
    }
}
