// One condition of an on-notification rule (OnNotificationEditor): attribute, operator, text, remove button.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class RuleEditorControl : UserControl
{
    private readonly ComboBinder<ItemAttribute> attributeItems;
    private readonly ComboBinder<Operator> operatorItems;
    private readonly TextBoxX textBox = new TextBoxX();

    public event EventHandler RemovePressed;

    public Node ContainerNode { get; private set; }

    public RuleEditorControl(CustomRule rule, Node node)
    {
        ContainerNode = node;
        ButtonX removeButton = new ButtonX();
        removeButton.Image = ImageResources.ResourceBitmap101();
        removeButton.Tooltip = ResourceLocalizer.Translate(LStrings.Remove, false);
        removeButton.SetBounds(3, 3, 20, 20);
        removeButton.Click += (sender, e) =>
        {
            if (RemovePressed != null)
            {
                RemovePressed(this, EventArgs.Empty);
            }
        };
        ComboBoxEx attributeBox = new ComboBoxEx();
        attributeBox.DropDownStyle = ComboBoxStyle.DropDownList;
        attributeBox.SetBounds(29, 3, 90, 20);
        ComboBoxEx operatorBox = new ComboBoxEx();
        operatorBox.DropDownStyle = ComboBoxStyle.DropDownList;
        operatorBox.SetBounds(125, 3, 90, 20);
        textBox.SetBounds(221, 3, 160, 20);
        attributeItems = new ComboBinder<ItemAttribute>(attributeBox,
            new ComboItem<ItemAttribute>(ResourceLocalizer.Translate(LStrings.From, false), ItemAttribute.From),
            new ComboItem<ItemAttribute>(ResourceLocalizer.Translate(LStrings.Subject, false), ItemAttribute.Subject),
            new ComboItem<ItemAttribute>("Body", ItemAttribute.Body),
            new ComboItem<ItemAttribute>(ResourceLocalizer.Translate(LStrings.Label, false), ItemAttribute.Folder));
        operatorItems = new ComboBinder<Operator>(operatorBox,
            new ComboItem<Operator>(ResourceLocalizer.Translate(LStrings.Contains, false), Operator.Contains),
            new ComboItem<Operator>("Equals", Operator.Equals),
            new ComboItem<Operator>(ResourceLocalizer.Translate(LStrings.StartsWith, false), Operator.StartsWith));
        attributeItems.SelectValue(rule.ItemAttribute);
        operatorItems.SelectValue(rule.Operator);
        textBox.Text = rule.Text;
        Controls.AddRange(new Control[] { removeButton, attributeBox, operatorBox, textBox });
        Size = new Size(385, 26);
    }

    public CustomRule ConstructCustomRule()
    {
        CustomRule rule = new CustomRule();
        rule.ItemAttribute = attributeItems.GetSelectedValue();
        rule.Operator = operatorItems.GetSelectedValue();
        rule.Text = textBox.Text;
        return rule;
    }
}
