/*
 * Turns a WinForms WebBrowser into an HTML editor: once the first navigation completes, it
 * switches the MSHTML document into design mode and forwards key, mouse and content-change events
 * to handlers registered through the Add/Remove methods. Content can be set before the document is
 * ready, because SetHtml parks the body and style in fields until then. A 200 ms timer polls on
 * the UI thread until the body exists, and then applies the parked content exactly once.
 * Initialize must run before the first navigation, because hooking the document restarts that
 * timer. Formatting goes through MSHTML commands, and font sizes are mapped both ways through a
 * static table.
 */
using mshtml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SHDocVw;
using BelroRia;
using GmailNotifierPro;

sealed class HtmlEditor : System.Windows.Forms.WebBrowser
{
    /// <summary>
    /// MSHTML document behind the control, set during hookup; the selection and insert methods
    /// return defaults while it is null, but the command methods need it to be set.
    /// </summary>
    private HTMLDocument myhtmlDoc;

    /// <summary>
    /// Becomes true at hookup; after that OnNavigated no longer hooks, and SetHtml writes into the
    /// live body instead of parking values.
    /// </summary>
    private bool windowsFormsLoad;
    /// <summary>
    /// Makes sure the timer callback applies the parked content only once.
    /// </summary>
    private bool documentLoaded;

    /// <summary>
    /// Parked body and style, applied when the body first exists; GetBodyHtml falls back to the
    /// body string until then.
    /// </summary>
    private string stringToBeHookedUp = string.Empty;
    private string styleToBeHookedUp = string.Empty;

    /// <summary>
    /// Each row pairs the value the FontSize command uses ([0]) with a point size ([1]); both
    /// columns rise together.
    /// </summary>
    static int[][] fontSizes;

    /// <summary>
    /// Created stopped in Initialize (due time -1), started at hookup and stopped again once the
    /// body is found.
    /// </summary>
    private System.Threading.Timer documentReadyTimer;
    /// <summary>
    /// Stops a second Initialize from creating another timer or reloading the document.
    /// </summary>
    private bool contentHooked;

    /// <summary>
    /// Handler chains, invoked with this editor as the sender.
    /// </summary>
    private EventHandler documentContentsChanged;
    private EventHandler<HtmlElementEventArgs> mouseDownShowContextMenu;
    private EventHandler<HtmlElementEventArgs> documentKeyDown;

    static HtmlEditor()
    {
        fontSizes = new int[7][];
        fontSizes[0] = new int[2] { 1, 8 };
        fontSizes[1] = new int[2] { 2, 10 };
        fontSizes[2] = new int[2] { 3, 12 };
        fontSizes[3] = new int[2] { 4, 14 };
        fontSizes[4] = new int[2] { 5, 18 };
        fontSizes[5] = new int[2] { 6, 24 };
        fontSizes[6] = new int[2] { 7, 36 };
    }

    /// <summary>
    /// Lock-free add: read the chain, combine, and CompareExchange; if another thread changed the
    /// field in between, the returned value differs and the loop retries against it. The other five
    /// Add/Remove methods follow the same pattern.
    /// </summary>
    public void AddContentChangedHandler(EventHandler eventHandler)
    {
        EventHandler eventHandlerCopy = documentContentsChanged;

        EventHandler expectedHandler;
        do
        {
            expectedHandler = eventHandlerCopy;
            EventHandler newEventHandler = (EventHandler)Delegate.Combine(expectedHandler, eventHandler);
            eventHandlerCopy = System.Threading.Interlocked.CompareExchange<EventHandler>(ref documentContentsChanged, newEventHandler, expectedHandler);
        } while (eventHandlerCopy != expectedHandler);
    }

    /// <summary>
    /// If the handler is not in the chain, Delegate.Remove returns the same chain, the exchange
    /// succeeds and the loop ends after one pass.
    /// </summary>
    public void RemoveContentChangedHandler(EventHandler eventHandler)
    {
        EventHandler eventHandlerCopy = documentContentsChanged;

        EventHandler expectedHandler;

        do
        {
            expectedHandler = eventHandlerCopy;
            EventHandler newEventHandler = (EventHandler)Delegate.Remove(expectedHandler, eventHandler);
            eventHandlerCopy = System.Threading.Interlocked.CompareExchange<EventHandler>(ref documentContentsChanged, newEventHandler, expectedHandler);
        } while (eventHandlerCopy != expectedHandler);
    }

