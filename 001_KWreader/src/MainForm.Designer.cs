namespace KW_reader
{
    partial class MainForm
    {
        /// <summary>
        /// Releases the components created by the designer.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.InputBtnWybierzMainPath = new System.Windows.Forms.Button();
            this.InputTxtBoxMainPath = new System.Windows.Forms.TextBox();
            this.labelMainPath = new System.Windows.Forms.Label();
            this.InputBtnRun = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.InputTextAreaInfo = new System.Windows.Forms.RichTextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabLoadData = new System.Windows.Forms.TabPage();
            this.tabEwid = new System.Windows.Forms.TabPage();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.pomocToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.informacjeOLicencjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.dz_ewidChoseFile = new System.Windows.Forms.Button();
            this.dz_ewidTxtPath = new System.Windows.Forms.TextBox();
            this.analizaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wypiszObiektyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabEmptyCheck = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabOkladkaCheck = new System.Windows.Forms.TabPage();
            this.tabPolozenieCheck = new System.Windows.Forms.TabPage();
            this.tabDzialkiCheck = new System.Windows.Forms.TabPage();
            this.tabBudynkiCheck = new System.Windows.Forms.TabPage();
            this.tabUrzadzeniaCheck = new System.Windows.Forms.TabPage();
            this.tabLokaleCheck = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.okl_btnSetDefault = new System.Windows.Forms.Button();
            this.okl_chxNazwaSadu = new System.Windows.Forms.CheckBox();
            this.okl_txtNazwaWydzialu = new System.Windows.Forms.TextBox();
            this.okl_txtNazwaSadu = new System.Windows.Forms.TextBox();
            this.okl_chxNazwaWydzialu = new System.Windows.Forms.CheckBox();
            this.okl_chxSiedzibaSadu = new System.Windows.Forms.CheckBox();
            this.okl_txtNumerWydzialu = new System.Windows.Forms.TextBox();
            this.okl_txtSiedzibaSadu = new System.Windows.Forms.TextBox();
            this.okl_chxNumerWydzialu = new System.Windows.Forms.CheckBox();
            this.okl_chxKodWydzialu = new System.Windows.Forms.CheckBox();
            this.okl_txtKodWydzialu = new System.Windows.Forms.TextBox();
            this.okl_chxNumerKsiegi = new System.Windows.Forms.CheckBox();
            this.okl_btnCheckAll = new System.Windows.Forms.Button();
            this.okl_chxTypKsiegi = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pol_chxDzielnica = new System.Windows.Forms.CheckBox();
            this.pol_txtMiejscowosc = new System.Windows.Forms.TextBox();
            this.pol_chxMiejscowosc = new System.Windows.Forms.CheckBox();
            this.pol_txtGmina = new System.Windows.Forms.TextBox();
            this.pol_chxGmina = new System.Windows.Forms.CheckBox();
            this.pol_txtPowiat = new System.Windows.Forms.TextBox();
            this.pol_chxPowiat = new System.Windows.Forms.CheckBox();
            this.pol_txtWojewodztwo = new System.Windows.Forms.TextBox();
            this.pol_chxWojewodztwo = new System.Windows.Forms.CheckBox();
            this.pol_chxNumerPorzadkowy = new System.Windows.Forms.CheckBox();
            this.pol_chxNumerBiezacyNieruchomosci = new System.Windows.Forms.CheckBox();
            this.pol_btmSetDefault = new System.Windows.Forms.Button();
            this.pol_btnCheckAll = new System.Windows.Forms.Button();
            this.check_btnAllDefaultParams = new System.Windows.Forms.Button();
            this.btn_emptyCheckRun = new System.Windows.Forms.Button();
            this.loadDefFromFile = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dzi_btnCheckAll = new System.Windows.Forms.Button();
            this.dzi_chxSposobKorzystania = new System.Windows.Forms.CheckBox();
            this.dzi_chxUlica = new System.Windows.Forms.CheckBox();
            this.dzi_chxPolozenie = new System.Windows.Forms.CheckBox();
            this.dzi_chxObrebEwidencyjny = new System.Windows.Forms.CheckBox();
            this.dzi_chxNumerDzialki = new System.Windows.Forms.CheckBox();
            this.dzi_chxIdentyfikatorDzialki = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.bud_chxNieruchomoscUsytuowanie = new System.Windows.Forms.CheckBox();
            this.bud_chxPrzeznaczenieBudynku = new System.Windows.Forms.CheckBox();
            this.bud_chxPowierzchniaUzytkowa = new System.Windows.Forms.CheckBox();
            this.bud_chxLiczbaSamodzielnychLokali = new System.Windows.Forms.CheckBox();
            this.bud_chxLiczbaKondygnacji = new System.Windows.Forms.CheckBox();
            this.bud_chxDaneAdresowe = new System.Windows.Forms.CheckBox();
            this.bud_chxPolozenie = new System.Windows.Forms.CheckBox();
            this.bud_chxIdentyfikatorDzialki = new System.Windows.Forms.CheckBox();
            this.bud_chxIdentyfikatorBudynku = new System.Windows.Forms.CheckBox();
            this.bud_chxCzesciWspolne = new System.Windows.Forms.CheckBox();
            this.bud_chxOdrebnosc = new System.Windows.Forms.CheckBox();
            this.bud_btnCheckAll = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.urz_chxIdentyfikatorDzialki = new System.Windows.Forms.CheckBox();
            this.urz_btnCheckAll = new System.Windows.Forms.Button();
            this.urz_chxOpis = new System.Windows.Forms.CheckBox();
            this.urz_chxPolozenie = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.lok_chxOdrebnosc = new System.Windows.Forms.CheckBox();
            this.lok_chxOpisPomieszczen = new System.Windows.Forms.CheckBox();
            this.lok_chxKondygnacja = new System.Windows.Forms.CheckBox();
            this.lok_chxOpisLokalu = new System.Windows.Forms.CheckBox();
            this.lok_chxPrzeznaczenieLokalu = new System.Windows.Forms.CheckBox();
            this.lok_chxNumerLokalu = new System.Windows.Forms.CheckBox();
            this.lok_chxNumerBudynku = new System.Windows.Forms.CheckBox();
            this.lok_chxUlica = new System.Windows.Forms.CheckBox();
            this.lok_chxIdentyfikatorLokalu = new System.Windows.Forms.CheckBox();
            this.lok_btnCheckAll = new System.Windows.Forms.Button();
            this.ustawieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.dz_EwidBtnRun = new System.Windows.Forms.Button();
            this.chx_eachKwFile = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.lok_EwidBtnRun = new System.Windows.Forms.Button();
            this.lok_ewidTxtPath = new System.Windows.Forms.TextBox();
            this.lok_ewidChoseFile = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.bud_ewidTxtPath = new System.Windows.Forms.TextBox();
            this.bud_ewidChoseFile = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.All_EwidBtnRun = new System.Windows.Forms.Button();
            this.bud_EwidBtnRun = new System.Windows.Forms.Button();
            this.generujBudynkiZLokaliToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listaKWLokaliZBudynkowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raportyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raportRozbieznosciDlaGminyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabEwOpis = new System.Windows.Forms.TabPage();
            this.btnCreateConnection = new System.Windows.Forms.Button();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblConnection = new System.Windows.Forms.Label();
            this.btnEWOpisRunAll = new System.Windows.Forms.Button();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.btnEWOpisBudUruchom = new System.Windows.Forms.Button();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.btnEWOpisLokUruchom = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.btnEWOpisDzUruchom = new System.Windows.Forms.Button();
            this.wypiszListeZPESELToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wypiszListeZPESELToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabSwdeManager = new System.Windows.Forms.TabPage();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.btn_dz_SwdeM_Uruchom = new System.Windows.Forms.Button();
            this.dz_SwdeM_filePath = new System.Windows.Forms.TextBox();
            this.btn_dz_SwdeM_wybierz = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.btn_bud_SwdeM_Uruchom = new System.Windows.Forms.Button();
            this.bud_SwdeM_filePath = new System.Windows.Forms.TextBox();
            this.btn_bud_SwdeM_wybierz = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.btn_lok_SwdeM_Uruchom = new System.Windows.Forms.Button();
            this.lok_SwdeM_filePath = new System.Windows.Forms.TextBox();
            this.btn_lok_SwdeM_Wybierz = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.eksportKWDoPlikuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabLoadData.SuspendLayout();
            this.tabEwid.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabEmptyCheck.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabOkladkaCheck.SuspendLayout();
            this.tabPolozenieCheck.SuspendLayout();
            this.tabDzialkiCheck.SuspendLayout();
            this.tabBudynkiCheck.SuspendLayout();
            this.tabUrzadzeniaCheck.SuspendLayout();
            this.tabLokaleCheck.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabEwOpis.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.tabSwdeManager.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.SuspendLayout();
            // 
            // InputBtnWybierzMainPath
            // 
            this.InputBtnWybierzMainPath.Location = new System.Drawing.Point(532, 42);
            this.InputBtnWybierzMainPath.Size = new System.Drawing.Size(100, 23);
            this.InputBtnWybierzMainPath.Name = "InputBtnWybierzMainPath";
            this.InputBtnWybierzMainPath.TabIndex = 0;
            this.InputBtnWybierzMainPath.Text = "Wybierz";
            this.InputBtnWybierzMainPath.UseVisualStyleBackColor = true;
            this.InputBtnWybierzMainPath.Click += new System.EventHandler(this.InputBtnWybierzMainPath_Click);
            // 
            // InputTxtBoxMainPath
            // 
            this.InputTxtBoxMainPath.Location = new System.Drawing.Point(6, 44);
            this.InputTxtBoxMainPath.Size = new System.Drawing.Size(520, 20);
            this.InputTxtBoxMainPath.Name = "InputTxtBoxMainPath";
            this.InputTxtBoxMainPath.TabIndex = 1;
            // 
            // labelMainPath
            // 
            this.labelMainPath.Location = new System.Drawing.Point(6, 22);
            this.labelMainPath.AutoSize = true;
            this.labelMainPath.Name = "labelMainPath";
            this.labelMainPath.Text = "Katalog z księgami wieczystymi:";
            // 
            // InputBtnRun
            // 
            this.InputBtnRun.Location = new System.Drawing.Point(638, 42);
            this.InputBtnRun.Size = new System.Drawing.Size(110, 23);
            this.InputBtnRun.Name = "InputBtnRun";
            this.InputBtnRun.TabIndex = 2;
            this.InputBtnRun.Text = "Wczytaj księgi";
            this.InputBtnRun.UseVisualStyleBackColor = true;
            this.InputBtnRun.Click += new System.EventHandler(this.InputBtnRun_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Text = "";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "";
            // 
            // InputTextAreaInfo
            // 
            this.InputTextAreaInfo.Location = new System.Drawing.Point(8, 118);
            this.InputTextAreaInfo.Size = new System.Drawing.Size(756, 356);
            this.InputTextAreaInfo.Name = "InputTextAreaInfo";
            this.InputTextAreaInfo.ReadOnly = true;
            this.InputTextAreaInfo.TabIndex = 3;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabLoadData);
            this.tabControl1.Controls.Add(this.tabEmptyCheck);
            this.tabControl1.Controls.Add(this.tabEwid);
            this.tabControl1.Controls.Add(this.tabEwOpis);
            this.tabControl1.Controls.Add(this.tabSwdeManager);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.TabIndex = 4;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // tabLoadData
            // 
            this.tabLoadData.Controls.Add(this.groupBox1);
            this.tabLoadData.Controls.Add(this.chx_eachKwFile);
            this.tabLoadData.Controls.Add(this.InputTextAreaInfo);
            this.tabLoadData.Location = new System.Drawing.Point(4, 22);
            this.tabLoadData.Size = new System.Drawing.Size(776, 506);
            this.tabLoadData.Name = "tabLoadData";
            this.tabLoadData.Text = "Wczytanie danych";
            this.tabLoadData.UseVisualStyleBackColor = true;
            // 
            // tabEwid
            // 
            this.tabEwid.Controls.Add(this.groupBox8);
            this.tabEwid.Controls.Add(this.groupBox9);
            this.tabEwid.Controls.Add(this.groupBox10);
            this.tabEwid.Controls.Add(this.All_EwidBtnRun);
            this.tabEwid.Location = new System.Drawing.Point(4, 22);
            this.tabEwid.Size = new System.Drawing.Size(776, 506);
            this.tabEwid.Name = "tabEwid";
            this.tabEwid.Text = "Ewid";
            this.tabEwid.UseVisualStyleBackColor = true;
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.analizaToolStripMenuItem, this.raportyToolStripMenuItem, this.ustawieniaToolStripMenuItem, this.eksportKWDoPlikuToolStripMenuItem, this.pomocToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            // 
            // pomocToolStripMenuItem
            // 
            this.pomocToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.informacjeOLicencjiToolStripMenuItem});
            this.pomocToolStripMenuItem.Name = "pomocToolStripMenuItem";
            this.pomocToolStripMenuItem.Text = "Pomoc";
            // 
            // informacjeOLicencjiToolStripMenuItem
            // 
            this.informacjeOLicencjiToolStripMenuItem.Name = "informacjeOLicencjiToolStripMenuItem";
            this.informacjeOLicencjiToolStripMenuItem.Text = "Informacje o licencji";
            this.informacjeOLicencjiToolStripMenuItem.Click += new System.EventHandler(this.informacjeOLicencjiToolStripMenuItem_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            this.label1.Text = "Plik działek (csv, xls, xlsx):";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // dz_ewidChoseFile
            // 
            this.dz_ewidChoseFile.Location = new System.Drawing.Point(532, 42);
            this.dz_ewidChoseFile.Size = new System.Drawing.Size(100, 23);
            this.dz_ewidChoseFile.Name = "dz_ewidChoseFile";
            this.dz_ewidChoseFile.TabIndex = 5;
            this.dz_ewidChoseFile.Text = "Wybierz";
            this.dz_ewidChoseFile.UseVisualStyleBackColor = true;
            this.dz_ewidChoseFile.Click += new System.EventHandler(this.ewidChoseFile_Click);
            // 
            // dz_ewidTxtPath
            // 
            this.dz_ewidTxtPath.Location = new System.Drawing.Point(6, 44);
            this.dz_ewidTxtPath.Size = new System.Drawing.Size(520, 20);
            this.dz_ewidTxtPath.Name = "dz_ewidTxtPath";
            this.dz_ewidTxtPath.TabIndex = 6;
            // 
            // analizaToolStripMenuItem
            // 
            this.analizaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wypiszObiektyToolStripMenuItem, this.wypiszListeZPESELToolStripMenuItem, this.generujBudynkiZLokaliToolStripMenuItem, this.listaKWLokaliZBudynkowToolStripMenuItem, this.listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem});
            this.analizaToolStripMenuItem.Name = "analizaToolStripMenuItem";
            this.analizaToolStripMenuItem.Text = "Analiza";
            // 
            // wypiszObiektyToolStripMenuItem
            // 
            this.wypiszObiektyToolStripMenuItem.Name = "wypiszObiektyToolStripMenuItem";
            this.wypiszObiektyToolStripMenuItem.Text = "Wypisz obiekty";
            this.wypiszObiektyToolStripMenuItem.Click += new System.EventHandler(this.wypiszObiektyToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelMainPath);
            this.groupBox1.Controls.Add(this.InputTxtBoxMainPath);
            this.groupBox1.Controls.Add(this.InputBtnWybierzMainPath);
            this.groupBox1.Controls.Add(this.InputBtnRun);
            this.groupBox1.Location = new System.Drawing.Point(8, 6);
            this.groupBox1.Size = new System.Drawing.Size(756, 80);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "Dane wejściowe";
            this.groupBox1.TabStop = false;
            // 
            // tabEmptyCheck
            // 
            this.tabEmptyCheck.Controls.Add(this.tabControl2);
            this.tabEmptyCheck.Controls.Add(this.check_btnAllDefaultParams);
            this.tabEmptyCheck.Controls.Add(this.loadDefFromFile);
            this.tabEmptyCheck.Controls.Add(this.btn_emptyCheckRun);
            this.tabEmptyCheck.Location = new System.Drawing.Point(4, 22);
            this.tabEmptyCheck.Size = new System.Drawing.Size(776, 506);
            this.tabEmptyCheck.Name = "tabEmptyCheck";
            this.tabEmptyCheck.Text = "Puste pola";
            this.tabEmptyCheck.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabOkladkaCheck);
            this.tabControl2.Controls.Add(this.tabPolozenieCheck);
            this.tabControl2.Controls.Add(this.tabDzialkiCheck);
            this.tabControl2.Controls.Add(this.tabBudynkiCheck);
            this.tabControl2.Controls.Add(this.tabUrzadzeniaCheck);
            this.tabControl2.Controls.Add(this.tabLokaleCheck);
            this.tabControl2.Location = new System.Drawing.Point(6, 6);
            this.tabControl2.Size = new System.Drawing.Size(756, 420);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.TabIndex = 7;
            // 
            // tabOkladkaCheck
            // 
            this.tabOkladkaCheck.Controls.Add(this.groupBox2);
            this.tabOkladkaCheck.Location = new System.Drawing.Point(4, 22);
            this.tabOkladkaCheck.Size = new System.Drawing.Size(748, 394);
            this.tabOkladkaCheck.Name = "tabOkladkaCheck";
            this.tabOkladkaCheck.Text = "Okładka";
            this.tabOkladkaCheck.UseVisualStyleBackColor = true;
            // 
            // tabPolozenieCheck
            // 
            this.tabPolozenieCheck.Controls.Add(this.groupBox3);
            this.tabPolozenieCheck.Location = new System.Drawing.Point(4, 22);
            this.tabPolozenieCheck.Size = new System.Drawing.Size(748, 394);
            this.tabPolozenieCheck.Name = "tabPolozenieCheck";
            this.tabPolozenieCheck.Text = "Położenie";
            this.tabPolozenieCheck.UseVisualStyleBackColor = true;
            // 
            // tabDzialkiCheck
            // 
            this.tabDzialkiCheck.Controls.Add(this.groupBox4);
            this.tabDzialkiCheck.Location = new System.Drawing.Point(4, 22);
            this.tabDzialkiCheck.Size = new System.Drawing.Size(748, 394);
            this.tabDzialkiCheck.Name = "tabDzialkiCheck";
            this.tabDzialkiCheck.Text = "Działki";
            this.tabDzialkiCheck.UseVisualStyleBackColor = true;
            // 
            // tabBudynkiCheck
            // 
            this.tabBudynkiCheck.Controls.Add(this.groupBox5);
            this.tabBudynkiCheck.Location = new System.Drawing.Point(4, 22);
            this.tabBudynkiCheck.Size = new System.Drawing.Size(748, 394);
            this.tabBudynkiCheck.Name = "tabBudynkiCheck";
            this.tabBudynkiCheck.Text = "Budynki";
            this.tabBudynkiCheck.UseVisualStyleBackColor = true;
            // 
            // tabUrzadzeniaCheck
            // 
            this.tabUrzadzeniaCheck.Controls.Add(this.groupBox6);
            this.tabUrzadzeniaCheck.Location = new System.Drawing.Point(4, 22);
            this.tabUrzadzeniaCheck.Size = new System.Drawing.Size(748, 394);
            this.tabUrzadzeniaCheck.Name = "tabUrzadzeniaCheck";
            this.tabUrzadzeniaCheck.Text = "Urządzenia";
            this.tabUrzadzeniaCheck.UseVisualStyleBackColor = true;
            // 
            // tabLokaleCheck
            // 
            this.tabLokaleCheck.Controls.Add(this.groupBox7);
            this.tabLokaleCheck.Location = new System.Drawing.Point(4, 22);
            this.tabLokaleCheck.Size = new System.Drawing.Size(748, 394);
            this.tabLokaleCheck.Name = "tabLokaleCheck";
            this.tabLokaleCheck.Text = "Lokale";
            this.tabLokaleCheck.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.okl_chxNumerKsiegi);
            this.groupBox2.Controls.Add(this.okl_chxNazwaSadu);
            this.groupBox2.Controls.Add(this.okl_txtNazwaSadu);
            this.groupBox2.Controls.Add(this.okl_chxSiedzibaSadu);
            this.groupBox2.Controls.Add(this.okl_txtSiedzibaSadu);
            this.groupBox2.Controls.Add(this.okl_chxKodWydzialu);
            this.groupBox2.Controls.Add(this.okl_txtKodWydzialu);
            this.groupBox2.Controls.Add(this.okl_chxNumerWydzialu);
            this.groupBox2.Controls.Add(this.okl_txtNumerWydzialu);
            this.groupBox2.Controls.Add(this.okl_chxNazwaWydzialu);
            this.groupBox2.Controls.Add(this.okl_txtNazwaWydzialu);
            this.groupBox2.Controls.Add(this.okl_chxTypKsiegi);
            this.groupBox2.Controls.Add(this.okl_btnCheckAll);
            this.groupBox2.Controls.Add(this.okl_btnSetDefault);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Size = new System.Drawing.Size(734, 380);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "Okładka";
            this.groupBox2.TabStop = false;
            // 
            // okl_btnSetDefault
            // 
            this.okl_btnSetDefault.Location = new System.Drawing.Point(176, 340);
            this.okl_btnSetDefault.Size = new System.Drawing.Size(160, 28);
            this.okl_btnSetDefault.Name = "okl_btnSetDefault";
            this.okl_btnSetDefault.TabIndex = 8;
            this.okl_btnSetDefault.Text = "Ustaw domyślne";
            this.okl_btnSetDefault.UseVisualStyleBackColor = true;
            this.okl_btnSetDefault.Click += new System.EventHandler(this.okl_btnSetDefault_Click);
            // 
            // okl_chxNazwaSadu
            // 
            this.okl_chxNazwaSadu.Location = new System.Drawing.Point(10, 48);
            this.okl_chxNazwaSadu.AutoSize = true;
            this.okl_chxNazwaSadu.Name = "okl_chxNazwaSadu";
            this.okl_chxNazwaSadu.TabIndex = 9;
            this.okl_chxNazwaSadu.Text = "A: nazwa sądu";
            this.okl_chxNazwaSadu.UseVisualStyleBackColor = true;
            this.okl_chxNazwaSadu.CheckedChanged += new System.EventHandler(this.okl_chxNazwaSadu_CheckedChanged);
            // 
            // okl_txtNazwaWydzialu
            // 
            this.okl_txtNazwaWydzialu.Location = new System.Drawing.Point(330, 150);
            this.okl_txtNazwaWydzialu.Size = new System.Drawing.Size(380, 20);
            this.okl_txtNazwaWydzialu.Name = "okl_txtNazwaWydzialu";
            this.okl_txtNazwaWydzialu.TabIndex = 10;
            // 
            // okl_txtNazwaSadu
            // 
            this.okl_txtNazwaSadu.Location = new System.Drawing.Point(330, 46);
            this.okl_txtNazwaSadu.Size = new System.Drawing.Size(380, 20);
            this.okl_txtNazwaSadu.Name = "okl_txtNazwaSadu";
            this.okl_txtNazwaSadu.TabIndex = 11;
            // 
            // okl_chxNazwaWydzialu
            // 
            this.okl_chxNazwaWydzialu.Location = new System.Drawing.Point(10, 152);
            this.okl_chxNazwaWydzialu.AutoSize = true;
            this.okl_chxNazwaWydzialu.Name = "okl_chxNazwaWydzialu";
            this.okl_chxNazwaWydzialu.TabIndex = 12;
            this.okl_chxNazwaWydzialu.Text = "E: nazwa wydziału";
            this.okl_chxNazwaWydzialu.UseVisualStyleBackColor = true;
            this.okl_chxNazwaWydzialu.CheckedChanged += new System.EventHandler(this.okl_chxNazwaWydzialu_CheckedChanged);
            // 
            // okl_chxSiedzibaSadu
            // 
            this.okl_chxSiedzibaSadu.Location = new System.Drawing.Point(10, 74);
            this.okl_chxSiedzibaSadu.AutoSize = true;
            this.okl_chxSiedzibaSadu.Name = "okl_chxSiedzibaSadu";
            this.okl_chxSiedzibaSadu.TabIndex = 13;
            this.okl_chxSiedzibaSadu.Text = "B: siedziba sądu";
            this.okl_chxSiedzibaSadu.UseVisualStyleBackColor = true;
            this.okl_chxSiedzibaSadu.CheckedChanged += new System.EventHandler(this.okl_chxSiedzibaSadu_CheckedChanged);
            // 
            // okl_txtNumerWydzialu
            // 
            this.okl_txtNumerWydzialu.Location = new System.Drawing.Point(330, 124);
            this.okl_txtNumerWydzialu.Size = new System.Drawing.Size(380, 20);
            this.okl_txtNumerWydzialu.Name = "okl_txtNumerWydzialu";
            this.okl_txtNumerWydzialu.TabIndex = 14;
            // 
            // okl_txtSiedzibaSadu
            // 
            this.okl_txtSiedzibaSadu.Location = new System.Drawing.Point(330, 72);
            this.okl_txtSiedzibaSadu.Size = new System.Drawing.Size(380, 20);
            this.okl_txtSiedzibaSadu.Name = "okl_txtSiedzibaSadu";
            this.okl_txtSiedzibaSadu.TabIndex = 15;
            // 
            // okl_chxNumerWydzialu
            // 
            this.okl_chxNumerWydzialu.Location = new System.Drawing.Point(10, 126);
            this.okl_chxNumerWydzialu.AutoSize = true;
            this.okl_chxNumerWydzialu.Name = "okl_chxNumerWydzialu";
            this.okl_chxNumerWydzialu.TabIndex = 16;
            this.okl_chxNumerWydzialu.Text = "D: numer wydziału";
            this.okl_chxNumerWydzialu.UseVisualStyleBackColor = true;
            this.okl_chxNumerWydzialu.CheckedChanged += new System.EventHandler(this.okl_chxNumerWydzialu_CheckedChanged);
            // 
            // okl_chxKodWydzialu
            // 
            this.okl_chxKodWydzialu.Location = new System.Drawing.Point(10, 100);
            this.okl_chxKodWydzialu.AutoSize = true;
            this.okl_chxKodWydzialu.Name = "okl_chxKodWydzialu";
            this.okl_chxKodWydzialu.TabIndex = 17;
            this.okl_chxKodWydzialu.Text = "C: kod wydziału";
            this.okl_chxKodWydzialu.UseVisualStyleBackColor = true;
            this.okl_chxKodWydzialu.CheckedChanged += new System.EventHandler(this.okl_chxKodWydzialu_CheckedChanged);
            // 
            // okl_txtKodWydzialu
            // 
            this.okl_txtKodWydzialu.Location = new System.Drawing.Point(330, 98);
            this.okl_txtKodWydzialu.Size = new System.Drawing.Size(380, 20);
            this.okl_txtKodWydzialu.Name = "okl_txtKodWydzialu";
            this.okl_txtKodWydzialu.TabIndex = 18;
            // 
            // okl_chxNumerKsiegi
            // 
            this.okl_chxNumerKsiegi.Location = new System.Drawing.Point(10, 22);
            this.okl_chxNumerKsiegi.AutoSize = true;
            this.okl_chxNumerKsiegi.Name = "okl_chxNumerKsiegi";
            this.okl_chxNumerKsiegi.TabIndex = 19;
            this.okl_chxNumerKsiegi.Text = "Numer księgi";
            this.okl_chxNumerKsiegi.UseVisualStyleBackColor = true;
            this.okl_chxNumerKsiegi.CheckedChanged += new System.EventHandler(this.okl_chxNumerKsiegi_CheckedChanged);
            // 
            // okl_btnCheckAll
            // 
            this.okl_btnCheckAll.Location = new System.Drawing.Point(10, 340);
            this.okl_btnCheckAll.Size = new System.Drawing.Size(160, 28);
            this.okl_btnCheckAll.Name = "okl_btnCheckAll";
            this.okl_btnCheckAll.TabIndex = 20;
            this.okl_btnCheckAll.Text = global::KW_reader.Properties.Resources.chxCheckAll;
            this.okl_btnCheckAll.UseVisualStyleBackColor = true;
            this.okl_btnCheckAll.Click += new System.EventHandler(this.okl_btnCheckAll_Click);
            // 
            // okl_chxTypKsiegi
            // 
            this.okl_chxTypKsiegi.Location = new System.Drawing.Point(10, 178);
            this.okl_chxTypKsiegi.AutoSize = true;
            this.okl_chxTypKsiegi.Name = "okl_chxTypKsiegi";
            this.okl_chxTypKsiegi.TabIndex = 21;
            this.okl_chxTypKsiegi.Text = "Typ księgi";
            this.okl_chxTypKsiegi.UseVisualStyleBackColor = true;
            this.okl_chxTypKsiegi.CheckedChanged += new System.EventHandler(this.okl_chxTypKsiegi_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pol_chxNumerBiezacyNieruchomosci);
            this.groupBox3.Controls.Add(this.pol_chxNumerPorzadkowy);
            this.groupBox3.Controls.Add(this.pol_chxWojewodztwo);
            this.groupBox3.Controls.Add(this.pol_txtWojewodztwo);
            this.groupBox3.Controls.Add(this.pol_chxPowiat);
            this.groupBox3.Controls.Add(this.pol_txtPowiat);
            this.groupBox3.Controls.Add(this.pol_chxGmina);
            this.groupBox3.Controls.Add(this.pol_txtGmina);
            this.groupBox3.Controls.Add(this.pol_chxMiejscowosc);
            this.groupBox3.Controls.Add(this.pol_txtMiejscowosc);
            this.groupBox3.Controls.Add(this.pol_chxDzielnica);
            this.groupBox3.Controls.Add(this.pol_btnCheckAll);
            this.groupBox3.Controls.Add(this.pol_btmSetDefault);
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.Size = new System.Drawing.Size(734, 380);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Text = "Położenie nieruchomości";
            this.groupBox3.TabStop = false;
            // 
            // pol_chxDzielnica
            // 
            this.pol_chxDzielnica.Location = new System.Drawing.Point(10, 178);
            this.pol_chxDzielnica.AutoSize = true;
            this.pol_chxDzielnica.Name = "pol_chxDzielnica";
            this.pol_chxDzielnica.TabIndex = 22;
            this.pol_chxDzielnica.Text = "Dzielnica";
            this.pol_chxDzielnica.UseVisualStyleBackColor = true;
            this.pol_chxDzielnica.CheckedChanged += new System.EventHandler(this.pol_chxDzielnica_CheckedChanged);
            // 
            // pol_txtMiejscowosc
            // 
            this.pol_txtMiejscowosc.Location = new System.Drawing.Point(330, 150);
            this.pol_txtMiejscowosc.Size = new System.Drawing.Size(380, 20);
            this.pol_txtMiejscowosc.Name = "pol_txtMiejscowosc";
            this.pol_txtMiejscowosc.TabIndex = 23;
            // 
            // pol_chxMiejscowosc
            // 
            this.pol_chxMiejscowosc.Location = new System.Drawing.Point(10, 152);
            this.pol_chxMiejscowosc.AutoSize = true;
            this.pol_chxMiejscowosc.Name = "pol_chxMiejscowosc";
            this.pol_chxMiejscowosc.TabIndex = 24;
            this.pol_chxMiejscowosc.Text = "Miejscowość";
            this.pol_chxMiejscowosc.UseVisualStyleBackColor = true;
            this.pol_chxMiejscowosc.CheckedChanged += new System.EventHandler(this.pol_chxMiejscowosc_CheckedChanged);
            // 
            // pol_txtGmina
            // 
            this.pol_txtGmina.Location = new System.Drawing.Point(330, 124);
            this.pol_txtGmina.Size = new System.Drawing.Size(380, 20);
            this.pol_txtGmina.Name = "pol_txtGmina";
            this.pol_txtGmina.TabIndex = 25;
            // 
            // pol_chxGmina
            // 
            this.pol_chxGmina.Location = new System.Drawing.Point(10, 126);
            this.pol_chxGmina.AutoSize = true;
            this.pol_chxGmina.Name = "pol_chxGmina";
            this.pol_chxGmina.TabIndex = 26;
            this.pol_chxGmina.Text = "Gmina";
            this.pol_chxGmina.UseVisualStyleBackColor = true;
            this.pol_chxGmina.CheckedChanged += new System.EventHandler(this.pol_chxGmina_CheckedChanged);
            // 
            // pol_txtPowiat
            // 
            this.pol_txtPowiat.Location = new System.Drawing.Point(330, 98);
            this.pol_txtPowiat.Size = new System.Drawing.Size(380, 20);
            this.pol_txtPowiat.Name = "pol_txtPowiat";
            this.pol_txtPowiat.TabIndex = 27;
            // 
            // pol_chxPowiat
            // 
            this.pol_chxPowiat.Location = new System.Drawing.Point(10, 100);
            this.pol_chxPowiat.AutoSize = true;
            this.pol_chxPowiat.Name = "pol_chxPowiat";
            this.pol_chxPowiat.TabIndex = 28;
            this.pol_chxPowiat.Text = "Powiat";
            this.pol_chxPowiat.UseVisualStyleBackColor = true;
            this.pol_chxPowiat.CheckedChanged += new System.EventHandler(this.pol_chxPowiat_CheckedChanged);
            // 
            // pol_txtWojewodztwo
            // 
            this.pol_txtWojewodztwo.Location = new System.Drawing.Point(330, 72);
            this.pol_txtWojewodztwo.Size = new System.Drawing.Size(380, 20);
            this.pol_txtWojewodztwo.Name = "pol_txtWojewodztwo";
            this.pol_txtWojewodztwo.TabIndex = 29;
            // 
            // pol_chxWojewodztwo
            // 
            this.pol_chxWojewodztwo.Location = new System.Drawing.Point(10, 74);
            this.pol_chxWojewodztwo.AutoSize = true;
            this.pol_chxWojewodztwo.Name = "pol_chxWojewodztwo";
            this.pol_chxWojewodztwo.TabIndex = 30;
            this.pol_chxWojewodztwo.Text = "Województwo";
            this.pol_chxWojewodztwo.UseVisualStyleBackColor = true;
            this.pol_chxWojewodztwo.CheckedChanged += new System.EventHandler(this.pol_chxWojewodztwo_CheckedChanged);
            // 
            // pol_chxNumerPorzadkowy
            // 
            this.pol_chxNumerPorzadkowy.Location = new System.Drawing.Point(10, 48);
            this.pol_chxNumerPorzadkowy.AutoSize = true;
            this.pol_chxNumerPorzadkowy.Name = "pol_chxNumerPorzadkowy";
            this.pol_chxNumerPorzadkowy.TabIndex = 31;
            this.pol_chxNumerPorzadkowy.Text = "Numer porządkowy";
            this.pol_chxNumerPorzadkowy.UseVisualStyleBackColor = true;
            this.pol_chxNumerPorzadkowy.CheckedChanged += new System.EventHandler(this.pol_chxNumerPorzadkowy_CheckedChanged);
            // 
            // pol_chxNumerBiezacyNieruchomosci
            // 
            this.pol_chxNumerBiezacyNieruchomosci.Location = new System.Drawing.Point(10, 22);
            this.pol_chxNumerBiezacyNieruchomosci.AutoSize = true;
            this.pol_chxNumerBiezacyNieruchomosci.Name = "pol_chxNumerBiezacyNieruchomosci";
            this.pol_chxNumerBiezacyNieruchomosci.TabIndex = 32;
            this.pol_chxNumerBiezacyNieruchomosci.Text = "Numer bieżący nieruchomości";
            this.pol_chxNumerBiezacyNieruchomosci.UseVisualStyleBackColor = true;
            this.pol_chxNumerBiezacyNieruchomosci.CheckedChanged += new System.EventHandler(this.pol_chxNumerBiezacyNieruchomosci_CheckedChanged);
            // 
            // pol_btmSetDefault
            // 
            this.pol_btmSetDefault.Location = new System.Drawing.Point(176, 340);
            this.pol_btmSetDefault.Size = new System.Drawing.Size(160, 28);
            this.pol_btmSetDefault.Name = "pol_btmSetDefault";
            this.pol_btmSetDefault.TabIndex = 33;
            this.pol_btmSetDefault.Text = "Ustaw domyślne";
            this.pol_btmSetDefault.UseVisualStyleBackColor = true;
            this.pol_btmSetDefault.Click += new System.EventHandler(this.pol_btmSetDefault_Click);
            // 
            // pol_btnCheckAll
            // 
            this.pol_btnCheckAll.Location = new System.Drawing.Point(10, 340);
            this.pol_btnCheckAll.Size = new System.Drawing.Size(160, 28);
            this.pol_btnCheckAll.Name = "pol_btnCheckAll";
            this.pol_btnCheckAll.TabIndex = 34;
            this.pol_btnCheckAll.Text = global::KW_reader.Properties.Resources.chxCheckAll;
            this.pol_btnCheckAll.UseVisualStyleBackColor = true;
            this.pol_btnCheckAll.Click += new System.EventHandler(this.pol_btnCheckAll_Click);
            // 
            // check_btnAllDefaultParams
            // 
            this.check_btnAllDefaultParams.Location = new System.Drawing.Point(6, 436);
            this.check_btnAllDefaultParams.Size = new System.Drawing.Size(160, 28);
            this.check_btnAllDefaultParams.Name = "check_btnAllDefaultParams";
            this.check_btnAllDefaultParams.TabIndex = 35;
            this.check_btnAllDefaultParams.Text = "Ustawienia domyślne";
            this.check_btnAllDefaultParams.UseVisualStyleBackColor = true;
            this.check_btnAllDefaultParams.Click += new System.EventHandler(this.check_btnAllDefaultParams_Click);
            // 
            // btn_emptyCheckRun
            // 
            this.btn_emptyCheckRun.Location = new System.Drawing.Point(602, 436);
            this.btn_emptyCheckRun.Size = new System.Drawing.Size(160, 28);
            this.btn_emptyCheckRun.Name = "btn_emptyCheckRun";
            this.btn_emptyCheckRun.TabIndex = 36;
            this.btn_emptyCheckRun.Text = "Sprawdź puste pola";
            this.btn_emptyCheckRun.UseVisualStyleBackColor = true;
            this.btn_emptyCheckRun.Click += new System.EventHandler(this.btn_emptyCheckRun_Click);
            // 
            // loadDefFromFile
            // 
            this.loadDefFromFile.Location = new System.Drawing.Point(172, 436);
            this.loadDefFromFile.Size = new System.Drawing.Size(170, 28);
            this.loadDefFromFile.Name = "loadDefFromFile";
            this.loadDefFromFile.TabIndex = 37;
            this.loadDefFromFile.Text = "Wczytaj ustawienia z pliku";
            this.loadDefFromFile.UseVisualStyleBackColor = true;
            this.loadDefFromFile.Click += new System.EventHandler(this.loadDefFromFile_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dzi_chxIdentyfikatorDzialki);
            this.groupBox4.Controls.Add(this.dzi_chxNumerDzialki);
            this.groupBox4.Controls.Add(this.dzi_chxObrebEwidencyjny);
            this.groupBox4.Controls.Add(this.dzi_chxPolozenie);
            this.groupBox4.Controls.Add(this.dzi_chxUlica);
            this.groupBox4.Controls.Add(this.dzi_chxSposobKorzystania);
            this.groupBox4.Controls.Add(this.dzi_btnCheckAll);
            this.groupBox4.Location = new System.Drawing.Point(6, 6);
            this.groupBox4.Size = new System.Drawing.Size(734, 380);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Text = "Działka";
            this.groupBox4.TabStop = false;
            // 
            // dzi_btnCheckAll
            // 
            this.dzi_btnCheckAll.Location = new System.Drawing.Point(10, 340);
            this.dzi_btnCheckAll.Size = new System.Drawing.Size(160, 28);
            this.dzi_btnCheckAll.Name = "dzi_btnCheckAll";
            this.dzi_btnCheckAll.TabIndex = 38;
            this.dzi_btnCheckAll.Text = global::KW_reader.Properties.Resources.chxCheckAll;
            this.dzi_btnCheckAll.UseVisualStyleBackColor = true;
            this.dzi_btnCheckAll.Click += new System.EventHandler(this.dzi_btnCheckAll_Click);
            // 
            // dzi_chxSposobKorzystania
            // 
            this.dzi_chxSposobKorzystania.Location = new System.Drawing.Point(10, 152);
            this.dzi_chxSposobKorzystania.AutoSize = true;
            this.dzi_chxSposobKorzystania.Name = "dzi_chxSposobKorzystania";
            this.dzi_chxSposobKorzystania.TabIndex = 39;
            this.dzi_chxSposobKorzystania.Text = "Sposób korzystania";
            this.dzi_chxSposobKorzystania.UseVisualStyleBackColor = true;
            this.dzi_chxSposobKorzystania.CheckedChanged += new System.EventHandler(this.dzi_chxSposobKorzystania_CheckedChanged);
            // 
            // dzi_chxUlica
            // 
            this.dzi_chxUlica.Location = new System.Drawing.Point(10, 126);
            this.dzi_chxUlica.AutoSize = true;
            this.dzi_chxUlica.Name = "dzi_chxUlica";
            this.dzi_chxUlica.TabIndex = 40;
            this.dzi_chxUlica.Text = "Ulica";
            this.dzi_chxUlica.UseVisualStyleBackColor = true;
            this.dzi_chxUlica.CheckedChanged += new System.EventHandler(this.dzi_chxUlica_CheckedChanged);
            // 
            // dzi_chxPolozenie
            // 
            this.dzi_chxPolozenie.Location = new System.Drawing.Point(10, 100);
            this.dzi_chxPolozenie.AutoSize = true;
            this.dzi_chxPolozenie.Name = "dzi_chxPolozenie";
            this.dzi_chxPolozenie.TabIndex = 41;
            this.dzi_chxPolozenie.Text = "Położenie";
            this.dzi_chxPolozenie.UseVisualStyleBackColor = true;
            this.dzi_chxPolozenie.CheckedChanged += new System.EventHandler(this.dzi_chxPolozenie_CheckedChanged);
            // 
            // dzi_chxObrebEwidencyjny
            // 
            this.dzi_chxObrebEwidencyjny.Location = new System.Drawing.Point(10, 74);
            this.dzi_chxObrebEwidencyjny.AutoSize = true;
            this.dzi_chxObrebEwidencyjny.Name = "dzi_chxObrebEwidencyjny";
            this.dzi_chxObrebEwidencyjny.TabIndex = 42;
            this.dzi_chxObrebEwidencyjny.Text = "Obręb ewidencyjny";
            this.dzi_chxObrebEwidencyjny.UseVisualStyleBackColor = true;
            this.dzi_chxObrebEwidencyjny.CheckedChanged += new System.EventHandler(this.dzi_chxObrebEwidencyjny_CheckedChanged);
            // 
            // dzi_chxNumerDzialki
            // 
            this.dzi_chxNumerDzialki.Location = new System.Drawing.Point(10, 48);
            this.dzi_chxNumerDzialki.AutoSize = true;
            this.dzi_chxNumerDzialki.Name = "dzi_chxNumerDzialki";
            this.dzi_chxNumerDzialki.TabIndex = 43;
            this.dzi_chxNumerDzialki.Text = "Numer działki";
            this.dzi_chxNumerDzialki.UseVisualStyleBackColor = true;
            this.dzi_chxNumerDzialki.CheckedChanged += new System.EventHandler(this.dzi_chxNumerDzialki_CheckedChanged);
            // 
            // dzi_chxIdentyfikatorDzialki
            // 
            this.dzi_chxIdentyfikatorDzialki.Location = new System.Drawing.Point(10, 22);
            this.dzi_chxIdentyfikatorDzialki.AutoSize = true;
            this.dzi_chxIdentyfikatorDzialki.Name = "dzi_chxIdentyfikatorDzialki";
            this.dzi_chxIdentyfikatorDzialki.TabIndex = 44;
            this.dzi_chxIdentyfikatorDzialki.Text = "Identyfikator działki";
            this.dzi_chxIdentyfikatorDzialki.UseVisualStyleBackColor = true;
            this.dzi_chxIdentyfikatorDzialki.CheckedChanged += new System.EventHandler(this.dzi_chxIdentyfikatorDzialki_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.bud_chxIdentyfikatorBudynku);
            this.groupBox5.Controls.Add(this.bud_chxIdentyfikatorDzialki);
            this.groupBox5.Controls.Add(this.bud_chxPolozenie);
            this.groupBox5.Controls.Add(this.bud_chxDaneAdresowe);
            this.groupBox5.Controls.Add(this.bud_chxLiczbaKondygnacji);
            this.groupBox5.Controls.Add(this.bud_chxLiczbaSamodzielnychLokali);
            this.groupBox5.Controls.Add(this.bud_chxPowierzchniaUzytkowa);
            this.groupBox5.Controls.Add(this.bud_chxPrzeznaczenieBudynku);
            this.groupBox5.Controls.Add(this.bud_chxNieruchomoscUsytuowanie);
            this.groupBox5.Controls.Add(this.bud_chxOdrebnosc);
            this.groupBox5.Controls.Add(this.bud_chxCzesciWspolne);
            this.groupBox5.Controls.Add(this.bud_btnCheckAll);
            this.groupBox5.Location = new System.Drawing.Point(6, 6);
            this.groupBox5.Size = new System.Drawing.Size(734, 380);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Text = "Budynek";
            this.groupBox5.TabStop = false;
            // 
            // bud_chxNieruchomoscUsytuowanie
            // 
            this.bud_chxNieruchomoscUsytuowanie.Location = new System.Drawing.Point(10, 230);
            this.bud_chxNieruchomoscUsytuowanie.AutoSize = true;
            this.bud_chxNieruchomoscUsytuowanie.Name = "bud_chxNieruchomoscUsytuowanie";
            this.bud_chxNieruchomoscUsytuowanie.TabIndex = 45;
            this.bud_chxNieruchomoscUsytuowanie.Text = "Nieruchomość, na której usytuowany jest budynek";
            this.bud_chxNieruchomoscUsytuowanie.UseVisualStyleBackColor = true;
            this.bud_chxNieruchomoscUsytuowanie.CheckedChanged += new System.EventHandler(this.bud_chxNieruchomoscUsytuowanie_CheckedChanged);
            // 
            // bud_chxPrzeznaczenieBudynku
            // 
            this.bud_chxPrzeznaczenieBudynku.Location = new System.Drawing.Point(10, 204);
            this.bud_chxPrzeznaczenieBudynku.AutoSize = true;
            this.bud_chxPrzeznaczenieBudynku.Name = "bud_chxPrzeznaczenieBudynku";
            this.bud_chxPrzeznaczenieBudynku.TabIndex = 46;
            this.bud_chxPrzeznaczenieBudynku.Text = "Przeznaczenie budynku";
            this.bud_chxPrzeznaczenieBudynku.UseVisualStyleBackColor = true;
            this.bud_chxPrzeznaczenieBudynku.CheckedChanged += new System.EventHandler(this.bud_chxPrzeznaczenieBudynku_CheckedChanged);
            // 
            // bud_chxPowierzchniaUzytkowa
            // 
            this.bud_chxPowierzchniaUzytkowa.Location = new System.Drawing.Point(10, 178);
            this.bud_chxPowierzchniaUzytkowa.AutoSize = true;
            this.bud_chxPowierzchniaUzytkowa.Name = "bud_chxPowierzchniaUzytkowa";
            this.bud_chxPowierzchniaUzytkowa.TabIndex = 47;
            this.bud_chxPowierzchniaUzytkowa.Text = "Powierzchnia użytkowa budynku";
            this.bud_chxPowierzchniaUzytkowa.UseVisualStyleBackColor = true;
            this.bud_chxPowierzchniaUzytkowa.CheckedChanged += new System.EventHandler(this.bud_chxPowierzchniaUzytkowa_CheckedChanged);
            // 
            // bud_chxLiczbaSamodzielnychLokali
            // 
            this.bud_chxLiczbaSamodzielnychLokali.Location = new System.Drawing.Point(10, 152);
            this.bud_chxLiczbaSamodzielnychLokali.AutoSize = true;
            this.bud_chxLiczbaSamodzielnychLokali.Name = "bud_chxLiczbaSamodzielnychLokali";
            this.bud_chxLiczbaSamodzielnychLokali.TabIndex = 48;
            this.bud_chxLiczbaSamodzielnychLokali.Text = "Liczba samodzielnych lokali";
            this.bud_chxLiczbaSamodzielnychLokali.UseVisualStyleBackColor = true;
            this.bud_chxLiczbaSamodzielnychLokali.CheckedChanged += new System.EventHandler(this.bud_chxLiczbaSamodzielnychLokali_CheckedChanged);
            // 
            // bud_chxLiczbaKondygnacji
            // 
            this.bud_chxLiczbaKondygnacji.Location = new System.Drawing.Point(10, 126);
            this.bud_chxLiczbaKondygnacji.AutoSize = true;
            this.bud_chxLiczbaKondygnacji.Name = "bud_chxLiczbaKondygnacji";
            this.bud_chxLiczbaKondygnacji.TabIndex = 49;
            this.bud_chxLiczbaKondygnacji.Text = "Liczba kondygnacji";
            this.bud_chxLiczbaKondygnacji.UseVisualStyleBackColor = true;
            this.bud_chxLiczbaKondygnacji.CheckedChanged += new System.EventHandler(this.bud_chxLiczbaKondygnacji_CheckedChanged);
            // 
            // bud_chxDaneAdresowe
            // 
            this.bud_chxDaneAdresowe.Location = new System.Drawing.Point(10, 100);
            this.bud_chxDaneAdresowe.AutoSize = true;
            this.bud_chxDaneAdresowe.Name = "bud_chxDaneAdresowe";
            this.bud_chxDaneAdresowe.TabIndex = 50;
            this.bud_chxDaneAdresowe.Text = "Dane adresowe";
            this.bud_chxDaneAdresowe.UseVisualStyleBackColor = true;
            this.bud_chxDaneAdresowe.CheckedChanged += new System.EventHandler(this.bud_chxDaneAdresowe_CheckedChanged);
            // 
            // bud_chxPolozenie
            // 
            this.bud_chxPolozenie.Location = new System.Drawing.Point(10, 74);
            this.bud_chxPolozenie.AutoSize = true;
            this.bud_chxPolozenie.Name = "bud_chxPolozenie";
            this.bud_chxPolozenie.TabIndex = 51;
            this.bud_chxPolozenie.Text = "Położenie";
            this.bud_chxPolozenie.UseVisualStyleBackColor = true;
            this.bud_chxPolozenie.CheckedChanged += new System.EventHandler(this.bud_chxPolozenie_CheckedChanged);
            // 
            // bud_chxIdentyfikatorDzialki
            // 
            this.bud_chxIdentyfikatorDzialki.Location = new System.Drawing.Point(10, 48);
            this.bud_chxIdentyfikatorDzialki.AutoSize = true;
            this.bud_chxIdentyfikatorDzialki.Name = "bud_chxIdentyfikatorDzialki";
            this.bud_chxIdentyfikatorDzialki.TabIndex = 52;
            this.bud_chxIdentyfikatorDzialki.Text = "Identyfikator działki";
            this.bud_chxIdentyfikatorDzialki.UseVisualStyleBackColor = true;
            this.bud_chxIdentyfikatorDzialki.CheckedChanged += new System.EventHandler(this.bud_chxIdentyfikatorDzialki_CheckedChanged);
            // 
            // bud_chxIdentyfikatorBudynku
            // 
            this.bud_chxIdentyfikatorBudynku.Location = new System.Drawing.Point(10, 22);
            this.bud_chxIdentyfikatorBudynku.AutoSize = true;
            this.bud_chxIdentyfikatorBudynku.Name = "bud_chxIdentyfikatorBudynku";
            this.bud_chxIdentyfikatorBudynku.TabIndex = 53;
            this.bud_chxIdentyfikatorBudynku.Text = "Identyfikator budynku";
            this.bud_chxIdentyfikatorBudynku.UseVisualStyleBackColor = true;
            this.bud_chxIdentyfikatorBudynku.CheckedChanged += new System.EventHandler(this.bud_chxIdentyfikatorBudynku_CheckedChanged);
            // 
            // bud_chxCzesciWspolne
            // 
            this.bud_chxCzesciWspolne.Location = new System.Drawing.Point(10, 282);
            this.bud_chxCzesciWspolne.AutoSize = true;
            this.bud_chxCzesciWspolne.Name = "bud_chxCzesciWspolne";
            this.bud_chxCzesciWspolne.TabIndex = 54;
            this.bud_chxCzesciWspolne.Text = "Części wspólne po wyodrębnieniu lokali";
            this.bud_chxCzesciWspolne.UseVisualStyleBackColor = true;
            this.bud_chxCzesciWspolne.CheckedChanged += new System.EventHandler(this.bud_chxCzesciWspolne_CheckedChanged);
            // 
            // bud_chxOdrebnosc
            // 
            this.bud_chxOdrebnosc.Location = new System.Drawing.Point(10, 256);
            this.bud_chxOdrebnosc.AutoSize = true;
            this.bud_chxOdrebnosc.Name = "bud_chxOdrebnosc";
            this.bud_chxOdrebnosc.TabIndex = 55;
            this.bud_chxOdrebnosc.Text = "Odrębność";
            this.bud_chxOdrebnosc.UseVisualStyleBackColor = true;
            this.bud_chxOdrebnosc.CheckedChanged += new System.EventHandler(this.bud_chxOdrebnosc_CheckedChanged);
            // 
            // bud_btnCheckAll
            // 
            this.bud_btnCheckAll.Location = new System.Drawing.Point(10, 340);
            this.bud_btnCheckAll.Size = new System.Drawing.Size(160, 28);
            this.bud_btnCheckAll.Name = "bud_btnCheckAll";
            this.bud_btnCheckAll.TabIndex = 56;
            this.bud_btnCheckAll.Text = global::KW_reader.Properties.Resources.chxCheckAll;
            this.bud_btnCheckAll.UseVisualStyleBackColor = true;
            this.bud_btnCheckAll.Click += new System.EventHandler(this.bud_btnCheckAll_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.urz_chxIdentyfikatorDzialki);
            this.groupBox6.Controls.Add(this.urz_chxPolozenie);
            this.groupBox6.Controls.Add(this.urz_chxOpis);
            this.groupBox6.Controls.Add(this.urz_btnCheckAll);
            this.groupBox6.Location = new System.Drawing.Point(6, 6);
            this.groupBox6.Size = new System.Drawing.Size(734, 380);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Text = "Urządzenie";
            this.groupBox6.TabStop = false;
            // 
            // urz_chxIdentyfikatorDzialki
            // 
            this.urz_chxIdentyfikatorDzialki.Location = new System.Drawing.Point(10, 22);
            this.urz_chxIdentyfikatorDzialki.AutoSize = true;
            this.urz_chxIdentyfikatorDzialki.Name = "urz_chxIdentyfikatorDzialki";
            this.urz_chxIdentyfikatorDzialki.TabIndex = 57;
            this.urz_chxIdentyfikatorDzialki.Text = "Identyfikator działki";
            this.urz_chxIdentyfikatorDzialki.UseVisualStyleBackColor = true;
            this.urz_chxIdentyfikatorDzialki.CheckedChanged += new System.EventHandler(this.urz_chxIdentyfikatorDzialki_CheckedChanged);
            // 
            // urz_btnCheckAll
            // 
            this.urz_btnCheckAll.Location = new System.Drawing.Point(10, 340);
            this.urz_btnCheckAll.Size = new System.Drawing.Size(160, 28);
            this.urz_btnCheckAll.Name = "urz_btnCheckAll";
            this.urz_btnCheckAll.TabIndex = 58;
            this.urz_btnCheckAll.Text = global::KW_reader.Properties.Resources.chxCheckAll;
            this.urz_btnCheckAll.UseVisualStyleBackColor = true;
            this.urz_btnCheckAll.Click += new System.EventHandler(this.urz_btnCheckAll_Click);
            // 
            // urz_chxOpis
            // 
            this.urz_chxOpis.Location = new System.Drawing.Point(10, 74);
            this.urz_chxOpis.AutoSize = true;
            this.urz_chxOpis.Name = "urz_chxOpis";
            this.urz_chxOpis.TabIndex = 59;
            this.urz_chxOpis.Text = "Opis";
            this.urz_chxOpis.UseVisualStyleBackColor = true;
            this.urz_chxOpis.CheckedChanged += new System.EventHandler(this.urz_chxOpis_CheckedChanged);
            // 
            // urz_chxPolozenie
            // 
            this.urz_chxPolozenie.Location = new System.Drawing.Point(10, 48);
            this.urz_chxPolozenie.AutoSize = true;
            this.urz_chxPolozenie.Name = "urz_chxPolozenie";
            this.urz_chxPolozenie.TabIndex = 60;
            this.urz_chxPolozenie.Text = "Położenie";
            this.urz_chxPolozenie.UseVisualStyleBackColor = true;
            this.urz_chxPolozenie.CheckedChanged += new System.EventHandler(this.urz_chxPolozenie_CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.lok_chxIdentyfikatorLokalu);
            this.groupBox7.Controls.Add(this.lok_chxUlica);
            this.groupBox7.Controls.Add(this.lok_chxNumerBudynku);
            this.groupBox7.Controls.Add(this.lok_chxNumerLokalu);
            this.groupBox7.Controls.Add(this.lok_chxPrzeznaczenieLokalu);
            this.groupBox7.Controls.Add(this.lok_chxOpisLokalu);
            this.groupBox7.Controls.Add(this.lok_chxOpisPomieszczen);
            this.groupBox7.Controls.Add(this.lok_chxKondygnacja);
            this.groupBox7.Controls.Add(this.lok_chxOdrebnosc);
            this.groupBox7.Controls.Add(this.lok_btnCheckAll);
            this.groupBox7.Location = new System.Drawing.Point(6, 6);
            this.groupBox7.Size = new System.Drawing.Size(734, 380);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Text = "Lokal";
            this.groupBox7.TabStop = false;
            // 
            // lok_chxOdrebnosc
            // 
            this.lok_chxOdrebnosc.Location = new System.Drawing.Point(10, 230);
            this.lok_chxOdrebnosc.AutoSize = true;
            this.lok_chxOdrebnosc.Name = "lok_chxOdrebnosc";
            this.lok_chxOdrebnosc.TabIndex = 61;
            this.lok_chxOdrebnosc.Text = "Odrębność";
            this.lok_chxOdrebnosc.UseVisualStyleBackColor = true;
            this.lok_chxOdrebnosc.CheckedChanged += new System.EventHandler(this.lok_chxOdrebnosc_CheckedChanged);
            // 
            // lok_chxOpisPomieszczen
            // 
            this.lok_chxOpisPomieszczen.Location = new System.Drawing.Point(10, 178);
            this.lok_chxOpisPomieszczen.AutoSize = true;
            this.lok_chxOpisPomieszczen.Name = "lok_chxOpisPomieszczen";
            this.lok_chxOpisPomieszczen.TabIndex = 62;
            this.lok_chxOpisPomieszczen.Text = "Opis pomieszczeń przynależnych";
            this.lok_chxOpisPomieszczen.UseVisualStyleBackColor = true;
            this.lok_chxOpisPomieszczen.CheckedChanged += new System.EventHandler(this.lok_chxOpisPomieszczen_CheckedChanged);
            // 
            // lok_chxKondygnacja
            // 
            this.lok_chxKondygnacja.Location = new System.Drawing.Point(10, 204);
            this.lok_chxKondygnacja.AutoSize = true;
            this.lok_chxKondygnacja.Name = "lok_chxKondygnacja";
            this.lok_chxKondygnacja.TabIndex = 63;
            this.lok_chxKondygnacja.Text = "Kondygnacja";
            this.lok_chxKondygnacja.UseVisualStyleBackColor = true;
            this.lok_chxKondygnacja.CheckedChanged += new System.EventHandler(this.lok_chxKondygnacja_CheckedChanged);
            // 
            // lok_chxOpisLokalu
            // 
            this.lok_chxOpisLokalu.Location = new System.Drawing.Point(10, 152);
            this.lok_chxOpisLokalu.AutoSize = true;
            this.lok_chxOpisLokalu.Name = "lok_chxOpisLokalu";
            this.lok_chxOpisLokalu.TabIndex = 64;
            this.lok_chxOpisLokalu.Text = "Opis lokalu";
            this.lok_chxOpisLokalu.UseVisualStyleBackColor = true;
            this.lok_chxOpisLokalu.CheckedChanged += new System.EventHandler(this.lok_chxOpisLokalu_CheckedChanged);
            // 
            // lok_chxPrzeznaczenieLokalu
            // 
            this.lok_chxPrzeznaczenieLokalu.Location = new System.Drawing.Point(10, 126);
            this.lok_chxPrzeznaczenieLokalu.AutoSize = true;
            this.lok_chxPrzeznaczenieLokalu.Name = "lok_chxPrzeznaczenieLokalu";
            this.lok_chxPrzeznaczenieLokalu.TabIndex = 65;
            this.lok_chxPrzeznaczenieLokalu.Text = "Przeznaczenie lokalu";
            this.lok_chxPrzeznaczenieLokalu.UseVisualStyleBackColor = true;
            this.lok_chxPrzeznaczenieLokalu.CheckedChanged += new System.EventHandler(this.lok_chxPrzeznaczenieLokalu_CheckedChanged);
            // 
            // lok_chxNumerLokalu
            // 
            this.lok_chxNumerLokalu.Location = new System.Drawing.Point(10, 100);
            this.lok_chxNumerLokalu.AutoSize = true;
            this.lok_chxNumerLokalu.Name = "lok_chxNumerLokalu";
            this.lok_chxNumerLokalu.TabIndex = 66;
            this.lok_chxNumerLokalu.Text = "Numer lokalu";
            this.lok_chxNumerLokalu.UseVisualStyleBackColor = true;
            this.lok_chxNumerLokalu.CheckedChanged += new System.EventHandler(this.lok_chxNumerLokalu_CheckedChanged);
            // 
            // lok_chxNumerBudynku
            // 
            this.lok_chxNumerBudynku.Location = new System.Drawing.Point(10, 74);
            this.lok_chxNumerBudynku.AutoSize = true;
            this.lok_chxNumerBudynku.Name = "lok_chxNumerBudynku";
            this.lok_chxNumerBudynku.TabIndex = 67;
            this.lok_chxNumerBudynku.Text = "Numer budynku";
            this.lok_chxNumerBudynku.UseVisualStyleBackColor = true;
            this.lok_chxNumerBudynku.CheckedChanged += new System.EventHandler(this.lok_chxNumerBudynku_CheckedChanged);
            // 
            // lok_chxUlica
            // 
            this.lok_chxUlica.Location = new System.Drawing.Point(10, 48);
            this.lok_chxUlica.AutoSize = true;
            this.lok_chxUlica.Name = "lok_chxUlica";
            this.lok_chxUlica.TabIndex = 68;
            this.lok_chxUlica.Text = "Ulica";
            this.lok_chxUlica.UseVisualStyleBackColor = true;
            this.lok_chxUlica.CheckedChanged += new System.EventHandler(this.lok_chxUlica_CheckedChanged);
            // 
            // lok_chxIdentyfikatorLokalu
            // 
            this.lok_chxIdentyfikatorLokalu.Location = new System.Drawing.Point(10, 22);
            this.lok_chxIdentyfikatorLokalu.AutoSize = true;
            this.lok_chxIdentyfikatorLokalu.Name = "lok_chxIdentyfikatorLokalu";
            this.lok_chxIdentyfikatorLokalu.TabIndex = 69;
            this.lok_chxIdentyfikatorLokalu.Text = "Identyfikator lokalu";
            this.lok_chxIdentyfikatorLokalu.UseVisualStyleBackColor = true;
            this.lok_chxIdentyfikatorLokalu.CheckedChanged += new System.EventHandler(this.lok_chxIdentyfikatorLokalu_CheckedChanged);
            // 
            // lok_btnCheckAll
            // 
            this.lok_btnCheckAll.Location = new System.Drawing.Point(10, 340);
            this.lok_btnCheckAll.Size = new System.Drawing.Size(160, 28);
            this.lok_btnCheckAll.Name = "lok_btnCheckAll";
            this.lok_btnCheckAll.TabIndex = 70;
            this.lok_btnCheckAll.Text = global::KW_reader.Properties.Resources.chxCheckAll;
            this.lok_btnCheckAll.UseVisualStyleBackColor = true;
            this.lok_btnCheckAll.Click += new System.EventHandler(this.lok_btnCheckAll_Click);
            // 
            // ustawieniaToolStripMenuItem
            // 
            this.ustawieniaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1, this.toolStripMenuItem2});
            this.ustawieniaToolStripMenuItem.Name = "ustawieniaToolStripMenuItem";
            this.ustawieniaToolStripMenuItem.Text = "Ustawienia";
            this.ustawieniaToolStripMenuItem.Visible = false;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Zapisz jako domyślne";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.zapiszJakoDomyślneToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Zapisz ustawienia do pliku";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.zaiszUstawieniaDoPlikuToolStripMenuItem_Click);
            // 
            // dz_EwidBtnRun
            // 
            this.dz_EwidBtnRun.Location = new System.Drawing.Point(6, 70);
            this.dz_EwidBtnRun.Size = new System.Drawing.Size(160, 23);
            this.dz_EwidBtnRun.Name = "dz_EwidBtnRun";
            this.dz_EwidBtnRun.TabIndex = 71;
            this.dz_EwidBtnRun.Text = "Porównaj działki";
            this.dz_EwidBtnRun.UseVisualStyleBackColor = true;
            this.dz_EwidBtnRun.Click += new System.EventHandler(this.dz_EwidBtnRun_Click);
            // 
            // chx_eachKwFile
            // 
            this.chx_eachKwFile.Location = new System.Drawing.Point(14, 92);
            this.chx_eachKwFile.AutoSize = true;
            this.chx_eachKwFile.Name = "chx_eachKwFile";
            this.chx_eachKwFile.TabIndex = 72;
            this.chx_eachKwFile.Text = "Osobny plik wyników dla każdej KW";
            this.chx_eachKwFile.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label1);
            this.groupBox8.Controls.Add(this.dz_ewidTxtPath);
            this.groupBox8.Controls.Add(this.dz_ewidChoseFile);
            this.groupBox8.Controls.Add(this.dz_EwidBtnRun);
            this.groupBox8.Location = new System.Drawing.Point(8, 6);
            this.groupBox8.Size = new System.Drawing.Size(756, 100);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Text = "Działki";
            this.groupBox8.TabStop = false;
            this.groupBox8.Enter += new System.EventHandler(this.groupBox8_Enter);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label3);
            this.groupBox10.Controls.Add(this.lok_ewidTxtPath);
            this.groupBox10.Controls.Add(this.lok_ewidChoseFile);
            this.groupBox10.Controls.Add(this.lok_EwidBtnRun);
            this.groupBox10.Location = new System.Drawing.Point(8, 218);
            this.groupBox10.Size = new System.Drawing.Size(756, 100);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Text = "Lokale";
            this.groupBox10.TabStop = false;
            // 
            // lok_EwidBtnRun
            // 
            this.lok_EwidBtnRun.Location = new System.Drawing.Point(6, 70);
            this.lok_EwidBtnRun.Size = new System.Drawing.Size(160, 23);
            this.lok_EwidBtnRun.Name = "lok_EwidBtnRun";
            this.lok_EwidBtnRun.TabIndex = 73;
            this.lok_EwidBtnRun.Text = "Porównaj lokale";
            this.lok_EwidBtnRun.UseVisualStyleBackColor = true;
            this.lok_EwidBtnRun.Click += new System.EventHandler(this.lok_EwidBtnRun_Click);
            // 
            // lok_ewidTxtPath
            // 
            this.lok_ewidTxtPath.Location = new System.Drawing.Point(6, 44);
            this.lok_ewidTxtPath.Size = new System.Drawing.Size(520, 20);
            this.lok_ewidTxtPath.Name = "lok_ewidTxtPath";
            this.lok_ewidTxtPath.TabIndex = 74;
            // 
            // lok_ewidChoseFile
            // 
            this.lok_ewidChoseFile.Location = new System.Drawing.Point(532, 42);
            this.lok_ewidChoseFile.Size = new System.Drawing.Size(100, 23);
            this.lok_ewidChoseFile.Name = "lok_ewidChoseFile";
            this.lok_ewidChoseFile.TabIndex = 75;
            this.lok_ewidChoseFile.Text = "Wybierz";
            this.lok_ewidChoseFile.UseVisualStyleBackColor = true;
            this.lok_ewidChoseFile.Click += new System.EventHandler(this.lok_ewidChoseFile_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.AutoSize = true;
            this.label3.Name = "label3";
            this.label3.Text = "Plik lokali (csv, xls, xlsx):";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label2);
            this.groupBox9.Controls.Add(this.bud_ewidTxtPath);
            this.groupBox9.Controls.Add(this.bud_ewidChoseFile);
            this.groupBox9.Controls.Add(this.bud_EwidBtnRun);
            this.groupBox9.Location = new System.Drawing.Point(8, 112);
            this.groupBox9.Size = new System.Drawing.Size(756, 100);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Text = "Budynki";
            this.groupBox9.TabStop = false;
            // 
            // bud_ewidTxtPath
            // 
            this.bud_ewidTxtPath.Location = new System.Drawing.Point(6, 44);
            this.bud_ewidTxtPath.Size = new System.Drawing.Size(520, 20);
            this.bud_ewidTxtPath.Name = "bud_ewidTxtPath";
            this.bud_ewidTxtPath.TabIndex = 76;
            // 
            // bud_ewidChoseFile
            // 
            this.bud_ewidChoseFile.Location = new System.Drawing.Point(532, 42);
            this.bud_ewidChoseFile.Size = new System.Drawing.Size(100, 23);
            this.bud_ewidChoseFile.Name = "bud_ewidChoseFile";
            this.bud_ewidChoseFile.TabIndex = 77;
            this.bud_ewidChoseFile.Text = "Wybierz";
            this.bud_ewidChoseFile.UseVisualStyleBackColor = true;
            this.bud_ewidChoseFile.Click += new System.EventHandler(this.bud_ewidChoseFile_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.AutoSize = true;
            this.label2.Name = "label2";
            this.label2.Text = "Plik budynków (csv, xls, xlsx):";
            // 
            // All_EwidBtnRun
            // 
            this.All_EwidBtnRun.Location = new System.Drawing.Point(14, 326);
            this.All_EwidBtnRun.Size = new System.Drawing.Size(160, 28);
            this.All_EwidBtnRun.Name = "All_EwidBtnRun";
            this.All_EwidBtnRun.TabIndex = 78;
            this.All_EwidBtnRun.Text = "Porównaj wszystkie";
            this.All_EwidBtnRun.UseVisualStyleBackColor = true;
            this.All_EwidBtnRun.Click += new System.EventHandler(this.All_EwidBtnRun_Click);
            // 
            // bud_EwidBtnRun
            // 
            this.bud_EwidBtnRun.Location = new System.Drawing.Point(6, 70);
            this.bud_EwidBtnRun.Size = new System.Drawing.Size(160, 23);
            this.bud_EwidBtnRun.Name = "bud_EwidBtnRun";
            this.bud_EwidBtnRun.TabIndex = 79;
            this.bud_EwidBtnRun.Text = "Porównaj budynki";
            this.bud_EwidBtnRun.UseVisualStyleBackColor = true;
            this.bud_EwidBtnRun.Click += new System.EventHandler(this.bud_EwidBtnRun_Click);
            // 
            // generujBudynkiZLokaliToolStripMenuItem
            // 
            this.generujBudynkiZLokaliToolStripMenuItem.Name = "generujBudynkiZLokaliToolStripMenuItem";
            this.generujBudynkiZLokaliToolStripMenuItem.Text = "Lista KW budynków z lokali";
            this.generujBudynkiZLokaliToolStripMenuItem.Click += new System.EventHandler(this.generujBudynkiZLokaliToolStripMenuItem_Click);
            // 
            // listaKWLokaliZBudynkowToolStripMenuItem
            // 
            this.listaKWLokaliZBudynkowToolStripMenuItem.Name = "listaKWLokaliZBudynkowToolStripMenuItem";
            this.listaKWLokaliZBudynkowToolStripMenuItem.Text = "Lista KW lokali z budynków";
            this.listaKWLokaliZBudynkowToolStripMenuItem.Click += new System.EventHandler(this.listaKWLokaliZBudynkowToolStripMenuItem_Click);
            // 
            // raportyToolStripMenuItem
            // 
            this.raportyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.raportRozbieznosciDlaGminyToolStripMenuItem});
            this.raportyToolStripMenuItem.Name = "raportyToolStripMenuItem";
            this.raportyToolStripMenuItem.Text = "Raporty";
            // 
            // raportRozbieznosciDlaGminyToolStripMenuItem
            // 
            this.raportRozbieznosciDlaGminyToolStripMenuItem.Name = "raportRozbieznosciDlaGminyToolStripMenuItem";
            this.raportRozbieznosciDlaGminyToolStripMenuItem.Text = "Raport rozbieżności dla gminy";
            this.raportRozbieznosciDlaGminyToolStripMenuItem.Click += new System.EventHandler(this.raportRozbieznosciDlaGminyToolStripMenuItem_Click);
            // 
            // tabEwOpis
            // 
            this.tabEwOpis.Controls.Add(this.groupBox11);
            this.tabEwOpis.Controls.Add(this.groupBox12);
            this.tabEwOpis.Controls.Add(this.groupBox14);
            this.tabEwOpis.Controls.Add(this.groupBox13);
            this.tabEwOpis.Controls.Add(this.btnEWOpisRunAll);
            this.tabEwOpis.Location = new System.Drawing.Point(4, 22);
            this.tabEwOpis.Size = new System.Drawing.Size(776, 506);
            this.tabEwOpis.Name = "tabEwOpis";
            this.tabEwOpis.Text = "EWOpis";
            this.tabEwOpis.UseVisualStyleBackColor = true;
            // 
            // btnCreateConnection
            // 
            this.btnCreateConnection.Location = new System.Drawing.Point(6, 22);
            this.btnCreateConnection.Size = new System.Drawing.Size(160, 28);
            this.btnCreateConnection.Name = "btnCreateConnection";
            this.btnCreateConnection.TabIndex = 80;
            this.btnCreateConnection.Text = "Połącz";
            this.btnCreateConnection.UseVisualStyleBackColor = true;
            this.btnCreateConnection.Click += new System.EventHandler(this.btnCreateConnection_Click);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.btnCreateConnection);
            this.groupBox11.Controls.Add(this.label4);
            this.groupBox11.Controls.Add(this.lblConnection);
            this.groupBox11.Location = new System.Drawing.Point(8, 6);
            this.groupBox11.Size = new System.Drawing.Size(756, 90);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Text = "Połączenie z bazą EWOPIS";
            this.groupBox11.TabStop = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(180, 22);
            this.label4.AutoSize = true;
            this.label4.Name = "label4";
            this.label4.Text = "Połączenie:";
            // 
            // lblConnection
            // 
            this.lblConnection.Location = new System.Drawing.Point(260, 22);
            this.lblConnection.AutoSize = true;
            this.lblConnection.Name = "lblConnection";
            this.lblConnection.Text = "brak połączenia";
            // 
            // btnEWOpisRunAll
            // 
            this.btnEWOpisRunAll.Location = new System.Drawing.Point(14, 172);
            this.btnEWOpisRunAll.Size = new System.Drawing.Size(160, 28);
            this.btnEWOpisRunAll.Name = "btnEWOpisRunAll";
            this.btnEWOpisRunAll.TabIndex = 81;
            this.btnEWOpisRunAll.Text = "Porównaj wszystkie";
            this.btnEWOpisRunAll.UseVisualStyleBackColor = true;
            this.btnEWOpisRunAll.Click += new System.EventHandler(this.btnEWOpisRunAll_Click);
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.btnEWOpisBudUruchom);
            this.groupBox14.Location = new System.Drawing.Point(260, 102);
            this.groupBox14.Size = new System.Drawing.Size(246, 60);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Text = "Budynki";
            this.groupBox14.TabStop = false;
            // 
            // btnEWOpisBudUruchom
            // 
            this.btnEWOpisBudUruchom.Location = new System.Drawing.Point(6, 22);
            this.btnEWOpisBudUruchom.Size = new System.Drawing.Size(160, 28);
            this.btnEWOpisBudUruchom.Name = "btnEWOpisBudUruchom";
            this.btnEWOpisBudUruchom.TabIndex = 82;
            this.btnEWOpisBudUruchom.Text = "Porównaj budynki";
            this.btnEWOpisBudUruchom.UseVisualStyleBackColor = true;
            this.btnEWOpisBudUruchom.Click += new System.EventHandler(this.btnEWOpisBudUruchom_Click);
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.btnEWOpisLokUruchom);
            this.groupBox13.Location = new System.Drawing.Point(512, 102);
            this.groupBox13.Size = new System.Drawing.Size(246, 60);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Text = "Lokale";
            this.groupBox13.TabStop = false;
            // 
            // btnEWOpisLokUruchom
            // 
            this.btnEWOpisLokUruchom.Location = new System.Drawing.Point(6, 22);
            this.btnEWOpisLokUruchom.Size = new System.Drawing.Size(160, 28);
            this.btnEWOpisLokUruchom.Name = "btnEWOpisLokUruchom";
            this.btnEWOpisLokUruchom.TabIndex = 83;
            this.btnEWOpisLokUruchom.Text = "Porównaj lokale";
            this.btnEWOpisLokUruchom.UseVisualStyleBackColor = true;
            this.btnEWOpisLokUruchom.Click += new System.EventHandler(this.btnEWOpisLokUruchom_Click);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.btnEWOpisDzUruchom);
            this.groupBox12.Location = new System.Drawing.Point(8, 102);
            this.groupBox12.Size = new System.Drawing.Size(246, 60);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Text = "Działki";
            this.groupBox12.TabStop = false;
            // 
            // btnEWOpisDzUruchom
            // 
            this.btnEWOpisDzUruchom.Location = new System.Drawing.Point(6, 22);
            this.btnEWOpisDzUruchom.Size = new System.Drawing.Size(160, 28);
            this.btnEWOpisDzUruchom.Name = "btnEWOpisDzUruchom";
            this.btnEWOpisDzUruchom.TabIndex = 84;
            this.btnEWOpisDzUruchom.Text = "Porównaj działki";
            this.btnEWOpisDzUruchom.UseVisualStyleBackColor = true;
            this.btnEWOpisDzUruchom.Click += new System.EventHandler(this.btnEWOpisDzUruchom_Click);
            // 
            // wypiszListeZPESELToolStripMenuItem
            // 
            this.wypiszListeZPESELToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wypiszListeZPESELToolStripMenuItem1});
            this.wypiszListeZPESELToolStripMenuItem.Name = "wypiszListeZPESELToolStripMenuItem";
            this.wypiszListeZPESELToolStripMenuItem.Text = "Lista PESEL";
            // 
            // wypiszListeZPESELToolStripMenuItem1
            // 
            this.wypiszListeZPESELToolStripMenuItem1.Name = "wypiszListeZPESELToolStripMenuItem1";
            this.wypiszListeZPESELToolStripMenuItem1.Text = "Wypisz listę z PESEL";
            this.wypiszListeZPESELToolStripMenuItem1.Click += new System.EventHandler(this.wypiszListeZPESELToolStripMenuItem_Click);
            // 
            // listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem
            // 
            this.listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem.Name = "listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem";
            this.listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem.Text = "Lista KW działki z nr księgi dawnej";
            this.listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem.Click += new System.EventHandler(this.listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem_Click);
            // 
            // tabSwdeManager
            // 
            this.tabSwdeManager.Controls.Add(this.groupBox15);
            this.tabSwdeManager.Controls.Add(this.groupBox16);
            this.tabSwdeManager.Controls.Add(this.groupBox17);
            this.tabSwdeManager.Location = new System.Drawing.Point(4, 22);
            this.tabSwdeManager.Size = new System.Drawing.Size(776, 506);
            this.tabSwdeManager.Name = "tabSwdeManager";
            this.tabSwdeManager.Text = "SWDE Manager";
            this.tabSwdeManager.UseVisualStyleBackColor = true;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.label5);
            this.groupBox15.Controls.Add(this.dz_SwdeM_filePath);
            this.groupBox15.Controls.Add(this.btn_dz_SwdeM_wybierz);
            this.groupBox15.Controls.Add(this.btn_dz_SwdeM_Uruchom);
            this.groupBox15.Location = new System.Drawing.Point(8, 6);
            this.groupBox15.Size = new System.Drawing.Size(756, 100);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Text = "Działki";
            this.groupBox15.TabStop = false;
            // 
            // btn_dz_SwdeM_Uruchom
            // 
            this.btn_dz_SwdeM_Uruchom.Location = new System.Drawing.Point(6, 70);
            this.btn_dz_SwdeM_Uruchom.Size = new System.Drawing.Size(160, 23);
            this.btn_dz_SwdeM_Uruchom.Name = "btn_dz_SwdeM_Uruchom";
            this.btn_dz_SwdeM_Uruchom.TabIndex = 85;
            this.btn_dz_SwdeM_Uruchom.Text = "Porównaj działki";
            this.btn_dz_SwdeM_Uruchom.UseVisualStyleBackColor = true;
            this.btn_dz_SwdeM_Uruchom.Click += new System.EventHandler(this.btn_dz_SwdeM_Uruchom_Click);
            // 
            // dz_SwdeM_filePath
            // 
            this.dz_SwdeM_filePath.Location = new System.Drawing.Point(6, 44);
            this.dz_SwdeM_filePath.Size = new System.Drawing.Size(520, 20);
            this.dz_SwdeM_filePath.Name = "dz_SwdeM_filePath";
            this.dz_SwdeM_filePath.TabIndex = 86;
            // 
            // btn_dz_SwdeM_wybierz
            // 
            this.btn_dz_SwdeM_wybierz.Location = new System.Drawing.Point(532, 42);
            this.btn_dz_SwdeM_wybierz.Size = new System.Drawing.Size(100, 23);
            this.btn_dz_SwdeM_wybierz.Name = "btn_dz_SwdeM_wybierz";
            this.btn_dz_SwdeM_wybierz.TabIndex = 87;
            this.btn_dz_SwdeM_wybierz.Text = "Wybierz";
            this.btn_dz_SwdeM_wybierz.UseVisualStyleBackColor = true;
            this.btn_dz_SwdeM_wybierz.Click += new System.EventHandler(this.btn_dz_SwdeM_wybierz_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 22);
            this.label5.AutoSize = true;
            this.label5.Name = "label5";
            this.label5.Text = "Plik działek (xls, xlsx):";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.label6);
            this.groupBox16.Controls.Add(this.bud_SwdeM_filePath);
            this.groupBox16.Controls.Add(this.btn_bud_SwdeM_wybierz);
            this.groupBox16.Controls.Add(this.btn_bud_SwdeM_Uruchom);
            this.groupBox16.Location = new System.Drawing.Point(8, 112);
            this.groupBox16.Size = new System.Drawing.Size(756, 100);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Text = "Budynki";
            this.groupBox16.TabStop = false;
            // 
            // btn_bud_SwdeM_Uruchom
            // 
            this.btn_bud_SwdeM_Uruchom.Location = new System.Drawing.Point(6, 70);
            this.btn_bud_SwdeM_Uruchom.Size = new System.Drawing.Size(160, 23);
            this.btn_bud_SwdeM_Uruchom.Name = "btn_bud_SwdeM_Uruchom";
            this.btn_bud_SwdeM_Uruchom.TabIndex = 88;
            this.btn_bud_SwdeM_Uruchom.Text = "Porównaj budynki";
            this.btn_bud_SwdeM_Uruchom.UseVisualStyleBackColor = true;
            this.btn_bud_SwdeM_Uruchom.Click += new System.EventHandler(this.btn_bud_SwdeM_Uruchom_Click);
            // 
            // bud_SwdeM_filePath
            // 
            this.bud_SwdeM_filePath.Location = new System.Drawing.Point(6, 44);
            this.bud_SwdeM_filePath.Size = new System.Drawing.Size(520, 20);
            this.bud_SwdeM_filePath.Name = "bud_SwdeM_filePath";
            this.bud_SwdeM_filePath.TabIndex = 89;
            // 
            // btn_bud_SwdeM_wybierz
            // 
            this.btn_bud_SwdeM_wybierz.Location = new System.Drawing.Point(532, 42);
            this.btn_bud_SwdeM_wybierz.Size = new System.Drawing.Size(100, 23);
            this.btn_bud_SwdeM_wybierz.Name = "btn_bud_SwdeM_wybierz";
            this.btn_bud_SwdeM_wybierz.TabIndex = 90;
            this.btn_bud_SwdeM_wybierz.Text = "Wybierz";
            this.btn_bud_SwdeM_wybierz.UseVisualStyleBackColor = true;
            this.btn_bud_SwdeM_wybierz.Click += new System.EventHandler(this.btn_bud_SwdeM_wybierz_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 22);
            this.label6.AutoSize = true;
            this.label6.Name = "label6";
            this.label6.Text = "Plik budynków (xls, xlsx):";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.label7);
            this.groupBox17.Controls.Add(this.lok_SwdeM_filePath);
            this.groupBox17.Controls.Add(this.btn_lok_SwdeM_Wybierz);
            this.groupBox17.Controls.Add(this.btn_lok_SwdeM_Uruchom);
            this.groupBox17.Location = new System.Drawing.Point(8, 218);
            this.groupBox17.Size = new System.Drawing.Size(756, 100);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Text = "Lokale";
            this.groupBox17.TabStop = false;
            // 
            // btn_lok_SwdeM_Uruchom
            // 
            this.btn_lok_SwdeM_Uruchom.Location = new System.Drawing.Point(6, 70);
            this.btn_lok_SwdeM_Uruchom.Size = new System.Drawing.Size(160, 23);
            this.btn_lok_SwdeM_Uruchom.Name = "btn_lok_SwdeM_Uruchom";
            this.btn_lok_SwdeM_Uruchom.TabIndex = 91;
            this.btn_lok_SwdeM_Uruchom.Text = "Porównaj lokale";
            this.btn_lok_SwdeM_Uruchom.UseVisualStyleBackColor = true;
            this.btn_lok_SwdeM_Uruchom.Enabled = false;
            // 
            // lok_SwdeM_filePath
            // 
            this.lok_SwdeM_filePath.Location = new System.Drawing.Point(6, 44);
            this.lok_SwdeM_filePath.Size = new System.Drawing.Size(520, 20);
            this.lok_SwdeM_filePath.Name = "lok_SwdeM_filePath";
            this.lok_SwdeM_filePath.TabIndex = 92;
            // 
            // btn_lok_SwdeM_Wybierz
            // 
            this.btn_lok_SwdeM_Wybierz.Location = new System.Drawing.Point(532, 42);
            this.btn_lok_SwdeM_Wybierz.Size = new System.Drawing.Size(100, 23);
            this.btn_lok_SwdeM_Wybierz.Name = "btn_lok_SwdeM_Wybierz";
            this.btn_lok_SwdeM_Wybierz.TabIndex = 93;
            this.btn_lok_SwdeM_Wybierz.Text = "Wybierz";
            this.btn_lok_SwdeM_Wybierz.UseVisualStyleBackColor = true;
            this.btn_lok_SwdeM_Wybierz.Click += new System.EventHandler(this.btn_lok_SwdeM_Wybierz_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(6, 22);
            this.label7.AutoSize = true;
            this.label7.Name = "label7";
            this.label7.Text = "Plik lokali (xls, xlsx):";
            // 
            // eksportKWDoPlikuToolStripMenuItem
            // 
            this.eksportKWDoPlikuToolStripMenuItem.Name = "eksportKWDoPlikuToolStripMenuItem";
            this.eksportKWDoPlikuToolStripMenuItem.Text = "Eksport KW do pliku";
            this.eksportKWDoPlikuToolStripMenuItem.Click += new System.EventHandler(this.eksportKWDoPlikuToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "KW_reader";
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.tabSwdeManager.ResumeLayout(false);
            this.tabSwdeManager.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.tabEwOpis.ResumeLayout(false);
            this.tabEwOpis.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabLokaleCheck.ResumeLayout(false);
            this.tabLokaleCheck.PerformLayout();
            this.tabUrzadzeniaCheck.ResumeLayout(false);
            this.tabUrzadzeniaCheck.PerformLayout();
            this.tabBudynkiCheck.ResumeLayout(false);
            this.tabBudynkiCheck.PerformLayout();
            this.tabDzialkiCheck.ResumeLayout(false);
            this.tabDzialkiCheck.PerformLayout();
            this.tabPolozenieCheck.ResumeLayout(false);
            this.tabPolozenieCheck.PerformLayout();
            this.tabOkladkaCheck.ResumeLayout(false);
            this.tabOkladkaCheck.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabEmptyCheck.ResumeLayout(false);
            this.tabEmptyCheck.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.tabEwid.ResumeLayout(false);
            this.tabEwid.PerformLayout();
            this.tabLoadData.ResumeLayout(false);
            this.tabLoadData.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
