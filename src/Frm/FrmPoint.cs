/*
 * Lists the current project's points in a grid and passes every add, modify, delete, import and
 * export request to MainForm. For the changes, MainForm updates the stored points and reloads
 * Cls_Public.arrProPointList, and the grid is then rebuilt from that list. Only the signal ID,
 * type and channel columns can be edited, and ButtonModClick sends those edits back. A new point
 * takes its signal from the combo box, whose items join sort and description with a comma.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK.Frm
{
	/// <summary>
	/// 点表窗体：显示当前工程的点；导入CSV、添加、修改、删除、导出均调用主窗体的对应方法。
	/// </summary>
	public class FrmPoint : System.Windows.Forms.Form
	{
		private MainForm mainForm;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.TextBox txtID;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.ComboBox cmbSignal;
		private System.Windows.Forms.FlowLayoutPanel panel1;
		
		public FrmPoint(MainForm mainFormP)
		{
			mainForm = mainFormP;
			InitializeComponent();
			foreach (string strCol in new string[] { "ID", "Name", "Sort", "SigDesc", "LastSigID", "Type", "Safe_Ch", "Relay_Ch", "Plc_Ch", "SX_Ch", "SX" })
			{
				Cls_Public2.CreateNewCol_Fun(dataGridView1, strCol, 0);
			}
			// Columns 0 to 3 are ID, Name, Sort and SigDesc, so name and signal cannot be edited
			// in the grid.
			for (int i = 0; i < 4; i++) dataGridView1.Columns[i].ReadOnly = true;
			foreach (Cls_SignalInfo signal1 in Cls_Public.arrSignalList)
			{
				cmbSignal.Items.Add(signal1.Sort + "," + signal1.Desc);
			}
			ShowPoint();
		}
		
		void ShowPoint()
		{
			dataGridView1.Rows.Clear();
			foreach (Cls_PointInfo p in Cls_Public.arrProPointList)
			{
				dataGridView1.Rows.Add(p.ID, p.Name, p.SignalInfo.Sort, p.SignalInfo.Desc, p.LastSigID, p.Type, p.Safe_Ch, p.Relay_Ch, p.Plc_Ch, p.SX_Ch, p.SX);
			}
		}
		
		string CellText(int intCol)
		{
			return Convert.ToString(dataGridView1.CurrentRow.Cells[intCol].Value);
		}
		
		void ButtonImportClick(object sender, EventArgs e)
		{
			mainForm.ImportPoint_Fun(Cls_Public2.OpenFile_Fun());
			ShowPoint();
		}
		
		void ButtonAddClick(object sender, EventArgs e)
		{
			// The extra comma guarantees at least two parts. With nothing selected, "," splits to
			// two empty strings; "AI,4-20mA" splits to "AI", "4-20mA" and a trailing empty part.
			string[] arrSig = (Convert.ToString(cmbSignal.SelectedItem) + ",").Split(',');
			mainForm.AddPoint_Fun(txtID.Text, txtName.Text, arrSig[0], arrSig[1]);
			ShowPoint();
		}
		
		void ButtonModClick(object sender, EventArgs e)
		{
			if (dataGridView1.CurrentRow == null) return;
			// Only the ID and the editable columns are copied, because ModPoint_Fun takes nothing
			// else.
			Cls_PointInfo p = new Cls_PointInfo();
			p.ID = CellText(0);
			p.LastSigID = CellText(4);
			p.Type = CellText(5);
			p.Safe_Ch = CellText(6);
			p.Relay_Ch = CellText(7);
			p.Plc_Ch = CellText(8);
			p.SX_Ch = CellText(9);
			p.SX = CellText(10);
			mainForm.ModPoint_Fun(p);
			ShowPoint();
		}
		
		void ButtonDeleteClick(object sender, EventArgs e)
		{
			if (dataGridView1.CurrentRow == null) return;
			mainForm.DeletePoint_Fun(CellText(0));
			ShowPoint();
		}
		
		void ButtonExportClick(object sender, EventArgs e)
		{
			mainForm.ExportPoint_Fun();
		}
		
		void AddButton(string strText, EventHandler clickP)
		{
			Button button1 = new Button();
			button1.Text = strText;
			button1.Click += clickP;
			panel1.Controls.Add(button1);
		}
		
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.panel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.txtID = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.cmbSignal = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Name = "dataGridView1";
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Height = 32;
			this.panel1.Name = "panel1";
			this.panel1.Controls.Add(new Label() { Text = "ID", AutoSize = true });
			this.panel1.Controls.Add(this.txtID);
			this.panel1.Controls.Add(new Label() { Text = "名称", AutoSize = true });
			this.panel1.Controls.Add(this.txtName);
			this.panel1.Controls.Add(new Label() { Text = "信号", AutoSize = true });
			this.panel1.Controls.Add(this.cmbSignal);
			this.cmbSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSignal.Width = 160;
			AddButton("添加", this.ButtonAddClick);
			AddButton("修改", this.ButtonModClick);
			AddButton("删除", this.ButtonDeleteClick);
			AddButton("导入CSV", this.ButtonImportClick);
			AddButton("导出CSV", this.ButtonExportClick);
			// 
			// FrmPoint
			// 
			this.ClientSize = new System.Drawing.Size(1000, 600);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.panel1);
			this.Name = "FrmPoint";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "点表";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