    public void AddRightClickHandler(EventHandler<HtmlElementEventArgs> eventHandler)
    {
        EventHandler<HtmlElementEventArgs> eventHandlerCopy = mouseDownShowContextMenu;

        EventHandler<HtmlElementEventArgs> expectedHandler;
        do
        {
            expectedHandler = eventHandlerCopy;
            EventHandler<HtmlElementEventArgs> newEventHandler = (EventHandler<HtmlElementEventArgs>)Delegate.Combine(expectedHandler, eventHandler);
            eventHandlerCopy = System.Threading.Interlocked.CompareExchange<EventHandler<HtmlElementEventArgs>>(ref mouseDownShowContextMenu, newEventHandler, expectedHandler);
        } while (eventHandlerCopy != expectedHandler);
    }

    public void RemoveRightClickHandler(EventHandler<HtmlElementEventArgs> eventHandler)
    {
        EventHandler<HtmlElementEventArgs> eventHandlerCopy = mouseDownShowContextMenu;

        EventHandler<HtmlElementEventArgs> expectedHandler;

        do
        {
            expectedHandler = eventHandlerCopy;
            EventHandler<HtmlElementEventArgs> newEventHandler = (EventHandler<HtmlElementEventArgs>)Delegate.Remove(expectedHandler, eventHandler);
            eventHandlerCopy = System.Threading.Interlocked.CompareExchange<EventHandler<HtmlElementEventArgs>>(ref mouseDownShowContextMenu, newEventHandler, expectedHandler);
        } while (eventHandlerCopy != expectedHandler);
    }

    public void AddKeyDownHandler(EventHandler<HtmlElementEventArgs> eventHandler)
    {
        EventHandler<HtmlElementEventArgs> eventHandlerCopy = documentKeyDown;

        EventHandler<HtmlElementEventArgs> expectedHandler;
        do
        {
            expectedHandler = eventHandlerCopy;
            EventHandler<HtmlElementEventArgs> newEventHandler = (EventHandler<HtmlElementEventArgs>)Delegate.Combine(expectedHandler, eventHandler);
            eventHandlerCopy = System.Threading.Interlocked.CompareExchange<EventHandler<HtmlElementEventArgs>>(ref documentKeyDown, newEventHandler, expectedHandler);
        } while (eventHandlerCopy != expectedHandler);
    }

    public void RemoveKeyDownHandler(EventHandler<HtmlElementEventArgs> eventHandler)
    {
        EventHandler<HtmlElementEventArgs> eventHandlerCopy = documentKeyDown;

        EventHandler<HtmlElementEventArgs> expectedHandler;

        do
        {
            expectedHandler = eventHandlerCopy;
            EventHandler<HtmlElementEventArgs> newEventHandler = (EventHandler<HtmlElementEventArgs>)Delegate.Remove(expectedHandler, eventHandler);
            eventHandlerCopy = System.Threading.Interlocked.CompareExchange<EventHandler<HtmlElementEventArgs>>(ref documentKeyDown, newEventHandler, expectedHandler);
        } while (eventHandlerCopy != expectedHandler);
    }


    /// <summary>
    /// Only the first completed navigation hooks the document. The MouseDown delegate forwards only
    /// right-button presses, and only when a right-click handler is registered.
    /// </summary>
    protected override void OnNavigated(WebBrowserNavigatedEventArgs e)
    {
        base.OnNavigated(e);
        if (!windowsFormsLoad)
        {
            HookupToDocumentObject();

            if (Document != null)
            {
                Document.MouseDown += delegate(object sender, HtmlElementEventArgs evt)
                {
                    if ((evt.MouseButtonsPressed == System.Windows.Forms.MouseButtons.Right) && mouseDownShowContextMenu != null)
                    {
                        mouseDownShowContextMenu(this, evt);
                    }
                };
            }
        }
    }


    /// <summary>
    /// Setting DocumentText starts a navigation, whose OnNavigated then performs the hookup that
    /// needs the timer created here.
    /// </summary>
    public void Initialize()
    {
        if (!contentHooked)
        {
            this.documentReadyTimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.DocumentReadyTimerCallback), null, -1, 200);
            contentHooked = true;

