/*
 * Hosts an HtmlEditor inside a bordered DotNetBar panel, turns toolbar and context-menu actions
 * into editor commands, and copies the editor's formatting state back onto the toolbar. The
 * constructor builds the controls, translates the menu texts and subscribes to the editor's
 * content-change, right-click and key-down notifications. WireToolbar connects a RichTextToolbar,
 * and after each content change P_makeFormRead refreshes that toolbar while bIsInternalOperation
 * is set, so the toolbar's own change events do not re-apply the values. A right-click caches the
 * link under the cursor for the Open and Edit items. Images from the clipboard or the toolbar are
 * written to a temp file and inserted by path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GmailNotifierPro.Properties;

/// <summary>
/// A user control that hosts an HTML editor together with its DotNetBar context menu.
/// </summary>
internal class HtmlEditorPanel : UserControl
{

    #region Private Instance Variables

    /// <summary>
    /// Set only while P_makeFormRead pushes editor state into the toolbar; the color-picker and
    /// combo handlers check it so that this programmatic update is not sent back to the editor as a
    /// user edit.
    /// </summary>
    bool bIsInternalOperation = false;

    /// <summary>
    /// Link state captured by MyHtmlBox_ContextMenuPopup and read later by the Open and Edit menu
    /// handlers; it is cleared at every popup, so it always describes the most recent right-click.
    /// </summary>
    string mLinkClickedURL;
    string mLinkClickedText;
    HtmlElement linkElement;

    /// <summary>
    /// Assigned by WireToolbar and read by P_makeFormRead on every content change, so WireToolbar
    /// has to run before the editor reports any content change.
    /// </summary>
    RichTextToolbar mToolbar;

    PanelEx panelEditorContainer;
    ContextMenuBar _ContextMenuBar;
    ButtonItem _ContextMenu;
    internal ButtonItem CutItem;
    internal ButtonItem CopyItem;
    internal ButtonItem PasteItem;
    internal ButtonItem SelectAllItem;
    ButtonItem _ContextMenuItemEdit;
    ButtonItem _ContextMenuItemOpen;

    System.ComponentModel.IContainer components;
    HtmlEditor myHtmlBox;

    #endregion

    #region Public Events

    private EventHandler<ValueEventArgs<List<string>>> fileDropped;

    private EventHandler<HtmlElementEventArgs> keyDown;

    #endregion
    #region Public Methods and Constructors

    /// <summary>
    /// Default constructor
    /// </summary>
    public HtmlEditorPanel()
    {
        // Translation runs after InitializeComponent so the localized texts replace the designer
        // defaults.
        InitializeComponent();
        InitControlText();

        myHtmlBox.AddContentChangedHandler(new EventHandler((object sender, EventArgs e) =>
        {
            // Every content change re-reads the formatting at the caret so the toolbar's checked
            // buttons, colors and font fields follow the editor.
            P_makeFormRead();
        }));
        myHtmlBox.AddRightClickHandler(new EventHandler<HtmlElementEventArgs>(MyHtmlBox_ContextMenuPopup));
        myHtmlBox.AddKeyDownHandler(new EventHandler<HtmlElementEventArgs>(MyHtmlBox_KeyDown));
    }

    public void AddFileDropped(EventHandler<ValueEventArgs<List<string>>> value)
    {
        // Lock-free subscribe: read the current delegate, build the combined one, and store it
        // only if the field still holds what was read; CompareExchange returns the value it found,
        // so a mismatch means another thread changed the field and the loop retries with the newer
        // value.
        EventHandler<ValueEventArgs<List<string>>> handler = this.fileDropped;
        EventHandler<ValueEventArgs<List<string>>> handler2;
        do
        {
            handler2 = handler;
            EventHandler<ValueEventArgs<List<string>>> value2 = (EventHandler<ValueEventArgs<List<string>>>)Delegate.Combine(handler2, value);
            handler = System.Threading.Interlocked.CompareExchange<EventHandler<ValueEventArgs<List<string>>>>(ref this.fileDropped, value2, handler2);
        }
        while (handler != handler2);
    }
    public void RemoveFileDropped(EventHandler<ValueEventArgs<List<string>>> value)
    {
        // Same compare-and-swap retry loop as AddFileDropped, using Delegate.Remove; removing a
        // handler that is not subscribed leaves the list unchanged.
        EventHandler<ValueEventArgs<List<string>>> handler = this.fileDropped;
        EventHandler<ValueEventArgs<List<string>>> handler2;
        do
        {
            handler2 = handler;
            EventHandler<ValueEventArgs<List<string>>> value2 = (EventHandler<ValueEventArgs<List<string>>>)Delegate.Remove(handler2, value);
            handler = System.Threading.Interlocked.CompareExchange<EventHandler<ValueEventArgs<List<string>>>>(ref this.fileDropped, value2, handler2);
        }
        while (handler != handler2);
    }

    public void AddKeyDown(EventHandler<HtmlElementEventArgs> handler)
    {
        // Plain read-combine-write on the field, with no compare-and-swap loop as in
        // AddFileDropped.
        this.keyDown = (EventHandler<HtmlElementEventArgs>)Delegate.Combine(this.keyDown, handler);
    }
    public void RemoveKeyDown(EventHandler<HtmlElementEventArgs> handler)
    {
        this.keyDown = (EventHandler<HtmlElementEventArgs>)Delegate.Remove(this.keyDown, handler);
    }

    /// <summary>
    /// Gets whether user control is has border
    /// </summary>
    /// <returns></returns>
    public bool IsBorderVisible()
    {
        // Only SingleLine counts as visible; any other border type reports false.
        return panelEditorContainer.Style.Border == DevComponents.DotNetBar.eBorderType.SingleLine;
    }

    /// <summary>
    /// Sets whether the user control is drawn with a border
    /// </summary>
    /// <param name="bValue"></param>
    public void SetBorderVisible(bool bValue)
    {
        if (bValue)
        {
            panelEditorContainer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        }
        else
        {
            panelEditorContainer.Style.Border = DevComponents.DotNetBar.eBorderType.None;
        }
       
    }

    #endregion

    #region Private Methods and Constructors

    private void InitControlText()
    {
        CutItem.Text = ResourceLocalizer.Translate(LStrings.CutBtn, false);
        CopyItem.Text = ResourceLocalizer.Translate(LStrings.CopyBtn, false);
        PasteItem.Text = ResourceLocalizer.Translate(LStrings.PasteBtn, false);
        SelectAllItem.Text = ResourceLocalizer.Translate(LStrings.SelecteAllBtn, false);
        // Unlike the other items, the Edit text gets a trailing semicolon appended to the
        // translation.
        _ContextMenuItemEdit.Text = ResourceLocalizer.Translate(LStrings.Edit, false) + ";";
        _ContextMenuItemOpen.Text = ResourceLocalizer.Translate(LStrings.OpenBtn, false);
    }


    /// <summary>
    /// Hooks each toolbar control to the matching editor action and keeps the toolbar for later
    /// state refreshes. Each call adds handlers again, so wiring the same toolbar twice makes each
    /// click run its action twice.
    /// </summary>
    public void WireToolbar(RichTextToolbar toolbar)
    {
        mToolbar = toolbar;

        toolbar.AlignLeftButton.Click += new EventHandler(btnAlignLeft_Click);

        toolbar.AlignCenterButton.Click += new EventHandler(btnAlignCenter_Click);

        toolbar.AlignRightButton.Click += new EventHandler(btnAlignRight_Click);

        toolbar.JustifyButton.Click += new EventHandler((object sender, EventArgs e) =>
        {
            // The command number used here is also used by P_makeFormRead to set
            // JustifyButton.Checked, so the button mirrors the command it issues; the bullet-list
            // and indent handlers below follow the same pairing.
            myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428403), null);
        });
        toolbar.BulletListButton.Click += new EventHandler((object sender, EventArgs e) =>
        {
            myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428385), null);
        });

        toolbar.NumberedListButton.Click += new EventHandler(btnNumberedList_Click);

        toolbar.IndentButton.Click += new EventHandler((object sender, EventArgs e) =>
        {
            myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428428), null);
        });

        toolbar.TextColorPicker.SelectedColorChanged += new EventHandler((object sender, EventArgs e) =>
        {
            // Skipped while P_makeFormRead is assigning the picker; otherwise the editor's own
            // color would be reapplied to the selection.
            if (!bIsInternalOperation)
            {
                myHtmlBox.SetForeColor(mToolbar.TextColorPicker.SelectedColor);
            }
        });

        toolbar.HighlightColorPicker.SelectedColorChanged += new EventHandler(HighlightColor_Changed);

        toolbar.BoldButton.Click += new EventHandler(btnBold_Click);

        toolbar.ItalicButton.Click += new EventHandler(btnItalic_Click);

        toolbar.UnderlineButton.Click += new EventHandler(btnUnderline_Click);

        toolbar.FontNameCombo.SelectedIndexChanged += new EventHandler((object sender, EventArgs e) =>
        {
            if (!bIsInternalOperation)
            {
                // The combo text is passed as the command value; P_makeFormRead reads the same
                // command's value back into this combo.
                myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428508), mToolbar.FontNameCombo.Text);
            }
            
        });
        toolbar.FontSizeCombo.SelectedIndexChanged += new EventHandler((object sender, EventArgs e) =>
        {
            if (!bIsInternalOperation)
            {
                // The combo text has to parse as an integer; Convert.ToInt32 throws a
                // FormatException for text such as "12pt".
                myHtmlBox.SetFontSize(Convert.ToInt32(mToolbar.FontSizeCombo.Text));
            }
        });

        toolbar.InsertLinkButton.Click += new EventHandler(InsertLink);

        toolbar.InsertPictureButton.Click += new EventHandler(InsertPicture);

        toolbar.InsertPictureLinkButton.Click += new EventHandler((object sender, EventArgs e) =>
        {
            InputDialog.InputResult dlg = GetPictureLinkDetails();
            // Nothing is inserted when the dialog is cancelled or the address is left empty;
            // otherwise the address is placed between two fixed HTML fragments.
            if (dlg.DialogResult == DialogResult.OK && !string.IsNullOrEmpty(dlg.ConfirmedURL))
            {
                myHtmlBox.InsertHtml(StringDecoder.Decode(-870428588) + dlg.ConfirmedURL + StringDecoder.Decode(-870399778));
            }
        });

        toolbar.OutdentButton.Click += new EventHandler((object sender, EventArgs e) =>
        {
            myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870427711), null);
        });

        toolbar.UndoButton.Click += new EventHandler(btnUndo_Click);

        toolbar.RemoveFormatButton.Click += new EventHandler(btnRemoveFormat_Click);

        toolbar.RedoButton.Click += new EventHandler((object sender, EventArgs e) =>
        {
            myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870427672), null);
        });

        toolbar.PrintButton.Click += new EventHandler(btnPrint_Click);

        toolbar.HorizontalRuleButton.Click += new EventHandler((object sender, EventArgs e) =>
        {
            myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870427726), null);
        });

        toolbar.ClearFormattingButton.Click += new EventHandler((object sender, EventArgs e) =>
        {
            myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870427745), null);
        });

        // Images chosen in the toolbar take the same temp-file path as pasted images.
        toolbar.AddImageSelected(new RichTextToolbar.ImageSelectedHandler((Image img) =>
        {
            SaveAndInsertImage(img);
        }));
    }

    void btnPrint_Click(object sender, EventArgs e)
    {
        // Wraps the current selection in a fixed opening and closing fragment rather than running
        // a named command.
        myHtmlBox.InsertHtmlAroundSelection(StringDecoder.Decode(-870427876), StringDecoder.Decode(-870427777));
    }

    void btnUndo_Click(object sender, EventArgs e)
    {
        myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870427735), null);
    }

    void btnRemoveFormat_Click(object sender, EventArgs e)
    {
        myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870427649), null);
    }

    void InsertPicture(object sender, EventArgs e)
    {
        // CheckFileExists makes the dialog refuse names of files that do not exist, so the path
        // handed to the editor points to an existing file.
        OpenFileDialog dlg = new OpenFileDialog();
        dlg.CheckFileExists = true;
        dlg.Filter = StringDecoder.Decode(-870428646);
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            // The same command number inserts images in SaveAndInsertImage and in the navigation
            // handler, each time with a file path as its value.
            myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428634), dlg.FileName);
        }
    }

    InputDialog.InputResult GetPictureLinkDetails()
    {
        // Asks only for an address, starting empty; the description label and its default are
        // passed as null.
        return InputDialog.Show(this.ParentForm, ResourceLocalizer.Translate(LStrings.InsertPictureLink, false), ResourceLocalizer.Translate(LStrings.LinkAddress, false) + ":", string.Empty, null, null, false, false);
    }

    InputDialog.InputResult _getLinkDetails(string url, string desc)
    {
        // Shows both address and description fields, pre-filled with url and desc; InsertLink
        // passes an empty url with the selected text, while handleEditMode passes the clicked
        // link's values.
        return InputDialog.Show(this.ParentForm, ResourceLocalizer.Translate(LStrings.InsertLink, false), ResourceLocalizer.Translate(LStrings.LinkAddress, false) + ":", url, ResourceLocalizer.Translate(LStrings.EditAccountDescription, false), desc, false, false);
    }

    void InsertLink(object sender, EventArgs e)
    {

        // The selected text becomes the default link text, so selecting "docs" and inserting a
        // link offers "docs" as the description.
        InputDialog.InputResult dlg = _getLinkDetails(string.Empty, myHtmlBox.GetSelectedText());
        if (dlg.DialogResult == DialogResult.OK)
        {
            if (!string.IsNullOrEmpty(dlg.ConfirmedURL))
            {
                string text = dlg.ConfirmedText;
                if (string.IsNullOrEmpty(text))
                    text = dlg.ConfirmedURL;

                myHtmlBox.InsertHtml("<a href=\"" + dlg.ConfirmedURL + "\">" + text + "</a> ");

            }
        }
    }

    public string GetPlainText()
    {
        return myHtmlBox.GetBodyText();
    }

    public void SetDocumentHtml(string html, string style)
    {
        myHtmlBox.SetHtml(html, style);
    }

    public string GetHtml()
    {
        return myHtmlBox.GetBodyHtml();
    }

    public void SetDocumentText(string html, string style)
    {
        // Does exactly what SetDocumentHtml does.
        myHtmlBox.SetHtml(html, style);
    }

    public string GetSourceText()
    {
        return myHtmlBox.GetDocumentText();
    }

    public void NavigateTo(string lHtmlText)
    {
        // Inserts the markup into the current document through InsertHtml; no navigation takes
        // place.
        myHtmlBox.InsertHtml(lHtmlText);
    }

    /// <summary>
    /// Converts string to be used with the editor HTML
    /// </summary>
    /// <param name="lInnerHtml"></param>
    /// <returns></returns>
    public string WrapInHtmlTemplate(string lInnerHtml)
    {
        // The format string "{0}" returns the input unchanged, so both AppendHtml paths insert the
        // text as given.
        return string.Format("{0}", lInnerHtml);
    }

    public void AppendHtml(string aTxt, bool lIsFullWindow)
    {
        // Every appended text starts with the literal "~a~" marker.
        aTxt = "~a~" + aTxt;
        if (lIsFullWindow)
        {
            // Full-window mode inserts through the editor, while the other mode appends at the end
            // of the body.
            myHtmlBox.InsertHtml(WrapInHtmlTemplate(aTxt)); 
        }
        else
        {
            if (myHtmlBox.Document != null && myHtmlBox.Document.Body != null)
            {
                // Reassigning InnerHtml re-parses the whole body, so the caret is placed again
                // afterwards; nothing happens if the document or body is not loaded yet.
                myHtmlBox.Document.Body.InnerHtml = myHtmlBox.Document.Body.InnerHtml + WrapInHtmlTemplate(aTxt);
                myHtmlBox.PlaceCaret(false);
            }                
        }            
    }

    public void RemoveMarkerElements()
    {
        if (myHtmlBox.Document == null)
            return;

        // GetElementById returns one match at a time, so the loop removes repeated "mySigDiv"
        // elements one by one and stops at the first miss, with at most ten removals per call.
        for (int i = 0; i < 10; i++)
        {
            HtmlElement domElement = myHtmlBox.Document.GetElementById("mySigDiv");
            if (domElement != null)
            {
                domElement.OuterHtml = string.Empty;
            }
            else
            {
                break;
            }
        }
    }
    public void RefreshBrowser()
    {
        myHtmlBox.FocusEditor();
    }

    public void ResetEditor()
    {
        myHtmlBox.Initialize();
    }

    #endregion


    #region Private Events

    void btnAlignLeft_Click(object sender, EventArgs e)
    {
         myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428350), null);
    }

    void btnAlignCenter_Click(object sender, EventArgs e)
    {
         myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428335), null);
    }

    void btnAlignRight_Click(object sender, EventArgs e)
    {

         myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428383), null);
         
    }

    void btnNumberedList_Click(object sender, EventArgs e)
    {
         myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428437), null);
    }

    void HighlightColor_Changed(object sender, EventArgs e)
    {
        if (!bIsInternalOperation)
        {
            myHtmlBox.SetBackColor(mToolbar.HighlightColorPicker.SelectedColor);
        }
    }

    void btnBold_Click(object sender, EventArgs e)
    {
         myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428466), null);
    }

    void btnItalic_Click(object sender, EventArgs e)
    {
         myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428477), null);
    }

    void btnUnderline_Click(object sender, EventArgs e)
    {
        myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428457), null);
    }

    void _ContextMenuItemCut_Click(object sender, EventArgs e)
    {
        myHtmlBox.ExecuteCommand("Cut", null);
    }

    void _ContextMenuItemCopy_Click(object sender, EventArgs e)
    {
        myHtmlBox.ExecuteCommand("Copy", null);
    }

    void _ContextMenuItemPaste_Click(object sender, EventArgs e)
    {
        // A clipboard image is saved and inserted as a file; any other content goes through the
        // editor's standard Paste command.
        if (System.Windows.Forms.Clipboard.ContainsImage())
        {
            insertImageFromClipboard();
        }
        else
        {
            myHtmlBox.ExecuteCommand("Paste", null);
        }
    }

    void _ContextMenuItemSelectAll_Click(object sender, EventArgs e)
    {
        myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428343), null);
    }

    void MyHtmlBox_ContextMenuPopup(object sender, HtmlElementEventArgs e)
    {
        
        // The menu is opened at screen coordinates, while hit-testing the document below uses the
        // client-relative mouse position.
        Point CursorPos = myHtmlBox.PointToScreen(e.MousePosition);
        // Reset before hit-testing so Open and Edit never act on a link from an earlier
        // right-click and stay hidden unless this click is on a link.
        mLinkClickedURL = null;
        mLinkClickedText = null;
        linkElement = null;
        _ContextMenuItemOpen.Visible = false;
        _ContextMenuItemEdit.Visible = false;

        if (myHtmlBox.Document != null)
        {
            linkElement = myHtmlBox.Document.GetElementFromPoint(e.MousePosition);
            if (linkElement != null)
            {
                if (linkElement.TagName != null)
                {
                    // Only an element whose own tag is A matches; clicking an element nested
                    // inside a link yields that inner element, so the link items stay hidden.
                    if (linkElement.TagName.Equals("A", StringComparison.OrdinalIgnoreCase))
                    {
                        mLinkClickedURL = linkElement.GetAttribute("href");
                        mLinkClickedText = linkElement.InnerText;
                        _ContextMenuItemOpen.Visible = true;
                        _ContextMenuItemEdit.Visible = true;
                    }
                }
            }
        }
       _ContextMenu.Popup(CursorPos);
    }

    void handleEditMode(object sender, EventArgs e)
    {
        if (linkElement != null && mLinkClickedURL != null)
        {
            InputDialog.InputResult dlg = _getLinkDetails(mLinkClickedURL, mLinkClickedText);
            if (dlg.DialogResult == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(dlg.ConfirmedURL))
                {
                    // The cached element is updated in place; unlike InsertLink, the description
                    // is used as typed, with no fallback to the address.
                    linkElement.SetAttribute("href", dlg.ConfirmedURL);
                    linkElement.InnerText = dlg.ConfirmedText;
                }
            }
        }
    }

    void insertImageFromClipboard()
    {
        try
        {
            SaveAndInsertImage(System.Windows.Forms.Clipboard.GetImage());
        }
        catch (Exception e)
        {
            // Clipboard failures are logged rather than thrown, so a failed paste leaves the
            // document unchanged.
            BelroRia.Logger.LogException(e, true, null); 
        }
    }

    void SaveAndInsertImage(Image myImage)
    {
        
        try
        {
            // The GUID makes each temp name unique, so repeated pastes never overwrite an earlier
            // image file.
            string tempPath = Path.Combine(Path.GetTempPath(), "gmn2-editor-image-" + Guid.NewGuid().ToString());

            myImage.Save(tempPath);
            // The editor receives the temp file's path, so the file has to remain on disk for the
            // image to show.
            myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428634), tempPath);
        }
        catch (Exception e)
        {
            BelroRia.Logger.LogException(e, true, null); 
        }
           
    }
    void MyHtmlBox_KeyDown(object sender, HtmlElementEventArgs e)
    {
        if (keyDown != null)
        {
            // Subscribers see every key before the built-in paste check runs.
            keyDown(this, e);
        }
        if (e.CtrlKeyPressed == true)
        {
            // Only when Ctrl is held with key code 118 or 86 and the clipboard holds an image does
            // the image path run.
            if (e.KeyPressedCode == 118 || e.KeyPressedCode == 86)
            {
                if (System.Windows.Forms.Clipboard.ContainsImage())
                {
                    insertImageFromClipboard();
                }
            }
            
        }
    }

    #endregion

    #region Private Updating Htmlbox Content

    private void P_makeFormRead()
    {
        // Every toolbar assignment below can raise a SelectedColorChanged or SelectedIndexChanged
        // event; the flag makes those handlers return without acting until it is cleared at the
        // end.
        bIsInternalOperation = true;
        // Each Checked state is queried with the same command number its button issues, so the
        // toolbar reflects the formatting at the caret.
        mToolbar.AlignLeftButton.Checked = myHtmlBox.IsCommandActive(StringDecoder.Decode(-870428350));
        mToolbar.AlignCenterButton.Checked = myHtmlBox.IsCommandActive(StringDecoder.Decode(-870428335));
        mToolbar.AlignRightButton.Checked = myHtmlBox.IsCommandActive(StringDecoder.Decode(-870428383));
        mToolbar.JustifyButton.Checked = myHtmlBox.IsCommandActive(StringDecoder.Decode(-870428403));
        mToolbar.BulletListButton.Checked = myHtmlBox.IsCommandActive(StringDecoder.Decode(-870428385));
        mToolbar.NumberedListButton.Checked = myHtmlBox.IsCommandActive(StringDecoder.Decode(-870428437));
        mToolbar.IndentButton.Checked = myHtmlBox.IsCommandActive(StringDecoder.Decode(-870428428));
        mToolbar.HighlightColorPicker.SelectedColor = myHtmlBox.GetBackColor();
        mToolbar.TextColorPicker.SelectedColor = myHtmlBox.GetForeColor();
        mToolbar.FontNameCombo.Text = myHtmlBox.GetCommandValue(StringDecoder.Decode(-870428508));

        mToolbar.FontSizeCombo.Text = myHtmlBox.GetFontSize().ToString();
        bIsInternalOperation = false;
    }
    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.panelEditorContainer = new DevComponents.DotNetBar.PanelEx();
        this._ContextMenuBar = new DevComponents.DotNetBar.ContextMenuBar();
        this._ContextMenu = new DevComponents.DotNetBar.ButtonItem();
        this.CutItem = new DevComponents.DotNetBar.ButtonItem();
        this.CopyItem = new DevComponents.DotNetBar.ButtonItem();
        this.PasteItem = new DevComponents.DotNetBar.ButtonItem();
        this.SelectAllItem = new DevComponents.DotNetBar.ButtonItem();
        this._ContextMenuItemEdit = new DevComponents.DotNetBar.ButtonItem();
        this.myHtmlBox = new HtmlEditor();
        this._ContextMenuItemOpen = new DevComponents.DotNetBar.ButtonItem();
        this.panelEditorContainer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._ContextMenuBar)).BeginInit();
        this.SuspendLayout();
        // 
        // panelEditorContainer
        // 
        this.panelEditorContainer.CanvasColor = System.Drawing.SystemColors.Control;
        this.panelEditorContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.panelEditorContainer.Controls.Add(this._ContextMenuBar);
        this.panelEditorContainer.Controls.Add(this.myHtmlBox);
        this.panelEditorContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelEditorContainer.Location = new System.Drawing.Point(0, 0);
        this.panelEditorContainer.Name = "panelEditorContainer";
        this.panelEditorContainer.Padding = new System.Windows.Forms.Padding(1);
        this.panelEditorContainer.Size = new System.Drawing.Size(320, 168);
        // 
        // 
        // 
        this.panelEditorContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.panelEditorContainer.Style.BackColor1.Color = System.Drawing.Color.White;
        this.panelEditorContainer.Style.BackColor2.Color = System.Drawing.Color.White;
        this.panelEditorContainer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.panelEditorContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.panelEditorContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.panelEditorContainer.Style.GradientAngle = 90;
        this.panelEditorContainer.TabIndex = 1;
        // 
        // _ContextMenuBar
        // 
        this._ContextMenuBar.AntiAlias = true;
        this._ContextMenuBar.DockSide = DevComponents.DotNetBar.eDockSide.Document;
        this._ContextMenuBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this._ContextMenuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this._ContextMenu});
        this._ContextMenuBar.Location = new System.Drawing.Point(94, 72);
        this._ContextMenuBar.Name = "_ContextMenuBar";
        this._ContextMenuBar.Size = new System.Drawing.Size(133, 25);
        this._ContextMenuBar.Stretch = true;
        this._ContextMenuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this._ContextMenuBar.TabIndex = 11;
        this._ContextMenuBar.TabStop = false;
        // 
        // _ContextMenu
        // 
        this._ContextMenu.AutoExpandOnClick = true;
        this._ContextMenu.Name = "_ContextMenu";
        this._ContextMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.CutItem,
        this.CopyItem,
        this.PasteItem,
        this.SelectAllItem,
        this._ContextMenuItemOpen,
        this._ContextMenuItemEdit});
        this._ContextMenu.Text = "ContextMenuHandler";
        // 
        // CutItem
        // 
        this.CutItem.Image = ImageResources.ResourceBitmap024();
        this.CutItem.Name = "_ContextMenuItemCut";
        this.CutItem.Text = "&Cut";
        this.CutItem.Click += new System.EventHandler(this._ContextMenuItemCut_Click);
        // 
        // CopyItem
        // 
        this.CopyItem.Image = ImageResources.ResourceBitmap023();
        this.CopyItem.Name = "_ContextMenuItemCopy";
        this.CopyItem.Text = "C&opy";
        this.CopyItem.Click += new System.EventHandler(this._ContextMenuItemCopy_Click);
        // 
        // PasteItem
        // 
        this.PasteItem.Image = ImageResources.ResourceBitmap127();
        this.PasteItem.Name = "_ContextMenuItemPaste";
        this.PasteItem.Text = "&Paste";
        this.PasteItem.Click += new System.EventHandler(this._ContextMenuItemPaste_Click);
        // 
        // SelectAllItem
        // 
        this.SelectAllItem.BeginGroup = true;
        this.SelectAllItem.Name = "_ContextMenuItemSelectAll";
        this.SelectAllItem.Text = "SelectAll";
        this.SelectAllItem.Click += new System.EventHandler(this._ContextMenuItemSelectAll_Click);
        // 
        // _ContextMenuItemEdit
        // 
        this._ContextMenuItemEdit.Image = ImageResources.ResourceBitmap091();
        this._ContextMenuItemEdit.Name = StringDecoder.Decode(-870427124);
        this._ContextMenuItemEdit.Text = StringDecoder.Decode(-870409355);
        this._ContextMenuItemEdit.Click += new System.EventHandler(this.handleEditMode);
        // 
        // myHtmlBox
        // 
        this.myHtmlBox.AllowNavigation = false;
        this._ContextMenuBar.SetContextMenuEx(this.myHtmlBox, this._ContextMenu);
        this.myHtmlBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myHtmlBox.IsWebBrowserContextMenuEnabled = false;
        this.myHtmlBox.Location = new System.Drawing.Point(1, 1);
        this.myHtmlBox.MinimumSize = new System.Drawing.Size(20, 20);
        this.myHtmlBox.Name = "webBrowser1";
        this.myHtmlBox.ScriptErrorsSuppressed = true;
        this.myHtmlBox.Size = new System.Drawing.Size(318, 166);
        this.myHtmlBox.TabIndex = 0;
        this.myHtmlBox.Navigating += new WebBrowserNavigatingEventHandler((sender, e) =>
        {
            string url = e.Url.LocalPath ?? String.Empty;
            if (!String.IsNullOrEmpty(url) )
            {
                if (url.Contains(".png") || url.Contains(".jpg"))
                {
                    e.Cancel = true;
                    try
                    {
                        if (File.Exists(url) && PathHelper.HasKnownExtension(url))
                        {
                            myHtmlBox.DoDragDrop(url,DragDropEffects.All);
                            myHtmlBox.ExecuteCommand(StringDecoder.Decode(-870428634), url);
                        }
                        else if (File.Exists(url) && fileDropped != null) 
                        {
                            ValueEventArgs<List<string>> args = new ValueEventArgs<List<string>>();
                            args.SetValue(new List<string>() { url });
                            fileDropped(this, args);
                        }
                        
                    }
                    catch (System.Exception ex)
                    {
                        BelroRia.Logger.LogException(ex, true, null); 
                    }
                }
            }
        });
       
        // 
        // _ContextMenuItemOpen
        // 
        this._ContextMenuItemOpen.BeginGroup = true;
        this._ContextMenuItemOpen.Image = ImageResources.ResourceBitmap046();
        this._ContextMenuItemOpen.Name = "_ContextMenuItemOpen";
        this._ContextMenuItemOpen.Text = "O&pen";
        this._ContextMenuItemOpen.Click += new System.EventHandler((object sender, EventArgs e) =>
        {
            if (linkElement != null)
            {
                if (mLinkClickedURL != null)
                {
                    BrowserLauncher.OpenUrl(mLinkClickedURL);
                }
            }
        });
        // 
        // HtmlEditorPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panelEditorContainer);
        this.Name = "MyHtmlPanel";
        this.Size = new System.Drawing.Size(320, 168);
        this.Load += new System.EventHandler(delegate(object sender, EventArgs e)
        {
            myHtmlBox.Initialize();
        });
        this.panelEditorContainer.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._ContextMenuBar)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion

    #region Clean up any resources being used

    /// <summary>
    /// Disposes the components container when disposing and it exists, then lets the base class
    /// release the child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #endregion
}
