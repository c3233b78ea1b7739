/*
 * Lists the calendars of one CalAccount as checkable buttons in an item panel and reports which
 * one the user picked. The account constructor fetches the calendar list through CalendarService2.
 * It shows each pair's Key as the button text, keeps its Value in the Tag, and checks the first
 * button so there is a default choice. Clicking a button unchecks all the others, and
 * GetSelectedCalendarId later reads the Tag of the first selected item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

// CalendarPickerForm
internal sealed class CalendarPickerForm : BaseUserControl
{
	private CalAccount _account;
	private System.ComponentModel.IContainer components;
	private DevComponents.DotNetBar.ItemPanel ipCalendar;
	internal DevComponents.DotNetBar.LabelX CalendarLabel;

	public CalendarPickerForm()
	{
		InitializeComponent();
	}

	public CalendarPickerForm(CalAccount account)
	{
		InitializeComponent();
		_account = account;
		ResourceLocalizer.ApplyControlTranslations(this);
		// If fetching fails, the error is logged and shown to the user. The panel then keeps only
		// the buttons added before the failure, which may be none.
		try
		{
			CalendarService2 calendarService = new CalendarService2();
			List<KeyValuePair<string, string>> calendars = calendarService.FetchCalendarList(account);
			foreach (KeyValuePair<string, string> calendar in calendars)
			{
				ButtonItem item = new ButtonItem();
				item.Tag = calendar.Value;
				item.Text = calendar.Key;
				ipCalendar.Items.Add(item);
				if (ipCalendar.Items.Count == 1)
				{
					item.Checked = true;
				}
			}
		}
		catch (Exception ex)
		{
			BelroRia.Logger.LogException(ex, true, null);
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorBrowseCalendar, false), null);
		}
	}

	public string GetSelectedCalendarId()
	{
		string calendarId = string.Empty;
		if (ipCalendar.SelectedItems.Count > 0)
		{
			calendarId = ipCalendar.SelectedItems[0].Tag as string;
		}
		// Returns an empty string, not null, when nothing is selected or the Tag is not a string.
		return calendarId ?? string.Empty;
	}

	private void ipCalendar_ItemClick(object sender, EventArgs e)
	{
		int index = ipCalendar.Items.IndexOf(sender as BaseItem);
		if (index >= 0)
		{
			UncheckAll();
			ButtonItem item = (ButtonItem)ipCalendar.Items[index];
			item.Checked = true;
		}
	}

	private void UncheckAll()
	{
		foreach (ButtonItem item in ipCalendar.Items)
		{
			item.Checked = false;
		}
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
		ComponentResourceManager resources = new ComponentResourceManager(typeof(CalendarPickerForm));
		this.ipCalendar = new DevComponents.DotNetBar.ItemPanel();
		this.CalendarLabel = new DevComponents.DotNetBar.LabelX();
		this.SuspendLayout();
		// 
		// ipCalendar
		// 
		resources.ApplyResources(this.ipCalendar, StringDecoder.Decode(-870414586));
		this.ipCalendar.BackColor = Color.White;
		this.ipCalendar.BackgroundStyle.BackColor = Color.FromArgb(96, 255, 255, 255);
		this.ipCalendar.BackgroundStyle.CornerType = eCornerType.Square;
		this.ipCalendar.ContainerControlProcessDialogKey = true;
		this.ipCalendar.FitButtonsToContainerWidth = true;
		this.ipCalendar.ItemSpacing = 4;
		this.ipCalendar.LayoutOrientation = eOrientation.Vertical;
		this.ipCalendar.LicenseKey = StringDecoder.Decode(-870413251);
		this.ipCalendar.Name = StringDecoder.Decode(-870414586);
		this.ipCalendar.ItemClick += new EventHandler(this.ipCalendar_ItemClick);
		// 
		// CalendarLabel
		// 
		this.CalendarLabel.BackColor = Color.White;
		this.CalendarLabel.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
		this.CalendarLabel.BackgroundStyle.BorderBottomColor = Color.Gray;
		this.CalendarLabel.BackgroundStyle.BorderBottomWidth = 1;
		this.CalendarLabel.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(this.CalendarLabel, StringDecoder.Decode(-870414540));
		this.CalendarLabel.ForeColor = Color.DimGray;
		this.CalendarLabel.Name = StringDecoder.Decode(-870414540);
		this.CalendarLabel.PaddingLeft = 5;
		// 
		// CalendarPickerForm
		// 
		resources.ApplyResources(this, StringDecoder.Decode(-870413125));
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.White;
		this.Controls.Add(this.CalendarLabel);
		this.Controls.Add(this.ipCalendar);
		this.Name = StringDecoder.Decode(-870397556);
		this.ResumeLayout(false);
	}
}