            DocumentText = string.Empty;
        }
    }

    /// <summary>
    /// A null body becomes empty. The style is applied only when it is non-empty, and the body is
    /// always replaced with the wrapped markup.
    /// </summary>
    public void SetHtml(string theStringtoBeHookedUp, string theStyleToBeHookedUp)
    {
        if (theStringtoBeHookedUp == null)
        {
            theStringtoBeHookedUp = string.Empty;
        }

        if (windowsFormsLoad)
        {
            if (!String.IsNullOrEmpty(theStyleToBeHookedUp))
            {
                Document.Body.Style = theStyleToBeHookedUp;
                Document.Body.InnerHtml = HookedUpString(theStringtoBeHookedUp);
            }
            else
            {
                Document.Body.InnerHtml = HookedUpString(theStringtoBeHookedUp);
            }
            return;
        }

        this.stringToBeHookedUp = theStringtoBeHookedUp;

        this.styleToBeHookedUp = theStyleToBeHookedUp;
    }

    /// <summary>
    /// Until the body exists, returns the parked string, so SetHtml followed by GetBodyHtml
    /// round-trips before load.
    /// </summary>
    public string GetBodyHtml()
    {
        if ((Document != null) && (Document.Body != null))
        {
            return Document.Body.InnerHtml;
        }
        return stringToBeHookedUp;
    }

    public string GetDocumentText()
    {
        return DocumentText;
    }

    public string GetBodyText()
    {
        if ((Document != null) && (Document.Body != null))
        {
            return Document.Body.InnerText;
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the point-size column in table order: 8, 10, 12, 14, 18, 24, 36.
    /// </summary>
    public static List<int> GetFontSizes() //returns array of valid font sizes
    {
        List<int> result = new List<int>();
        foreach (int[] fontSize in fontSizes)
        {
            result.Add(fontSize[1]);
        }
        return result;
    }

    /// <summary>
    /// Pastes over the current text range; it quietly does nothing when the document, the selection
    /// or a text range is missing.
    /// </summary>
    public void InsertHtml(string dom)
    {
        if (myhtmlDoc != null)
        {
            if (myhtmlDoc.selection != null)
            {
                IHTMLTxtRange range = myhtmlDoc.selection.createRange() as IHTMLTxtRange;
                if (range != null)
                {
                    range.pasteHTML(dom);
                }
            }
        }
    }


    /// <summary>
    /// Pastes head + selected HTML + tail. With an empty head the result is only the tail, which
    /// replaces the selection. Returns false when there is nothing to paste into.
    /// </summary>
    public bool InsertHtmlAroundSelection(string head, string tail)
    {
        if (myhtmlDoc == null)
            return false;

        IHTMLSelectionObject SelectedObject = myhtmlDoc.selection;


        if (SelectedObject == null)
            return false;

        IHTMLTxtRange range = SelectedObject.createRange() as IHTMLTxtRange;
        if (range == null)
            return false;

        string result = string.Empty;
        if (!string.IsNullOrEmpty(head))
        {
            result = head + range.htmlText;
        }
        if (!string.IsNullOrEmpty(tail))
        {
            result += tail;
        }
        range.pasteHTML(result);
        // Collapses to the end so the caret sits after the inserted markup.
        range.collapse(false); // move to the end sign
        range.select();
        return true;
    }

    /// <summary>
    /// Returns an empty string for each missing link: document, selection, range or text.
    /// </summary>
    public string GetSelectedText()
    {
        if (myhtmlDoc == null)
            return string.Empty;

        IHTMLSelectionObject SelectedObject = myhtmlDoc.selection;
        if (SelectedObject == null)
            return string.Empty;

        IHTMLTxtRange range = SelectedObject.createRange() as IHTMLTxtRange;
        if (range == null)
            return string.Empty;
        return range.text ?? string.Empty;
    }

    /// <summary>
    /// Design mode makes the body editable. Keyup handling and mouseup handling are attached, and
    /// then the timer starts at once, ticking every 200 ms.
    /// </summary>
    private void HookupToDocumentObject()
    {
        windowsFormsLoad = true;
        SHDocVw.IWebBrowser2 m_axIWebBrowser2 = (SHDocVw.IWebBrowser2)this.ActiveXInstance;
        this.myhtmlDoc = (HTMLDocument)m_axIWebBrowser2.Document;
        (myhtmlDoc as IHTMLDocument2).designMode = "On";
        Document.AttachEventHandler("onkeyup", delegate(object senders, EventArgs ea)
        {
            string containedText = GetBodyHtml();
            // If everything has been deleted and only a lone "<br>" is left, the body is reset to
            // the empty wrapped markup before change handlers run.
            if (!string.IsNullOrEmpty(containedText) && containedText.Length > 0 && containedText.Equals("<br>"))
            {
                Document.Body.InnerHtml = HookedUpString("");
            }
            OnDocumentContentsChanged();
        });

        Document.AttachEventHandler("onmouseup", new EventHandler(this.DhtmlWindowDocumentMouseDown));
        documentReadyTimer.Change(0, 200);
    }

    /// <summary>
    /// Runs on a thread-pool thread, so the body check is marshalled to the UI thread with Invoke.
    /// Errors inside the delegate or from Invoke itself are swallowed, and polling goes on.
    /// </summary>
    private void DocumentReadyTimerCallback(object state)
    {
        MethodInvoker UIInvoker = null;
        try
        {
            if (UIInvoker == null)
            {
                UIInvoker = new MethodInvoker(
                delegate()
                {
                    try
                    {
                        //can't just invoke documentReadyTimer.Dispose  because we're in the middle of the timer callback right now. We can't call Dispose until after the callback has completed, because it would make a large mess.
                        if ((Document.Body != null) && !documentLoaded)
                        {
                            documentLoaded = true;
                            // Setting the due time to Infinite stops further ticks without
                            // disposing the timer inside its own callback.
                            documentReadyTimer.Change(System.Threading.Timeout.Infinite, 200);
                            this.JustOutOfDocumentInitializeCode();
                        }
                    }
                    catch
                    {
                    }
                });
            }
            this.Invoke(UIInvoker);
        }
        catch
        {
        }

    }

    /// <summary>
    /// Runs once on the UI thread. It sets right-to-left when the config says the layout is not
    /// left-to-right, applies the parked style and body, places the caret and attaches key-down
    /// forwarding.
    /// </summary>
    private void JustOutOfDocumentInitializeCode()
    {

        if (!GNconfig.Data.WebControlSettings.LeftToRight)
        {
            (myhtmlDoc as IHTMLDocument3).dir = "RTL";
        }

        Document.Body.Style = styleToBeHookedUp;
        Document.Body.InnerHtml = HookedUpString(this.stringToBeHookedUp);

        bool isEmptyContact = false;
        // Empty content or a bare "&nbsp;" counts as empty, which makes PlaceCaret use the (10,10)
        // point.
        if (String.IsNullOrEmpty(stringToBeHookedUp) || stringToBeHookedUp.Equals("&nbsp;"))
        {
            isEmptyContact = true;
        }

        PlaceCaret(isEmptyContact);
        if (Document.Body != null)
        {
            Document.Body.KeyDown += new HtmlElementEventHandler(this.DhtmlWindowDocumentKeyDown);
        }
    }

    private void DhtmlWindowDocumentKeyDown(object sender, HtmlElementEventArgs e)
    {
        if (documentKeyDown != null)
        {
            documentKeyDown(this, e);
        }
    }

    /// <summary>
    /// Moves a text range to client point (10,10) when the flag is true, or (0,0) otherwise, and
    /// selects it; COM errors are ignored.
    /// </summary>
    public void PlaceCaret(bool lastTyped)
    {
        try
        {
            if (myhtmlDoc != null)
            {
                if (myhtmlDoc.selection != null)
                {
                    IHTMLTxtRange range = myhtmlDoc.selection.createRange() as IHTMLTxtRange;
                    if (range != null)
                    {
                        if (lastTyped)
                        {
                            range.moveToPoint(10, 10);
                        }
                        else
                        {
                            range.moveToPoint(0, 0);
                        }

                        range.select();
                    }
                }
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Attached to onmouseup. It focuses the control and the body, then expands the selection's
    /// range to a character unit and selects it; errors are ignored.
    /// </summary>
    private void DhtmlWindowDocumentMouseDown(object sender, EventArgs e)
    {
        this.Focus();

        if (Document != null)
        {
            if (Document.Body != null)
            {
                Document.Body.Focus();
            }
        }
        try
        {
            if (myhtmlDoc != null)
            {
                if (myhtmlDoc.selection != null)
                {
                    IHTMLSelectionObject selectionObject = myhtmlDoc.selection;
                    if (selectionObject != null)
                    {
                        IHTMLTxtRange range = selectionObject.createRange() as IHTMLTxtRange;
                        if (range != null)
                        {
                            range.moveStart("character", 0);
                            range.expand("character");
                            range.select();
                        }
                    }
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Wraps a fragment in full html/meta/body markup; callers assign the result to Body.InnerHtml.
    /// </summary>
    private string HookedUpString(string theString)
    {
        return "<html><meta HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; charset=utf-8\"><body>" + theString + "</body></html>";
    }

    public void FocusEditor()
    {
        this.Focus();

        if (myhtmlDoc != null)
        {
            myhtmlDoc.focus();

            if (Document != null)
            {
                if (Document.Body != null)
                {
                    Document.Body.Focus();
                }
            }
        }
    }

    public bool IsCommandActive(string commandText)
    {
        bool result = false;
        // The state object is turned into text, and only a case-insensitive "true" counts, so
        // "True" gives true and anything else gives false.
        string state = myhtmlDoc.queryCommandState(commandText).ToString();
        if (state.Equals("true", StringComparison.InvariantCultureIgnoreCase))
            result = true;
        return result;
    }

    public string GetCommandValue(string commandText)
    {
        string myResult = string.Empty;
        // A null command value gives an empty string.
        object newValue = myhtmlDoc.queryCommandValue(commandText);
        if (newValue != null)
        {
            myResult = newValue.ToString();
        }
        return myResult;
    }

    public void ExecuteCommand(string commandText, object newValue)
    {
        object argValue = newValue;

        // Runs without showing a UI. Change handlers are raised afterwards because command edits
        // do not go through the onkeyup path.
        myhtmlDoc.execCommand(commandText, false, argValue);

        OnDocumentContentsChanged();
    }

    private void OnDocumentContentsChanged()
    {
        if (documentContentsChanged != null)
        {
            documentContentsChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Returns 0 when the value is empty, or when it is not an integer (that error is logged).
    /// Otherwise it maps through the table, e.g. "5" → 18, while an unlisted "9" gives the default
    /// 12.
    /// </summary>
    public int GetFontSize()
    {
        int newFontValue = 0;
        string tempString = GetCommandValue("FontSize");
        try
        {
            if (!string.IsNullOrEmpty(tempString))
            {
                newFontValue = ConvertQueriedValueToFontSize(Convert.ToInt32(tempString));
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true);
        }
        return newFontValue;
    }

    public void SetFontSize(int newFontValue)
    {
        // Example: 24 → "6". A size not in the table, such as 16, sends "3", so it reads back as
        // 12.
        ExecuteCommand("FontSize", ConvertFontSizeToCommandedValue(newFontValue).ToString());
    }

    public Color GetForeColor()
    {
        string tempString = GetCommandValue("ForeColor");

        return TextHelper.ParseColor(tempString);
    }

    public void SetForeColor(Color newColor)
    {
        ExecuteCommand("ForeColor", TextHelper.ColorToHex(newColor));
    }

    public Color GetBackColor()
    {
        string tempString = GetCommandValue("BackColor");

        return TextHelper.ParseColor(tempString);
    }

    public void SetBackColor(Color newColor)
    {
        ExecuteCommand("BackColor", TextHelper.ColorToHex(newColor));
    }

    /// <summary>
    /// Looks up column 0 and returns column 1, defaulting to 12 on no match.
    /// </summary>
    int ConvertQueriedValueToFontSize(int fontIndex)
    {
        int result = 12;
        foreach (int[] fontRatio in fontSizes)
        {
            if (fontIndex == fontRatio[0])
            {
                result = fontRatio[1];
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Looks up column 1 and returns column 0, defaulting to 3 on no match.
    /// </summary>
    int ConvertFontSizeToCommandedValue(int newFontValue)
    {
        int fontIndex = 3;
        foreach (int[] fontRatio in fontSizes)
        {
            if (newFontValue == fontRatio[1])
            {
                fontIndex = fontRatio[0];
                break;
            }
        }

        return fontIndex;
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // HtmlEditor
        // 
        this.ResumeLayout(false);

    }
}
