/*
 * Shows a read-only preview of the first lines of a text file and lets the user confirm its field
 * separator and whether it has a header row. The constructor reads the file, guesses the separator
 * from the first line and pre-selects the matching radio button. OK copies the chosen separator
 * and header flag into the public fields and sets IsSet. Cancel clears IsSet. Both then hide the
 * form, and the caller reads these fields afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace KW_reader.Ewid
{
    public class CheckEwidFormat : Form
    {
        /// <summary>
        /// These fields are the dialog's result for the caller. Separator starts as a space, and
        /// IsSet is true only after OK was clicked.
        /// </summary>
        public bool IsHeader;
        public char Separator;
        public bool IsSet;

        public CheckEwidFormat(string filePath)
        {
            IsHeader = false; Separator = ' '; IsSet = false;
            // File.Exists returns false for a null or empty path, so Trim is never reached with
            // null.
            if (System.IO.File.Exists(filePath) && filePath.Trim() != "")
            {                
                InitializeComponent();
                this.AcceptButton = this.EwidBtnOk;
                this.CancelButton = this.EwidBtnAnuluj;
                this.chxHeader.Checked = true;
                using(System.IO.StreamReader FileReader = new System.IO.StreamReader(filePath))
                {
                    // The counter limits the preview. It goes 4, 3, 2, 1, 0 across lines one to
                    // five, and the check breaks after the fifth line is appended.
                    int licznik = 4;
                    string ReadFile;
                    while ((ReadFile = FileReader.ReadLine()) != null)
                    {
                        // Only the first line is used to guess the separator.
                        if (licznik == 4)
                            this.Separator = this.GetSeparator(ReadFile);
                        
                        this.EwidAreaViewer.AppendText(ReadFile + '\n');
                        if (licznik-- < 1)
                            break;
                    }
                }
            }
            else
                MessageBox.Show("Nie znaleziono pliku", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void radInny_CheckedChanged(object sender, EventArgs e)
        {
            // The custom separator box is editable only while the "Inny" option is selected.
            this.txtSeparator.Enabled = this.radInny.Checked;
        }

        private void txtSeparator_TextChanged(object sender, EventArgs e)
        {

        }

        private void EwidBtnOk_Click(object sender, EventArgs e)
        {
            // The separator is read again from the radio buttons, so the user's choice overrides
            // the guess made at load time.
            this.Separator = this.GetSeparator();
            this.IsHeader = this.chxHeader.Checked;
            this.IsSet = true;
            this.Hide();
        }

        private void EwidBtnAnuluj_Click(object sender, EventArgs e)
        {
            // Separator keeps its guessed value, but IsSet false tells the caller to ignore it.
            this.IsSet = false;
            this.Hide();
        }

        /// <summary>
        /// With a line, this checks the radio buttons in the order tab, comma, semicolon. They
        /// share groupBox1, so checking one unchecks the others and the last match wins: a line
        /// with both tabs and semicolons gives ';'. If none match, the designer default keeps ';'.
        /// </summary>
        private char GetSeparator(string lineFile = null)
        {
            if (lineFile != null)
            {
                if(lineFile.Contains('\t'))
                    this.radTab.Checked = true;

                if (lineFile.Contains(','))
                    this.radComma.Checked = true;

                if (lineFile.Contains(';'))
                    this.radSemiColon.Checked = true;
            }

            if (this.radSemiColon.Checked)
                return ';';
            else if (this.radComma.Checked)
                return ',';
            else if (this.radTab.Checked)
                return '\t';
            else
            {
                // txtSeparator has MaxLength 1, so its only character is taken.
                if (this.radInny.Checked && this.txtSeparator.Text != "")
                    return this.txtSeparator.Text.ToCharArray()[0];
            }
            // The fallback is a space when "Inny" is chosen with an empty box.
            return ' ';
        }

        private System.ComponentModel.IContainer components = null;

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
            this.EwidAreaViewer = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radInny = new System.Windows.Forms.RadioButton();
            this.radComma = new System.Windows.Forms.RadioButton();
            this.radTab = new System.Windows.Forms.RadioButton();
            this.radSemiColon = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSeparator = new System.Windows.Forms.TextBox();
            this.chxHeader = new System.Windows.Forms.CheckBox();
            this.EwidBtnOk = new System.Windows.Forms.Button();
            this.EwidBtnAnuluj = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // EwidAreaViewer
            // 
            this.EwidAreaViewer.Location = new System.Drawing.Point(6, 19);
            this.EwidAreaViewer.Name = "EwidAreaViewer";
            this.EwidAreaViewer.ReadOnly = true;
            this.EwidAreaViewer.Size = new System.Drawing.Size(346, 148);
            this.EwidAreaViewer.TabIndex = 0;
            this.EwidAreaViewer.Text = "";
            this.EwidAreaViewer.WordWrap = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radInny);
            this.groupBox1.Controls.Add(this.radComma);
            this.groupBox1.Controls.Add(this.radTab);
            this.groupBox1.Controls.Add(this.radSemiColon);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtSeparator);
            this.groupBox1.Controls.Add(this.chxHeader);
            this.groupBox1.Controls.Add(this.EwidAreaViewer);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(358, 229);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Podgląd pliku wynikowego";
            // 
            // radInny
            // 
            this.radInny.AutoSize = true;
            this.radInny.Location = new System.Drawing.Point(239, 197);
            this.radInny.Name = "radInny";
            this.radInny.Size = new System.Drawing.Size(48, 17);
            this.radInny.TabIndex = 8;
            this.radInny.TabStop = true;
            this.radInny.Text = "Inny:";
            this.radInny.UseVisualStyleBackColor = true;
            this.radInny.CheckedChanged += new System.EventHandler(this.radInny_CheckedChanged);
            // 
            // radComma
            // 
            this.radComma.AutoSize = true;
            this.radComma.Font = new System.Drawing.Font("Arial Black", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.radComma.Location = new System.Drawing.Point(128, 196);
            this.radComma.Name = "radComma";
            this.radComma.Size = new System.Drawing.Size(29, 19);
            this.radComma.TabIndex = 7;
            this.radComma.TabStop = true;
            this.radComma.Text = ",";
            this.radComma.UseVisualStyleBackColor = true;
            // 
            // radTab
            // 
            this.radTab.AutoSize = true;
            this.radTab.Location = new System.Drawing.Point(163, 197);
            this.radTab.Name = "radTab";
            this.radTab.Size = new System.Drawing.Size(70, 17);
            this.radTab.TabIndex = 6;
            this.radTab.TabStop = true;
            this.radTab.Text = "Tabulator";
            this.radTab.UseVisualStyleBackColor = true;
            // 
            // radSemiColon
            // 
            this.radSemiColon.AutoSize = true;
            this.radSemiColon.Checked = true;
            this.radSemiColon.Font = new System.Drawing.Font("Arial Black", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.radSemiColon.Location = new System.Drawing.Point(93, 196);
            this.radSemiColon.Name = "radSemiColon";
            this.radSemiColon.Size = new System.Drawing.Size(29, 19);
            this.radSemiColon.TabIndex = 4;
            this.radSemiColon.TabStop = true;
            this.radSemiColon.Text = ";";
            this.radSemiColon.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 196);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Separator:";
            // 
            // txtSeparator
            // 
            this.txtSeparator.Enabled = false;
            this.txtSeparator.Location = new System.Drawing.Point(293, 196);
            this.txtSeparator.MaxLength = 1;
            this.txtSeparator.Name = "txtSeparator";
            this.txtSeparator.Size = new System.Drawing.Size(19, 20);
            this.txtSeparator.TabIndex = 2;
            this.txtSeparator.TextChanged += new System.EventHandler(this.txtSeparator_TextChanged);
            // 
            // chxHeader
            // 
            this.chxHeader.AutoSize = true;
            this.chxHeader.Location = new System.Drawing.Point(6, 173);
            this.chxHeader.Name = "chxHeader";
            this.chxHeader.Size = new System.Drawing.Size(132, 17);
            this.chxHeader.TabIndex = 1;
            this.chxHeader.Text = "Jest nagłówek w pliku";
            this.chxHeader.UseVisualStyleBackColor = true;
            // 
            // EwidBtnOk
            // 
            this.EwidBtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.EwidBtnOk.Location = new System.Drawing.Point(295, 247);
            this.EwidBtnOk.Name = "EwidBtnOk";
            this.EwidBtnOk.Size = new System.Drawing.Size(75, 23);
            this.EwidBtnOk.TabIndex = 2;
            this.EwidBtnOk.Text = "OK";
            this.EwidBtnOk.UseVisualStyleBackColor = true;
            this.EwidBtnOk.Click += new System.EventHandler(this.EwidBtnOk_Click);
            // 
            // EwidBtnAnuluj
            // 
            this.EwidBtnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.EwidBtnAnuluj.Location = new System.Drawing.Point(214, 247);
            this.EwidBtnAnuluj.Name = "EwidBtnAnuluj";
            this.EwidBtnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.EwidBtnAnuluj.TabIndex = 3;
            this.EwidBtnAnuluj.Text = "Anuluj";
            this.EwidBtnAnuluj.UseVisualStyleBackColor = true;
            this.EwidBtnAnuluj.Click += new System.EventHandler(this.EwidBtnAnuluj_Click);
            // 
            // CheckEwidFormat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(380, 280);
            this.Controls.Add(this.EwidBtnAnuluj);
            this.Controls.Add(this.EwidBtnOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CheckEwidFormat";
            this.Text = "Podgląd pliku Ewid";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox EwidAreaViewer;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSeparator;
        private System.Windows.Forms.CheckBox chxHeader;
        private System.Windows.Forms.Button EwidBtnOk;
        private System.Windows.Forms.Button EwidBtnAnuluj;
        private System.Windows.Forms.RadioButton radTab;
        private System.Windows.Forms.RadioButton radSemiColon;
        private System.Windows.Forms.RadioButton radInny;
        private System.Windows.Forms.RadioButton radComma;

    }
}
