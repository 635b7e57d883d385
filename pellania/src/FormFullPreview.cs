/*
 * Shows a collection of FullPreviewData items on numbered tabs, one tab per item, with each item's
 * bitmaps in their own PictureBox controls stacked from top to bottom and a label underneath
 * giving a pixel total. LoadData stores the collection and calls ShowPreviewData, which reuses or
 * adds tabs and disposes a tab's old controls before rebuilding it. The bottom checkbox switches a
 * 3D border on or off for every picture box, so the edges between stacked bitmaps can be seen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using LEDCommon;
using LEDEntity;
using LEDTools;

namespace pellania
{
	/// <summary>
	/// Description of FormFullPreview.
	/// </summary>
	public class FormFullPreview : Form
	{
		private TabControl tabControl1;
		private TabPage tabPage1;
		private Panel panel1;
		private CheckBox checkBox1;
		/// <summary>
		/// Kept from the last LoadData call; ShowPreviewData reads it on each rebuild and returns
		/// at once while it is null.
		/// </summary>
		private IEnumerable<FullPreviewData> previewData;
		private System.ComponentModel.IContainer components = null;

		#region Dispose
		/// <summary>
		/// Disposes resources used by this form.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.tabControl1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(507, 322);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(499, 293);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.checkBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 322);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(507, 22);
			this.panel1.TabIndex = 1;
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(5, 4);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(90, 16);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "ShowPerPage";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// FormFullPreview
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(507, 344);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panel1);
			this.Name = "FormFullPreview";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FullView";
			this.tabControl1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		
		#region Construct
		public FormFullPreview()
		{
			InitializeComponent();
			ApplyResource();
			PicturesIconsManagerHelper.LoadIconToForm(this);
			
			checkBox1.Click += ShowSeperatorClick;
		}
		#endregion

		#region Language
		void ApplyResource()
		{
			Logger.Log(string.Format("multilanguage:{0}",Name));
			MultiLanguage.HandleAllControls(this);
		}
		#endregion
		
		public void LoadData(IEnumerable<FullPreviewData> data)
		{
			previewData = data;
			ShowPreviewData();
		}
		
		/// <summary>
		/// Sets every PictureBox directly on any tab page to Fixed3D when the box is checked and to
		/// None otherwise.
		/// </summary>
		void ShowSeperatorClick(object sender, EventArgs e)
		{
			var borderStyle = checkBox1.Checked ? BorderStyle.Fixed3D : BorderStyle.None;
			foreach (TabPage p in tabControl1.TabPages) {
				foreach (Control c in p.Controls) {
					if(c is PictureBox)
						(c as PictureBox).BorderStyle = borderStyle;
				}
			}
		}

		void ClearControls(TabPage page)
		{
			// Counts down because disposing a child control removes it from page.Controls, so each
			// index still left stays valid; Clear then empties whatever is still listed.
			for (int n = page.Controls.Count - 1; n >= 0; n--) {
				page.Controls[n].Dispose();
			}
			page.Controls.Clear();
		}
		void ShowPreviewData()
		{
			if(previewData == null) return;
			int i = 0;

			// Item i fills TabPages[i], and a blank tab is added when there are fewer tabs than
			// items; tabs beyond the last item keep their earlier content.
			foreach (var d in previewData) {
				if(tabControl1.TabCount < i+1)
				{
					tabControl1.TabPages.Add("");
				}
				var tp = tabControl1.TabPages[i];
				ClearControls(tp);
				
				tp.Text = (i+1).ToString();
				tp.AutoScrollMinSize = new System.Drawing.Size(100, 100);
				tp.AutoScroll = true;
				
				int left = 0;
				int top = 0;
				// Both branches stack the bitmaps downward at x = 0. Effect values 252 and 255 add
				// up the widths for the label and set the horizontal scroll steps, while every
				// other value adds up the heights and sets the vertical ones.
				switch ((byte)d.Effect) {
						case 252:
						case 255:
							//show controls
							foreach (var bitmap in d.Bitmaps) {
								var b = bitmap;
								PictureBox pb = new PictureBox(){
									Image = b,
									Size = b.Size
								};
								tp.Controls.Add(pb);
								pb.Left = 0;
								pb.Top = top;
								left += pb.Width;
								top += pb.Height;
							}
							var lb1 = new Label(){Text = left.ToString()};
							tp.Controls.Add(lb1);
							lb1.Left = 0;
							lb1.Top = top;
							// Steps are a fifth and a third of the page width, with floors of 2
							// and 5, so a 499-pixel page gives 99 and 166.
							tp.HorizontalScroll.SmallChange = Math.Max(2, tp.Width / 5);
							tp.HorizontalScroll.LargeChange = Math.Max(5, tp.Width / 3);
							break;
						default:
							foreach (var bitmap in d.Bitmaps) {
								var b = bitmap;
								PictureBox pb = new PictureBox(){
									Image = b,
									Size = b.Size
								};
								tp.Controls.Add(pb);
								pb.Left = left;
								pb.Top = top;
								top += pb.Height;
							}
							var lb2 = new Label(){Text = top.ToString()};
							tp.Controls.Add(lb2);
							lb2.Left = left;
							lb2.Top = top;
							tp.VerticalScroll.SmallChange = Math.Max(2, tp.Height / 5);
							tp.VerticalScroll.LargeChange = Math.Max(5, tp.Height / 3);
							break;
				}
				i++;
			}

		}
	}
}
