// Google+ "Notifications...": the people and pages whose posts the account notifies about (GPlusAccount.SubscribeEntities).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class GPlusEntitiesForm : EdgeSnapForm
{
    private readonly CheckedListBox entityList = new CheckedListBox();
    private readonly TextBoxX idBox = new TextBoxX();

    public GPlusEntitiesForm(GPlusAccount account)
    {
        Text = ResourceLocalizer.Translate(LStrings.People, false);
        ClientSize = new Size(400, 330);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterScreen;
        MaximizeBox = MinimizeBox = false;
        entityList.SetBounds(12, 12, 376, 240);
        entityList.CheckOnClick = true;
        if (account.SubscribeEntities != null)
        {
            foreach (GPlusEntity entity in account.SubscribeEntities)
            {
                entityList.Items.Add(new EntityItem(entity), true);
            }
        }
        idBox.SetBounds(12, 262, 288, 20);
        ButtonX addButton = CreateButton(ResourceLocalizer.Translate(LStrings.Add, false), 310, 260);
        addButton.Click += (sender, e) =>
        {
            string id = idBox.Text.Trim();
            if (id.Length > 0)
            {
                GPlusEntity entity = new GPlusEntity();
                entity.ID = id;
                entity.DisplayName = id;
                entity.Url = "https://plus.google.com/" + id;
                entityList.Items.Add(new EntityItem(entity), true);
                idBox.Text = string.Empty;
            }
        };
        ButtonX okButton = CreateButton(ResourceLocalizer.Translate(LStrings.OkBtn, false).Replace("&", string.Empty), 226, 296);
        okButton.DialogResult = DialogResult.OK;
        ButtonX cancelButton = CreateButton(ResourceLocalizer.Translate(LStrings.CancelBtn, false).Replace("&", string.Empty), 310, 296);
        cancelButton.DialogResult = DialogResult.Cancel;
        Controls.AddRange(new Control[] { entityList, idBox, addButton, okButton, cancelButton });
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    /// <summary>The checked entities.</summary>
    public List<GPlusEntity> GetEntities()
    {
        List<GPlusEntity> entities = new List<GPlusEntity>();
        foreach (EntityItem item in entityList.CheckedItems)
        {
            entities.Add(item.Entity);
        }
        return entities;
    }

    private static ButtonX CreateButton(string text, int left, int top)
    {
        ButtonX button = new ButtonX();
        button.Text = text;
        button.ColorTable = eButtonColor.OrangeWithBackground;
        button.SetBounds(left, top, 78, 24);
        return button;
    }

    private sealed class EntityItem
    {
        public readonly GPlusEntity Entity;

        public EntityItem(GPlusEntity entity)
        {
            Entity = entity;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Entity.DisplayName) ? Entity.ID : Entity.DisplayName;
        }
    }
}
