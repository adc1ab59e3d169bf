namespace MINENEX.Tools.NetParamsModify.Dialogs
{
    partial class FrmAbout
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 释放所有正在使用的资源。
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbout));
            this.label_name = new System.Windows.Forms.Label();
            this.label_version = new System.Windows.Forms.Label();
            this.label_time = new System.Windows.Forms.Label();
            this.pictureBox_image = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_image)).BeginInit();
            this.SuspendLayout();
            // 
            // label_name
            // 
            resources.ApplyResources(this.label_name, "label_name");
            this.label_name.Name = "label_name";
            // 
            // label_version
            // 
            resources.ApplyResources(this.label_version, "label_version");
            this.label_version.Name = "label_version";
            // 
            // label_time
            // 
            resources.ApplyResources(this.label_time, "label_time");
            this.label_time.Name = "label_time";
            // 
            // pictureBox_image
            // 
            resources.ApplyResources(this.pictureBox_image, "pictureBox_image");
            this.pictureBox_image.Image = global::MINENEX.Tools.NetParamsModify.ResImages.Generic_Network_Camera;
            this.pictureBox_image.Name = "pictureBox_image";
            this.pictureBox_image.TabStop = false;
            // 
            // FrmAbout
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CloseVisible = true;
            this.Controls.Add(this.pictureBox_image);
            this.Controls.Add(this.label_time);
            this.Controls.Add(this.label_version);
            this.Controls.Add(this.label_name);
            this.Name = "FrmAbout";
            this.Controls.SetChildIndex(this.label_name, 0);
            this.Controls.SetChildIndex(this.label_version, 0);
            this.Controls.SetChildIndex(this.label_time, 0);
            this.Controls.SetChildIndex(this.pictureBox_image, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_image)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_name;
        private System.Windows.Forms.Label label_version;
        private System.Windows.Forms.Label label_time;
        private System.Windows.Forms.PictureBox pictureBox_image;
    }
}
