// Page hosted by NotifierPageDialog: attached dialog, help tag, group flag and the page life cycle.
using System.Windows.Forms;

internal class BaseUserControl : UserControl
{
    private NotifierPageDialog attachedContext;
    private bool active;
    private bool initialized;

    public void SetAttachedContext(NotifierPageDialog context)
    {
        attachedContext = context;
    }

    public NotifierPageDialog GetAttachedContext()
    {
        return attachedContext;
    }

    /// <summary>Help topic of the page.</summary>
    public string GetTag()
    {
        return Tag as string;
    }

    /// <summary>Whether the page starts a new group in the dialog's page list.</summary>
    public bool GetActive()
    {
        return active;
    }

    public void SetActive(bool value)
    {
        active = value;
    }

    /// <summary>Runs once, before the page is first shown: fills the page from the settings.
    /// The pages name their load method differently; only the one a page overrides does anything.</summary>
    public void PrepareInitialize()
    {
        if (initialized)
        {
            return;
        }
        initialized = true;
        LoadSettings();
        __nadec2665acf062a7df973967();
        Data2Form();
        FillForm();
        LoadValues();
        InitControls();
        Detect();
        OnLoad();
    }

    public virtual void LoadSettings()
    {
    }

    public virtual void __nadec2665acf062a7df973967()
    {
    }

    public virtual void Data2Form()
    {
    }

    public virtual void FillForm()
    {
    }

    public virtual void LoadValues()
    {
    }

    public virtual void InitControls()
    {
    }

    public virtual void Detect()
    {
    }

    public virtual void OnLoad()
    {
    }

    /// <summary>Called each time the page is shown.</summary>
    public virtual void RefreshPresentation()
    {
    }

    /// <summary>Whether the page's input is valid, asked before OK closes the dialog.</summary>
    public virtual bool IsPresentable()
    {
        return true;
    }

    /// <summary>Writes the page's values back (OK).</summary>
    public virtual void PrepareDisplay()
    {
    }

    /// <summary>Called when the dialog closes, whatever the result.</summary>
    public virtual void FinalizePresentation()
    {
    }
}
