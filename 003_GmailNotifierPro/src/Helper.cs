using System;
using System.Collections.Generic;
using GmailNotifierPro;

/// <summary>
/// A ShortcutBinding class containing action type, target and argument
/// </summary>
public sealed class ShortcutBinding
{
    private ShortcutActionType m_action;
    private ActionParamKind m_key;
    private string m_param;

    /// <summary>
    /// A constructor
    /// </summary>
    /// <param name="action">action type</param>
    /// <param name="key">target</param>
    /// <param name="param">argument</param>
    public ShortcutBinding(ShortcutActionType action, ActionParamKind key, string param)
    {
        SetActionType(action);
        SetTarget(key);
        SetArgument(param);
    }
    /// <summary>
    /// a method to get this.m_action
    /// </summary>
    /// <returns>this.m_action instance</returns>
    public ShortcutActionType GetActionType()
    {
        return m_action;
    }
    public void SetActionType(ShortcutActionType value)
    {
        m_action = value;
    }
    /// <summary>
    /// a method to get this.m_key
    /// </summary>
    /// <returns>this.m_key instance</returns>
    public ActionParamKind GetTarget()
    {
        return m_key;
    }
    public void SetTarget(ActionParamKind value)
    {
        m_key = value;
    }
    /// <summary>
    /// a method to get this.m_param
    /// </summary>
    /// <returns>this.m_param instance</returns>
    public string GetArgument()
    {
        return m_param;
    }
    public void SetArgument(string value)
    {
        m_param = value;
    }
}

/// <summary>
/// A class to manage drop-down component contents
/// </summary>
/// <typeparam name="T0"></typeparam>
internal sealed class ComboBinder<T0>
{
    /// <summary>
    /// Each combo entry's Tag holds its ComboItem&lt;T0&gt;, which SelectValue and GetSelectedValue
    /// read back to get the typed value.
    /// </summary>
    DevComponents.DotNetBar.Controls.ComboBoxEx m_comboEx;
    List<ComboItem<T0>> m_listItems;

    /// <summary>
    /// A constructor
    /// </summary>
    /// <param name="comboEx">ComboBoxEx instance</param>
    /// <param name="listItems">List of ComboItems instances</param>
    public ComboBinder(DevComponents.DotNetBar.Controls.ComboBoxEx comboEx, params ComboItem<T0>[] listItems)
    {
        m_comboEx = comboEx;
        m_listItems = new List<ComboItem<T0>>(listItems);
        Initialize();
    }

    /// <summary>
    /// A constructor to copy ComboBinder instance
    /// </summary>
    /// <param name="comboEx"> combobox control</param>
    /// <param name="source">source combo binder</param>
    public ComboBinder(DevComponents.DotNetBar.Controls.ComboBoxEx comboEx, ComboBinder<T0> source)
    {
        m_comboEx = comboEx;
        // The list is shared with the source, not copied. Changes made through either binder show
        // up in both.
        m_listItems = source.m_listItems;
        Initialize();
    }

    /// <summary>
    /// method to initialize the combo box
    /// </summary>
    private void Initialize()
    {
        // Clearing first keeps repeated initialization from adding duplicate entries.
        m_comboEx.Items.Clear();
        foreach (ComboItem<T0> item in m_listItems)
        {
            DevComponents.Editors.ComboItem comboItem = new DevComponents.Editors.ComboItem();
            comboItem.Text = item.Description;
            comboItem.Image = item.Image;
            comboItem.Tag = item;
            m_comboEx.Items.Add(comboItem);
        }
    }
    /// <summary>
    /// to select the correct row
    /// </summary>
    /// <param name="value"></param>
    public void SelectValue(T0 value)
    {
        for (int i = 0; i < m_comboEx.Items.Count; i++)
        {
            DevComponents.Editors.ComboItem ci = (DevComponents.Editors.ComboItem)m_comboEx.Items[i];
            ComboItem<T0> item = ci.Tag as ComboItem<T0>;
            // If no item matches, the current selection is left unchanged.
            if(item.Value.Equals(value))
            {
                m_comboEx.SelectedIndex = i;
                return;
            }
        }
    }
    /// <summary>
    /// to get a value out of the object
    /// </summary>
    /// <returns></returns>
    public T0 GetSelectedValue()
    {
        DevComponents.Editors.ComboItem ci = m_comboEx.SelectedItem as DevComponents.Editors.ComboItem; 
        // With nothing selected, the first entry counts as selected. A non-empty combo therefore
        // never yields default(T0) through this path.
        if (ci == null && m_comboEx.Items.Count > 0)
        {
            ci = m_comboEx.Items[0] as DevComponents.Editors.ComboItem;
        }

        if (ci == null)
        {
            // An empty combo returns default(T0), e.g. 0 for int or null for a reference type.
            return default(T0);
        }
        else
        {
            ComboItem<T0> item = (ComboItem<T0>)ci.Tag;
            return item.Value;
        }
    }
}
