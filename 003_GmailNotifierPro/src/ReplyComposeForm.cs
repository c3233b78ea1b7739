/*
 * Builds the initial body of a reply in an HTML editor panel from three parts: new text, a
 * signature and a quoted header of the original mail. ComposeMessage only reads the cached fields
 * filled by SetNewMessageText, SetSignature and SetReplyHeader, so those setters must run first.
 * GNconfig.Data decides throughout: ComposeFormatHtml selects HTML or plain output,
 * ReplyHeaderStyle selects Outlook or Gmail quoting, and WebControlSettings supplies an optional
 * custom font. InsertSignature adds a signature afterwards through AppendHtml, at the cursor or
 * not.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

// ReplyComposeForm
internal sealed class ReplyComposeForm : HtmlEditorPanel
{
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// These start as empty strings and are read only by ComposeMessage.
	/// </summary>
	private string _newMessageText = string.Empty;
	private string _signatureHtml = string.Empty;
	private string _replyHeader = string.Empty;

	public ReplyComposeForm()
	{
		InitializeComponent();
	}

	public void SetNewMessageText(string text)
	{
		_newMessageText = text;
	}

	public void SetSignature(MailSignature signature)
	{
		// A null signature, or one with an empty HtmlBody, leaves any previously set signature in
		// place rather than clearing it.
		if (signature != null && !string.IsNullOrEmpty(signature.HtmlBody))
		{
			_signatureHtml = WrapInHtmlTemplate(GetSignatureBody(signature));
		}
	}

	public void SetReplyHeader(MailInfo mail)
	{
		_replyHeader = BuildReplyHeader(mail);
	}

	public void ComposeMessage()
	{
		string header = _replyHeader;
		string signature = _signatureHtml;
		string text = _newMessageText;
		// This is evaluated before the signature separator is appended, so it records whether the
		// caller's own text was empty. The later check on text can therefore differ once a
		// signature exists.
		bool useCustomFont = GNconfig.Data.ComposeFormatHtml && GNconfig.Data.WebControlSettings.CustomFont && string.IsNullOrEmpty(text);

		if (!string.IsNullOrEmpty(signature))
		{
			text += StringDecoder.Decode(-870427036);
		}
		// In HTML mode with a custom font, empty text is replaced by a fixed decoded string. Plain
		// mode does the same only when the signature and header are also empty.
		if (GNconfig.Data.ComposeFormatHtml && GNconfig.Data.WebControlSettings.CustomFont && string.IsNullOrEmpty(text))
		{
			text = StringDecoder.Decode(-870412718);
		}
		if (!GNconfig.Data.ComposeFormatHtml && GNconfig.Data.WebControlSettings.CustomFont && string.IsNullOrEmpty(text) && string.IsNullOrEmpty(signature) && string.IsNullOrEmpty(header))
		{
			text = StringDecoder.Decode(-870412718);
		}

		if (GNconfig.Data.ComposeFormatHtml)
		{
			string prefix = StringDecoder.Decode(-870426987) + GetFontStyle(true) + StringDecoder.Decode(-870390620) + text;
			// With a custom font and no typed text, the signature goes before the fixed separator
			// and the header; otherwise the separator comes first.
			if (useCustomFont)
			{
				string html = prefix + signature + StringDecoder.Decode(-870412794) + header;
				// The font style is passed separately only when there is no header.
				SetDocumentText(html, string.IsNullOrEmpty(header) ? GetFontStyle(false) : null);
				return;
			}
			SetDocumentText(prefix + StringDecoder.Decode(-870412794) + signature + header, null);
			return;
		}
		// Plain mode strips the signature's tags and normalizes its line breaks before joining
		// text, signature and header.
		SetDocumentText(text + TextHelper.NormalizeLineBreaks(TextHelper.StripHtml(signature)) + header, GetFontStyle(false));
	}

	public void ApplyDefaultSignature()
	{
		string html = TextHelper.NormalizeLineBreaks(GetPlainText());
		SetDocumentHtml(html, GetFontStyle(false));
	}

	public void InsertSignature(MailSignature signature, bool atCursor)
	{
		if (signature == null)
		{
			return;
		}
		// Failures are logged and swallowed, so the editor keeps its current content.
		try
		{
			if (GNconfig.Data.ComposeFormatHtml)
			{
				AppendHtml(GetSignatureBody(signature), atCursor);
			}
			else
			{
				AppendHtml(TextHelper.NormalizeLineBreaks(TextHelper.StripHtml(GetSignatureBody(signature))), atCursor);
			}
		}
		catch (Exception ex)
		{
			BelroRia.Logger.LogException(ex, true, null);
		}
	}

	/// <summary>
	/// Returns an empty string for a null signature or after any exception. In plain mode only the
	/// line breaks are normalized here, and callers strip tags themselves.
	/// </summary>
	private string GetSignatureBody(MailSignature signature)
	{
		string body = string.Empty;
		if (signature != null)
		{
			try
			{
				if (GNconfig.Data.ComposeFormatHtml)
				{
					body = signature.HtmlBody;
				}
				else
				{
					body = TextHelper.NormalizeLineBreaks(signature.HtmlBody);
				}
			}
			catch (Exception ex)
			{
				BelroRia.Logger.LogException(ex, true, null);
			}
		}
		return body;
	}

	private string BuildReplyHeader(MailInfo mail)
	{
		string header = string.Empty;
		// Outlook style writes one formatted line per info pair from the mail, then a subject
		// line. The label language follows EnglishReplyHeader.
		if (GNconfig.Data.ReplyHeaderStyle == ReplyHeaderStyle.Outlook)
		{
			string lineFormat = StringDecoder.Decode(-870427008);
			if (!GNconfig.Data.ComposeFormatHtml)
			{
				lineFormat = StringDecoder.Decode(-870426947);
			}
			List<KeyValuePair<string, string>> infoPairs = mail.GetInfoPairs(GNconfig.Data.EnglishReplyHeader);
			foreach (KeyValuePair<string, string> pair in infoPairs)
			{
				// Keys and values are HTML-encoded, so characters such as < or & in a sender name
				// cannot break the markup.
				header += string.Format(lineFormat, HttpUtility.HtmlEncode(pair.Key), HttpUtility.HtmlEncode(pair.Value));
			}
			string subjectLabel = GNconfig.Data.EnglishReplyHeader ? LStrings.Subject : ResourceLocalizer.Translate(LStrings.Subject, false);
			header += string.Format(lineFormat, HttpUtility.HtmlEncode(subjectLabel), HttpUtility.HtmlEncode(mail.Title));
		}
		else
		{
			// Other styles produce a single line built from the mail's date and author.
			header = AppHelpers.FormatDateAndTime(mail.Issued) + StringDecoder.Decode(-870390648) + HttpUtility.HtmlEncode(mail.GetAuthorString()) + StringDecoder.Decode(-870388794);
		}

		if (GNconfig.Data.ComposeFormatHtml)
		{
			// Attachment references in the original body's inner HTML are resolved against the
			// mail's linked resources before quoting.
			string body = HtmlMailHelper.GetBodyInnerHtml(mail.GetHtml());
			body = HtmlMailHelper.ResolveAttachmentLinks(body, mail.LinkedResourceList);
			if (GNconfig.Data.ReplyHeaderStyle == ReplyHeaderStyle.Gmail)
			{
				body = string.Format(StringDecoder.Decode(-870426921), body);
			}
			else
			{
				header = StringDecoder.Decode(-870426819) + header;
			}
			return StringDecoder.Decode(-870426987) + GetFontStyle(true) + StringDecoder.Decode(-870426839) + header + StringDecoder.Decode(-870426785) + body;
		}

		// The plain body is preferred and is HTML-encoded. Only when it is empty is the HTML body
		// converted to plain text instead.
		string plainText = mail.GetBodyText();
		if (string.IsNullOrEmpty(plainText))
		{
			plainText = mail.GetBodyHtml();
			if (!string.IsNullOrEmpty(plainText))
			{
				plainText = HtmlMailHelper.GetPlainText(plainText, true);
			}
		}
		else
		{
			plainText = HttpUtility.HtmlEncode(plainText);
		}
		// A mail with neither body yields an empty quote rather than null.
		if (plainText == null)
		{
			plainText = string.Empty;
		}
		if (GNconfig.Data.ReplyHeaderStyle == ReplyHeaderStyle.Gmail && !string.IsNullOrEmpty(plainText))
		{
			// Gmail style prefixes the quoted text and replaces one decoded substring throughout
			// it; Outlook style puts its prefix on the header instead.
			plainText = StringDecoder.Decode(-870426803) + plainText.Replace(StringDecoder.Decode(-870405626), StringDecoder.Decode(-870426758));
		}
		else if (GNconfig.Data.ReplyHeaderStyle == ReplyHeaderStyle.Outlook)
		{
			header = StringDecoder.Decode(-870426783) + header;
		}
		return StringDecoder.Decode(-870426742) + header + StringDecoder.Decode(-870426785) + TextHelper.NormalizeLineBreaks(plainText);
	}

	private string GetFontStyle(bool asAttribute)
	{
		string style = string.Empty;
		// Without a custom font this returns an empty string, so callers can always concatenate
		// it.
		if (GNconfig.Data.WebControlSettings.CustomFont)
		{
			// With asAttribute true, the font name, size and hex colour get an extra decoded
			// prefix and suffix; false returns them joined bare.
			if (asAttribute)
			{
				style += StringDecoder.Decode(-870426692);
			}
			style = style
				+ StringDecoder.Decode(-870426705) + GNconfig.Data.WebControlSettings.FontName
				+ StringDecoder.Decode(-870426686) + GNconfig.Data.WebControlSettings.FontSize
				+ StringDecoder.Decode(-870426640) + TextHelper.ColorToHex(GNconfig.Data.WebControlSettings.FontColor.Color);
			if (asAttribute)
			{
				style += StringDecoder.Decode(-870393095);
			}
		}
		return style;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		this.AutoScaleMode = AutoScaleMode.Font;
	}
}
