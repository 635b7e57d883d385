using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace pellania
{
    public partial class Navigator : UserControl
    {
        private System.Windows.Forms.Panel panelEx1;
        private System.Windows.Forms.Label labelX2;
        private System.Windows.Forms.Button buttonXPrevPage;
        private System.Windows.Forms.Button buttonXFirstPage;
        private System.Windows.Forms.TextBox textBoxXCurrentPage;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.Button buttonXLastPage;
        private System.Windows.Forms.Button buttonXNextPage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and texts come from the resource file through ApplyResources rather
        /// than from values set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Navigator));
            this.panelEx1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonXNextPage = new System.Windows.Forms.Button();
            this.textBoxXCurrentPage = new System.Windows.Forms.TextBox();
            this.labelX2 = new System.Windows.Forms.Label();
            this.buttonXLastPage = new System.Windows.Forms.Button();
            this.labelX1 = new System.Windows.Forms.Label();
            this.buttonXFirstPage = new System.Windows.Forms.Button();
            this.buttonXPrevPage = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelEx1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.pictureBox1);
            this.panelEx1.Controls.Add(this.panel1);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonXNextPage);
            this.panel1.Controls.Add(this.textBoxXCurrentPage);
            this.panel1.Controls.Add(this.labelX2);
            this.panel1.Controls.Add(this.buttonXLastPage);
            this.panel1.Controls.Add(this.labelX1);
            this.panel1.Controls.Add(this.buttonXFirstPage);
            this.panel1.Controls.Add(this.buttonXPrevPage);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // buttonXNextPage
            // 
            this.buttonXNextPage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXNextPage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonXNextPage, "buttonXNextPage");
            this.buttonXNextPage.Name = "buttonXNextPage";
            this.buttonXNextPage.Click += new System.EventHandler(this.buttonXNextPage_Click);
            this.buttonXNextPage.UseVisualStyleBackColor = false;
            // 
            // textBoxXCurrentPage
            // 
            resources.ApplyResources(this.textBoxXCurrentPage, "textBoxXCurrentPage");
            this.textBoxXCurrentPage.Name = "textBoxXCurrentPage";
            this.textBoxXCurrentPage.TextChanged += new System.EventHandler(this.textBoxXCurrentPage_TextChanged);
            this.textBoxXCurrentPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxXCurrentPage_KeyPress);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // buttonXLastPage
            // 
            this.buttonXLastPage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXLastPage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonXLastPage, "buttonXLastPage");
            this.buttonXLastPage.Name = "buttonXLastPage";
            this.buttonXLastPage.Click += new System.EventHandler(this.buttonXLastPage_Click);
            this.buttonXLastPage.UseVisualStyleBackColor = false;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // buttonXFirstPage
            // 
            this.buttonXFirstPage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXFirstPage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonXFirstPage, "buttonXFirstPage");
            this.buttonXFirstPage.Name = "buttonXFirstPage";
            this.buttonXFirstPage.Click += new System.EventHandler(this.buttonXFirstPage_Click);
            this.buttonXFirstPage.UseVisualStyleBackColor = false;
            // 
            // buttonXPrevPage
            // 
            this.buttonXPrevPage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXPrevPage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonXPrevPage, "buttonXPrevPage");
            this.buttonXPrevPage.Name = "buttonXPrevPage";
            this.buttonXPrevPage.Click += new System.EventHandler(this.buttonXPrevPage_Click);
            this.buttonXPrevPage.UseVisualStyleBackColor = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // Navigator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "Navigator";
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Items are KnownColor names stored as strings. The selected name is turned back into a Color
    /// with Color.FromName.
    /// </summary>
    public class ColorComboBox : ComboBox
    {
        public string SelectColorName 
        {
            get
            {
                return (string)this.SelectedItem;
            }
        }
        public Color SelectedColor
        {
            get
            {
                // Black when nothing is selected.
                return this.SelectedItem!=null? Color.FromName((string)this.SelectedItem): Color.Black;
            }
            set
            {
                // Matches on Color.Name. A color not in the list leaves the selection unchanged,
                // and so does one built from ARGB values, whose Name is a hex string such as
                // "ffff0000".
                foreach (object item in this.Items)
                {
                    if (value.Name == item.ToString())
                    {
                        this.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

        public ColorComboBox()
        {
            InitializeComponent();
        }
        public ColorComboBox(System.ComponentModel.IContainer container)
        {
            // Registering with the container lets it dispose this control along with its other
            // components.
            container.Add(this);
            InitializeComponent();
        }

        public void SetMode(LEDCommon.ScreenColorType clrType, bool includeBlack = true)
        {
      
            // OwnerDrawFixed is what makes OnDrawItem run. DropDownList stops the user typing
            // names outside the list.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;

            // Cleared first so repeated calls replace the list instead of appending to it.
            this.Items.Clear();

     

            List<KnownColor> listSelect = new List<KnownColor>();

            switch (clrType)
            {
                case LEDCommon.ScreenColorType.Red:
                    listSelect.Add(KnownColor.Red);
                    break;
                case LEDCommon.ScreenColorType.BiColor:
                    listSelect.Add(KnownColor.Red);
                    listSelect.Add(KnownColor.Lime);
                    listSelect.Add(KnownColor.Yellow);
                    break;
                case LEDCommon.ScreenColorType.FullColor:
                    listSelect.Add(KnownColor.Red);
                    listSelect.Add(KnownColor.Lime);
                    listSelect.Add(KnownColor.Yellow);
                    listSelect.Add(KnownColor.Aqua);
                    listSelect.Add(KnownColor.Blue);
                    listSelect.Add(KnownColor.Fuchsia);
                    listSelect.Add(KnownColor.White);
                    break;
            }

            // With includeBlack, Black is added once, after the screen's colors, so a Red screen
            // lists Red, Black.
            if (includeBlack && !listSelect.Contains(KnownColor.Black))
            {
                listSelect.Add(KnownColor.Black);
            }

            foreach (KnownColor item in listSelect)
            {
                this.Items.Add(item.ToString());
            }
            
            // The first entry starts selected, which is Red for each of the three screen types.
            this.SelectedIndex = 0;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw.
            if (e.Index < 0)
            {
                return;
            }
            string clrName = this.Items[e.Index].ToString();
            SolidBrush sb = new SolidBrush(Color.FromName(clrName));
            Rectangle rect = e.Bounds;
            // Shrinks the swatch 2 px on every side. A 100×16 bound gives a 96×12 swatch, leaving
            // a gap between items.
            rect.Inflate(-2, -2);
            e.Graphics.FillRectangle(sb, rect);
            e.Graphics.DrawRectangle(Pens.Black, rect);
        }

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
            this.components = new System.ComponentModel.Container();
        }


        private static KnownColor[] knownColors = (KnownColor[])Enum.GetValues(typeof(KnownColor));
    }
}
