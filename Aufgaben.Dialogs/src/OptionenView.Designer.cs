namespace Aufgaben.Dialogs
{
  partial class OptionenView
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionenView));
      this.tabControlOptions = new System.Windows.Forms.TabControl();
      this.tabPageCommon = new System.Windows.Forms.TabPage();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.dateTimePickerNachts = new System.Windows.Forms.DateTimePicker();
      this.label8 = new System.Windows.Forms.Label();
      this.dateTimePickerAbends = new System.Windows.Forms.DateTimePicker();
      this.label9 = new System.Windows.Forms.Label();
      this.dateTimePickerNachmittags = new System.Windows.Forms.DateTimePicker();
      this.label7 = new System.Windows.Forms.Label();
      this.dateTimePickerMittags = new System.Windows.Forms.DateTimePicker();
      this.label6 = new System.Windows.Forms.Label();
      this.dateTimePickerVormittags = new System.Windows.Forms.DateTimePicker();
      this.label5 = new System.Windows.Forms.Label();
      this.dateTimePickerMorgens = new System.Windows.Forms.DateTimePicker();
      this.label4 = new System.Windows.Forms.Label();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.comboBoxLogLevel = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.groupBoxBestaetigungen = new System.Windows.Forms.GroupBox();
      this.checkBoxExitQuestion = new System.Windows.Forms.CheckBox();
      this.groupBoxStartup = new System.Windows.Forms.GroupBox();
      this.checkBoxShowTaskListOnProgramStart = new System.Windows.Forms.CheckBox();
      this.checkBoxStartOnWindowsStart = new System.Windows.Forms.CheckBox();
      this.groupBoxTasksFlyout = new System.Windows.Forms.GroupBox();
      this.labelMinutes = new System.Windows.Forms.Label();
      this.numericUpDownTasksFlyout = new System.Windows.Forms.NumericUpDown();
      this.checkBoxShowTasksFlyout = new System.Windows.Forms.CheckBox();
      this.tabPageTasks = new System.Windows.Forms.TabPage();
      this.checkBoxMoveToTrash = new System.Windows.Forms.CheckBox();
      this.groupBoxAufgabenListe = new System.Windows.Forms.GroupBox();
      this.comboBoxDateDisplayKind = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.buttonEditCathegories = new System.Windows.Forms.Button();
      this.groupBoxDefaults = new System.Windows.Forms.GroupBox();
      this.extendedTimePickerAlert = new ExtendedTimePicker();
      this.extendedTimePickerDue = new ExtendedTimePicker();
      this.extendedTimePickerBegin = new ExtendedTimePicker();
      this.checkBoxSynchronizeDates = new System.Windows.Forms.CheckBox();
      this.comboBoxErinnerung = new System.Windows.Forms.ComboBox();
      this.labelErinnerungPreset = new System.Windows.Forms.Label();
      this.comboBoxDefaultDueDate = new System.Windows.Forms.ComboBox();
      this.labelDue = new System.Windows.Forms.Label();
      this.comboBoxBeginn = new System.Windows.Forms.ComboBox();
      this.labelBeginnDefault = new System.Windows.Forms.Label();
      this.checkBoxDeleteFinishedTasks = new System.Windows.Forms.CheckBox();
      this.tabPageErinnerungen = new System.Windows.Forms.TabPage();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.comboBoxErinnerungsDialogPosition = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.groupBoxErinnerungen = new System.Windows.Forms.GroupBox();
      this.labelAbWindows10Info = new System.Windows.Forms.Label();
      this.checkBoxSprachausgabe = new System.Windows.Forms.CheckBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.buttonTestSound = new System.Windows.Forms.Button();
      this.buttonChooseSoundFile = new System.Windows.Forms.Button();
      this.labelSoundFile = new System.Windows.Forms.Label();
      this.radioButtonOwnSound = new System.Windows.Forms.RadioButton();
      this.radioButtonStandardSound = new System.Windows.Forms.RadioButton();
      this.checkBoxPlaysound = new System.Windows.Forms.CheckBox();
      this.labelMinuten = new System.Windows.Forms.Label();
      this.numericUpDownAlarmSnoozeTime = new System.Windows.Forms.NumericUpDown();
      this.labelErneutErinnern = new System.Windows.Forms.Label();
      this.TabPageData = new System.Windows.Forms.TabPage();
      this.buttonBackupNow = new System.Windows.Forms.Button();
      this.buttonRestore = new System.Windows.Forms.Button();
      this.groupBoxKlebezettelImport = new System.Windows.Forms.GroupBox();
      this.labelKlebezettelImportInfo = new System.Windows.Forms.Label();
      this.buttonKlebezettelImport = new System.Windows.Forms.Button();
      this.groupBoxMoveData = new System.Windows.Forms.GroupBox();
      this.labelPortableVersion = new System.Windows.Forms.Label();
      this.labelDatenPfad = new System.Windows.Forms.Label();
      this.buttonMoveData = new System.Windows.Forms.Button();
      this.groupBoxDaten = new System.Windows.Forms.GroupBox();
      this.checkBoxDontRemindCleanDoneTasks = new System.Windows.Forms.CheckBox();
      this.checkBoxAutocleanDoneTasks = new System.Windows.Forms.CheckBox();
      this.buttonDelete = new System.Windows.Forms.Button();
      this.labelTage = new System.Windows.Forms.Label();
      this.numericUpDownDeleteOldTasksDays = new System.Windows.Forms.NumericUpDown();
      this.labelClean = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.openSoundFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.checkBoxFinishOnLinkClick = new System.Windows.Forms.CheckBox();
      this.tabControlOptions.SuspendLayout();
      this.tabPageCommon.SuspendLayout();
      this.groupBox4.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.groupBoxBestaetigungen.SuspendLayout();
      this.groupBoxStartup.SuspendLayout();
      this.groupBoxTasksFlyout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTasksFlyout)).BeginInit();
      this.tabPageTasks.SuspendLayout();
      this.groupBoxAufgabenListe.SuspendLayout();
      this.groupBoxDefaults.SuspendLayout();
      this.tabPageErinnerungen.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBoxErinnerungen.SuspendLayout();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarmSnoozeTime)).BeginInit();
      this.TabPageData.SuspendLayout();
      this.groupBoxKlebezettelImport.SuspendLayout();
      this.groupBoxMoveData.SuspendLayout();
      this.groupBoxDaten.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeleteOldTasksDays)).BeginInit();
      this.SuspendLayout();
      // 
      // tabControlOptions
      // 
      this.tabControlOptions.Controls.Add(this.tabPageCommon);
      this.tabControlOptions.Controls.Add(this.tabPageTasks);
      this.tabControlOptions.Controls.Add(this.tabPageErinnerungen);
      this.tabControlOptions.Controls.Add(this.TabPageData);
      this.tabControlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlOptions.Location = new System.Drawing.Point(0, 0);
      this.tabControlOptions.Name = "tabControlOptions";
      this.tabControlOptions.SelectedIndex = 0;
      this.tabControlOptions.Size = new System.Drawing.Size(454, 380);
      this.tabControlOptions.TabIndex = 0;
      // 
      // tabPageCommon
      // 
      this.tabPageCommon.Controls.Add(this.groupBox4);
      this.tabPageCommon.Controls.Add(this.groupBox3);
      this.tabPageCommon.Controls.Add(this.groupBoxBestaetigungen);
      this.tabPageCommon.Controls.Add(this.groupBoxStartup);
      this.tabPageCommon.Controls.Add(this.groupBoxTasksFlyout);
      this.tabPageCommon.Location = new System.Drawing.Point(4, 22);
      this.tabPageCommon.Name = "tabPageCommon";
      this.tabPageCommon.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageCommon.Size = new System.Drawing.Size(446, 354);
      this.tabPageCommon.TabIndex = 0;
      this.tabPageCommon.Text = "Allgemein";
      this.tabPageCommon.UseVisualStyleBackColor = true;
      // 
      // groupBox4
      // 
      this.groupBox4.Controls.Add(this.dateTimePickerNachts);
      this.groupBox4.Controls.Add(this.label8);
      this.groupBox4.Controls.Add(this.dateTimePickerAbends);
      this.groupBox4.Controls.Add(this.label9);
      this.groupBox4.Controls.Add(this.dateTimePickerNachmittags);
      this.groupBox4.Controls.Add(this.label7);
      this.groupBox4.Controls.Add(this.dateTimePickerMittags);
      this.groupBox4.Controls.Add(this.label6);
      this.groupBox4.Controls.Add(this.dateTimePickerVormittags);
      this.groupBox4.Controls.Add(this.label5);
      this.groupBox4.Controls.Add(this.dateTimePickerMorgens);
      this.groupBox4.Controls.Add(this.label4);
      this.groupBox4.Location = new System.Drawing.Point(7, 185);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.Size = new System.Drawing.Size(431, 73);
      this.groupBox4.TabIndex = 4;
      this.groupBox4.TabStop = false;
      this.groupBox4.Text = "Standard-Uhrzeiten im Kontextmenü";
      this.toolTip1.SetToolTip(this.groupBox4, "Vorgabe für Zeiten, die über das Kontextmenü bei Rechtsklick auf \r\ndas Zeiteingabe-Feld einer Aufgabe ausgewählt werden können.");
      // 
      // dateTimePickerNachts
      // 
      this.dateTimePickerNachts.CustomFormat = "HH:mm";
      this.dateTimePickerNachts.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePickerNachts.Location = new System.Drawing.Point(362, 44);
      this.dateTimePickerNachts.Name = "dateTimePickerNachts";
      this.dateTimePickerNachts.ShowUpDown = true;
      this.dateTimePickerNachts.Size = new System.Drawing.Size(63, 20);
      this.dateTimePickerNachts.TabIndex = 11;
      this.toolTip1.SetToolTip(this.dateTimePickerNachts, "Vorgabe für Zeiten, die über das Kontextmenü bei Rechtsklick auf \r\ndas Zeiteingabe-Feld einer Aufgabe ausgewählt werden können.\r\n");
      this.dateTimePickerNachts.ValueChanged += new System.EventHandler(this.dateTimePickerNachts_ValueChanged);
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(312, 50);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(44, 13);
      this.label8.TabIndex = 10;
      this.label8.Text = "Nachts:";
      // 
      // dateTimePickerAbends
      // 
      this.dateTimePickerAbends.CustomFormat = "HH:mm";
      this.dateTimePickerAbends.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePickerAbends.Location = new System.Drawing.Point(362, 18);
      this.dateTimePickerAbends.Name = "dateTimePickerAbends";
      this.dateTimePickerAbends.ShowUpDown = true;
      this.dateTimePickerAbends.Size = new System.Drawing.Size(63, 20);
      this.dateTimePickerAbends.TabIndex = 9;
      this.toolTip1.SetToolTip(this.dateTimePickerAbends, "Vorgabe für Zeiten, die über das Kontextmenü bei Rechtsklick auf \r\ndas Zeiteingabe-Feld einer Aufgabe ausgewählt werden können.\r\n");
      this.dateTimePickerAbends.ValueChanged += new System.EventHandler(this.dateTimePickerAbends_ValueChanged);
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(312, 24);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(46, 13);
      this.label9.TabIndex = 8;
      this.label9.Text = "Abends:";
      // 
      // dateTimePickerNachmittags
      // 
      this.dateTimePickerNachmittags.CustomFormat = "HH:mm";
      this.dateTimePickerNachmittags.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePickerNachmittags.Location = new System.Drawing.Point(207, 45);
      this.dateTimePickerNachmittags.Name = "dateTimePickerNachmittags";
      this.dateTimePickerNachmittags.ShowUpDown = true;
      this.dateTimePickerNachmittags.Size = new System.Drawing.Size(63, 20);
      this.dateTimePickerNachmittags.TabIndex = 7;
      this.toolTip1.SetToolTip(this.dateTimePickerNachmittags, "Vorgabe für Zeiten, die über das Kontextmenü bei Rechtsklick auf \r\ndas Zeiteingabe-Feld einer Aufgabe ausgewählt werden können.\r\n");
      this.dateTimePickerNachmittags.ValueChanged += new System.EventHandler(this.dateTimePickerNachmittags_ValueChanged);
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(133, 51);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(69, 13);
      this.label7.TabIndex = 6;
      this.label7.Text = "Nachmittags:";
      // 
      // dateTimePickerMittags
      // 
      this.dateTimePickerMittags.CustomFormat = "HH:mm";
      this.dateTimePickerMittags.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePickerMittags.Location = new System.Drawing.Point(207, 19);
      this.dateTimePickerMittags.Name = "dateTimePickerMittags";
      this.dateTimePickerMittags.ShowUpDown = true;
      this.dateTimePickerMittags.Size = new System.Drawing.Size(63, 20);
      this.dateTimePickerMittags.TabIndex = 5;
      this.toolTip1.SetToolTip(this.dateTimePickerMittags, "Vorgabe für Zeiten, die über das Kontextmenü bei Rechtsklick auf \r\ndas Zeiteingabe-Feld einer Aufgabe ausgewählt werden können.\r\n");
      this.dateTimePickerMittags.ValueChanged += new System.EventHandler(this.dateTimePickerMittags_ValueChanged);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(157, 25);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(44, 13);
      this.label6.TabIndex = 4;
      this.label6.Text = "Mittags:";
      // 
      // dateTimePickerVormittags
      // 
      this.dateTimePickerVormittags.CustomFormat = "HH:mm";
      this.dateTimePickerVormittags.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePickerVormittags.Location = new System.Drawing.Point(64, 45);
      this.dateTimePickerVormittags.Name = "dateTimePickerVormittags";
      this.dateTimePickerVormittags.ShowUpDown = true;
      this.dateTimePickerVormittags.Size = new System.Drawing.Size(63, 20);
      this.dateTimePickerVormittags.TabIndex = 3;
      this.toolTip1.SetToolTip(this.dateTimePickerVormittags, "Vorgabe für Zeiten, die über das Kontextmenü bei Rechtsklick auf \r\ndas Zeiteingabe-Feld einer Aufgabe ausgewählt werden können.\r\n");
      this.dateTimePickerVormittags.ValueChanged += new System.EventHandler(this.dateTimePickerVormittags_ValueChanged);
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(7, 51);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(59, 13);
      this.label5.TabIndex = 2;
      this.label5.Text = "Vormittags:";
      // 
      // dateTimePickerMorgens
      // 
      this.dateTimePickerMorgens.CustomFormat = "HH:mm";
      this.dateTimePickerMorgens.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePickerMorgens.Location = new System.Drawing.Point(63, 19);
      this.dateTimePickerMorgens.Name = "dateTimePickerMorgens";
      this.dateTimePickerMorgens.ShowUpDown = true;
      this.dateTimePickerMorgens.Size = new System.Drawing.Size(63, 20);
      this.dateTimePickerMorgens.TabIndex = 1;
      this.toolTip1.SetToolTip(this.dateTimePickerMorgens, "Vorgabe für Zeiten, die über das Kontextmenü bei Rechtsklick auf \r\ndas Zeiteingabe-Feld einer Aufgabe ausgewählt werden können.\r\n");
      this.dateTimePickerMorgens.ValueChanged += new System.EventHandler(this.dateTimePickerMorgens_ValueChanged);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(15, 25);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(51, 13);
      this.label4.TabIndex = 0;
      this.label4.Text = "Morgens:";
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.comboBoxLogLevel);
      this.groupBox3.Controls.Add(this.label3);
      this.groupBox3.Location = new System.Drawing.Point(4, 264);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(437, 39);
      this.groupBox3.TabIndex = 3;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Fehlersuche";
      this.toolTip1.SetToolTip(this.groupBox3, "Bitte ändern Sie diese Einstellung nur \r\nnach Rücksprache mit dem Programmierer.\r\nDurch eine falsche Einstellung könnte unnötig\r\nviel Speicherplatz belegt werden.");
      // 
      // comboBoxLogLevel
      // 
      this.comboBoxLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxLogLevel.FormattingEnabled = true;
      this.comboBoxLogLevel.Items.AddRange(new object[] {
            "Debug",
            "Info",
            "Warn",
            "Error",
            "Fatal"});
      this.comboBoxLogLevel.Location = new System.Drawing.Point(75, 13);
      this.comboBoxLogLevel.Name = "comboBoxLogLevel";
      this.comboBoxLogLevel.Size = new System.Drawing.Size(129, 21);
      this.comboBoxLogLevel.TabIndex = 1;
      this.toolTip1.SetToolTip(this.comboBoxLogLevel, "Bitte ändern Sie diese Einstellung nur \r\nnach Rücksprache mit dem Programmierer.\r\nDurch eine falsche Einstellung könnte unnötig\r\nviel Speicherplatz belegt werden.");
      this.comboBoxLogLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxLogLevel_SelectedIndexChanged);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(6, 16);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(63, 13);
      this.label3.TabIndex = 0;
      this.label3.Text = "Log-Modus:";
      // 
      // groupBoxBestaetigungen
      // 
      this.groupBoxBestaetigungen.Controls.Add(this.checkBoxExitQuestion);
      this.groupBoxBestaetigungen.Location = new System.Drawing.Point(4, 136);
      this.groupBoxBestaetigungen.Name = "groupBoxBestaetigungen";
      this.groupBoxBestaetigungen.Size = new System.Drawing.Size(436, 42);
      this.groupBoxBestaetigungen.TabIndex = 2;
      this.groupBoxBestaetigungen.TabStop = false;
      this.groupBoxBestaetigungen.Text = "Bestätigungen";
      // 
      // checkBoxExitQuestion
      // 
      this.checkBoxExitQuestion.AutoSize = true;
      this.checkBoxExitQuestion.Checked = true;
      this.checkBoxExitQuestion.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxExitQuestion.Location = new System.Drawing.Point(7, 20);
      this.checkBoxExitQuestion.Name = "checkBoxExitQuestion";
      this.checkBoxExitQuestion.Size = new System.Drawing.Size(196, 17);
      this.checkBoxExitQuestion.TabIndex = 0;
      this.checkBoxExitQuestion.Text = "&Beenden des Programms bestätigen";
      this.toolTip1.SetToolTip(this.checkBoxExitQuestion, "Wenn diese Option aktiv ist, dann kommt eine \r\nRückfrage beim Beenden von Aufgaben.");
      this.checkBoxExitQuestion.UseVisualStyleBackColor = true;
      this.checkBoxExitQuestion.CheckedChanged += new System.EventHandler(this.checkBoxExitQuestion_CheckedChanged);
      // 
      // groupBoxStartup
      // 
      this.groupBoxStartup.Controls.Add(this.checkBoxShowTaskListOnProgramStart);
      this.groupBoxStartup.Controls.Add(this.checkBoxStartOnWindowsStart);
      this.groupBoxStartup.Location = new System.Drawing.Point(6, 67);
      this.groupBoxStartup.Name = "groupBoxStartup";
      this.groupBoxStartup.Size = new System.Drawing.Size(442, 63);
      this.groupBoxStartup.TabIndex = 1;
      this.groupBoxStartup.TabStop = false;
      this.groupBoxStartup.Text = "Programmstart";
      // 
      // checkBoxShowTaskListOnProgramStart
      // 
      this.checkBoxShowTaskListOnProgramStart.AutoSize = true;
      this.checkBoxShowTaskListOnProgramStart.Location = new System.Drawing.Point(6, 42);
      this.checkBoxShowTaskListOnProgramStart.Name = "checkBoxShowTaskListOnProgramStart";
      this.checkBoxShowTaskListOnProgramStart.Size = new System.Drawing.Size(231, 17);
      this.checkBoxShowTaskListOnProgramStart.TabIndex = 2;
      this.checkBoxShowTaskListOnProgramStart.Text = "&Aufgabenliste beim Programmstart anzeigen";
      this.toolTip1.SetToolTip(this.checkBoxShowTaskListOnProgramStart, "Öffnet beim Programmstart die Aufgaben-Liste. \r\nWenn Sie hauptsächlich nur mit Erinnerungen arbeiten, \r\nkönnen Sie diese Option deaktivieren, damit das Programm im\r\nHintergrund geöffnet wird.");
      this.checkBoxShowTaskListOnProgramStart.UseVisualStyleBackColor = true;
      this.checkBoxShowTaskListOnProgramStart.CheckedChanged += new System.EventHandler(this.checkBoxShowTaskListOnProgramStart_CheckedChanged);
      // 
      // checkBoxStartOnWindowsStart
      // 
      this.checkBoxStartOnWindowsStart.AutoSize = true;
      this.checkBoxStartOnWindowsStart.Location = new System.Drawing.Point(6, 19);
      this.checkBoxStartOnWindowsStart.Name = "checkBoxStartOnWindowsStart";
      this.checkBoxStartOnWindowsStart.Size = new System.Drawing.Size(122, 17);
      this.checkBoxStartOnWindowsStart.TabIndex = 1;
      this.checkBoxStartOnWindowsStart.Text = "Mit &Windows starten";
      this.toolTip1.SetToolTip(this.checkBoxStartOnWindowsStart, "Aktivieren Sie diese Option, um Aufgaben \r\nbeim Windows-Start automatisch starten zu lassen.");
      this.checkBoxStartOnWindowsStart.UseVisualStyleBackColor = true;
      this.checkBoxStartOnWindowsStart.CheckedChanged += new System.EventHandler(this.checkBoxStartOnWindowsStart_CheckedChanged);
      // 
      // groupBoxTasksFlyout
      // 
      this.groupBoxTasksFlyout.Controls.Add(this.labelMinutes);
      this.groupBoxTasksFlyout.Controls.Add(this.numericUpDownTasksFlyout);
      this.groupBoxTasksFlyout.Controls.Add(this.checkBoxShowTasksFlyout);
      this.groupBoxTasksFlyout.Location = new System.Drawing.Point(4, 7);
      this.groupBoxTasksFlyout.Name = "groupBoxTasksFlyout";
      this.groupBoxTasksFlyout.Size = new System.Drawing.Size(441, 54);
      this.groupBoxTasksFlyout.TabIndex = 0;
      this.groupBoxTasksFlyout.TabStop = false;
      this.groupBoxTasksFlyout.Text = "Flyout zur Information über unerledigte Aufgaben";
      // 
      // labelMinutes
      // 
      this.labelMinutes.AutoSize = true;
      this.labelMinutes.Location = new System.Drawing.Point(326, 22);
      this.labelMinutes.Name = "labelMinutes";
      this.labelMinutes.Size = new System.Drawing.Size(45, 13);
      this.labelMinutes.TabIndex = 2;
      this.labelMinutes.Text = "Minuten";
      // 
      // numericUpDownTasksFlyout
      // 
      this.numericUpDownTasksFlyout.Location = new System.Drawing.Point(268, 20);
      this.numericUpDownTasksFlyout.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
      this.numericUpDownTasksFlyout.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.numericUpDownTasksFlyout.Name = "numericUpDownTasksFlyout";
      this.numericUpDownTasksFlyout.Size = new System.Drawing.Size(52, 20);
      this.numericUpDownTasksFlyout.TabIndex = 1;
      this.numericUpDownTasksFlyout.ThousandsSeparator = true;
      this.toolTip1.SetToolTip(this.numericUpDownTasksFlyout, resources.GetString("numericUpDownTasksFlyout.ToolTip"));
      this.numericUpDownTasksFlyout.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
      this.numericUpDownTasksFlyout.ValueChanged += new System.EventHandler(this.numericUpDownTasksFlyout_ValueChanged);
      this.numericUpDownTasksFlyout.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownTasksFlyout_KeyPress);
      // 
      // checkBoxShowTasksFlyout
      // 
      this.checkBoxShowTasksFlyout.AutoSize = true;
      this.checkBoxShowTasksFlyout.Location = new System.Drawing.Point(7, 20);
      this.checkBoxShowTasksFlyout.Name = "checkBoxShowTasksFlyout";
      this.checkBoxShowTasksFlyout.Size = new System.Drawing.Size(266, 17);
      this.checkBoxShowTasksFlyout.TabIndex = 0;
      this.checkBoxShowTasksFlyout.Text = "Zeige Flyout bei unerledigten fälligen Aufgaben alle";
      this.toolTip1.SetToolTip(this.checkBoxShowTasksFlyout, "Wenn überfällige Aufgaben vorhanden sind, wird in einem\r\nbestimmten Abstand ein Infofenster über der Taskleiste eingeblendet,\r\num auf überfällige Aufgaben hinzuweisen.");
      this.checkBoxShowTasksFlyout.UseVisualStyleBackColor = true;
      this.checkBoxShowTasksFlyout.CheckedChanged += new System.EventHandler(this.checkBoxShowTasksFlyout_CheckedChanged);
      // 
      // tabPageTasks
      // 
      this.tabPageTasks.Controls.Add(this.checkBoxMoveToTrash);
      this.tabPageTasks.Controls.Add(this.groupBoxAufgabenListe);
      this.tabPageTasks.Controls.Add(this.buttonEditCathegories);
      this.tabPageTasks.Controls.Add(this.groupBoxDefaults);
      this.tabPageTasks.Location = new System.Drawing.Point(4, 22);
      this.tabPageTasks.Name = "tabPageTasks";
      this.tabPageTasks.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageTasks.Size = new System.Drawing.Size(446, 354);
      this.tabPageTasks.TabIndex = 2;
      this.tabPageTasks.Text = "Aufgaben";
      this.tabPageTasks.UseVisualStyleBackColor = true;
      // 
      // checkBoxMoveToTrash
      // 
      this.checkBoxMoveToTrash.AutoSize = true;
      this.checkBoxMoveToTrash.Location = new System.Drawing.Point(8, 329);
      this.checkBoxMoveToTrash.Name = "checkBoxMoveToTrash";
      this.checkBoxMoveToTrash.Size = new System.Drawing.Size(270, 17);
      this.checkBoxMoveToTrash.TabIndex = 3;
      this.checkBoxMoveToTrash.Text = "Gelöschte Aufgaben in den Papierkorb verschieben";
      this.toolTip1.SetToolTip(this.checkBoxMoveToTrash, "Aktivieren Sie diese Option, wenn Aufgaben nicht direkt gelöscht, \r\nsondern in den Papierkorb verschoben werden sollen.");
      this.checkBoxMoveToTrash.UseVisualStyleBackColor = true;
      this.checkBoxMoveToTrash.CheckedChanged += new System.EventHandler(this.checkBoxMoveToTrash_CheckedChanged);
      // 
      // groupBoxAufgabenListe
      // 
      this.groupBoxAufgabenListe.Controls.Add(this.comboBoxDateDisplayKind);
      this.groupBoxAufgabenListe.Controls.Add(this.label1);
      this.groupBoxAufgabenListe.Location = new System.Drawing.Point(8, 249);
      this.groupBoxAufgabenListe.Name = "groupBoxAufgabenListe";
      this.groupBoxAufgabenListe.Size = new System.Drawing.Size(431, 74);
      this.groupBoxAufgabenListe.TabIndex = 2;
      this.groupBoxAufgabenListe.TabStop = false;
      this.groupBoxAufgabenListe.Text = "Aufgaben-Liste";
      // 
      // comboBoxDateDisplayKind
      // 
      this.comboBoxDateDisplayKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxDateDisplayKind.FormattingEnabled = true;
      this.comboBoxDateDisplayKind.Items.AddRange(new object[] {
            "Relativ (gestern, morgen, übermorgen...)",
            "Anzeige des Datums",
            "Anzeige des Datums inkl. Wochentag"});
      this.comboBoxDateDisplayKind.Location = new System.Drawing.Point(208, 17);
      this.comboBoxDateDisplayKind.Name = "comboBoxDateDisplayKind";
      this.comboBoxDateDisplayKind.Size = new System.Drawing.Size(217, 21);
      this.comboBoxDateDisplayKind.TabIndex = 1;
      this.toolTip1.SetToolTip(this.comboBoxDateDisplayKind, "Steuert das Anzeigeverhalten in der Aufgaben-Liste\r\nund in den Erinnerungs-Dialogen. ");
      this.comboBoxDateDisplayKind.SelectedIndexChanged += new System.EventHandler(this.comboBoxDateDisplayKind_SelectedIndexChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(7, 20);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(195, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Anzeige des Beginn / Fälligkeitsdatums:";
      // 
      // buttonEditCathegories
      // 
      this.buttonEditCathegories.Location = new System.Drawing.Point(9, 220);
      this.buttonEditCathegories.Name = "buttonEditCathegories";
      this.buttonEditCathegories.Size = new System.Drawing.Size(135, 23);
      this.buttonEditCathegories.TabIndex = 1;
      this.buttonEditCathegories.Text = "Kategorien verwalten...";
      this.toolTip1.SetToolTip(this.buttonEditCathegories, "Verwaltung der Aufgaben-Kategorien");
      this.buttonEditCathegories.UseVisualStyleBackColor = true;
      this.buttonEditCathegories.Click += new System.EventHandler(this.buttonEditCathegories_Click);
      // 
      // groupBoxDefaults
      // 
      this.groupBoxDefaults.Controls.Add(this.checkBoxFinishOnLinkClick);
      this.groupBoxDefaults.Controls.Add(this.extendedTimePickerAlert);
      this.groupBoxDefaults.Controls.Add(this.extendedTimePickerDue);
      this.groupBoxDefaults.Controls.Add(this.extendedTimePickerBegin);
      this.groupBoxDefaults.Controls.Add(this.checkBoxSynchronizeDates);
      this.groupBoxDefaults.Controls.Add(this.comboBoxErinnerung);
      this.groupBoxDefaults.Controls.Add(this.labelErinnerungPreset);
      this.groupBoxDefaults.Controls.Add(this.comboBoxDefaultDueDate);
      this.groupBoxDefaults.Controls.Add(this.labelDue);
      this.groupBoxDefaults.Controls.Add(this.comboBoxBeginn);
      this.groupBoxDefaults.Controls.Add(this.labelBeginnDefault);
      this.groupBoxDefaults.Controls.Add(this.checkBoxDeleteFinishedTasks);
      this.groupBoxDefaults.Location = new System.Drawing.Point(9, 7);
      this.groupBoxDefaults.Name = "groupBoxDefaults";
      this.groupBoxDefaults.Size = new System.Drawing.Size(431, 207);
      this.groupBoxDefaults.TabIndex = 0;
      this.groupBoxDefaults.TabStop = false;
      this.groupBoxDefaults.Text = "Voreinstellung bei neuer Aufgabe";
      // 
      // extendedTimePickerAlert
      // 
      this.extendedTimePickerAlert.Location = new System.Drawing.Point(352, 148);
      this.extendedTimePickerAlert.Name = "extendedTimePickerAlert";
      this.extendedTimePickerAlert.Size = new System.Drawing.Size(64, 21);
      this.extendedTimePickerAlert.TabIndex = 7;
      this.toolTip1.SetToolTip(this.extendedTimePickerAlert, "Uhrzeit-Vorgabe für die benutzerdefinierte Erinnerung neu erstellter Aufgaben");
      this.extendedTimePickerAlert.Value = System.TimeSpan.Parse("00:30:00");
      this.extendedTimePickerAlert.Visible = false;
      this.extendedTimePickerAlert.ValueChanged += new System.EventHandler(this.extendedTimePickerAlert_ValueChanged);
      // 
      // extendedTimePickerDue
      // 
      this.extendedTimePickerDue.Location = new System.Drawing.Point(352, 119);
      this.extendedTimePickerDue.Name = "extendedTimePickerDue";
      this.extendedTimePickerDue.Size = new System.Drawing.Size(64, 21);
      this.extendedTimePickerDue.TabIndex = 5;
      this.toolTip1.SetToolTip(this.extendedTimePickerDue, "Uhrzeit-Vorgabe für die Fälligkeit neu erstellter Aufgaben\r\n");
      this.extendedTimePickerDue.Value = System.TimeSpan.Parse("00:30:00");
      this.extendedTimePickerDue.ValueChanged += new System.EventHandler(this.extendedTimePickerDue_ValueChanged);
      // 
      // extendedTimePickerBegin
      // 
      this.extendedTimePickerBegin.Location = new System.Drawing.Point(351, 90);
      this.extendedTimePickerBegin.Name = "extendedTimePickerBegin";
      this.extendedTimePickerBegin.Size = new System.Drawing.Size(64, 21);
      this.extendedTimePickerBegin.TabIndex = 3;
      this.toolTip1.SetToolTip(this.extendedTimePickerBegin, "Uhrzeit-Vorgabe für den Beginn neu erstellter Aufgaben");
      this.extendedTimePickerBegin.Value = System.TimeSpan.Parse("00:30:00");
      this.extendedTimePickerBegin.ValueChanged += new System.EventHandler(this.extendedTimePickerBegin_ValueChanged);
      this.extendedTimePickerBegin.Load += new System.EventHandler(this.extendedTimePickerBegin_Load);
      // 
      // checkBoxSynchronizeDates
      // 
      this.checkBoxSynchronizeDates.AutoSize = true;
      this.checkBoxSynchronizeDates.Location = new System.Drawing.Point(136, 174);
      this.checkBoxSynchronizeDates.Name = "checkBoxSynchronizeDates";
      this.checkBoxSynchronizeDates.Size = new System.Drawing.Size(166, 17);
      this.checkBoxSynchronizeDates.TabIndex = 8;
      this.checkBoxSynchronizeDates.Text = "Datum automatisch anpassen";
      this.toolTip1.SetToolTip(this.checkBoxSynchronizeDates, resources.GetString("checkBoxSynchronizeDates.ToolTip"));
      this.checkBoxSynchronizeDates.UseVisualStyleBackColor = true;
      this.checkBoxSynchronizeDates.CheckedChanged += new System.EventHandler(this.checkBoxSynchronizeDates_CheckedChanged);
      // 
      // comboBoxErinnerung
      // 
      this.comboBoxErinnerung.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.comboBoxErinnerung.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.comboBoxErinnerung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxErinnerung.FormattingEnabled = true;
      this.comboBoxErinnerung.Items.AddRange(new object[] {
            "Am Fälligkeitstag",
            "Wie Beginndatum",
            "Benutzerdefiniert"});
      this.comboBoxErinnerung.Location = new System.Drawing.Point(136, 148);
      this.comboBoxErinnerung.Name = "comboBoxErinnerung";
      this.comboBoxErinnerung.Size = new System.Drawing.Size(210, 21);
      this.comboBoxErinnerung.TabIndex = 6;
      this.toolTip1.SetToolTip(this.comboBoxErinnerung, "Legt fest, welches Erinnerungs-Datum als Vorgabe für neue Aufgaben genommen wird.\r\nDie Einstellung \"Benutzerdefiniert\" verwendet den aktuellen Tag und die hier eingestellte Uhrzeit.\r\n");
      this.comboBoxErinnerung.SelectedIndexChanged += new System.EventHandler(this.comboBoxErinnerung_SelectedIndexChanged);
      // 
      // labelErinnerungPreset
      // 
      this.labelErinnerungPreset.AutoSize = true;
      this.labelErinnerungPreset.Location = new System.Drawing.Point(59, 151);
      this.labelErinnerungPreset.Name = "labelErinnerungPreset";
      this.labelErinnerungPreset.Size = new System.Drawing.Size(61, 13);
      this.labelErinnerungPreset.TabIndex = 5;
      this.labelErinnerungPreset.Text = "Erinnerung:";
      // 
      // comboBoxDefaultDueDate
      // 
      this.comboBoxDefaultDueDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxDefaultDueDate.FormattingEnabled = true;
      this.comboBoxDefaultDueDate.Items.AddRange(new object[] {
            "Heute",
            "Morgen",
            "Übermorgen",
            "Innerhalb einer Woche",
            "Bis Ende der aktuellen Arbeitswoche",
            "Bis Ende der aktuellen Woche",
            "Innerhalb 2 Wochen",
            "Innerhalb einem Monat",
            "Bis Ende des aktuellen Monats",
            "Irgendwann",
            "Benutzerdefiniert"});
      this.comboBoxDefaultDueDate.Location = new System.Drawing.Point(136, 118);
      this.comboBoxDefaultDueDate.Name = "comboBoxDefaultDueDate";
      this.comboBoxDefaultDueDate.Size = new System.Drawing.Size(210, 21);
      this.comboBoxDefaultDueDate.TabIndex = 4;
      this.toolTip1.SetToolTip(this.comboBoxDefaultDueDate, "Legt fest, welches Fälligkeits-Datum (relativ zum aktuellen Tag)\r\n als Vorgabe für neue Aufgaben genommen wird.\r\n");
      this.comboBoxDefaultDueDate.SelectedIndexChanged += new System.EventHandler(this.comboBoxDefaultDueDate_SelectedIndexChanged);
      // 
      // labelDue
      // 
      this.labelDue.AutoSize = true;
      this.labelDue.Location = new System.Drawing.Point(8, 121);
      this.labelDue.Name = "labelDue";
      this.labelDue.Size = new System.Drawing.Size(112, 13);
      this.labelDue.TabIndex = 3;
      this.labelDue.Text = "Fälligkeit der Aufgabe:";
      // 
      // comboBoxBeginn
      // 
      this.comboBoxBeginn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxBeginn.FormattingEnabled = true;
      this.comboBoxBeginn.Items.AddRange(new object[] {
            "Am Fälligkeits-Tag",
            "1 Tag vorher",
            "2 Tage vorher",
            "3 Tage vorher",
            "1 Woche vorher",
            "Heute",
            "Benutzerdefiniert"});
      this.comboBoxBeginn.Location = new System.Drawing.Point(136, 90);
      this.comboBoxBeginn.Name = "comboBoxBeginn";
      this.comboBoxBeginn.Size = new System.Drawing.Size(210, 21);
      this.comboBoxBeginn.TabIndex = 2;
      this.toolTip1.SetToolTip(this.comboBoxBeginn, "Legt fest, welches Beginn-Datum (relativ zum Fäligkeitdatum)\r\n als Vorgabe für neue Aufgaben genommen wird.");
      this.comboBoxBeginn.SelectedIndexChanged += new System.EventHandler(this.comboBoxBeginn_SelectedIndexChanged);
      // 
      // labelBeginnDefault
      // 
      this.labelBeginnDefault.AutoSize = true;
      this.labelBeginnDefault.Location = new System.Drawing.Point(8, 93);
      this.labelBeginnDefault.Name = "labelBeginnDefault";
      this.labelBeginnDefault.Size = new System.Drawing.Size(104, 13);
      this.labelBeginnDefault.TabIndex = 1;
      this.labelBeginnDefault.Text = "Beginn der Aufgabe:";
      // 
      // checkBoxDeleteFinishedTasks
      // 
      this.checkBoxDeleteFinishedTasks.AutoSize = true;
      this.checkBoxDeleteFinishedTasks.Location = new System.Drawing.Point(7, 20);
      this.checkBoxDeleteFinishedTasks.Name = "checkBoxDeleteFinishedTasks";
      this.checkBoxDeleteFinishedTasks.Size = new System.Drawing.Size(216, 17);
      this.checkBoxDeleteFinishedTasks.TabIndex = 0;
      this.checkBoxDeleteFinishedTasks.Text = "Erledigte Aufgaben automatisch löschen";
      this.toolTip1.SetToolTip(this.checkBoxDeleteFinishedTasks, "Löscht Aufgaben, wenn sie als erledigt markiert werden \r\nbzw. verschiebt sie in den Papierkorb (wenn aktiv)");
      this.checkBoxDeleteFinishedTasks.UseVisualStyleBackColor = true;
      this.checkBoxDeleteFinishedTasks.CheckedChanged += new System.EventHandler(this.checkBoxDeleteFinishedTasks_CheckedChanged);
      // 
      // tabPageErinnerungen
      // 
      this.tabPageErinnerungen.Controls.Add(this.groupBox2);
      this.tabPageErinnerungen.Controls.Add(this.groupBoxErinnerungen);
      this.tabPageErinnerungen.Location = new System.Drawing.Point(4, 22);
      this.tabPageErinnerungen.Name = "tabPageErinnerungen";
      this.tabPageErinnerungen.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageErinnerungen.Size = new System.Drawing.Size(446, 354);
      this.tabPageErinnerungen.TabIndex = 3;
      this.tabPageErinnerungen.Text = "Erinnerungen";
      this.tabPageErinnerungen.UseVisualStyleBackColor = true;
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.comboBoxErinnerungsDialogPosition);
      this.groupBox2.Controls.Add(this.label2);
      this.groupBox2.Location = new System.Drawing.Point(7, 193);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(424, 90);
      this.groupBox2.TabIndex = 2;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Position der Erinnerungsdialoge";
      // 
      // comboBoxErinnerungsDialogPosition
      // 
      this.comboBoxErinnerungsDialogPosition.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
      this.comboBoxErinnerungsDialogPosition.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.comboBoxErinnerungsDialogPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxErinnerungsDialogPosition.FormattingEnabled = true;
      this.comboBoxErinnerungsDialogPosition.Location = new System.Drawing.Point(15, 47);
      this.comboBoxErinnerungsDialogPosition.Name = "comboBoxErinnerungsDialogPosition";
      this.comboBoxErinnerungsDialogPosition.Size = new System.Drawing.Size(240, 21);
      this.comboBoxErinnerungsDialogPosition.TabIndex = 1;
      this.toolTip1.SetToolTip(this.comboBoxErinnerungsDialogPosition, "Vorgabe, an welcher Position die Erinnerungsdialoge angezeigt werden sollen");
      this.comboBoxErinnerungsDialogPosition.SelectedValueChanged += new System.EventHandler(this.comboBoxErinnerungsDialogPosition_SelectedValueChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(12, 20);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(152, 13);
      this.label2.TabIndex = 0;
      this.label2.Text = "Öffne die Erinnerungsdialoge...";
      // 
      // groupBoxErinnerungen
      // 
      this.groupBoxErinnerungen.Controls.Add(this.labelAbWindows10Info);
      this.groupBoxErinnerungen.Controls.Add(this.checkBoxSprachausgabe);
      this.groupBoxErinnerungen.Controls.Add(this.groupBox1);
      this.groupBoxErinnerungen.Controls.Add(this.labelMinuten);
      this.groupBoxErinnerungen.Controls.Add(this.numericUpDownAlarmSnoozeTime);
      this.groupBoxErinnerungen.Controls.Add(this.labelErneutErinnern);
      this.groupBoxErinnerungen.Location = new System.Drawing.Point(0, 0);
      this.groupBoxErinnerungen.Name = "groupBoxErinnerungen";
      this.groupBoxErinnerungen.Size = new System.Drawing.Size(431, 187);
      this.groupBoxErinnerungen.TabIndex = 1;
      this.groupBoxErinnerungen.TabStop = false;
      this.groupBoxErinnerungen.Text = "Erinnerungen";
      // 
      // labelAbWindows10Info
      // 
      this.labelAbWindows10Info.AutoSize = true;
      this.labelAbWindows10Info.Location = new System.Drawing.Point(149, 158);
      this.labelAbWindows10Info.Name = "labelAbWindows10Info";
      this.labelAbWindows10Info.Size = new System.Drawing.Size(147, 13);
      this.labelAbWindows10Info.TabIndex = 7;
      this.labelAbWindows10Info.Text = "(Nur mit Windows 10 möglich)";
      // 
      // checkBoxSprachausgabe
      // 
      this.checkBoxSprachausgabe.AutoSize = true;
      this.checkBoxSprachausgabe.Location = new System.Drawing.Point(16, 157);
      this.checkBoxSprachausgabe.Name = "checkBoxSprachausgabe";
      this.checkBoxSprachausgabe.Size = new System.Drawing.Size(135, 17);
      this.checkBoxSprachausgabe.TabIndex = 6;
      this.checkBoxSprachausgabe.Text = "Erinnerungen vorlesen ";
      this.toolTip1.SetToolTip(this.checkBoxSprachausgabe, "Automatische Sprachausgabe des Erinnerungs-Textes");
      this.checkBoxSprachausgabe.UseVisualStyleBackColor = true;
      this.checkBoxSprachausgabe.CheckedChanged += new System.EventHandler(this.checkBoxSprachausgabe_CheckedChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.buttonTestSound);
      this.groupBox1.Controls.Add(this.buttonChooseSoundFile);
      this.groupBox1.Controls.Add(this.labelSoundFile);
      this.groupBox1.Controls.Add(this.radioButtonOwnSound);
      this.groupBox1.Controls.Add(this.radioButtonStandardSound);
      this.groupBox1.Controls.Add(this.checkBoxPlaysound);
      this.groupBox1.Location = new System.Drawing.Point(7, 73);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(418, 77);
      this.groupBox1.TabIndex = 5;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Alarmklang für Erinnerungen";
      // 
      // buttonTestSound
      // 
      this.buttonTestSound.Location = new System.Drawing.Point(324, 9);
      this.buttonTestSound.Name = "buttonTestSound";
      this.buttonTestSound.Size = new System.Drawing.Size(83, 23);
      this.buttonTestSound.TabIndex = 5;
      this.buttonTestSound.Text = "Klang Testen";
      this.toolTip1.SetToolTip(this.buttonTestSound, "Klicken Sie hier, um den ausgewählten Klang zu testen.");
      this.buttonTestSound.UseVisualStyleBackColor = true;
      this.buttonTestSound.Click += new System.EventHandler(this.buttonTestSound_Click);
      // 
      // buttonChooseSoundFile
      // 
      this.buttonChooseSoundFile.Enabled = false;
      this.buttonChooseSoundFile.Location = new System.Drawing.Point(295, 38);
      this.buttonChooseSoundFile.Name = "buttonChooseSoundFile";
      this.buttonChooseSoundFile.Size = new System.Drawing.Size(112, 23);
      this.buttonChooseSoundFile.TabIndex = 4;
      this.buttonChooseSoundFile.Text = "Datei auswählen...";
      this.toolTip1.SetToolTip(this.buttonChooseSoundFile, "Wählen Sie eine eigene MP3-Datei aus");
      this.buttonChooseSoundFile.UseVisualStyleBackColor = true;
      this.buttonChooseSoundFile.Click += new System.EventHandler(this.buttonChooseSoundFile_Click);
      // 
      // labelSoundFile
      // 
      this.labelSoundFile.AutoSize = true;
      this.labelSoundFile.Location = new System.Drawing.Point(9, 70);
      this.labelSoundFile.Name = "labelSoundFile";
      this.labelSoundFile.Size = new System.Drawing.Size(0, 13);
      this.labelSoundFile.TabIndex = 3;
      // 
      // radioButtonOwnSound
      // 
      this.radioButtonOwnSound.AutoSize = true;
      this.radioButtonOwnSound.Location = new System.Drawing.Point(130, 41);
      this.radioButtonOwnSound.Name = "radioButtonOwnSound";
      this.radioButtonOwnSound.Size = new System.Drawing.Size(90, 17);
      this.radioButtonOwnSound.TabIndex = 2;
      this.radioButtonOwnSound.Text = "eigener Klang";
      this.toolTip1.SetToolTip(this.radioButtonOwnSound, "Wählen Sie eine eigene MP3-Datei aus");
      this.radioButtonOwnSound.UseVisualStyleBackColor = true;
      this.radioButtonOwnSound.CheckedChanged += new System.EventHandler(this.radioButtonOwnSound_CheckedChanged);
      // 
      // radioButtonStandardSound
      // 
      this.radioButtonStandardSound.AutoSize = true;
      this.radioButtonStandardSound.Checked = true;
      this.radioButtonStandardSound.Location = new System.Drawing.Point(9, 44);
      this.radioButtonStandardSound.Name = "radioButtonStandardSound";
      this.radioButtonStandardSound.Size = new System.Drawing.Size(115, 17);
      this.radioButtonStandardSound.TabIndex = 1;
      this.radioButtonStandardSound.TabStop = true;
      this.radioButtonStandardSound.Text = "Mitgelieferter Klang";
      this.toolTip1.SetToolTip(this.radioButtonStandardSound, "Wählt den mitgelieferten Alarmklang aus");
      this.radioButtonStandardSound.UseVisualStyleBackColor = true;
      // 
      // checkBoxPlaysound
      // 
      this.checkBoxPlaysound.AutoSize = true;
      this.checkBoxPlaysound.Location = new System.Drawing.Point(9, 20);
      this.checkBoxPlaysound.Name = "checkBoxPlaysound";
      this.checkBoxPlaysound.Size = new System.Drawing.Size(290, 17);
      this.checkBoxPlaysound.TabIndex = 0;
      this.checkBoxPlaysound.Text = "Beim Anzeigen von Erinnerungen einen Klang abspielen";
      this.toolTip1.SetToolTip(this.checkBoxPlaysound, "Aktivieren Sie diese Option, wenn beim Anzeigen einer Erinnerung ein\r\nMP3-Klang abgespielt werden soll.");
      this.checkBoxPlaysound.UseVisualStyleBackColor = true;
      this.checkBoxPlaysound.CheckedChanged += new System.EventHandler(this.checkBoxPlaysound_CheckedChanged);
      // 
      // labelMinuten
      // 
      this.labelMinuten.AutoSize = true;
      this.labelMinuten.Location = new System.Drawing.Point(257, 26);
      this.labelMinuten.Name = "labelMinuten";
      this.labelMinuten.Size = new System.Drawing.Size(45, 13);
      this.labelMinuten.TabIndex = 4;
      this.labelMinuten.Text = "Minuten";
      // 
      // numericUpDownAlarmSnoozeTime
      // 
      this.numericUpDownAlarmSnoozeTime.Location = new System.Drawing.Point(200, 24);
      this.numericUpDownAlarmSnoozeTime.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
      this.numericUpDownAlarmSnoozeTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDownAlarmSnoozeTime.Name = "numericUpDownAlarmSnoozeTime";
      this.numericUpDownAlarmSnoozeTime.Size = new System.Drawing.Size(51, 20);
      this.numericUpDownAlarmSnoozeTime.TabIndex = 3;
      this.toolTip1.SetToolTip(this.numericUpDownAlarmSnoozeTime, "Vorgabe-Wert für die Schaltfläche \"Erneut erinnern\" und beim Schließen des Erinnerungs-Fenster über \"X\"");
      this.numericUpDownAlarmSnoozeTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.numericUpDownAlarmSnoozeTime.ValueChanged += new System.EventHandler(this.numericUpDownAlarmSnoozeTime_ValueChanged);
      this.numericUpDownAlarmSnoozeTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownAlarmSnoozeTime_KeyPress);
      // 
      // labelErneutErinnern
      // 
      this.labelErneutErinnern.AutoSize = true;
      this.labelErneutErinnern.Location = new System.Drawing.Point(19, 26);
      this.labelErneutErinnern.Name = "labelErneutErinnern";
      this.labelErneutErinnern.Size = new System.Drawing.Size(175, 13);
      this.labelErneutErinnern.TabIndex = 2;
      this.labelErneutErinnern.Text = "Standard-Wert für \"erneut erinnern\"";
      this.toolTip1.SetToolTip(this.labelErneutErinnern, "Vorgabe-Wert für die Schaltfläche \"Erneut erinnern\" und beim Schließen des Erinnerungs-Fenster über \"X\"");
      // 
      // TabPageData
      // 
      this.TabPageData.Controls.Add(this.buttonBackupNow);
      this.TabPageData.Controls.Add(this.buttonRestore);
      this.TabPageData.Controls.Add(this.groupBoxKlebezettelImport);
      this.TabPageData.Controls.Add(this.groupBoxMoveData);
      this.TabPageData.Controls.Add(this.groupBoxDaten);
      this.TabPageData.Location = new System.Drawing.Point(4, 22);
      this.TabPageData.Name = "TabPageData";
      this.TabPageData.Padding = new System.Windows.Forms.Padding(3);
      this.TabPageData.Size = new System.Drawing.Size(446, 311);
      this.TabPageData.TabIndex = 1;
      this.TabPageData.Text = "Daten";
      this.TabPageData.UseVisualStyleBackColor = true;
      // 
      // buttonBackupNow
      // 
      this.buttonBackupNow.Location = new System.Drawing.Point(155, 272);
      this.buttonBackupNow.Name = "buttonBackupNow";
      this.buttonBackupNow.Size = new System.Drawing.Size(114, 23);
      this.buttonBackupNow.TabIndex = 5;
      this.buttonBackupNow.Text = "Daten jetzt sichern";
      this.toolTip1.SetToolTip(this.buttonBackupNow, "Führt eine Datensicherung jetzt aus");
      this.buttonBackupNow.UseVisualStyleBackColor = true;
      this.buttonBackupNow.Click += new System.EventHandler(this.buttonBackupNow_Click);
      // 
      // buttonRestore
      // 
      this.buttonRestore.Location = new System.Drawing.Point(10, 272);
      this.buttonRestore.Name = "buttonRestore";
      this.buttonRestore.Size = new System.Drawing.Size(139, 23);
      this.buttonRestore.TabIndex = 4;
      this.buttonRestore.Text = "Daten wiederherstellen...";
      this.toolTip1.SetToolTip(this.buttonRestore, "Im Falle eines Datenverlusts kann mit dieser Schaltfläche \r\naus einer Liste mit Datensicherung eine Datenwiederherstellung durchgeführt werden.");
      this.buttonRestore.UseVisualStyleBackColor = true;
      this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
      // 
      // groupBoxKlebezettelImport
      // 
      this.groupBoxKlebezettelImport.Controls.Add(this.labelKlebezettelImportInfo);
      this.groupBoxKlebezettelImport.Controls.Add(this.buttonKlebezettelImport);
      this.groupBoxKlebezettelImport.Location = new System.Drawing.Point(8, 195);
      this.groupBoxKlebezettelImport.Name = "groupBoxKlebezettelImport";
      this.groupBoxKlebezettelImport.Size = new System.Drawing.Size(430, 64);
      this.groupBoxKlebezettelImport.TabIndex = 3;
      this.groupBoxKlebezettelImport.TabStop = false;
      this.groupBoxKlebezettelImport.Text = "Import von Daten aus \"Klebezettel NG\"";
      // 
      // labelKlebezettelImportInfo
      // 
      this.labelKlebezettelImportInfo.AutoSize = true;
      this.labelKlebezettelImportInfo.Location = new System.Drawing.Point(12, 16);
      this.labelKlebezettelImportInfo.Name = "labelKlebezettelImportInfo";
      this.labelKlebezettelImportInfo.Size = new System.Drawing.Size(188, 13);
      this.labelKlebezettelImportInfo.TabIndex = 1;
      this.labelKlebezettelImportInfo.Text = "Der Import wurde bereits durchgeführt.";
      this.labelKlebezettelImportInfo.Visible = false;
      // 
      // buttonKlebezettelImport
      // 
      this.buttonKlebezettelImport.Location = new System.Drawing.Point(9, 35);
      this.buttonKlebezettelImport.Name = "buttonKlebezettelImport";
      this.buttonKlebezettelImport.Size = new System.Drawing.Size(142, 23);
      this.buttonKlebezettelImport.TabIndex = 0;
      this.buttonKlebezettelImport.Text = "Import von &Klebezettel";
      this.toolTip1.SetToolTip(this.buttonKlebezettelImport, "Importiert Notizen von der Software \"Klebezettel NG\" mit Erinnerungen");
      this.buttonKlebezettelImport.UseVisualStyleBackColor = true;
      this.buttonKlebezettelImport.Click += new System.EventHandler(this.buttonKlebezettelImport_Click);
      // 
      // groupBoxMoveData
      // 
      this.groupBoxMoveData.Controls.Add(this.labelPortableVersion);
      this.groupBoxMoveData.Controls.Add(this.labelDatenPfad);
      this.groupBoxMoveData.Controls.Add(this.buttonMoveData);
      this.groupBoxMoveData.Location = new System.Drawing.Point(6, 79);
      this.groupBoxMoveData.Name = "groupBoxMoveData";
      this.groupBoxMoveData.Size = new System.Drawing.Size(431, 110);
      this.groupBoxMoveData.TabIndex = 2;
      this.groupBoxMoveData.TabStop = false;
      this.groupBoxMoveData.Text = "Daten verschieben";
      // 
      // labelPortableVersion
      // 
      this.labelPortableVersion.Location = new System.Drawing.Point(131, 65);
      this.labelPortableVersion.Name = "labelPortableVersion";
      this.labelPortableVersion.Size = new System.Drawing.Size(294, 37);
      this.labelPortableVersion.TabIndex = 2;
      this.labelPortableVersion.Text = "Sie benutzen die portable Version von Aufgaben. Mit dieser Version ist das Verschieben der Daten nicht möglich.";
      // 
      // labelDatenPfad
      // 
      this.labelDatenPfad.Location = new System.Drawing.Point(10, 16);
      this.labelDatenPfad.Name = "labelDatenPfad";
      this.labelDatenPfad.Size = new System.Drawing.Size(415, 42);
      this.labelDatenPfad.TabIndex = 1;
      this.labelDatenPfad.Text = "[Datenpfad]";
      this.toolTip1.SetToolTip(this.labelDatenPfad, "Doppelklicken Sie auf diesen Text, um das Datenverzeichnis im Windows Explorer zu öffnen.");
      this.labelDatenPfad.DoubleClick += new System.EventHandler(this.labelDatenPfad_DoubleClick);
      // 
      // buttonMoveData
      // 
      this.buttonMoveData.Location = new System.Drawing.Point(6, 65);
      this.buttonMoveData.Name = "buttonMoveData";
      this.buttonMoveData.Size = new System.Drawing.Size(119, 23);
      this.buttonMoveData.TabIndex = 0;
      this.buttonMoveData.Text = "Daten &verschieben...";
      this.buttonMoveData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.toolTip1.SetToolTip(this.buttonMoveData, "Wenn Sie die Daten von Aufgaben in einem anderen Verzeichnis ablegen möchten, \r\ndann können Sie das über diese Schaltfläche erledigen.");
      this.buttonMoveData.UseVisualStyleBackColor = true;
      this.buttonMoveData.Click += new System.EventHandler(this.buttonMoveData_Click);
      // 
      // groupBoxDaten
      // 
      this.groupBoxDaten.Controls.Add(this.checkBoxDontRemindCleanDoneTasks);
      this.groupBoxDaten.Controls.Add(this.checkBoxAutocleanDoneTasks);
      this.groupBoxDaten.Controls.Add(this.buttonDelete);
      this.groupBoxDaten.Controls.Add(this.labelTage);
      this.groupBoxDaten.Controls.Add(this.numericUpDownDeleteOldTasksDays);
      this.groupBoxDaten.Controls.Add(this.labelClean);
      this.groupBoxDaten.Location = new System.Drawing.Point(6, 6);
      this.groupBoxDaten.Name = "groupBoxDaten";
      this.groupBoxDaten.Size = new System.Drawing.Size(434, 67);
      this.groupBoxDaten.TabIndex = 1;
      this.groupBoxDaten.TabStop = false;
      this.groupBoxDaten.Text = "Daten bereinigen";
      // 
      // checkBoxDontRemindCleanDoneTasks
      // 
      this.checkBoxDontRemindCleanDoneTasks.AutoSize = true;
      this.checkBoxDontRemindCleanDoneTasks.Location = new System.Drawing.Point(210, 42);
      this.checkBoxDontRemindCleanDoneTasks.Name = "checkBoxDontRemindCleanDoneTasks";
      this.checkBoxDontRemindCleanDoneTasks.Size = new System.Drawing.Size(222, 17);
      this.checkBoxDontRemindCleanDoneTasks.TabIndex = 5;
      this.checkBoxDontRemindCleanDoneTasks.Text = "Keine Erinnerung zum Löschen  anzeigen";
      this.toolTip1.SetToolTip(this.checkBoxDontRemindCleanDoneTasks, "Vermeidet das Anzeigen einer Erinnerung, die auf ältere erledigte Aufgaben \r\nhinweist, die gelöscht werden können.");
      this.checkBoxDontRemindCleanDoneTasks.UseVisualStyleBackColor = true;
      this.checkBoxDontRemindCleanDoneTasks.CheckedChanged += new System.EventHandler(this.checkBoxDontRemindCleanDoneTasks_CheckedChanged);
      // 
      // checkBoxAutocleanDoneTasks
      // 
      this.checkBoxAutocleanDoneTasks.AutoSize = true;
      this.checkBoxAutocleanDoneTasks.Location = new System.Drawing.Point(10, 42);
      this.checkBoxAutocleanDoneTasks.Name = "checkBoxAutocleanDoneTasks";
      this.checkBoxAutocleanDoneTasks.Size = new System.Drawing.Size(202, 17);
      this.checkBoxAutocleanDoneTasks.TabIndex = 4;
      this.checkBoxAutocleanDoneTasks.Text = "Bereinigung &automatisch durchführen";
      this.toolTip1.SetToolTip(this.checkBoxAutocleanDoneTasks, "Aktivieren Sie diese Option, wenn das Löschen von erledigten Aufgaben \r\nnach dem angegebenen Zeitraum automatisch im Hintergrund erfolgen soll.");
      this.checkBoxAutocleanDoneTasks.UseVisualStyleBackColor = true;
      this.checkBoxAutocleanDoneTasks.Click += new System.EventHandler(this.checkBoxAutocleanDoneTasks_CheckedChanged);
      // 
      // buttonDelete
      // 
      this.buttonDelete.Location = new System.Drawing.Point(354, 16);
      this.buttonDelete.Name = "buttonDelete";
      this.buttonDelete.Size = new System.Drawing.Size(75, 23);
      this.buttonDelete.TabIndex = 3;
      this.buttonDelete.Text = "&Löschen";
      this.toolTip1.SetToolTip(this.buttonDelete, "Löscht erledigte Aufgaben die älter sind wie der angegebene Zeitraum in Tagen");
      this.buttonDelete.UseVisualStyleBackColor = true;
      this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
      // 
      // labelTage
      // 
      this.labelTage.AutoSize = true;
      this.labelTage.Location = new System.Drawing.Point(294, 20);
      this.labelTage.Name = "labelTage";
      this.labelTage.Size = new System.Drawing.Size(54, 13);
      this.labelTage.TabIndex = 2;
      this.labelTage.Text = "Tage sind";
      // 
      // numericUpDownDeleteOldTasksDays
      // 
      this.numericUpDownDeleteOldTasksDays.Location = new System.Drawing.Point(235, 18);
      this.numericUpDownDeleteOldTasksDays.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
      this.numericUpDownDeleteOldTasksDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDownDeleteOldTasksDays.Name = "numericUpDownDeleteOldTasksDays";
      this.numericUpDownDeleteOldTasksDays.Size = new System.Drawing.Size(53, 20);
      this.numericUpDownDeleteOldTasksDays.TabIndex = 1;
      this.toolTip1.SetToolTip(this.numericUpDownDeleteOldTasksDays, "Vorgabe, nach wie vielen Tagen erledigte Aufgaben gelöscht werden sollen.\r\n");
      this.numericUpDownDeleteOldTasksDays.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
      this.numericUpDownDeleteOldTasksDays.ValueChanged += new System.EventHandler(this.checkBoxAutocleanDoneTasks_CheckedChanged);
      // 
      // labelClean
      // 
      this.labelClean.AutoSize = true;
      this.labelClean.Location = new System.Drawing.Point(7, 20);
      this.labelClean.Name = "labelClean";
      this.labelClean.Size = new System.Drawing.Size(224, 13);
      this.labelClean.TabIndex = 0;
      this.labelClean.Text = "Alle erledigten Aufgaben löschen, die älter als ";
      // 
      // toolTip1
      // 
      this.toolTip1.AutoPopDelay = 10000;
      this.toolTip1.InitialDelay = 200;
      this.toolTip1.IsBalloon = true;
      this.toolTip1.ReshowDelay = 100;
      this.toolTip1.ShowAlways = true;
      // 
      // openSoundFileDialog
      // 
      this.openSoundFileDialog.Filter = "Audio-Dateien|*.wav;*.mp3;*.wma|Alle Dateien|*.*";
      // 
      // checkBoxFinishOnLinkClick
      // 
      this.checkBoxFinishOnLinkClick.AutoSize = true;
      this.checkBoxFinishOnLinkClick.Location = new System.Drawing.Point(6, 43);
      this.checkBoxFinishOnLinkClick.Name = "checkBoxFinishOnLinkClick";
      this.checkBoxFinishOnLinkClick.Size = new System.Drawing.Size(234, 17);
      this.checkBoxFinishOnLinkClick.TabIndex = 9;
      this.checkBoxFinishOnLinkClick.Text = "Beim Klick auf einen Link Aufgabe erledigen";
      this.toolTip1.SetToolTip(this.checkBoxFinishOnLinkClick, "Markiert eine Aufgabe als erledigt, wenn ein Link in der Aufgabe \r\nim Erinnerungs-Dialog angeklickt wurde.");
      this.checkBoxFinishOnLinkClick.UseVisualStyleBackColor = true;
      this.checkBoxFinishOnLinkClick.CheckedChanged += new System.EventHandler(this.checkBoxFinishOnLinkClick_CheckedChanged);
      // 
      // OptionenView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(454, 380);
      this.Controls.Add(this.tabControlOptions);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "OptionenView";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Einstellungen und Datenpflege";
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionenView_HelpRequested);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OptionenView_KeyDown);
      this.tabControlOptions.ResumeLayout(false);
      this.tabPageCommon.ResumeLayout(false);
      this.groupBox4.ResumeLayout(false);
      this.groupBox4.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.groupBoxBestaetigungen.ResumeLayout(false);
      this.groupBoxBestaetigungen.PerformLayout();
      this.groupBoxStartup.ResumeLayout(false);
      this.groupBoxStartup.PerformLayout();
      this.groupBoxTasksFlyout.ResumeLayout(false);
      this.groupBoxTasksFlyout.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTasksFlyout)).EndInit();
      this.tabPageTasks.ResumeLayout(false);
      this.tabPageTasks.PerformLayout();
      this.groupBoxAufgabenListe.ResumeLayout(false);
      this.groupBoxAufgabenListe.PerformLayout();
      this.groupBoxDefaults.ResumeLayout(false);
      this.groupBoxDefaults.PerformLayout();
      this.tabPageErinnerungen.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBoxErinnerungen.ResumeLayout(false);
      this.groupBoxErinnerungen.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarmSnoozeTime)).EndInit();
      this.TabPageData.ResumeLayout(false);
      this.groupBoxKlebezettelImport.ResumeLayout(false);
      this.groupBoxKlebezettelImport.PerformLayout();
      this.groupBoxMoveData.ResumeLayout(false);
      this.groupBoxDaten.ResumeLayout(false);
      this.groupBoxDaten.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeleteOldTasksDays)).EndInit();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TabControl tabControlOptions;
    private System.Windows.Forms.TabPage tabPageCommon;
    private System.Windows.Forms.TabPage tabPageTasks;
    private System.Windows.Forms.TabPage TabPageData;
    private System.Windows.Forms.GroupBox groupBoxDaten;
    private System.Windows.Forms.CheckBox checkBoxAutocleanDoneTasks;
    private System.Windows.Forms.Button buttonDelete;
    private System.Windows.Forms.Label labelTage;
    private System.Windows.Forms.NumericUpDown numericUpDownDeleteOldTasksDays;
    private System.Windows.Forms.Label labelClean;
    private System.Windows.Forms.GroupBox groupBoxTasksFlyout;
    private System.Windows.Forms.Label labelMinutes;
    private System.Windows.Forms.NumericUpDown numericUpDownTasksFlyout;
    private System.Windows.Forms.CheckBox checkBoxShowTasksFlyout;
    private System.Windows.Forms.GroupBox groupBoxMoveData;
    private System.Windows.Forms.Button buttonMoveData;
    private System.Windows.Forms.GroupBox groupBoxStartup;
    private System.Windows.Forms.CheckBox checkBoxStartOnWindowsStart;
    private System.Windows.Forms.CheckBox checkBoxShowTaskListOnProgramStart;
    private System.Windows.Forms.Label labelDatenPfad;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.GroupBox groupBoxKlebezettelImport;
    private System.Windows.Forms.Button buttonKlebezettelImport;
    private System.Windows.Forms.Label labelKlebezettelImportInfo;
    private System.Windows.Forms.Label labelPortableVersion;
    private System.Windows.Forms.GroupBox groupBoxErinnerungen;
    private System.Windows.Forms.Label labelMinuten;
    private System.Windows.Forms.NumericUpDown numericUpDownAlarmSnoozeTime;
    private System.Windows.Forms.Label labelErneutErinnern;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton radioButtonOwnSound;
    private System.Windows.Forms.RadioButton radioButtonStandardSound;
    private System.Windows.Forms.CheckBox checkBoxPlaysound;
    private System.Windows.Forms.Label labelSoundFile;
    private System.Windows.Forms.Button buttonChooseSoundFile;
    private System.Windows.Forms.Button buttonTestSound;
    private System.Windows.Forms.OpenFileDialog openSoundFileDialog;
    private System.Windows.Forms.TabPage tabPageErinnerungen;
    private System.Windows.Forms.GroupBox groupBoxDefaults;
    private System.Windows.Forms.CheckBox checkBoxDeleteFinishedTasks;
    private System.Windows.Forms.ComboBox comboBoxBeginn;
    private System.Windows.Forms.Label labelBeginnDefault;
    private System.Windows.Forms.ComboBox comboBoxDefaultDueDate;
    private System.Windows.Forms.Label labelDue;
    private System.Windows.Forms.Button buttonEditCathegories;
    private System.Windows.Forms.ComboBox comboBoxErinnerung;
    private System.Windows.Forms.Label labelErinnerungPreset;
    private System.Windows.Forms.GroupBox groupBoxAufgabenListe;
    private System.Windows.Forms.ComboBox comboBoxDateDisplayKind;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button buttonRestore;
    private System.Windows.Forms.CheckBox checkBoxMoveToTrash;
    private System.Windows.Forms.GroupBox groupBoxBestaetigungen;
    private System.Windows.Forms.CheckBox checkBoxExitQuestion;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.ComboBox comboBoxErinnerungsDialogPosition;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button buttonBackupNow;
    private System.Windows.Forms.CheckBox checkBoxSprachausgabe;
    private System.Windows.Forms.Label labelAbWindows10Info;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.ComboBox comboBoxLogLevel;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.CheckBox checkBoxSynchronizeDates;
    private System.Windows.Forms.CheckBox checkBoxDontRemindCleanDoneTasks;
    private ExtendedTimePicker extendedTimePickerAlert;
    private ExtendedTimePicker extendedTimePickerDue;
    private ExtendedTimePicker extendedTimePickerBegin;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.DateTimePicker dateTimePickerMorgens;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.DateTimePicker dateTimePickerNachts;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.DateTimePicker dateTimePickerAbends;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.DateTimePicker dateTimePickerNachmittags;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.DateTimePicker dateTimePickerMittags;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.DateTimePicker dateTimePickerVormittags;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.CheckBox checkBoxFinishOnLinkClick;
  }
}
