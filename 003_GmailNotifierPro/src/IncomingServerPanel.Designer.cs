#pragma warning disable 1591

public sealed partial class IncomingServerPanel {
    
    private global::System.ComponentModel.IContainer components;
    
    private global::DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxConnectionSecurity;
    
    internal global::DevComponents.DotNetBar.LabelX SecurityLabel;
    
    internal global::DevComponents.DotNetBar.LabelX PortLabel;
    
    private global::DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxPort;
    
    internal global::DevComponents.DotNetBar.LabelX ServerLabel;
    
    internal global::DevComponents.DotNetBar.LabelX PasswordLabel;
    
    private global::DevComponents.DotNetBar.Controls.TextBoxX textBoxPassword;
    
    internal global::DevComponents.DotNetBar.LabelX UsernameLabel;
    
    private global::DevComponents.DotNetBar.Controls.TextBoxX textBoxServer;
    
    private global::DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxUsername;
    
    protected override void Dispose(bool disposing) {
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    
    private void InitializeComponent() {
        this.comboBoxConnectionSecurity = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
        this.SecurityLabel = new global::DevComponents.DotNetBar.LabelX();
        this.PortLabel = new global::DevComponents.DotNetBar.LabelX();
        this.comboBoxPort = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
        this.ServerLabel = new global::DevComponents.DotNetBar.LabelX();
        this.PasswordLabel = new global::DevComponents.DotNetBar.LabelX();
        this.textBoxPassword = new global::DevComponents.DotNetBar.Controls.TextBoxX();
        this.UsernameLabel = new global::DevComponents.DotNetBar.LabelX();
        this.textBoxServer = new global::DevComponents.DotNetBar.Controls.TextBoxX();
        this.comboBoxUsername = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
        this.SuspendLayout();
        // 
        // comboBoxConnectionSecurity
        // 
        this.comboBoxConnectionSecurity.DisplayMember = StringDecoder.Decode(-870390456);
        this.comboBoxConnectionSecurity.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.comboBoxConnectionSecurity.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxConnectionSecurity.FormattingEnabled = true;
        this.comboBoxConnectionSecurity.ItemHeight = 14;
        this.comboBoxConnectionSecurity.Location = new global::System.Drawing.Point(222, 55);
        this.comboBoxConnectionSecurity.Name = StringDecoder.Decode(-870427262);
        this.comboBoxConnectionSecurity.Size = new global::System.Drawing.Size(212, 20);
        this.comboBoxConnectionSecurity.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.comboBoxConnectionSecurity.TabIndex = 2;
        // 
        // SecurityLabel
        // 
        this.SecurityLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.SecurityLabel.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.SecurityLabel.Location = new global::System.Drawing.Point(3, 55);
        this.SecurityLabel.Name = StringDecoder.Decode(-870427216);
        this.SecurityLabel.Size = new global::System.Drawing.Size(218, 20);
        this.SecurityLabel.TabIndex = 99;
        this.SecurityLabel.Text = StringDecoder.Decode(-870427220);
        // 
        // PortLabel
        // 
        this.PortLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.PortLabel.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.PortLabel.Location = new global::System.Drawing.Point(3, 29);
        this.PortLabel.Name = StringDecoder.Decode(-870409636);
        this.PortLabel.Size = new global::System.Drawing.Size(218, 20);
        this.PortLabel.TabIndex = 98;
        this.PortLabel.Text = StringDecoder.Decode(-870423906);
        // 
        // comboBoxPort
        // 
        this.comboBoxPort.DisplayMember = StringDecoder.Decode(-870390456);
        this.comboBoxPort.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.comboBoxPort.FormattingEnabled = true;
        this.comboBoxPort.ItemHeight = 14;
        this.comboBoxPort.Location = new global::System.Drawing.Point(222, 29);
        this.comboBoxPort.Name = StringDecoder.Decode(-870427191);
        this.comboBoxPort.Size = new global::System.Drawing.Size(212, 20);
        this.comboBoxPort.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.comboBoxPort.TabIndex = 1;
        this.comboBoxPort.SelectedIndexChanged += new global::System.EventHandler(this.comboBoxPort_SelectedIndexChanged);
        // 
        // ServerLabel
        // 
        this.ServerLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.ServerLabel.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.ServerLabel.Location = new global::System.Drawing.Point(3, 3);
        this.ServerLabel.Name = StringDecoder.Decode(-870416309);
        this.ServerLabel.Size = new global::System.Drawing.Size(218, 20);
        this.ServerLabel.TabIndex = 96;
        this.ServerLabel.Text = StringDecoder.Decode(-870423928);
        // 
        // PasswordLabel
        // 
        this.PasswordLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.PasswordLabel.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.PasswordLabel.Location = new global::System.Drawing.Point(3, 106);
        this.PasswordLabel.Name = StringDecoder.Decode(-870409591);
        this.PasswordLabel.Size = new global::System.Drawing.Size(218, 20);
        this.PasswordLabel.TabIndex = 92;
        this.PasswordLabel.Text = StringDecoder.Decode(-870422459);
        // 
        // textBoxPassword
        // 
        this.textBoxPassword.Border.Class = StringDecoder.Decode(-870412499);
        this.textBoxPassword.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.textBoxPassword.Location = new global::System.Drawing.Point(222, 107);
        this.textBoxPassword.MaxLength = 50;
        this.textBoxPassword.Name = StringDecoder.Decode(-870409537);
        this.textBoxPassword.PasswordChar = '*';
        this.textBoxPassword.Size = new global::System.Drawing.Size(212, 20);
        this.textBoxPassword.TabIndex = 4;
        // 
        // UsernameLabel
        // 
        this.UsernameLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.UsernameLabel.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.UsernameLabel.Location = new global::System.Drawing.Point(3, 80);
        this.UsernameLabel.Name = StringDecoder.Decode(-870409555);
        this.UsernameLabel.Size = new global::System.Drawing.Size(218, 20);
        this.UsernameLabel.TabIndex = 91;
        this.UsernameLabel.Text = StringDecoder.Decode(-870422441);
        // 
        // textBoxServer
        // 
        this.textBoxServer.Border.Class = StringDecoder.Decode(-870412499);
        this.textBoxServer.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.textBoxServer.Location = new global::System.Drawing.Point(222, 4);
        this.textBoxServer.MaxLength = 100;
        this.textBoxServer.Name = StringDecoder.Decode(-870409650);
        this.textBoxServer.Size = new global::System.Drawing.Size(212, 20);
        this.textBoxServer.TabIndex = 0;
        // 
        // comboBoxUsername
        // 
        this.comboBoxUsername.DisplayMember = StringDecoder.Decode(-870390456);
        this.comboBoxUsername.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.comboBoxUsername.FormattingEnabled = true;
        this.comboBoxUsername.ItemHeight = 14;
        this.comboBoxUsername.Location = new global::System.Drawing.Point(222, 80);
        this.comboBoxUsername.Name = StringDecoder.Decode(-870427141);
        this.comboBoxUsername.Size = new global::System.Drawing.Size(212, 20);
        this.comboBoxUsername.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.comboBoxUsername.TabIndex = 3;
        // 
        // IncomingServerPanel
        // 
        this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.comboBoxUsername);
        this.Controls.Add(this.textBoxServer);
        this.Controls.Add(this.comboBoxConnectionSecurity);
        this.Controls.Add(this.SecurityLabel);
        this.Controls.Add(this.PortLabel);
        this.Controls.Add(this.comboBoxPort);
        this.Controls.Add(this.ServerLabel);
        this.Controls.Add(this.PasswordLabel);
        this.Controls.Add(this.textBoxPassword);
        this.Controls.Add(this.UsernameLabel);
        this.Name = StringDecoder.Decode(-870427159);
        this.Size = new global::System.Drawing.Size(441, 134);
        this.ResumeLayout(false);
    }
}

#pragma warning restore 1591
