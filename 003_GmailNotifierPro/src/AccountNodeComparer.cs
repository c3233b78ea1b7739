/*
 * Sorts tree nodes whose Tag holds an Account, either alphabetically by Description or by the
 * numeric Order value, as chosen when the comparer is built.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GmailNotifierPro;

internal sealed class AccountNodeComparer : System.Collections.IComparer
{
	private bool sortByAlpha;

	public AccountNodeComparer(bool sortByAlpha)
	{
		this.sortByAlpha = sortByAlpha;
	}

	public int Compare(object a, object b)
	{
		// Both arguments must be nodes carrying an Account; a different object makes the cast
		// yield null and the member access throw.
		Account account = (a as DevComponents.AdvTree.Node).Tag as Account;
		Account account2 = (b as DevComponents.AdvTree.Node).Tag as Account;
		if(sortByAlpha)
		{
			return account.Description.CompareTo(account2.Description);
		}
		return account.Order.CompareTo(account2.Order);
	}
}
