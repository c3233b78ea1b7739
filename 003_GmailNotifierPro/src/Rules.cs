/*
 * Picks the configured notification actions that should fire for an item and trigger.
 * GetMatchingActions filters the shared configured action list by trigger and account, then uses
 * CountMatchingRules to count how many of each action's rules the item satisfies.
 */
using System;
using System.Collections.Generic;
using GmailNotifierPro;

// ActionMatcher
internal sealed class ActionMatcher
{
	public ActionMatcher()
	{
	}

	public List<NotificationAction> GetMatchingActions(ItemInfo item, ActionTrigger trigger)
	{
		List<NotificationAction> matchingActions = new List<NotificationAction>();
		try
		{
			if (GNconfig.Data.CustomActionList.Count > 0)
			{
				int accountId = item.GetAccountID();
				foreach (CustomAction customAction in GNconfig.Data.CustomActionList)
				{
					NotificationAction action = customAction as NotificationAction;
					if (action == null || action.ActionTrigger != trigger)
					{
						continue;
					}
					if (action.SpecificAccount && action.AccountID != accountId)
					{
						continue;
					}
					int matchedRules = CountMatchingRules(item, action.RuleList);
					// No rules always matches; otherwise any-mode needs one hit and all-mode needs
					// every rule, so 2 of 3 matched passes any-mode but fails all-mode.
					if (action.RuleList.Count == 0
						|| (!action.MatchAll && matchedRules > 0)
						|| (action.MatchAll && matchedRules == action.RuleList.Count))
					{
						matchingActions.Add(action);
					}
				}
			}
		}
		catch (Exception ex)
		{
			// The exception is logged, and the actions collected before the failure are still
			// returned.
			BelroRia.Logger.LogException(ex, false, StringDecoder.Decode(-870388683));
		}
		return matchingActions;
	}

	private int CountMatchingRules(ItemInfo item, List<CustomRule> rules)
	{
		int matched = 0;
		foreach (CustomRule rule in rules)
		{
			string value = null;
			if (rule.ItemAttribute == ItemAttribute.Body)
			{
				value = item.GetPlainText();
			}
			else if (rule.ItemAttribute == ItemAttribute.From)
			{
				// For mail with an author, the author's email address replaces the from text.
				value = item.GetFromText();
				MailInfo mail = item as MailInfo;
				if (mail != null && mail.Author != null)
				{
					value = mail.Author.Email;
				}
			}
			else if (rule.ItemAttribute == ItemAttribute.Subject)
			{
				value = item.Title;
			}
			else if (rule.ItemAttribute == ItemAttribute.Folder && item is MailInfo)
			{
				value = ((MailInfo)item).Folder;
			}
			// An attribute that doesn't apply, such as Folder on a non-mail item, is compared as
			// an empty string.
			if (value == null)
			{
				value = string.Empty;
			}

			string ruleText = rule.Text ?? string.Empty;
			if (rule.Operator == Operator.Contains)
			{
				if (value.ToUpper().Contains(ruleText.ToUpper()))
				{
					matched++;
				}
			}
			else if (rule.Operator == Operator.Equals)
			{
				if (value.Equals(ruleText, StringComparison.InvariantCultureIgnoreCase))
				{
					matched++;
				}
			}
			else if (rule.Operator == Operator.StartsWith && value.StartsWith(ruleText, StringComparison.InvariantCultureIgnoreCase))
			{
				matched++;
			}
		}
		return matched;
	}
}
