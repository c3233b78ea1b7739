/*
 * Maps Rebex mail messages and Exchange attachments onto the application's MailInfo and
 * MailAttachment models. ConvertMail copies headers, addresses, dates, bodies and priority. When
 * attachment storage is on, it also extracts attachments and linked resources into files named by
 * a new GUID in the settings folder. Regular attachments go through StoreEncrypted, while inline
 * content is saved to the storage file as is. Write failures are logged, and the attachment object
 * is still returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GmailNotifierPro;
using BelroRia;
using Rebex.Mail;
using Rebex.Mime.Headers;
using Rebex.Net;
using Ews = Microsoft.Exchange.WebServices.Data;

internal sealed class MailConverter
{
	/// <summary>
	/// A null collection yields an empty list rather than null.
	/// </summary>
	public static List<ContactItem> ConvertContacts(MailAddressCollection addresses)
	{
		List<ContactItem> contacts = new List<ContactItem>();
		if (addresses != null)
		{
			foreach (MailAddress address in addresses)
			{
				contacts.Add(new ContactItem(address.DisplayName, address.Address));
			}
		}
		return contacts;
	}

	public static List<MailAttachment> ConvertAttachments(AttachmentCollection attachments)
	{
		List<MailAttachment> result = new List<MailAttachment>();
		if (attachments != null)
		{
			foreach (Attachment attachment in attachments)
			{
				// Attachments without a file name are skipped.
				if (!string.IsNullOrEmpty(attachment.FileName))
				{
					result.Add(CreateAttachment(attachment, attachment.FileName, PathHelper.GetFileExtension(attachment.FileName, true), true));
				}
			}
		}
		return result;
	}

	public static List<MailAttachment> ConvertExchangeAttachments(Ews.AttachmentCollection attachments, bool inline)
	{
		List<MailAttachment> result = new List<MailAttachment>();
		if (attachments != null)
		{
			foreach (Ews.Attachment attachment in attachments)
			{
				Ews.FileAttachment fileAttachment = attachment as Ews.FileAttachment;
				// Only file attachments that have a name and whose inline flag matches the
				// argument are kept. Other attachment kinds are skipped.
				if (fileAttachment != null && !string.IsNullOrEmpty(fileAttachment.Name) && fileAttachment.IsInline == inline)
				{
					string fileName;
					if (inline)
					{
						fileName = fileAttachment.ContentId;
					}
					else
					{
						fileName = fileAttachment.Name;
					}
					// The encrypt flag is the inverse of inline. Regular attachments are stored
					// encrypted, and inline ones are written to the storage file unencrypted, as
					// in the Rebex path.
					result.Add(CreateExchangeAttachment(fileAttachment, fileName, PathHelper.GetFileExtension(fileAttachment.Name, true), !inline));
				}
			}
		}
		return result;
	}

	public static List<MailAttachment> ConvertLinkedResources(LinkedResourceCollection resources)
	{
		List<MailAttachment> result = new List<MailAttachment>();
		if (resources != null)
		{
			foreach (LinkedResource resource in resources)
			{
				// A resource needs a file name for its extension and a content id, whose Id
				// becomes the Filename.
				if (!string.IsNullOrEmpty(resource.FileName) && resource.ContentId != null)
				{
					result.Add(CreateAttachment(resource, resource.ContentId.Id, PathHelper.GetFileExtension(resource.FileName, true), false));
				}
			}
		}
		return result;
	}

	private static MailAttachment CreateAttachment(AttachmentBase attachment, string fileName, string extension, bool encrypt)
	{
		MailAttachment result = new MailAttachment();
		result.Filename = fileName;
		result.ContentType = attachment.MediaType;
		// The stored name is a fresh GUID plus the extension PathHelper returns for the original
		// name, so two attachments with the same name never collide.
		result.StorageFilename = Path.Combine(DataFolderManager.GetSettingsFolder(), Guid.NewGuid().ToString() + extension);
		result.Size = attachment.GetContentLength();
		// Exceptions are logged and swallowed, so the result may name a storage file that was
		// never written.
		try
		{
			if (encrypt)
			{
				using (Stream stream = attachment.GetContentStream())
				{
					result.StoreEncrypted(stream);
				}
			}
			else
			{
				attachment.Save(result.StorageFilename);
			}
		}
		catch (Exception ex)
		{
			Logger.LogException(ex, true, null);
		}
		return result;
	}

	private static MailAttachment CreateExchangeAttachment(Ews.FileAttachment attachment, string fileName, string extension, bool encrypt)
	{
		MailAttachment result = new MailAttachment();
		result.Filename = fileName;
		result.ContentType = attachment.ContentType;
		result.StorageFilename = Path.Combine(DataFolderManager.GetSettingsFolder(), Guid.NewGuid().ToString() + extension);
		result.Size = attachment.Size;
		try
		{
			if (encrypt)
			{
				// Load() pulls the content into memory for encryption. The unencrypted branch
				// instead lets Load(path) write straight to the storage file.
				attachment.Load();
				using (Stream stream = new MemoryStream(attachment.Content))
				{
					result.StoreEncrypted(stream);
				}
			}
			else
			{
				attachment.Load(result.StorageFilename);
			}
		}
		catch (Exception ex)
		{
			Logger.LogException(ex, true, null);
		}
		return result;
	}

	public static MailInfo ConvertMail(MailMessage message, string uniqueId, int accountId)
	{
		MailInfo mail = new MailInfo();
		mail.SetAccountId(accountId);
		mail.UniqueId = uniqueId;
		if (message.MessageId != null)
		{
			mail.MailID = message.MessageId.Id;
		}
		if (message.From != null && message.From.Count > 0)
		{
			// Only the first From address becomes the author.
			mail.Author = ConvertContacts(message.From)[0];
		}
		mail.ToList = ConvertContacts(message.To);
		mail.CcList = ConvertContacts(message.CC);
		mail.BccList = ConvertContacts(message.Bcc);
		mail.ReplyToList = ConvertContacts(message.ReplyTo);
		// Without a Date header, Issued and UtcDate keep their defaults.
		if (message.Date != null)
		{
			mail.Issued = message.Date.LocalTime;
			mail.UtcDate = message.Date.UniversalTime;
		}
		mail.Title = message.Subject;
		mail.SetBodyText(message.BodyText);
		mail.SetBodyHtml(message.BodyHtml);
		// Low maps to -1 and High to 1. Any other priority leaves the field untouched.
		if (message.Priority == Rebex.Mail.MailPriority.Low)
		{
			mail.Priority = -1;
		}
		else if (message.Priority == Rebex.Mail.MailPriority.High)
		{
			mail.Priority = 1;
		}
		mail.HasAttachments = message.Attachments != null && message.Attachments.Count > 0;
		// HasAttachments is set even when storing is off, which lets NeedsAttachmentDownload find
		// these mails later.
		if (GNmailData.IsStoringAttachments())
		{
			mail.HasDownloadedAttachments = mail.HasAttachments;
			mail.MailAttachmentList = ConvertAttachments(message.Attachments);
			mail.LinkedResourceList = ConvertLinkedResources(message.Resources);
		}
		// Called last, after every field it might read has been filled.
		mail.GenerateItemID();
		return mail;
	}

	public static ImapMessageSet ToImapMessageSet(List<string> uniqueIds)
	{
		return new ImapMessageSet(uniqueIds.ToArray());
	}

	/// <summary>
	/// True, for example, for a mail with attachments that was converted while storing was off and
	/// later re-checked with storing on.
	/// </summary>
	public static bool NeedsAttachmentDownload(MailInfo mail)
	{
		return GNmailData.IsStoringAttachments() && mail.HasAttachments && !mail.HasDownloadedAttachments;
	}
}
