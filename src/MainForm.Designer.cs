namespace WindowRenamer
{
    partial class MainForm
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
            this.txtFindWindow = new System.Windows.Forms.TextBox();
            this.lblFindWindow = new System.Windows.Forms.Label();
            this.lblNewName = new System.Windows.Forms.Label();
            this.txtNewName = new System.Windows.Forms.TextBox();
            this.btnRename = new System.Windows.Forms.Button();
            this.buttonFindWindow = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtFindWindow
            // 
            this.txtFindWindow.BackColor = System.Drawing.Color.White;
            this.txtFindWindow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFindWindow.Location = new System.Drawing.Point(12, 38);
            this.txtFindWindow.Name = "txtFindWindow";
            this.txtFindWindow.Size = new System.Drawing.Size(260, 20);
            this.txtFindWindow.TabIndex = 0;
            // 
            // lblFindWindow
            // 
            this.lblFindWindow.AutoSize = true;
            this.lblFindWindow.Location = new System.Drawing.Point(12, 20);
            this.lblFindWindow.Name = "lblFindWindow";
            this.lblFindWindow.Size = new System.Drawing.Size(69, 13);
            this.lblFindWindow.TabIndex = 1;
            this.lblFindWindow.Text = "Find Window";
            // 
            // lblNewName
            // 
            this.lblNewName.AutoSize = true;
            this.lblNewName.Location = new System.Drawing.Point(12, 67);
            this.lblNewName.Name = "lblNewName";
            this.lblNewName.Size = new System.Drawing.Size(60, 13);
            this.lblNewName.TabIndex = 3;
            this.lblNewName.Text = "New Name";
            // 
            // txtNewName
            // 
            this.txtNewName.BackColor = System.Drawing.Color.White;
            this.txtNewName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNewName.Location = new System.Drawing.Point(12, 85);
            this.txtNewName.Name = "txtNewName";
            this.txtNewName.Size = new System.Drawing.Size(260, 20);
            this.txtNewName.TabIndex = 2;
            this.txtNewName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNewName_KeyPress);
            // 
            // btnRename
            // 
            this.btnRename.Location = new System.Drawing.Point(162, 111);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(110, 23);
            this.btnRename.TabIndex = 4;
            this.btnRename.Text = "Rename";
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // buttonFindWindow
            // 
            this.buttonFindWindow.Location = new System.Drawing.Point(162, 9);
            this.buttonFindWindow.Name = "buttonFindWindow";
            this.buttonFindWindow.Size = new System.Drawing.Size(110, 23);
            this.buttonFindWindow.TabIndex = 5;
            this.buttonFindWindow.Text = "Open Finder";
            this.buttonFindWindow.UseVisualStyleBackColor = true;
            this.buttonFindWindow.Click += new System.EventHandler(this.buttonFindWindow_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 144);
            this.Controls.Add(this.buttonFindWindow);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.lblNewName);
            this.Controls.Add(this.txtNewName);
            this.Controls.Add(this.lblFindWindow);
            this.Controls.Add(this.txtFindWindow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Window Renamer";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtFindWindow;
        private System.Windows.Forms.Label lblFindWindow;
        private System.Windows.Forms.Label lblNewName;
        private System.Windows.Forms.TextBox txtNewName;
        private System.Windows.Forms.Button btnRename;
        private System.Windows.Forms.Button buttonFindWindow;
    }
}
