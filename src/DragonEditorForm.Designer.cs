#pragma warning disable SA1633

namespace RecMicConfigurationTool
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Dragon User Command editor dialog.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1633:FileMustHaveHeader", Justification = "Reviewed.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1709:Identifiers should be cased correctly", Justification = "Reviewed.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Reviewed.")]
    public partial class DragonEditorForm : Form
    {
        private IContainer components = null;
        private Label lblMessage;
        private Label lblWarning;
        private Label lblGroup;
        private ComboBox cmbGroup;
        private ComboBox cmbDragonCommand;
        private Label lblCommand;
        private TextBox txtUserCommand;
        private Button btnCancel;
        private Button btnOk;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.lblWarning = new Label();
            this.lblGroup = new Label();
            this.cmbGroup = new ComboBox();
            this.cmbDragonCommand = new ComboBox();
            this.lblCommand = new Label();
            this.txtUserCommand = new TextBox();
            this.btnCancel = new Button();
            this.btnOk = new Button();

            this.SuspendLayout();

            // lblMessage
            this.lblMessage.Location = new System.Drawing.Point(24, 20);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(474, 30);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "label1";

            // lblWarning
            this.lblWarning.Location = new System.Drawing.Point(24, 70);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(474, 30);
            this.lblWarning.TabIndex = 1;
            this.lblWarning.Text = "label2";

            // lblGroup
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(24, 123);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(38, 15);
            this.lblGroup.TabIndex = 2;
            this.lblGroup.Text = "label3";

            // cmbGroup
            this.cmbGroup.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(168, 120);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(330, 21);
            this.cmbGroup.TabIndex = 3;
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);

            // cmbDragonCommand
            this.cmbDragonCommand.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbDragonCommand.FormattingEnabled = true;
            this.cmbDragonCommand.Location = new System.Drawing.Point(168, 157);
            this.cmbDragonCommand.Name = "cmbDragonCommand";
            this.cmbDragonCommand.Size = new System.Drawing.Size(330, 21);
            this.cmbDragonCommand.TabIndex = 5;

            // lblCommand
            this.lblCommand.AutoSize = true;
            this.lblCommand.Location = new System.Drawing.Point(24, 160);
            this.lblCommand.Name = "lblCommand";
            this.lblCommand.Size = new System.Drawing.Size(38, 15);
            this.lblCommand.TabIndex = 4;
            this.lblCommand.Text = "label4";

            // txtUserCommand
            this.txtUserCommand.Location = new System.Drawing.Point(168, 181);
            this.txtUserCommand.Name = "txtUserCommand";
            this.txtUserCommand.Size = new System.Drawing.Size(330, 23);
            this.txtUserCommand.TabIndex = 6;
            this.txtUserCommand.TextChanged += new System.EventHandler(this.txtUserCommand_TextChanged);

            // btnCancel
            this.btnCancel.Location = new System.Drawing.Point(411, 219);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "button1";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            // btnOk
            this.btnOk.Location = new System.Drawing.Point(305, 218);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 30);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "button2";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

            // DragonEditorForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 261);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtUserCommand);
            this.Controls.Add(this.cmbDragonCommand);
            this.Controls.Add(this.lblCommand);
            this.Controls.Add(this.cmbGroup);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.lblMessage);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DragonEditorForm";
            this.Text = "DragonEditorForm";
            this.Load += new System.EventHandler(this.DragonEditorForm_Load);

            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
