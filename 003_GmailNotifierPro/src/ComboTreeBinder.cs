/*
 * Fills a DotNetBar ComboTree with group header nodes, each holding one child node per ComboItem,
 * and maps between those child nodes and item values. The constructor empties the tree, so groups
 * are added afterwards. SelectValue and GetSelectedValue both find values through each child
 * node's Tag.
 */
using System.Collections.Generic;
using System;
using GmailNotifierPro;

internal sealed class ComboTreeBinder<T0>
{
    private DevComponents.DotNetBar.Controls.ComboTree comboTree;
    public ComboTreeBinder( DevComponents.DotNetBar.Controls.ComboTree cb ) 
    {
        comboTree = cb;
        // Any nodes already in the tree are dropped, so only groups added through AddGroup remain.
        cb.Nodes.Clear();
    }

    public void AddGroup( string groupName , List< ComboItem< T0 >> itemList )
    {
        DevComponents.AdvTree.Node groupNode = new DevComponents.AdvTree.Node();
        groupNode.Text = groupName;
        // Headers cannot be selected, so the selected node is a child whose Tag holds a ComboItem,
        // which lets GetSelectedValue cast it directly.
        groupNode.Selectable = false;
        groupNode.Expanded = true;

        comboTree.Nodes.Add( groupNode );

        foreach( ComboItem<T0> item in itemList )
        {
            DevComponents.AdvTree.Node itemNode = new DevComponents.AdvTree.Node();
            itemNode.Text = item.Description;
            itemNode.Tag = item;
            groupNode.Nodes.Add(itemNode);
        }
    }

    public void SelectValue( T0 value )
    {
        foreach( DevComponents.AdvTree.Node groupNode in comboTree.Nodes )
        {
            for( int i = 0 ; i < groupNode.Nodes.Count; ++i )
            {
                DevComponents.AdvTree.Node itemNode = groupNode.Nodes[i];
                ComboItem<T0> item = itemNode.Tag as ComboItem<T0>;
                if( item != null )
                {
                    if( item.Value.Equals( value ))
                    {
                        comboTree.SelectedNode = itemNode;
                        // The break leaves only the inner loop, so the scan continues through
                        // later groups, and an equal value found there takes over the selection.
                        break;
                    }
                }
            }
        }
    }

    public T0 GetSelectedValue()
    {
        if( comboTree.SelectedNode != null )
        {
            return ( ( ComboItem<T0> )comboTree.SelectedNode.Tag ).Value;
        }
        // With nothing selected the caller gets default(T0), for example 0 when T0 is int.
        return default(T0);

    }
}
