// One step of a custom command (CustomCommandForm): builds its CommandActionStep and asks to be removed.
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using GmailNotifierPro;

public abstract class ActionEditorBase : UserControl
{
    private EventHandler deleteClicked;
    private Node node;

    /// <summary>The step as edited.</summary>
    public abstract CommandActionStep BuildActionStep();

    public virtual bool IsValid()
    {
        return true;
    }

    public void DeleteClicked(EventHandler handler)
    {
        deleteClicked += handler;
    }

    /// <summary>Raised by the step's remove button.</summary>
    protected void PostDeleteStep()
    {
        if (deleteClicked != null)
        {
            deleteClicked(this, EventArgs.Empty);
        }
    }

    public void CreateAdvTreeNode(Node treeNode)
    {
        node = treeNode;
    }

    public Node AdvTreeNode()
    {
        return node;
    }
}
