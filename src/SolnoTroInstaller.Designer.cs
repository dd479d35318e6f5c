namespace Installer
{
    partial class SolnoTroInstaller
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolnoTroInstaller));
            this.DTGPathBox = new System.Windows.Forms.TextBox();
            this.browseBtn = new System.Windows.Forms.Button();
            this.installBtn = new System.Windows.Forms.Button();
            this.statusBox = new System.Windows.Forms.TextBox();
            this.uninstBtn = new System.Windows.Forms.Button();
            this.ReadmeBox = new System.Windows.Forms.RichTextBox();
            this.readmeBtn = new System.Windows.Forms.Button();
            this.replaceMe = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // DTGPathBox
            // 
            this.DTGPathBox.BackColor = System.Drawing.Color.LightGray;
            this.DTGPathBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DTGPathBox.Location = new System.Drawing.Point(12, 75);
            this.DTGPathBox.Name = "DTGPathBox";
            this.DTGPathBox.Size = new System.Drawing.Size(479, 20);
            this.DTGPathBox.TabIndex = 0;
            this.DTGPathBox.TextChanged += new System.EventHandler(this.DTGPathBox_TextChanged);
            // 
            // browseBtn
            // 
            this.browseBtn.Location = new System.Drawing.Point(497, 73);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new System.Drawing.Size(75, 23);
            this.browseBtn.TabIndex = 1;
            this.browseBtn.Text = "Browse";
            this.browseBtn.UseVisualStyleBackColor = true;
            this.browseBtn.Click += new System.EventHandler(this.browseBtn_Click);
            // 
            // installBtn
            // 
            this.installBtn.Enabled = false;
            this.installBtn.Location = new System.Drawing.Point(497, 303);
            this.installBtn.Name = "installBtn";
            this.installBtn.Size = new System.Drawing.Size(75, 55);
            this.installBtn.TabIndex = 3;
            this.installBtn.Text = "Install";
            this.installBtn.UseVisualStyleBackColor = true;
            this.installBtn.Click += new System.EventHandler(this.installBtn_Click);
            // 
            // statusBox
            // 
            this.statusBox.BackColor = System.Drawing.Color.LightGray;
            this.statusBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.statusBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.statusBox.Location = new System.Drawing.Point(12, 337);
            this.statusBox.Name = "statusBox";
            this.statusBox.ReadOnly = true;
            this.statusBox.Size = new System.Drawing.Size(479, 20);
            this.statusBox.TabIndex = 4;
            this.statusBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // uninstBtn
            // 
            this.uninstBtn.Location = new System.Drawing.Point(497, 303);
            this.uninstBtn.Name = "uninstBtn";
            this.uninstBtn.Size = new System.Drawing.Size(75, 55);
            this.uninstBtn.TabIndex = 5;
            this.uninstBtn.Text = "Uninstall";
            this.uninstBtn.UseVisualStyleBackColor = true;
            this.uninstBtn.Click += new System.EventHandler(this.uninstBtn_Click);
            // 
            // ReadmeBox
            // 
            this.ReadmeBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ReadmeBox.Location = new System.Drawing.Point(12, 101);
            this.ReadmeBox.Name = "ReadmeBox";
            this.ReadmeBox.ReadOnly = true;
            this.ReadmeBox.Size = new System.Drawing.Size(479, 197);
            this.ReadmeBox.TabIndex = 7;
            this.ReadmeBox.Text = "";
            this.ReadmeBox.Visible = false;
            // 
            // readmeBtn
            // 
            this.readmeBtn.Location = new System.Drawing.Point(497, 275);
            this.readmeBtn.Name = "readmeBtn";
            this.readmeBtn.Size = new System.Drawing.Size(75, 23);
            this.readmeBtn.TabIndex = 8;
            this.readmeBtn.Text = "Readme";
            this.readmeBtn.UseVisualStyleBackColor = true;
            this.readmeBtn.Click += new System.EventHandler(this.readmeBtn_Click);
            // 
            // replaceMe
            // 
            this.replaceMe.BackColor = System.Drawing.Color.Transparent;
            this.replaceMe.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.replaceMe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.replaceMe.ForeColor = System.Drawing.Color.White;
            this.replaceMe.Location = new System.Drawing.Point(250, 301);
            this.replaceMe.Name = "replaceMe";
            this.replaceMe.Size = new System.Drawing.Size(241, 36);
            this.replaceMe.TabIndex = 10;
            this.replaceMe.Text = "Replace the original paintwork Ersetze ursprüngliche Lackierung";
            this.replaceMe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.replaceMe.UseVisualStyleBackColor = false;
            this.replaceMe.Visible = false;
            this.replaceMe.CheckedChanged += new System.EventHandler(this.replaceMe_CheckedChanged);
            // 
            // SolnoTroInstaller
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.replaceMe);
            this.Controls.Add(this.readmeBtn);
            this.Controls.Add(this.ReadmeBox);
            this.Controls.Add(this.uninstBtn);
            this.Controls.Add(this.statusBox);
            this.Controls.Add(this.installBtn);
            this.Controls.Add(this.browseBtn);
            this.Controls.Add(this.DTGPathBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SolnoTroInstaller";
            this.Text = "Sample Rail Class 319 Repaint - (C) Example Studio";
            this.Load += new System.EventHandler(this.SolnoTroInstaller_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
