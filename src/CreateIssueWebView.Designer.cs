namespace outlook2jira
{
    partial class CreateIssueWebView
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateIssueWebView));
            this.webView1 = new Microsoft.Toolkit.Forms.UI.Controls.WebView();
            ((System.ComponentModel.ISupportInitialize)(this.webView1)).BeginInit();
            this.SuspendLayout();
            // 
            // webView1
            // 
            resources.ApplyResources(this.webView1, "webView1");
            this.webView1.IsPrivateNetworkClientServerCapabilityEnabled = true;
            this.webView1.Name = "webView1";
            // 
            // CreateIssueWebView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webView1);
            this.Name = "CreateIssueWebView";
            ((System.ComponentModel.ISupportInitialize)(this.webView1)).EndInit();
            this.ResumeLayout(false);
        }

        private Microsoft.Toolkit.Forms.UI.Controls.WebView webView1;
    }
}
