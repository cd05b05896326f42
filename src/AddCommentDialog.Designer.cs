namespace outlook2jira
{
    partial class AddCommentDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddCommentDialog));
            this.splitContainerProfiles = new System.Windows.Forms.SplitContainer();
            this.labelSeperatorLine = new System.Windows.Forms.Label();
            this.labelProfile = new System.Windows.Forms.Label();
            this.comboBoxSelectProfile = new System.Windows.Forms.ComboBox();
            this.checkBoxAttachmentsOnly = new System.Windows.Forms.CheckBox();
            this.comboBoxSelectProject = new ComboBoxAutoComplete();
            this.labelStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.listBoxStatus = new System.Windows.Forms.ListBox();
            this.listBoxissueTypes = new System.Windows.Forms.ListBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxSummary = new System.Windows.Forms.CheckBox();
            this.checkBoxDescription = new System.Windows.Forms.CheckBox();
            this.checkBoxComment = new System.Windows.Forms.CheckBox();
            this.checkedListBoxAttachments = new System.Windows.Forms.CheckedListBox();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxAddHeaderInformation = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAddComment = new System.Windows.Forms.Button();
            this.labelSelectProject = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.RichTextBox();
            this.checkBoxAddMailAsAttachment = new System.Windows.Forms.CheckBox();
            this.checkBoxSelectAllAttachments = new System.Windows.Forms.CheckBox();
            this.labelSearchPattern = new System.Windows.Forms.Label();
            this.textBoxSearchPattern = new System.Windows.Forms.TextBox();
            this.labelSearchScope = new System.Windows.Forms.Label();
            this.listBoxIssues = new System.Windows.Forms.ListBox();
            this.labelAttachments = new System.Windows.Forms.Label();
            this.labelComment = new System.Windows.Forms.Label();
            this.labelIssueKey = new System.Windows.Forms.Label();
            this.textBoxIssueKey = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProfiles)).BeginInit();
            this.splitContainerProfiles.Panel1.SuspendLayout();
            this.splitContainerProfiles.Panel2.SuspendLayout();
            this.splitContainerProfiles.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerProfiles
            // 
            resources.ApplyResources(this.splitContainerProfiles, "splitContainerProfiles");
            this.splitContainerProfiles.Name = "splitContainerProfiles";
            // 
            // splitContainerProfiles.Panel1
            // 
            this.splitContainerProfiles.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainerProfiles.Panel1.Controls.Add(this.labelSeperatorLine);
            this.splitContainerProfiles.Panel1.Controls.Add(this.labelProfile);
            this.splitContainerProfiles.Panel1.Controls.Add(this.comboBoxSelectProfile);
            // 
            // splitContainerProfiles.Panel2
            // 
            this.splitContainerProfiles.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainerProfiles.Panel2.Controls.Add(this.checkBoxAttachmentsOnly);
            this.splitContainerProfiles.Panel2.Controls.Add(this.comboBoxSelectProject);
            this.splitContainerProfiles.Panel2.Controls.Add(this.labelStatus);
            this.splitContainerProfiles.Panel2.Controls.Add(this.label1);
            this.splitContainerProfiles.Panel2.Controls.Add(this.flowLayoutPanel4);
            this.splitContainerProfiles.Panel2.Controls.Add(this.checkedListBoxAttachments);
            this.splitContainerProfiles.Panel2.Controls.Add(this.flowLayoutPanel3);
            this.splitContainerProfiles.Panel2.Controls.Add(this.flowLayoutPanel2);
            this.splitContainerProfiles.Panel2.Controls.Add(this.labelSelectProject);
            this.splitContainerProfiles.Panel2.Controls.Add(this.textBoxDescription);
            this.splitContainerProfiles.Panel2.Controls.Add(this.checkBoxAddMailAsAttachment);
            this.splitContainerProfiles.Panel2.Controls.Add(this.checkBoxSelectAllAttachments);
            this.splitContainerProfiles.Panel2.Controls.Add(this.labelSearchPattern);
            this.splitContainerProfiles.Panel2.Controls.Add(this.textBoxSearchPattern);
            this.splitContainerProfiles.Panel2.Controls.Add(this.labelSearchScope);
            this.splitContainerProfiles.Panel2.Controls.Add(this.listBoxIssues);
            this.splitContainerProfiles.Panel2.Controls.Add(this.labelAttachments);
            this.splitContainerProfiles.Panel2.Controls.Add(this.labelComment);
            this.splitContainerProfiles.Panel2.Controls.Add(this.labelIssueKey);
            this.splitContainerProfiles.Panel2.Controls.Add(this.textBoxIssueKey);
            // 
            // labelSeperatorLine
            // 
            this.labelSeperatorLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelSeperatorLine, "labelSeperatorLine");
            this.labelSeperatorLine.Name = "labelSeperatorLine";
            // 
            // labelProfile
            // 
            resources.ApplyResources(this.labelProfile, "labelProfile");
            this.labelProfile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelProfile.Name = "labelProfile";
            // 
            // comboBoxSelectProfile
            // 
            this.comboBoxSelectProfile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxSelectProfile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxSelectProfile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(225)))), ((int)(((byte)(230)))));
            this.comboBoxSelectProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxSelectProfile, "comboBoxSelectProfile");
            this.comboBoxSelectProfile.FormattingEnabled = true;
            this.comboBoxSelectProfile.Name = "comboBoxSelectProfile";
            this.comboBoxSelectProfile.SelectionChangeCommitted += new System.EventHandler(this.comboBoxSelectProfile_SelectionChangeCommitted);
            this.comboBoxSelectProfile.MouseEnter += new System.EventHandler(this.comboBox_MouseEnter);
            this.comboBoxSelectProfile.MouseLeave += new System.EventHandler(this.comboBox_MouseLeave);
            // 
            // checkBoxAttachmentsOnly
            // 
            resources.ApplyResources(this.checkBoxAttachmentsOnly, "checkBoxAttachmentsOnly");
            this.checkBoxAttachmentsOnly.Name = "checkBoxAttachmentsOnly";
            this.checkBoxAttachmentsOnly.UseVisualStyleBackColor = true;
            this.checkBoxAttachmentsOnly.CheckedChanged += new System.EventHandler(this.checkBoxAttachmentsOnly_CheckedChanged);
            // 
            // comboBoxSelectProject
            // 
            this.comboBoxSelectProject.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(240)))));
            this.comboBoxSelectProject.FilterRule = null;
            resources.ApplyResources(this.comboBoxSelectProject, "comboBoxSelectProject");
            this.comboBoxSelectProject.FormattingEnabled = true;
            this.comboBoxSelectProject.Name = "comboBoxSelectProject";
            this.comboBoxSelectProject.PropertySelector = null;
            this.comboBoxSelectProject.SuggestBoxHeight = 150;
            this.comboBoxSelectProject.SuggestListOrderRule = null;
            this.comboBoxSelectProject.SelectedValueChanged += new System.EventHandler(this.comboBoxSelectProject_SelectedValueChanged);
            this.comboBoxSelectProject.MouseEnter += new System.EventHandler(this.comboBox_MouseEnter);
            this.comboBoxSelectProject.MouseLeave += new System.EventHandler(this.comboBox_MouseLeave);
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.listBoxStatus);
            this.flowLayoutPanel4.Controls.Add(this.listBoxissueTypes);
            this.flowLayoutPanel4.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // listBoxStatus
            // 
            this.listBoxStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(240)))));
            this.listBoxStatus.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxStatus, "listBoxStatus");
            this.listBoxStatus.Name = "listBoxStatus";
            this.listBoxStatus.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.toolTip1.SetToolTip(this.listBoxStatus, resources.GetString("listBoxStatus.ToolTip"));
            this.listBoxStatus.SelectedValueChanged += new System.EventHandler(this.listBoxStatus_SelectedValueChanged);
            this.listBoxStatus.MouseEnter += new System.EventHandler(this.listBox_MouseEnter);
            this.listBoxStatus.MouseLeave += new System.EventHandler(this.listBox_MouseLeave);
            // 
            // listBoxissueTypes
            // 
            this.listBoxissueTypes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(240)))));
            this.listBoxissueTypes.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxissueTypes, "listBoxissueTypes");
            this.listBoxissueTypes.Name = "listBoxissueTypes";
            this.listBoxissueTypes.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.toolTip1.SetToolTip(this.listBoxissueTypes, resources.GetString("listBoxissueTypes.ToolTip"));
            this.listBoxissueTypes.SelectedValueChanged += new System.EventHandler(this.listBoxStatus_SelectedValueChanged);
            this.listBoxissueTypes.MouseEnter += new System.EventHandler(this.listBox_MouseEnter);
            this.listBoxissueTypes.MouseLeave += new System.EventHandler(this.listBox_MouseLeave);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.checkBoxSummary);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxDescription);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxComment);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // checkBoxSummary
            // 
            resources.ApplyResources(this.checkBoxSummary, "checkBoxSummary");
            this.checkBoxSummary.Checked = true;
            this.checkBoxSummary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSummary.Name = "checkBoxSummary";
            this.checkBoxSummary.UseVisualStyleBackColor = true;
            this.checkBoxSummary.CheckStateChanged += new System.EventHandler(this.listBoxStatus_SelectedValueChanged);
            // 
            // checkBoxDescription
            // 
            resources.ApplyResources(this.checkBoxDescription, "checkBoxDescription");
            this.checkBoxDescription.Name = "checkBoxDescription";
            this.checkBoxDescription.UseVisualStyleBackColor = true;
            this.checkBoxDescription.CheckStateChanged += new System.EventHandler(this.listBoxStatus_SelectedValueChanged);
            // 
            // checkBoxComment
            // 
            resources.ApplyResources(this.checkBoxComment, "checkBoxComment");
            this.checkBoxComment.Name = "checkBoxComment";
            this.checkBoxComment.UseVisualStyleBackColor = true;
            this.checkBoxComment.CheckStateChanged += new System.EventHandler(this.listBoxStatus_SelectedValueChanged);
            // 
            // checkedListBoxAttachments
            // 
            resources.ApplyResources(this.checkedListBoxAttachments, "checkedListBoxAttachments");
            this.checkedListBoxAttachments.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(240)))));
            this.checkedListBoxAttachments.CheckOnClick = true;
            this.checkedListBoxAttachments.FormattingEnabled = true;
            this.checkedListBoxAttachments.Name = "checkedListBoxAttachments";
            this.checkedListBoxAttachments.SelectedIndexChanged += new System.EventHandler(this.checkedListBoxAttachments_SelectedIndexChanged);
            this.checkedListBoxAttachments.MouseEnter += new System.EventHandler(this.checkedListBox_MouseEnter);
            this.checkedListBoxAttachments.MouseLeave += new System.EventHandler(this.checkedListBox_MouseLeave);
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.checkBoxAddHeaderInformation);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // checkBoxAddHeaderInformation
            // 
            resources.ApplyResources(this.checkBoxAddHeaderInformation, "checkBoxAddHeaderInformation");
            this.checkBoxAddHeaderInformation.Name = "checkBoxAddHeaderInformation";
            this.checkBoxAddHeaderInformation.UseVisualStyleBackColor = true;
            this.checkBoxAddHeaderInformation.CheckedChanged += new System.EventHandler(this.checkBoxAddHeaderInformation_CheckedChanged);
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.buttonCancel);
            this.flowLayoutPanel2.Controls.Add(this.buttonAddComment);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonAddComment
            // 
            resources.ApplyResources(this.buttonAddComment, "buttonAddComment");
            this.buttonAddComment.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonAddComment.FlatAppearance.BorderSize = 0;
            this.buttonAddComment.ForeColor = System.Drawing.SystemColors.Window;
            this.buttonAddComment.Name = "buttonAddComment";
            this.buttonAddComment.UseVisualStyleBackColor = false;
            this.buttonAddComment.Click += new System.EventHandler(this.buttonAddComment_Click);
            // 
            // labelSelectProject
            // 
            resources.ApplyResources(this.labelSelectProject, "labelSelectProject");
            this.labelSelectProject.Name = "labelSelectProject";
            // 
            // textBoxDescription
            // 
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(240)))));
            this.textBoxDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.TextChanged += new System.EventHandler(this.textBoxDescription_TextChanged);
            this.textBoxDescription.MouseEnter += new System.EventHandler(this.richTextBox_MouseEnter);
            this.textBoxDescription.MouseLeave += new System.EventHandler(this.richTextBox_MouseLeave);
            this.textBoxDescription.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxDescription_MouseUp);
            // 
            // checkBoxAddMailAsAttachment
            // 
            resources.ApplyResources(this.checkBoxAddMailAsAttachment, "checkBoxAddMailAsAttachment");
            this.checkBoxAddMailAsAttachment.Name = "checkBoxAddMailAsAttachment";
            this.toolTip1.SetToolTip(this.checkBoxAddMailAsAttachment, resources.GetString("checkBoxAddMailAsAttachment.ToolTip"));
            this.checkBoxAddMailAsAttachment.UseVisualStyleBackColor = true;
            this.checkBoxAddMailAsAttachment.CheckedChanged += new System.EventHandler(this.checkBoxAddMailAsAttachment_CheckedChanged);
            // 
            // checkBoxSelectAllAttachments
            // 
            resources.ApplyResources(this.checkBoxSelectAllAttachments, "checkBoxSelectAllAttachments");
            this.checkBoxSelectAllAttachments.Name = "checkBoxSelectAllAttachments";
            this.checkBoxSelectAllAttachments.UseVisualStyleBackColor = true;
            this.checkBoxSelectAllAttachments.CheckedChanged += new System.EventHandler(this.checkBoxSelectAllAttachments_CheckedChanged);
            // 
            // labelSearchPattern
            // 
            resources.ApplyResources(this.labelSearchPattern, "labelSearchPattern");
            this.labelSearchPattern.Name = "labelSearchPattern";
            // 
            // textBoxSearchPattern
            // 
            this.textBoxSearchPattern.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.textBoxSearchPattern, "textBoxSearchPattern");
            this.textBoxSearchPattern.Name = "textBoxSearchPattern";
            this.textBoxSearchPattern.TextChanged += new System.EventHandler(this.textBoxSearchPattern_TextChanged);
            this.textBoxSearchPattern.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearchPattern_KeyDown);
            this.textBoxSearchPattern.MouseEnter += new System.EventHandler(this.textBox_MouseEnter);
            this.textBoxSearchPattern.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
            // 
            // labelSearchScope
            // 
            resources.ApplyResources(this.labelSearchScope, "labelSearchScope");
            this.labelSearchScope.Name = "labelSearchScope";
            // 
            // listBoxIssues
            // 
            resources.ApplyResources(this.listBoxIssues, "listBoxIssues");
            this.listBoxIssues.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(240)))));
            this.listBoxIssues.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBoxIssues.FormattingEnabled = true;
            this.listBoxIssues.Name = "listBoxIssues";
            this.listBoxIssues.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxIssues.MouseEnter += new System.EventHandler(this.listBox_MouseEnter);
            this.listBoxIssues.MouseLeave += new System.EventHandler(this.listBox_MouseLeave);
            // 
            // labelAttachments
            // 
            resources.ApplyResources(this.labelAttachments, "labelAttachments");
            this.labelAttachments.Name = "labelAttachments";
            // 
            // labelComment
            // 
            resources.ApplyResources(this.labelComment, "labelComment");
            this.labelComment.Name = "labelComment";
            // 
            // labelIssueKey
            // 
            resources.ApplyResources(this.labelIssueKey, "labelIssueKey");
            this.labelIssueKey.Name = "labelIssueKey";
            // 
            // textBoxIssueKey
            // 
            this.textBoxIssueKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.textBoxIssueKey, "textBoxIssueKey");
            this.textBoxIssueKey.Name = "textBoxIssueKey";
            this.toolTip1.SetToolTip(this.textBoxIssueKey, resources.GetString("textBoxIssueKey.ToolTip"));
            this.textBoxIssueKey.TextChanged += new System.EventHandler(this.textBoxIssueKey_TextChanged);
            this.textBoxIssueKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxIssueKey_KeyDown);
            this.textBoxIssueKey.MouseEnter += new System.EventHandler(this.textBox_MouseEnter);
            this.textBoxIssueKey.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
            // 
            // AddCommentDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.splitContainerProfiles);
            this.Name = "AddCommentDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.splitContainerProfiles.Panel1.ResumeLayout(false);
            this.splitContainerProfiles.Panel1.PerformLayout();
            this.splitContainerProfiles.Panel2.ResumeLayout(false);
            this.splitContainerProfiles.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProfiles)).EndInit();
            this.splitContainerProfiles.ResumeLayout(false);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelSelectProject;
        private System.Windows.Forms.Label labelSearchPattern;
        private System.Windows.Forms.TextBox textBoxSearchPattern;
        private System.Windows.Forms.Label labelSearchScope;
        private System.Windows.Forms.CheckBox checkBoxSummary;
        private System.Windows.Forms.CheckBox checkBoxDescription;
        private System.Windows.Forms.CheckBox checkBoxComment;
        private System.Windows.Forms.ListBox listBoxIssues;
        private System.Windows.Forms.CheckBox checkBoxAddHeaderInformation;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.ListBox listBoxStatus;
        private System.Windows.Forms.TextBox textBoxIssueKey;
        private System.Windows.Forms.Label labelIssueKey;
        private System.Windows.Forms.CheckedListBox checkedListBoxAttachments;
        private System.Windows.Forms.Label labelAttachments;
        private System.Windows.Forms.CheckBox checkBoxAddMailAsAttachment;
        private System.Windows.Forms.RichTextBox textBoxDescription;
        private System.Windows.Forms.CheckBox checkBoxAttachmentsOnly;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxSelectAllAttachments;
        private System.Windows.Forms.Label labelProfile;
        private System.Windows.Forms.ComboBox comboBoxSelectProfile;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.SplitContainer splitContainerProfiles;
        private System.Windows.Forms.Label labelSeperatorLine;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.ListBox listBoxissueTypes;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonAddComment;
        private ComboBoxAutoComplete comboBoxSelectProject;
    }
}
