namespace KW_reader
{
    partial class ExportKW
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkUrzadzenia = new System.Windows.Forms.CheckBox();
            this.checkLokale = new System.Windows.Forms.CheckBox();
            this.checkBudynki = new System.Windows.Forms.CheckBox();
            this.checkDzialki = new System.Windows.Forms.CheckBox();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnChosePath = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkUrzadzenia);
            this.groupBox1.Controls.Add(this.checkLokale);
            this.groupBox1.Controls.Add(this.checkBudynki);
            this.groupBox1.Controls.Add(this.checkDzialki);
            this.groupBox1.Location = new System.Drawing.Point(12, 73);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(137, 117);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Elementy do zapisu";
            // 
            // checkUrzadzenia
            // 
            this.checkUrzadzenia.AutoSize = true;
            this.checkUrzadzenia.Location = new System.Drawing.Point(6, 88);
            this.checkUrzadzenia.Name = "checkUrzadzenia";
            this.checkUrzadzenia.Size = new System.Drawing.Size(79, 17);
            this.checkUrzadzenia.TabIndex = 3;
            this.checkUrzadzenia.Text = "Urządzenia";
            this.checkUrzadzenia.UseVisualStyleBackColor = true;
            // 
            // checkLokale
            // 
            this.checkLokale.AutoSize = true;
            this.checkLokale.Checked = true;
            this.checkLokale.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkLokale.Location = new System.Drawing.Point(6, 65);
            this.checkLokale.Name = "checkLokale";
            this.checkLokale.Size = new System.Drawing.Size(58, 17);
            this.checkLokale.TabIndex = 2;
            this.checkLokale.Text = "Lokale";
            this.checkLokale.UseVisualStyleBackColor = true;
            // 
            // checkBudynki
            // 
            this.checkBudynki.AutoSize = true;
            this.checkBudynki.Checked = true;
            this.checkBudynki.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBudynki.Location = new System.Drawing.Point(6, 42);
            this.checkBudynki.Name = "checkBudynki";
            this.checkBudynki.Size = new System.Drawing.Size(64, 17);
            this.checkBudynki.TabIndex = 1;
            this.checkBudynki.Text = "Budynki";
            this.checkBudynki.UseVisualStyleBackColor = true;
            // 
            // checkDzialki
            // 
            this.checkDzialki.AutoSize = true;
            this.checkDzialki.Checked = true;
            this.checkDzialki.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDzialki.Location = new System.Drawing.Point(6, 19);
            this.checkDzialki.Name = "checkDzialki";
            this.checkDzialki.Size = new System.Drawing.Size(59, 17);
            this.checkDzialki.TabIndex = 0;
            this.checkDzialki.Text = "Działki";
            this.checkDzialki.UseVisualStyleBackColor = true;
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(6, 19);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(223, 20);
            this.txtPath.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnChosePath);
            this.groupBox2.Controls.Add(this.txtPath);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(316, 55);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Ścieżka do katalogu zapisu";
            // 
            // btnChosePath
            // 
            this.btnChosePath.Location = new System.Drawing.Point(235, 17);
            this.btnChosePath.Name = "btnChosePath";
            this.btnChosePath.Size = new System.Drawing.Size(75, 23);
            this.btnChosePath.TabIndex = 2;
            this.btnChosePath.Text = "Wybierz";
            this.btnChosePath.UseVisualStyleBackColor = true;
            this.btnChosePath.Click += new System.EventHandler(this.btnChosePath_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(247, 157);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "Eksportuj";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // ExportKW
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 258);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ExportKW";
            this.Text = "ExportKW";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkUrzadzenia;
        private System.Windows.Forms.CheckBox checkLokale;
        private System.Windows.Forms.CheckBox checkBudynki;
        private System.Windows.Forms.CheckBox checkDzialki;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnChosePath;
        private System.Windows.Forms.Button btnExport;
    }
}
