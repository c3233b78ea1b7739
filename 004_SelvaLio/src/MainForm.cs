/*
 * Shows a grid that pairs each English resource string with its translation from a local language
 * file, and saves the translations back to that file. On Load, the form picks the language file,
 * optionally downloads fresh English and server copies, then ParseResourceFile merges them into
 * TranslateItem rows. ProcessModifiedRow colours each row and flags changed English or missing
 * placeholders, both at load and after every cell edit. Edits set _isDataChanged, which makes
 * closing offer a save. Save rebuilds a project from resourceProject plus the grid items, and
 * Submit saves before uploading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BelroRia;
using SelvaLio;

public sealed class MainForm : Form {
	/// <summary>
	/// Light blue background for translation cells that are null or whitespace-only.
	/// </summary>
	private DataGridViewCellStyle oddStyle;
	/// <summary>Highlight for items where the PreviousEnglish != English</summary>
	private DataGridViewCellStyle highlightStyle;
	/// <summary>Highlight for translations missing a placeholder or an access key</summary>
	private DataGridViewCellStyle missingStyle;
	/// <summary>
	/// Default style that replaces oddStyle once a translation cell has text.
	/// </summary>
	private DataGridViewCellStyle normalStyle;

	/// <summary>
	/// English project loaded by ParseResourceFile; Save walks it to choose which strings to write,
	/// so Save does nothing while it is null.
	/// </summary>
	private ResourceProject resourceProject;

	/// <summary>
	/// Local language file: the source of existing translations and the target of Save. Its name
	/// without extension becomes the saved Language.
	/// </summary>
	string _filePath = null;

	/// <summary>
	/// Set by cell edits and when ParseResourceFile finds changed English texts; cleared by Save,
	/// and read on closing.
	/// </summary>
	bool _isDataChanged = false;

	/// <summary>
	/// True when the language file beside the executable was used; this hides Submit and skips the
	/// server-copy download.
	/// </summary>
	bool _startedAsTranslator = false;

	private IContainer components;
	private DataGridView dataGridView1;
	private BindingSource translationItemSource;
	private MenuStrip menuStrip1;
	private ToolStripMenuItem fileToolStripMenuItem;
	private ToolStripMenuItem _SaveMenu;
	private ToolStripSeparator toolStripSeparator1;
	private ToolStripMenuItem _ExitMenu;
	private DataGridViewTextBoxColumn resourceNameDataGridViewTextBoxColumn;
	private DataGridViewTextBoxColumn englishDataGridViewTextBoxColumn;
	private DataGridViewTextBoxColumn previousEnglishDataGridViewTextBoxColumn;
	private DataGridViewTextBoxColumn translationDataGridViewTextBoxColumn;
	private Label _statusLabel;

	private ToolStripMenuItem submitChangesToolStripMenuItem;
	private ToolStripSeparator toolStripSeparator4;

	bool StartingAsTranslator() {
	 return _startedAsTranslator;
	}
	
	void SetStartAsTranslator(bool value) {
	 _startedAsTranslator = value;
	}

	/// <summary>
	/// The styles are built after InitializeComponent but before Load fires, so they exist when
	/// ProcessAllRows first runs.
	/// </summary>
	public MainForm() {
	 InitializeComponent();
				
	 oddStyle = new DataGridViewCellStyle();
	 oddStyle.BackColor = Color.FromArgb(220, 240, 255);

	 highlightStyle = new DataGridViewCellStyle();
	 highlightStyle.BackColor = Color.FromArgb(255, 255, 220);

	 missingStyle = new DataGridViewCellStyle();
	 missingStyle.BackColor = Color.FromArgb(255, 200, 200);

	 normalStyle = new DataGridViewCellStyle();			
	}

	#region Form Event Handlers

	/// <summary>
	/// Both answers let the form close; e.Cancel is never set, so declining the prompt discards the
	/// edits.
	/// </summary>
	private void Form1_FormClosing(object sender, FormClosingEventArgs e) {
	 if (_isDataChanged) {
	  if (MessageBox.Show("Would you like to save your work before exiting?", "SelvaLio", MessageBoxButtons.YesNo) == DialogResult.Yes) {
	   SaveMenu_Click(sender, EventArgs.Empty);
	  }
	 }
	}

	/// <summary>
	/// Builds a new project rather than editing the loaded one. Each English string whose grid item
	/// (matched by Section == TypeName and PropertyName) has a non-empty translation is written
	/// with PreviousEnglish set to the current English. A later ParseResourceFile compares against
	/// that to detect changed English. Resource files with no translations are still written, with
	/// empty string lists.
	/// </summary>
	private void SaveMenu_Click(object sender, EventArgs e) {
	 _isDataChanged = false;

	 if (resourceProject != null) {
	  // Commits a cell still in edit mode so its text reaches the bound TranslateItem before it is
	  // read.
	  dataGridView1.EndEdit();

	  // Entry 0 is the TranslationItemList that ParseResourceFile added to the binding source.
	  TranslationItemList list = (TranslationItemList)translationItemSource.List[0];

	  ResourceProject saveResourceProject = new ResourceProject();
	  saveResourceProject.Version = resourceProject.Version;
	  // For example, a _filePath of "C:\x\de.xml" gives the Language "de".
	  saveResourceProject.Language = Path.GetFileNameWithoutExtension(_filePath);

	  foreach (ResourceFile file in resourceProject.ResourceFileList) {
	   ResourceFile saveResourceFile = new ResourceFile();
	   saveResourceFile.IsStringTable = file.IsStringTable;
	   saveResourceFile.ResourceName = file.ResourceName;
				saveResourceFile.TypeName = file.TypeName;

	   foreach (ResourceString resource in file.ResourceStringList) {
	    TranslateItem item = list.List.Find(delegate(TranslateItem i) { return i.Section.Equals(file.TypeName) && i.PropertyName.Equals(resource.PropertyName); });

	    if (item != null && string.IsNullOrEmpty(item.Translation) == false) {
	     ResourceString saveResourceString = new ResourceString();
	     saveResourceString.PropertyName = resource.PropertyName;
	     saveResourceString.Translation = item.Translation;
	     saveResourceString.PreviousEnglish = item.English;
	     saveResourceFile.ResourceStringList.Add(saveResourceString);
	    }
	   }

	   saveResourceProject.ResourceFileList.Add(saveResourceFile);
	  }

	  // Overwrites the local language file in place.
	  XmlHelper.SerializeToFile(typeof(ResourceProject), saveResourceProject, _filePath);

	  UpdateStatusLabel();
	  _isDataChanged = false;
	 }
	}

	private void ExitMenu_Click(object sender, EventArgs e) {
	 Close();
	}

	/// <summary>
	/// Runs only when a language file is known, and saves first so the uploaded file matches the
	/// grid.
	/// </summary>
	private void SubmitChangesMenu_Click(object sender, EventArgs e) {
	 if (string.IsNullOrEmpty(_filePath) == false) {
	  if (MessageBox.Show("This will upload your current zip file to the CYVIDOR translator web server." + Environment.NewLine +
				"Are you sure you want to do this?", "SelvaLio", MessageBoxButtons.YesNo) == DialogResult.Yes) {
					SaveMenu_Click(sender, EventArgs.Empty);

					bool isUploadSuccessful = false;
	   try {
						using (WaitCursor wait = new WaitCursor()) {
							HttpRequestHelper requestHelper = new HttpRequestHelper();
							isUploadSuccessful = requestHelper.HttpUploadFile("http://strings-server.example/CYVIDORStrings/PostChangesStandalone", Path.GetFileName(_filePath), _filePath, @"C:\CYVIDOR\Webs.zip");
						}

	    if (isUploadSuccessful) {
	     MessageBox.Show("Upload successful");
	    }
	    else {
	     MessageBox.Show("Upload failed");
	    }
	   }
	   catch (Exception ex) {
	    // Errors thrown during the upload are shown with their stack trace instead of propagating.
	    MessageBox.Show("An exception has occurred trying to post the local resource file to the server: " + ex.Message + Environment.NewLine + ex.StackTrace);
	   }
	  }
	 }
	}

	#endregion

	/// <summary>
	/// Restyles every bound row, then recounts, once the grid has been bound.
	/// </summary>
	private void ProcessAllRows() {
	 foreach (DataGridViewRow r in dataGridView1.Rows) {
	  ProcessModifiedRow(r.Index);
	 }
	 UpdateStatusLabel();
	}

	/// <summary>
	/// Counts rows whose Translation cell (index 3) is null or empty. For example, 120 rows with 15
	/// blank give "120 strings total, 15 need translation".
	/// </summary>
	private void UpdateStatusLabel() {
	 int nrUntranslated = 0;
	 foreach (DataGridViewRow r in dataGridView1.Rows) {
	  if (string.IsNullOrEmpty(r.Cells[3].Value as string)) {
	   nrUntranslated++;
	  }
	 }

	 _statusLabel.Text = "" + dataGridView1.Rows.Count + " strings total, " + nrUntranslated + " need translation";
	}

	/// <summary>
	/// Cell indexes follow the column order: 1 English, 2 PreviousEnglish, 3 Translation. Later
	/// steps override earlier ones. The Comment tooltip replaces the previous-English tooltip on
	/// cell 2, and the placeholder checks can replace the empty/normal style and the tooltip on
	/// cell 3.
	/// </summary>
	private void ProcessModifiedRow(int rowIdx) {
	 DataGridViewRow row = dataGridView1.Rows[rowIdx];
	 TranslateItem item = (TranslateItem)row.DataBoundItem;
	 if (string.IsNullOrEmpty(item.PreviousEnglish) == false && item.English.Equals(item.PreviousEnglish) == false) {
	  row.Cells[2].Style = highlightStyle;
	  row.Cells[2].ToolTipText = "Previous English string: '" + item.PreviousEnglish + "'";
	 }

	 if (string.IsNullOrEmpty(item.Comment) == false) {
	  row.Cells[1].ToolTipText = item.Comment;
	  row.Cells[2].ToolTipText = item.Comment;
	  row.Cells[3].ToolTipText = item.Comment;
	 }

	 // Whitespace-only text is styled like an empty translation.
	 if (row.Cells[3].Value == null || (row.Cells[3].Value as string).Trim().Length == 0) {
	  row.Cells[3].Style = oddStyle;
	 }
	 else {
	  row.Cells[3].Style = normalStyle;
	 }

	 string translation = row.Cells[3].Value as string;
	 string english = row.Cells[1].Value as string;

	 if (translation != null) {
			ProcessModifiedPercentages(row, translation, english);
			ProcessModifiedAccessKeys(row, translation, english);
	 }
	}

	/// <summary>
	/// Tests only whether each specifier is present, not how many times, and the test is
	/// case-sensitive. For example, English "%s of %d" with translation "%s von" lacks "%d", so the
	/// cell is flagged.
	/// </summary>
	void ProcessModifiedPercentages(DataGridViewRow row, string translation, string english) {
	 if (translation != null) {
	  if ((english.Contains("%s") && translation.Contains("%s") == false)
				|| (english.Contains("%S") && translation.Contains("%S") == false)
				|| (english.Contains("%d") && translation.Contains("%d") == false)
				|| (english.Contains("%u") && translation.Contains("%u") == false)
				|| (english.Contains("%i") && translation.Contains("%i") == false)
				|| (english.Contains("%c") && translation.Contains("%c") == false)
				|| (english.Contains("%p") && translation.Contains("%p") == false)) {
	    row.Cells[3].Style = missingStyle;
	    row.Cells[3].ToolTipText = "The English message has one or more '%' characters which must be in your translation as well";
	   }
	  }
	}

	/// <summary>
	/// Uses the same presence test as the percentage check, for the "&amp;#x" and "&amp;Station"
	/// markers.
	/// </summary>
	void ProcessModifiedAccessKeys(DataGridViewRow row, string translation, string english) {
	 if (translation != null) {
	  if ((english.Contains("&#x") && translation.Contains("&#x") == false)
				|| (english.Contains("&Station") && translation.Contains("&Station") == false)) {
	    row.Cells[3].Style = missingStyle;
	    row.Cells[3].ToolTipText = "The English message has one or more '&#x' access keys which must be in your translation as well";
	   }
	  }
	}

	/// <summary>
	/// Prefers the file beside the executable, which also switches to translator mode. Otherwise it
	/// takes the first file from GetDotLanguageFiles, or leaves null, which the Load handler
	/// reports.
	/// </summary>
	private void GetLocalLanguageFile() {
	 _filePath = null;
	 string localFilePath = Path.Combine(Application.StartupPath, "SelvaLio_language.xml");
	 if (File.Exists(localFilePath)) {
	  SetStartAsTranslator(true);
	  _filePath = localFilePath;
	  return;
	 }

	 string[] files = LocalizationHelper.GetDotLanguageFiles();
	 if (files.Length > 0) {
	  _filePath = files[0];
	 }
	}

	/// <summary>
	/// Reads the English file from the working directory and the local file from _filePath, then
	/// builds one item per English string.
	/// </summary>
	private bool ParseResourceFile() {
	 if (File.Exists("English.resource.xml") == false) {
	  MessageBox.Show("Malformed English resource file" + Environment.NewLine + "Please let your system administrator know.");
	  return false;
	 }

	 resourceProject = (ResourceProject)XmlHelper.DeserializeFromFile(typeof(ResourceProject), "English.resource.xml");

	 ResourceProject local = (ResourceProject)XmlHelper.DeserializeFromFile(typeof(ResourceProject), _filePath);

	 TranslationItemList list = new TranslationItemList();

	 bool hasDifferneces = false;
	 ResourceFile localResourceFile;
	 foreach (ResourceFile f in resourceProject.ResourceFileList) {
	  // Null when the local project has no file with this TypeName; its strings then get no
	  // translation and no fallback search.
	  localResourceFile = local.ResourceFileList.Find(delegate(ResourceFile lf) { return lf.TypeName.Equals(f.TypeName); });
	  foreach (ResourceString s in f.ResourceStringList) {
	   TranslateItem item = new TranslateItem();
	   item.PropertyName = s.PropertyName;
	   item.English = s.English;
	   item.Section = f.TypeName;
				item.Comment = s.Comment;

	   ResourceString localString = null;
	   bool isNotInSameType = false;
	   if (localResourceFile != null) {
	    localString = localResourceFile.ResourceStringList.Find(delegate(ResourceString ls) { return ls.PropertyName.Equals(item.PropertyName); });

	    if (localString == null) {
	     foreach (ResourceFile fl in local.ResourceFileList) {
	      // Fallback for a string whose property name changed but whose English text did not: any
	      // local string, in any file, whose PreviousEnglish equals the current English.
	      localString = fl.ResourceStringList.Find(delegate(ResourceString ls) { return ls.PreviousEnglish.Equals(item.English); });
	      if (localString != null) {
		isNotInSameType = true;
		break;
	      }
	     }
	    }
	   }

	   if (localString != null) {
	    if (isNotInSameType) {
					 // This notice differs from English, so the row is highlighted and
					 // hasDifferneces is set.
					 item.PreviousEnglish = "The English text in this section has changed" + Environment.NewLine + "Please double check your translation";
	    }
	    else {
					 item.PreviousEnglish = localString.PreviousEnglish;
	    }
	    item.Translation = localString.Translation;
	    if (string.IsNullOrEmpty(item.PreviousEnglish) == false
	     && item.PreviousEnglish.Equals(item.English) == false) {
	     hasDifferneces = true;
	    }
	   }
	   list.List.Add(item);
	  }
	 }

	 // The list goes into the binding source so Save can retrieve it, but the grid binds straight
	 // to list.List with DataMember cleared.
	 translationItemSource.List.Add(list);
	 dataGridView1.DataMember = string.Empty;
	 dataGridView1.DataSource = list.List;
	 ProcessAllRows();

	 this.Text = "CYVIDOR Translator - " + Path.GetFileName(_filePath);

	 if (hasDifferneces) {
	  // Marks the data as changed so closing offers a save, which would record the new English as
	  // PreviousEnglish.
	  _isDataChanged = true;
	  //so that the user does not miss this
	  MessageBox.Show("Some English strings have changed since your last session." + Environment.NewLine
	   + "Please double-check the corresponding translations and update accordingly." + Environment.NewLine
	   + "(search for the highlighted strings)");
	 }

	 return true;
	}

	#region Disposers

	protected override void Dispose(bool disposing) {
	 if (disposing && components != null) {
	  components.Dispose();
	 }
	 base.Dispose(disposing);
	}

	#endregion

	#region Windows Form Designer generated code

	/// <summary>
	/// Also wires up the runtime handlers. CellEndEdit marks the data as changed and restyles the
	/// row. Load finds the language file, then downloads English.resource.xml: always when the file
	/// is missing, otherwise only if the user agrees. Outside translator mode, Load also fetches
	/// the server copy and copies it over the local file when CompareVersion returns
	/// GreaterVersion, ignoring any errors. If any other step throws, or ParseResourceFile fails,
	/// Load clears _isDataChanged so closing does not prompt, then closes the form.
	/// </summary>
	void InitializeComponent() {
	 this.components = new System.ComponentModel.Container();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
	 this.dataGridView1 = new System.Windows.Forms.DataGridView();
	 this.resourceNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
	 this.englishDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
	 this.previousEnglishDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
	 this.translationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
	 this.translationItemSource = new System.Windows.Forms.BindingSource(this.components);
	 this.menuStrip1 = new System.Windows.Forms.MenuStrip();
	 this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
	 this._SaveMenu = new System.Windows.Forms.ToolStripMenuItem();
	 this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
	 this.submitChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
	 this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
	 this._ExitMenu = new System.Windows.Forms.ToolStripMenuItem();
				this._statusLabel = new System.Windows.Forms.Label();
	 ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
	 ((System.ComponentModel.ISupportInitialize)(this.translationItemSource)).BeginInit();
				this.menuStrip1.SuspendLayout();
				this.SuspendLayout();
				// 
				// dataGridView1
				// 
				this.dataGridView1.AllowUserToAddRows = false;
				this.dataGridView1.AllowUserToDeleteRows = false;
				this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
				this.dataGridView1.AutoGenerateColumns = false;
				this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
				this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
				this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
				this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.resourceNameDataGridViewTextBoxColumn,
            this.englishDataGridViewTextBoxColumn,
            this.previousEnglishDataGridViewTextBoxColumn,
            this.translationDataGridViewTextBoxColumn});
				this.dataGridView1.DataMember = "List";
				this.dataGridView1.DataSource = this.translationItemSource;
				this.dataGridView1.Location = new System.Drawing.Point(12, 30);
				this.dataGridView1.Name = "dataGridView1";
				dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
				this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle1;
				this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
				this.dataGridView1.Size = new System.Drawing.Size(962, 396);
				this.dataGridView1.TabIndex = 0;
				this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(delegate(object o, DataGridViewCellEventArgs ea) { _isDataChanged = true; ProcessModifiedRow(ea.RowIndex); dataGridView1.Refresh(); });
				// 
				// resourceNameDataGridViewTextBoxColumn
				// 
				this.resourceNameDataGridViewTextBoxColumn.DataPropertyName = "PropertyName";
				this.resourceNameDataGridViewTextBoxColumn.HeaderText = "PropertyName";
				this.resourceNameDataGridViewTextBoxColumn.Name = "PropertyName";
				this.resourceNameDataGridViewTextBoxColumn.ReadOnly = true;
				// 
				// englishDataGridViewTextBoxColumn
				// 
				this.englishDataGridViewTextBoxColumn.DataPropertyName = "English";
				this.englishDataGridViewTextBoxColumn.FillWeight = 120F;
				this.englishDataGridViewTextBoxColumn.HeaderText = "English";
				this.englishDataGridViewTextBoxColumn.Name = "English";
				// 
				// previousEnglishDataGridViewTextBoxColumn
				// 
				this.previousEnglishDataGridViewTextBoxColumn.DataPropertyName = "PreviousEnglish";
				this.previousEnglishDataGridViewTextBoxColumn.FillWeight = 200F;
				this.previousEnglishDataGridViewTextBoxColumn.HeaderText = "PreviousEnglish";
				this.previousEnglishDataGridViewTextBoxColumn.Name = "previousEnglishDataGridViewTextBoxColumn";
				// 
				// translationDataGridViewTextBoxColumn
				// 
				this.translationDataGridViewTextBoxColumn.DataPropertyName = "Translation";
				this.translationDataGridViewTextBoxColumn.FillWeight = 200F;
				this.translationDataGridViewTextBoxColumn.HeaderText = "Translation";
				this.translationDataGridViewTextBoxColumn.Name = "translationDataGridViewTextBoxColumn";
				// 
				// translationItemSource
				// 
				this.translationItemSource.DataSource = typeof(SelvaLio.TranslationItemList);
				// 
				// menuStrip1
				// 
				this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
				this.menuStrip1.Location = new System.Drawing.Point(0, 0);
				this.menuStrip1.Name = "menuStrip1";
				this.menuStrip1.Size = new System.Drawing.Size(986, 24);
				this.menuStrip1.TabIndex = 1;
				this.menuStrip1.Text = "menuStrip1";
				// 
				// fileToolStripMenuItem
				// 
				this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._SaveMenu,
            this.toolStripSeparator4,
            this.submitChangesToolStripMenuItem,
            this.toolStripSeparator1,
            this._ExitMenu});
				this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
				this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
				this.fileToolStripMenuItem.Text = "&File";
				// 
				// _SaveMenu
				// 
				this._SaveMenu.Name = "_SaveMenu";
				this._SaveMenu.Size = new System.Drawing.Size(174, 22);
				this._SaveMenu.Text = "Save &Current Work";
				this._SaveMenu.Click += new System.EventHandler(SaveMenu_Click);
				// 
				// toolStripSeparator4
				// 
				this.toolStripSeparator4.Name = "toolStripSeparator4";
				this.toolStripSeparator4.Size = new System.Drawing.Size(171, 6);
				// 
				// submitChangesToolStripMenuItem
				// 
				this.submitChangesToolStripMenuItem.Name = "submitChangesToolStripMenuItem";
				this.submitChangesToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
				this.submitChangesToolStripMenuItem.Text = "Submit Changes";
				this.submitChangesToolStripMenuItem.Click += new System.EventHandler(this.SubmitChangesMenu_Click);
				// 
				// toolStripSeparator1
				// 
				this.toolStripSeparator1.Name = "toolStripSeparator1";
				this.toolStripSeparator1.Size = new System.Drawing.Size(171, 6);
				// 
				// _ExitMenu
				// 
				this._ExitMenu.Name = "_ExitMenu";
				this._ExitMenu.Size = new System.Drawing.Size(174, 22);
				this._ExitMenu.Text = "E&xit";
				this._ExitMenu.Click += new System.EventHandler(ExitMenu_Click);
				// 
				// _statusLabel
				// 
				this._statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
				this._statusLabel.AutoSize = true;
				this._statusLabel.Location = new System.Drawing.Point(12, 430);
				this._statusLabel.Name = "_statusLabel";
				this._statusLabel.Size = new System.Drawing.Size(16, 13);
				this._statusLabel.TabIndex = 2;
				this._statusLabel.Text = "____";
				// 
				// MainForm
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.ClientSize = new System.Drawing.Size(986, 452);
				this.Controls.Add(this._statusLabel);
				this.Controls.Add(this.dataGridView1);
				this.Controls.Add(this.menuStrip1);
				this.MainMenuStrip = this.menuStrip1;
				this.Name = "Form1";
				this.Text = "CYVIDOR Translator";
				this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(Form1_FormClosing);
				this.Load += new System.EventHandler((o, e) => {
							bool allowStart = false;

							GetLocalLanguageFile();

				if (StartingAsTranslator()) {
					submitChangesToolStripMenuItem.Visible = false;
				}

				if (string.IsNullOrEmpty(_filePath)) {
					MessageBox.Show("Failed to find an existing local '.language' file to translate", "SelvaLio");
				}
				else {
								try {

									bool processLatest = false;

								if (File.Exists("English.resource.xml") == false) {
										processLatest = true;
										MessageBox.Show("An English resource file is required." + Environment.NewLine + "Retrieving the English strings from the translator web service", "SelvaLio");
									}
									else {
										if (MessageBox.Show("Do you want to try to retrieve the latest English resource file from the CYVIDOR Translator web server?", "SelvaLio", MessageBoxButtons.YesNo) == DialogResult.Yes) {
											processLatest = true;
										}
									}

								if (processLatest) {
									using (WaitCursor wait = new WaitCursor()) {
											System.Net.WebClient downloader = new System.Net.WebClient();
											downloader.DownloadFile("http://strings-server.example/CYVIDORStrings/English/English.resource.xml", "English.resource.xml");
											
						if (StartingAsTranslator() == false) {
											try {
												string fileTranslationLanguage = Path.GetFileNameWithoutExtension(_filePath);
												string serverFilePath = fileTranslationLanguage + ".server.xml";
												downloader.DownloadFile(string.Format("http://strings-server.example/CYVIDORStrings/{0}.xml", fileTranslationLanguage), serverFilePath);

												ResourceProject serverProject = (ResourceProject)XmlHelper.DeserializeFromFile(typeof(ResourceProject), serverFilePath);
												ResourceProject localProject = (ResourceProject)XmlHelper.DeserializeFromFile(typeof(ResourceProject), _filePath);

												ReleaseManager rm = new ReleaseManager();
												VersionState compared = rm.CompareVersion(localProject.Version, serverProject.Version);
												if (compared == VersionState.GreaterVersion) {
													File.Copy(serverFilePath, _filePath, true);
												}
											}
											catch (Exception) {
											}
							}
									}
								}
									allowStart = true;
								}
								catch (Exception ee) {
									MessageBox.Show("An exception has occurred while fetching the English resource file from the web service" + Environment.NewLine + ee.Message);
								}
					}

					if (allowStart == false || ParseResourceFile() == false) {
						_isDataChanged = false;
						MessageBox.Show("Unable to load the local and English resource files" + Environment.NewLine + "Please let your system administrator know.", "SelvaLio");
									Close();	//need to close before end of event because something else has been subscribed to the close event
								}
					});
				((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.translationItemSource)).EndInit();
				this.menuStrip1.ResumeLayout(false);
				this.menuStrip1.PerformLayout();
				this.ResumeLayout(false);
				this.PerformLayout();

	}

	#endregion
}
