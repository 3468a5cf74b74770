using System;
using System.Drawing;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// 主窗体：菜单调用各步骤（_Fun方法，返回"OK"或错误信息），左侧为工程列表，下方日志显示每步结果。
    /// </summary>
    public class MainForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuProject;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ListBox lstProject;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.SplitContainer splitContainer1;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 日志：记录步骤名称及其返回值
        /// </summary>
        public string ShowLog_Fun(string strStep, string strResult)
        {
            txtLog.AppendText(DateTime.Now.ToString("HH:mm:ss") + "  " + strStep + "：" + strResult + Environment.NewLine);
            Cls_Public2.stepMessage_Fun(strStep + "：" + strResult);
            return strResult;
        }

        /// <summary>
        /// 启动：读系统文件（工作目录即系统目录），读工程列表并显示
        /// </summary>
        public string Start_Fun()
        {
            try
            {
                Cls_Public2.SysInit_Fun();
            }
            catch (Exception ex)
            {
                return ShowLog_Fun("读系统文件", Cls_Public2.ExceptionHandle_Fun(ex));
            }
            return ShowLog_Fun("读工程列表", RefreshProjectList_Fun());
        }

        /// <summary>
        /// 重新读工程列表，按名称显示
        /// </summary>
        public string RefreshProjectList_Fun()
        {
            string strR = new Cls_Project().GetProjectList_Fun();
            lstProject.Items.Clear();
            foreach (Cls_ProjectIndex pro in Cls_Public.arrProjectList)
            {
                lstProject.Items.Add(pro.Name);
            }
            return strR;
        }

        void MainFormLoad(object sender, EventArgs e)
        {
            Start_Fun();
        }

        void MenuExitClick(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lstProject = new System.Windows.Forms.ListBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuProject });
            this.menuStrip1.Name = "menuStrip1";
            // 
            // menuProject
            // 
            this.menuProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuExit });
            this.menuProject.Name = "menuProject";
            this.menuProject.Text = "工程(&P)";
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Text = "退出(&X)";
            this.menuExit.Click += new System.EventHandler(this.MenuExitClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.lstProject);
            this.splitContainer1.Panel2.Controls.Add(this.txtLog);
            this.splitContainer1.SplitterDistance = 300;
            // 
            // lstProject
            // 
            this.lstProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstProject.Name = "lstProject";
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "oneKeyOK";
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
