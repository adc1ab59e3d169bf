namespace MINENEX.Window.Forms
{
    partial class FrmBase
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBase));
            this.toolTip_info = new System.Windows.Forms.ToolTip(this.components);
            this.panel_top = new System.Windows.Forms.Panel();
            this.label_title = new System.Windows.Forms.Label();
            this.panel_top_right = new System.Windows.Forms.Panel();
            this.panel_top_right_top = new System.Windows.Forms.Panel();
            this.pictureBox_min = new System.Windows.Forms.PictureBox();
            this.pictureBox_close = new System.Windows.Forms.PictureBox();
            this.panel_top.SuspendLayout();
            this.panel_top_right.SuspendLayout();
            this.panel_top_right_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip_info
            // 
            this.toolTip_info.AutomaticDelay = 200;
            this.toolTip_info.AutoPopDelay = 3000;
            this.toolTip_info.InitialDelay = 200;
            this.toolTip_info.ReshowDelay = 40;
            // 
            // panel_top
            // 
            this.panel_top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.panel_top.Controls.Add(this.label_title);
            this.panel_top.Controls.Add(this.panel_top_right);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(409, 28);
            this.panel_top.TabIndex = 5;
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.BackColor = System.Drawing.Color.Transparent;
            this.label_title.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_title.ForeColor = System.Drawing.Color.White;
            this.label_title.Location = new System.Drawing.Point(4, 4);
            this.label_title.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(36, 20);
            this.label_title.TabIndex = 3;
            this.label_title.Text = "Info";
            // 
            // panel_top_right
            // 
            this.panel_top_right.BackColor = System.Drawing.Color.Transparent;
            this.panel_top_right.Controls.Add(this.panel_top_right_top);
            this.panel_top_right.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_top_right.Location = new System.Drawing.Point(201, 0);
            this.panel_top_right.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel_top_right.Name = "panel_top_right";
            this.panel_top_right.Size = new System.Drawing.Size(208, 28);
            this.panel_top_right.TabIndex = 2;
            // 
            // panel_top_right_top
            // 
            this.panel_top_right_top.BackColor = System.Drawing.Color.Transparent;
            this.panel_top_right_top.Controls.Add(this.pictureBox_min);
            this.panel_top_right_top.Controls.Add(this.pictureBox_close);
            this.panel_top_right_top.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_top_right_top.Location = new System.Drawing.Point(145, 0);
            this.panel_top_right_top.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel_top_right_top.Name = "panel_top_right_top";
            this.panel_top_right_top.Size = new System.Drawing.Size(63, 28);
            this.panel_top_right_top.TabIndex = 9;
            // 
            // pictureBox_min
            // 
            this.pictureBox_min.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_min.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox_min.Image = global::MINENEX.Window.Properties.ResourceImage.min_white_24_24;
            this.pictureBox_min.Location = new System.Drawing.Point(15, 0);
            this.pictureBox_min.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureBox_min.Name = "pictureBox_min";
            this.pictureBox_min.Size = new System.Drawing.Size(24, 28);
            this.pictureBox_min.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_min.TabIndex = 3;
            this.pictureBox_min.TabStop = false;
            this.pictureBox_min.Tag = "最小化";
            // 
            // pictureBox_close
            // 
            this.pictureBox_close.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox_close.Image = global::MINENEX.Window.Properties.ResourceImage.close_white_24_24;
            this.pictureBox_close.Location = new System.Drawing.Point(39, 0);
            this.pictureBox_close.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureBox_close.Name = "pictureBox_close";
            this.pictureBox_close.Size = new System.Drawing.Size(24, 28);
            this.pictureBox_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_close.TabIndex = 2;
            this.pictureBox_close.TabStop = false;
            this.pictureBox_close.Tag = "退出";
            // 
            // FrmBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(409, 251);
            this.Controls.Add(this.panel_top);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmBase";
            this.panel_top.ResumeLayout(false);
            this.panel_top.PerformLayout();
            this.panel_top_right.ResumeLayout(false);
            this.panel_top_right_top.ResumeLayout(false);
            this.panel_top_right_top.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_top;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Panel panel_top_right;
        private System.Windows.Forms.Panel panel_top_right_top;
        private System.Windows.Forms.PictureBox pictureBox_min;
        private System.Windows.Forms.PictureBox pictureBox_close;
        private System.Windows.Forms.ToolTip toolTip_info;
    }
}
