/*
 * Shows a list of parameter objects in a grid with three columns, Sort, ID and Value, of which
 * only Value can be edited. On save it rebuilds arrPara from every grid row and closes with OK.
 * Cancel closes without touching arrPara, so callers should read it only after ShowDialog returns
 * OK.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace oneKeyOK.Frm
{
	/// <summary>
	/// 参数窗体：表格显示 Sort / ID / Value，只可改 Value；确定后 arrPara 为修改后的参数副本。
	/// </summary>
	public class FrmPara : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts empty and is filled only by Button1Click. The list passed to the constructor is
		/// only read, never written.
		/// </summary>
		public ArrayList arrPara = new ArrayList();
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		
		public FrmPara(ArrayList arrParaP, string strTitle)
		{
			InitializeComponent();
			Text = strTitle;
			Cls_Public2.CreateNewCol_Fun(dataGridView1, "Sort", 120);
			Cls_Public2.CreateNewCol_Fun(dataGridView1, "ID", 180);
			Cls_Public2.CreateNewCol_Fun(dataGridView1, "Value", 300);
			dataGridView1.Columns[0].ReadOnly = true;
			dataGridView1.Columns[1].ReadOnly = true;
			foreach (Cls_ParaInfo para in arrParaP)
			{
				dataGridView1.Rows.Add(para.Sort, para.ID, para.Value);
			}
		}
		
		void Button1Click(object sender, EventArgs e)
		{
			// Clearing first means each grid row yields exactly one new entry, even if the handler
			// runs more than once.
			arrPara.Clear();
			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				Cls_ParaInfo para = new Cls_ParaInfo();
				para.Sort = Convert.ToString(row.Cells[0].Value);
				para.ID = Convert.ToString(row.Cells[1].Value);
				para.Value = Convert.ToString(row.Cells[2].Value);
				arrPara.Add(para);
			}
			DialogResult = DialogResult.OK;
		}
		
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dataGridView1.Location = new System.Drawing.Point(12, 12);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(660, 480);
			// 
			// button1
			// 
			this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.button1.Location = new System.Drawing.Point(516, 502);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 25);
			this.button1.Text = "保存";
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// button2
			// 
			this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(597, 502);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 25);
			this.button2.Text = "取消";
			// 
			// FrmPara
			// 
			this.AcceptButton = this.button1;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(684, 537);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Name = "FrmPara";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
