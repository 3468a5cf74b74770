/*
 * A window that renders an XML drawing to a JPG through Cls_ToJPG, then lets the user pan the
 * image by dragging and zoom it with the mouse wheel. The constructor stores the PictureBox's
 * initial size and position in int1 to int4, and Button1Click uses them to place the enlarged
 * image. Dragging shares isMove and mouseDownPoint across the MouseDown, MouseMove and MouseUp
 * handlers. Button3 hands a folder taken from the project settings to Cls_ToJPG.ReadXmlFromDir.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace oneKeyOK.Frm
{
	public class AssistFrmDeviceShow2 : System.Windows.Forms.Form
	{
		public bool isMove;
		public Point mouseDownPoint = new Point();
		public int int1 = 0;
		public int int2 = 0;
		public int int3 = 0;
		public int int4 = 0;
		public int int10 = 0;
		
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		public AssistFrmDeviceShow2()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// The values captured next are the designer's size and location, because they are read
			// right after InitializeComponent.
			WindowState=FormWindowState.Maximized;
			int1=pictureBox1.Width;
			int2=pictureBox1.Height;
			int3=pictureBox1.Location.X;
			int4=pictureBox1.Location.Y;
		}

		
		void Button1Click(object sender, System.EventArgs e)
		{
			int10=int10+1;
			// The input is 1.xml on the desktop. The output path has no extension, and ".jpg" is
			// appended when the image is loaded back.
			string strFileP_t=System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),"1.xml");
			string strFileDesPath_t=System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),"1");
			
			//获取宽度和高度，设置预处理时的图像宽度和高度；获得后再生成bitmap以读取
			try
			{
				pictureBox1.Image=null;
				pictureBox1.Refresh();
				Cls_ToJPG cls_t=new Cls_ToJPG();
				
				cls_t.ReadXml_Fun(strFileP_t,0,0);
				cls_t.JPGInfoToFile_Fun(strFileDesPath_t);
				pictureBox1.Load(strFileDesPath_t+".jpg");
				// Starting from the designer values, 633x235 at (142,215) becomes 3133x2735 at
				// (-258,-435).
				pictureBox1.Width = (int1+2500);
				pictureBox1.Height = (int2+2500);
				pictureBox1.Location = new Point(int3-400, int4-650);
			}
			catch(Exception ex)
			{
				
			}
		}
		
		void Button2Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		void PictureBox1MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) 
			{ 
				isMove = false; 
			} 
		}
		
		void PictureBox1MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Left) 
				{ 
					// Screen coordinates are used, so the offset does not change when the picture
					// box moves under the cursor.
					mouseDownPoint.X = Cursor.Position.X; 
					mouseDownPoint.Y = Cursor.Position.Y; 
					isMove = true; 
					pictureBox1.Focus();
					
				} 
			}
			catch(Exception ex)
			{
				
			}
		}
		
		void PictureBox1MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Focus keeps the mouse wheel events going to pictureBox1.
				pictureBox1.Focus();
				if (isMove) 
				{ 
					int int1_t,int2_t;
					// The offset is measured from the previous event; resetting mouseDownPoint
					// below means each move adds only the new step.
					int intX_t=(Cursor.Position.X - mouseDownPoint.X); 
					int intY_t=(Cursor.Position.Y - mouseDownPoint.Y); 
					int1_t=pictureBox1.Location.X+ intX_t ;
					int2_t=pictureBox1.Location.Y + intY_t; 
					pictureBox1.Location = new Point (int1_t, int2_t); 
					mouseDownPoint.X = Cursor.Position.X; 
					mouseDownPoint.Y = Cursor.Position.Y; 
				}
			}
			catch(Exception ex)
			{
				
			}
			
		}
		
		void pictureBox1_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				int aX_t = e.Location.X;     
				int aY_t = e.Location.Y;     

				int width=pictureBox1.Width;     
				int height = pictureBox1.Height;     

				int dX_t,dY_t;
				int ste_t=200;//放大和缩小的步长
				if (e.Delta > 0)     
				{       
					pictureBox1.Width += ste_t;       
					pictureBox1.Height += ste_t;  
					// The non-public ImageRectangle property gives the area where Zoom mode draws
					// the image. Resizing the box to it keeps the box at the image's aspect ratio.
					PropertyInfo pInfo=pictureBox1.GetType().GetProperty("ImageRectangle",   BindingFlags.Instance | BindingFlags.NonPublic);     
					Rectangle rect=  (Rectangle)pInfo.GetValue(pictureBox1, null);     
					pictureBox1.Width = rect.Width;     
					pictureBox1.Height = rect.Height; 
				}     
				if (e.Delta < 0)     
				{       
					// Zooming out stops once the width is below 350.
					if (pictureBox1.Width < 350) return;       
					pictureBox1.Width -= ste_t;       
					pictureBox1.Height -= ste_t;    
					PropertyInfo pInfo=pictureBox1.GetType().GetProperty("ImageRectangle",   BindingFlags.Instance | BindingFlags.NonPublic);     
					Rectangle rect=  (Rectangle)pInfo.GetValue(pictureBox1, null);     
					pictureBox1.Width = rect.Width;     
					pictureBox1.Height = rect.Height; 
				}     

				// This shift keeps the point under the cursor in place. For example, with the
				// cursor at x=100 and the width going from 1000 to 1200, dX is
				// 100*(1000-1200)/1000 = -20.
				dX_t = (int)((double)aX_t * (double)(width - pictureBox1.Width) / width);     
				dY_t = (int)((double)aY_t * (double)(height - pictureBox1.Height) / height);     
				pictureBox1.Location = new Point(pictureBox1.Location.X + dX_t, pictureBox1.Location.Y + dY_t);
			}
			catch(Exception ex)
			{
				
			}
		}
		
		void Button3Click(object sender, System.EventArgs e)
		{
			string strPath_t="";
			strPath_t=@"E:\20150101自动图纸生成\ProgramAndDocument\oneKeyOK\oneKeyOK\SysFile\PLC\英威腾\AX";
			strPath_t=@"E:\20150101自动图纸生成\ProgramAndDocument\oneKeyOK\oneKeyOK\SysFile\PLC\汇川\H3s";
			strPath_t=@"E:\20150101自动图纸生成\ProgramAndDocument\oneKeyOK\oneKeyOK\SysFile\PLC\南大傲拓\NA300";
			strPath_t=@"E:\20150101自动图纸生成\ProgramAndDocument\oneKeyOK\oneKeyOK\SysFile\PLC\禾川\HCA2P";
			strPath_t=@"";
			strPath_t=@"E:\20150101自动图纸生成\ProgramAndDocument\oneKeyOK\oneKeyOK\SysFile\PLC\禾川\HCA1P";
			strPath_t=@"E:\20150101自动图纸生成\ProgramAndDocument\oneKeyOK\oneKeyOK\SysFile\PLC\和利时\LE";
			strPath_t=@"E:\20150101自动图纸生成\ProgramAndDocument\oneKeyOK\oneKeyOK\SysFile\PLC\汇川\H3u";
			strPath_t=@"E:\20150101自动图纸生成\ProgramAndDocument\oneKeyOK\oneKeyOK\SysFile\PLC\麦格米特\MC200";
			strPath_t=@"E:\20150101自动图纸生成\ProgramAndDocument\oneKeyOK\oneKeyOK\SysFile\PLC\南大傲拓\NA200";
			strPath_t=@"E:\20150101自动图纸生成\ProgramAndDocument\oneKeyOK\oneKeyOK\SysFile\PLC\英威腾\IVC2";
			strPath_t=@"E:\20150101自动图纸生成\ProgramAndDocument\oneKeyOK\oneKeyOK\SysFile\PLC\Siemens\S7_1200";
			// Only this last assignment takes effect: the folder is SysBasicPath plus the
			// project's "PlcPath" value in the "Equip" section.
			strPath_t=Cls_Path.SysBasicPath+new Cls_Project().GetParaValue_Fun("Equip","PlcPath");
			Cls_ToJPG cls=new Cls_ToJPG();
			cls.ReadXmlFromDir(strPath_t);
		}

		
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's components are disposed only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.button3 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button3);
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1010, 632);
			this.panel1.TabIndex = 0;
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(12, 150);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(127, 63);
			this.button3.TabIndex = 3;
			this.button3.Text = "把目录下的xml文件全部输出";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.Button3Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(12, 81);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(127, 63);
			this.button2.TabIndex = 2;
			this.button2.Text = "退出";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.Button2Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(12, 12);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(127, 63);
			this.button1.TabIndex = 1;
			this.button1.Text = "把桌面上的1.xml文件输出显示";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(142, 215);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(633, 235);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureBox1MouseDown);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureBox1MouseMove);
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PictureBox1MouseUp);
			this.pictureBox1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseWheel);
			// 
			// AssistFrmDeviceShow2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1010, 632);
			this.Controls.Add(this.panel1);
			this.Name = "AssistFrmDeviceShow2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AssistFrmDeviceShow2";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		
	}
}
