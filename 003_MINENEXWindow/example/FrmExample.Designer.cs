namespace MINENEX.Window.Example
{
    partial class FrmExample
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_ok = new System.Windows.Forms.Button();
            this.button_okcancel = new System.Windows.Forms.Button();
            this.button_yesno = new System.Windows.Forms.Button();
            this.button_yesnoretry = new System.Windows.Forms.Button();
            this.button_image = new System.Windows.Forms.Button();
            this.button_owner = new System.Windows.Forms.Button();
            this.label_result = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(20, 20);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(240, 40);
            this.button_ok.TabIndex = 0;
            this.button_ok.Text = "确定（信息）";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_okcancel
            // 
            this.button_okcancel.Location = new System.Drawing.Point(20, 70);
            this.button_okcancel.Name = "button_okcancel";
            this.button_okcancel.Size = new System.Drawing.Size(240, 40);
            this.button_okcancel.TabIndex = 1;
            this.button_okcancel.Text = "确定/取消（警告）";
            this.button_okcancel.UseVisualStyleBackColor = true;
            this.button_okcancel.Click += new System.EventHandler(this.button_okcancel_Click);
            // 
            // button_yesno
            // 
            this.button_yesno.Location = new System.Drawing.Point(20, 120);
            this.button_yesno.Name = "button_yesno";
            this.button_yesno.Size = new System.Drawing.Size(240, 40);
            this.button_yesno.TabIndex = 2;
            this.button_yesno.Text = "是/否（错误）";
            this.button_yesno.UseVisualStyleBackColor = true;
            this.button_yesno.Click += new System.EventHandler(this.button_yesno_Click);
            // 
            // button_yesnoretry
            // 
            this.button_yesnoretry.Location = new System.Drawing.Point(20, 170);
            this.button_yesnoretry.Name = "button_yesnoretry";
            this.button_yesnoretry.Size = new System.Drawing.Size(240, 40);
            this.button_yesnoretry.TabIndex = 3;
            this.button_yesnoretry.Text = "是/否/重试（无图标）";
            this.button_yesnoretry.UseVisualStyleBackColor = true;
            this.button_yesnoretry.Click += new System.EventHandler(this.button_yesnoretry_Click);
            // 
            // button_image
            // 
            this.button_image.Location = new System.Drawing.Point(20, 220);
            this.button_image.Name = "button_image";
            this.button_image.Size = new System.Drawing.Size(240, 40);
            this.button_image.TabIndex = 4;
            this.button_image.Text = "带图片";
            this.button_image.UseVisualStyleBackColor = true;
            this.button_image.Click += new System.EventHandler(this.button_image_Click);
            // 
            // button_owner
            // 
            this.button_owner.Location = new System.Drawing.Point(20, 270);
            this.button_owner.Name = "button_owner";
            this.button_owner.Size = new System.Drawing.Size(240, 40);
            this.button_owner.TabIndex = 5;
            this.button_owner.Text = "指定所有者";
            this.button_owner.UseVisualStyleBackColor = true;
            this.button_owner.Click += new System.EventHandler(this.button_owner_Click);
            // 
            // label_result
            // 
            this.label_result.AutoSize = true;
            this.label_result.Location = new System.Drawing.Point(20, 325);
            this.label_result.Name = "label_result";
            this.label_result.Size = new System.Drawing.Size(80, 20);
            this.label_result.TabIndex = 6;
            this.label_result.Text = "返回结果：";
            // 
            // FrmExample
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 370);
            this.Controls.Add(this.label_result);
            this.Controls.Add(this.button_owner);
            this.Controls.Add(this.button_image);
            this.Controls.Add(this.button_yesnoretry);
            this.Controls.Add(this.button_yesno);
            this.Controls.Add(this.button_okcancel);
            this.Controls.Add(this.button_ok);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmExample";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MINENEX.Window 示例";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_okcancel;
        private System.Windows.Forms.Button button_yesno;
        private System.Windows.Forms.Button button_yesnoretry;
        private System.Windows.Forms.Button button_image;
        private System.Windows.Forms.Button button_owner;
        private System.Windows.Forms.Label label_result;
    }
}
