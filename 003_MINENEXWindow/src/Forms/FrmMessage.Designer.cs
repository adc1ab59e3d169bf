namespace MINENEX.Window.Forms
{
    partial class FrmMessage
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
            this.components = new System.ComponentModel.Container();
            this.label_info = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.button_1 = new MINENEX.Window.Components.StyleButton(this.components);
            this.button_2 = new MINENEX.Window.Components.StyleButton(this.components);
            this.button_3 = new MINENEX.Window.Components.StyleButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // label_info
            // 
            this.label_info.AutoSize = true;
            this.label_info.Location = new System.Drawing.Point(50, 56);
            this.label_info.Name = "label_info";
            this.label_info.Size = new System.Drawing.Size(65, 20);
            this.label_info.TabIndex = 8;
            this.label_info.Text = "提示信息";
            // 
            // picIcon
            // 
            this.picIcon.Image = global::MINENEX.Window.Properties.ResourceImage.info;
            this.picIcon.Location = new System.Drawing.Point(12, 50);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(32, 32);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIcon.TabIndex = 9;
            this.picIcon.TabStop = false;
            // 
            // button_1
            // 
            this.button_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.button_1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkOrange;
            this.button_1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkOrange;
            this.button_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_1.ForeColor = System.Drawing.Color.White;
            this.button_1.Location = new System.Drawing.Point(92, 102);
            this.button_1.Name = "button_1";
            this.button_1.Size = new System.Drawing.Size(92, 31);
            this.button_1.TabIndex = 6;
            this.button_1.Text = "确定(&O)";
            this.button_1.UseVisualStyleBackColor = false;
            // 
            // button_2
            // 
            this.button_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.button_2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkOrange;
            this.button_2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkOrange;
            this.button_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_2.ForeColor = System.Drawing.Color.White;
            this.button_2.Location = new System.Drawing.Point(216, 102);
            this.button_2.Name = "button_2";
            this.button_2.Size = new System.Drawing.Size(92, 31);
            this.button_2.TabIndex = 10;
            this.button_2.Text = "取消(&C)";
            this.button_2.UseVisualStyleBackColor = false;
            // 
            // button_3
            // 
            this.button_3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.button_3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkOrange;
            this.button_3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkOrange;
            this.button_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_3.ForeColor = System.Drawing.Color.White;
            this.button_3.Location = new System.Drawing.Point(216, 102);
            this.button_3.Name = "button_3";
            this.button_3.Size = new System.Drawing.Size(92, 31);
            this.button_3.TabIndex = 10;
            this.button_3.Text = "重试(&R)";
            this.button_3.UseVisualStyleBackColor = false;
            // 
            // FrmMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 140);
            this.Controls.Add(this.button_3);
            this.Controls.Add(this.button_2);
            this.Controls.Add(this.button_1);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.label_info);
            this.Name = "FrmMessage";
            this.Text = "FrmMessage";
            this.Controls.SetChildIndex(this.label_info, 0);
            this.Controls.SetChildIndex(this.picIcon, 0);
            this.Controls.SetChildIndex(this.button_1, 0);
            this.Controls.SetChildIndex(this.button_2, 0);
            this.Controls.SetChildIndex(this.button_3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_info;
        private System.Windows.Forms.PictureBox picIcon;
        private MINENEX.Window.Components.StyleButton button_1;
        private MINENEX.Window.Components.StyleButton button_2;
        private MINENEX.Window.Components.StyleButton button_3;
    }
}
