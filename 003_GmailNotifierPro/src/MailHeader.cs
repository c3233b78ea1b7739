/// <summary>
/// A class holding the header fields of a mail
/// </summary>
internal sealed class MailHeader
{
    /// <summary>
    /// Plain holder for five header strings. Each getter and setter only reads or writes its field
    /// with no checks, so every field stays null until it is set.
    /// </summary>
    private string m_subject;
    private string m_sender;
    private string m_recipient;
    /// <summary>
    /// The date is kept as an unparsed string, and this class applies no formatting to it.
    /// </summary>
    private string m_date;
    private string m_snippet;

    /// <summary>
    /// A constructor
    /// </summary>
    public MailHeader()
    {
    }

    public string GetSubject()
    {
        return m_subject;
    }

    public void SetSubject(string value)
    {
        m_subject = value;
    }

    public string GetSender()
    {
        return m_sender;
    }

    public void SetSender(string value)
    {
        m_sender = value;
    }

    public string GetRecipient()
    {
        return m_recipient;
    }

    public void SetRecipient(string value)
    {
        m_recipient = value;
    }

    public string GetDate()
    {
        return m_date;
    }

    public void SetDate(string value)
    {
        m_date = value;
    }

    public string GetSnippet()
    {
        return m_snippet;
    }

    public void SetSnippet(string value)
    {
        m_snippet = value;
    }
}
