/*
 * Edits a small text table and renders it as a bitmap for a display. The constructor fills the
 * table fields from defaults or, in Load mode, from the XML source file. It copies them into the
 * controls and only then hooks the control events. While the dialog is open, every edit redraws
 * the preview from the controls and leaves the fields alone. OKClick copies the controls back into
 * the fields, and SaveGrid, run on FormClosed, writes the XML and the PNG from those fields;
 * DrawGrid draws both the preview and the saved picture.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using LEDCommon;
using LEDEntity;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// 表格编辑：行数、列数、每格文字、字体、文字颜色和线条颜色。
    /// The table is kept in srcPath as XML (the image-text item's source file, packed with the
    /// project) and drawn into dstPath as a picture the display's width wide, one text line per
    /// row; the caller reads that picture after the dialog closes, however it closes. OK takes the
    /// edits; any other close keeps the table as loaded (a new table keeps its default).
    /// </summary>
    public partial class FormGrid : Form, ILanguage
    {
        public enum Mode
        {
            New = 0,
            Load = 1
        }

        /// <summary>
        /// Upper limits for both the spin boxes and the sizes read from a file; sizes read from a
        /// file are at least 1.
        /// </summary>
        const int MaxRows = 64;
        const int MaxColumns = 16;

        readonly Mode mode;
        readonly string srcPath;
        readonly string dstPath;
        readonly Size displaySize;

        /// <summary>
        /// These fields hold the table as it will be saved; only the constructor, LoadGrid and
        /// OKClick change them, never the grid edits themselves.
        /// </summary>
        int rows = 2;
        int columns = 2;
        string[,] cells = new string[2, 2];
        string fontName = Tools.GetDefaultFontname();
        int fontSize = 12;
        Color textColor = Color.Red;
        Color lineColor = Color.Red;

        public FormGrid(Mode mode, string srcPath, string dstPath, Size displaySize, ScreenColorType color, int grayLevel)
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            this.mode = mode;
            this.srcPath = srcPath;
            this.dstPath = dstPath;
            this.displaySize = displaySize;

            Tools.InitFontComboBox(comboBoxFont);
            MainTools.SetColorMode(colorButtonText, color, BITools.HasGrayLevel(grayLevel), false);
            MainTools.SetColorMode(colorButtonLine, color, BITools.HasGrayLevel(grayLevel), false);
            // The first colour the text button offers becomes the default for both text and lines,
            // so a new table starts in a colour that button can show; a loaded table replaces it.
            if (colorButtonText.Colors.Length > 0)
            {
                textColor = lineColor = colorButtonText.Colors[0];
            }
            if (mode == Mode.Load && File.Exists(srcPath))
            {
                LoadGrid();
            }
            // RegEvents comes last so that filling the controls in ModelToUI fires no size or
            // preview handlers; ModelToUI draws the first preview itself.
            ApplyResource();
            ModelToUI();
            RegEvents();
        }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", Name));
            MultiLanguage.HandleAllControls(this);
            colorButtonText.ApplyResource();
            colorButtonLine.ApplyResource();
        }

        public void ChangeLanguage()
        {
            ApplyResource();
        }

        void RegEvents()
        {
            numericUpDownRows.ValueChanged += TableSizeChanged;
            numericUpDownColumns.ValueChanged += TableSizeChanged;
            dataGridView1.CellValueChanged += delegate { UpdatePreview(); };
            comboBoxFont.SelectedIndexChanged += delegate { UpdatePreview(); };
            numericUpDownFontSize.ValueChanged += delegate { UpdatePreview(); };
            colorButtonText.Changed += delegate { UpdatePreview(); };
            colorButtonLine.Changed += delegate { UpdatePreview(); };
            buttonOK.Click += OKClick;
            // Saving runs on every close, whichever way the dialog ends, so the picture file
            // always exists afterwards.
            FormClosed += delegate { SaveGrid(); };
        }

        #region 表格文件
        /// <summary>
        /// A file that does not read as a table leaves the default table.
        /// </summary>
        void LoadGrid()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(srcPath);
                XmlElement root = doc.DocumentElement;
                // Sizes are clamped, so rows="100" gives 64 rows and columns="0" gives 1. A
                // missing attribute reads as an empty string, which int.Parse rejects, and the
                // catch then keeps the whole default table.
                int r = Math.Max(1, Math.Min(MaxRows, int.Parse(root.GetAttribute("rows"))));
                int c = Math.Max(1, Math.Min(MaxColumns, int.Parse(root.GetAttribute("columns"))));
                string[,] texts = new string[r, c];
                int i = 0;
                // Row and Cell elements beyond the clamped size are skipped; cells the file lacks
                // stay null and show as empty.
                foreach (XmlElement row in root.SelectNodes("Row"))
                {
                    int j = 0;
                    foreach (XmlElement cell in row.SelectNodes("Cell"))
                    {
                        if (i < r && j < c)
                        {
                            texts[i, j] = cell.InnerText;
                        }
                        j++;
                    }
                    i++;
                }
                // The table is stored before the font and colour attributes are parsed, so a bad
                // font or colour attribute keeps the loaded cells with the default font and
                // colours.
                rows = r;
                columns = c;
                cells = texts;
                fontName = root.GetAttribute("font");
                fontSize = int.Parse(root.GetAttribute("fontSize"));
                // Colours are read back as the signed ARGB integers that SaveGrid writes with
                // Color.ToArgb.
                textColor = Color.FromArgb(int.Parse(root.GetAttribute("textColor")));
                lineColor = Color.FromArgb(int.Parse(root.GetAttribute("lineColor")));
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("FormGrid load {0}:{1}", srcPath, ex.Message));
            }
        }

        /// <summary>
        /// Writes the table and its picture; the table file is only rewritten when it changed or
        /// does not exist yet.
        /// </summary>
        void SaveGrid()
        {
            // After a close without OK on an existing file, the fields still hold what LoadGrid
            // read, so the file is left as it is and only the picture is redrawn from it; a New
            // table closed without OK still gets its default file.
            if (DialogResult == DialogResult.OK || !File.Exists(srcPath))
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("Grid");
                doc.AppendChild(root);
                root.SetAttribute("rows", rows.ToString());
                root.SetAttribute("columns", columns.ToString());
                root.SetAttribute("font", fontName);
                root.SetAttribute("fontSize", fontSize.ToString());
                root.SetAttribute("textColor", textColor.ToArgb().ToString());
                root.SetAttribute("lineColor", lineColor.ToArgb().ToString());
                for (int i = 0; i < rows; i++)
                {
                    XmlElement row = doc.CreateElement("Row");
                    root.AppendChild(row);
                    for (int j = 0; j < columns; j++)
                    {
                        XmlElement cell = doc.CreateElement("Cell");
                        // Null cells, from a short file or a grid cell never filled, are written
                        // as empty elements.
                        cell.InnerText = cells[i, j] ?? string.Empty;
                        row.AppendChild(cell);
                    }
                }
                doc.Save(srcPath);
            }
            // The bitmap from DrawGrid is owned here and disposed once saved.
            using (Bitmap bmp = DrawGrid(rows, columns, cells, fontName, fontSize, textColor, lineColor))
            {
                bmp.Save(dstPath, ImageFormat.Png);
            }
        }
        #endregion

        #region 界面
        void ModelToUI()
        {
            // The maximums are set before the values because NumericUpDown rejects a Value outside
            // its range.
            numericUpDownRows.Maximum = MaxRows;
            numericUpDownColumns.Maximum = MaxColumns;
            numericUpDownRows.Value = rows;
            numericUpDownColumns.Value = columns;
            BuildTable(rows, columns, cells);
            // A font the combo box does not offer leaves its current selection, and the preview
            // then uses that selection instead.
            if (comboBoxFont.Items.Contains(fontName))
            {
                comboBoxFont.SelectedItem = fontName;
            }
            // A loaded size outside the spin box's range is moved to the nearest end, since
            // setting it unchanged would throw.
            numericUpDownFontSize.Value = Math.Max(numericUpDownFontSize.Minimum, Math.Min(numericUpDownFontSize.Maximum, fontSize));
            colorButtonText.Color = textColor;
            colorButtonLine.Color = lineColor;
            UpdatePreview();
        }

        void BuildTable(int r, int c, string[,] texts)
        {
            // The grid is rebuilt from scratch each time, with numbered headers and sorting turned
            // off so the row order stays the table's order.
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();
            for (int j = 0; j < c; j++)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.HeaderText = (j + 1).ToString();
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                col.Width = 80;
                dataGridView1.Columns.Add(col);
            }
            for (int i = 0; i < r; i++)
            {
                int index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].HeaderCell.Value = (i + 1).ToString();
                for (int j = 0; j < c; j++)
                {
                    // Texts are copied only where the old array reaches, so growing the table
                    // leaves the new cells empty and shrinking it drops the texts outside.
                    if (i < texts.GetLength(0) && j < texts.GetLength(1))
                    {
                        dataGridView1.Rows[index].Cells[j].Value = texts[i, j];
                    }
                }
            }
        }

        string[,] TableToCells()
        {
            // The size comes from the grid, not from the fields, so after a rebuild it follows the
            // spin boxes.
            int r = dataGridView1.Rows.Count;
            int c = dataGridView1.Columns.Count;
            string[,] texts = new string[r, c];
            for (int i = 0; i < r; i++)
            {
                for (int j = 0; j < c; j++)
                {
                    object v = dataGridView1.Rows[i].Cells[j].Value;
                    texts[i, j] = v == null ? string.Empty : v.ToString();
                }
            }
            return texts;
        }

        /// <summary>
        /// The texts already typed stay in their cells when rows or columns are added or removed.
        /// </summary>
        void TableSizeChanged(object sender, EventArgs e)
        {
            // EndEdit commits the cell being typed in, whose text would otherwise be lost when the
            // grid is rebuilt.
            dataGridView1.EndEdit();
            BuildTable((int)numericUpDownRows.Value, (int)numericUpDownColumns.Value, TableToCells());
            UpdatePreview();
        }

        void UpdatePreview()
        {
            // The new preview is set before the old bitmap is disposed, so the picture box never
            // shows a disposed image.
            Image old = pictureBoxPreview.Image;
            pictureBoxPreview.Image = DrawGrid(dataGridView1.Rows.Count, dataGridView1.Columns.Count, TableToCells(),
                comboBoxFont.Text, (int)numericUpDownFontSize.Value, colorButtonText.Color, colorButtonLine.Color);
            if (old != null)
            {
                old.Dispose();
            }
        }

        void OKClick(object sender, EventArgs e)
        {
            // Commits the open cell edit so the last typed text is part of the saved table.
            dataGridView1.EndEdit();
            rows = dataGridView1.Rows.Count;
            columns = dataGridView1.Columns.Count;
            cells = TableToCells();
            fontName = comboBoxFont.Text;
            fontSize = (int)numericUpDownFontSize.Value;
            textColor = colorButtonText.Color;
            lineColor = colorButtonLine.Color;
            // DialogResult is set before Close so that SaveGrid, run from FormClosed, sees OK and
            // rewrites the table file.
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        /// <summary>
        /// Black picture the display's width wide; the columns share the width (the last one
        /// takes what is left over) and each row is one text line high. Texts are centred in their
        /// cells and cut at the cell's edge.
        /// </summary>
        Bitmap DrawGrid(int r, int c, string[,] texts, string font, int size, Color text, Color line)
        {
            // The width is at least columns + 1, so every column gets at least one pixel; 16
            // columns on a display 8 pixels wide give a picture 17 wide.
            int width = Math.Max(c + 1, displaySize.Width);
            Font ft;
            try
            {
                // An unknown font name makes the Font constructor throw ArgumentException, and the
                // default font is used instead; sizes below 1 become 1 pixel.
                ft = new Font(font, Math.Max(1, size), GraphicsUnit.Pixel);
            }
            catch (ArgumentException)
            {
                ft = new Font(Tools.GetDefaultFontname(), Math.Max(1, size), GraphicsUnit.Pixel);
            }
            using (ft)
            {
                // This leaves one pixel above and one below the text for the lines. With a font 16
                // pixels high a row is 18 pixels, and 2 rows give a picture 37 high, the extra
                // pixel holding the bottom line.
                int rowHeight = ft.Height + 2;
                Bitmap bmp = new Bitmap(width, Math.Max(1, r * rowHeight + 1));
                using (Graphics g = Graphics.FromImage(bmp))
                using (Pen pen = new Pen(line))
                using (SolidBrush brush = new SolidBrush(text))
                using (StringFormat sf = new StringFormat())
                {
                    g.Clear(Color.Black);
                    // Text is drawn without antialiasing, so its pixels are only the text colour
                    // or the black background.
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    sf.FormatFlags = StringFormatFlags.NoWrap;
                    // The last pixel column is kept for the right-hand line. With width 128 and 3
                    // columns, colWidth is 127 / 3 = 42, and columns start at 0, 42 and 84. The
                    // last one is 127 - 84 = 43 wide, so its right edge lands on pixel 127.
                    int colWidth = (width - 1) / Math.Max(1, c);
                    for (int i = 0; i < r; i++)
                    {
                        for (int j = 0; j < c; j++)
                        {
                            int x = j * colWidth;
                            int w = j == c - 1 ? width - 1 - x : colWidth;
                            Rectangle cell = new Rectangle(x, i * rowHeight, w, rowHeight);
                            g.DrawRectangle(pen, cell);
                            string s = texts[i, j];
                            if (!string.IsNullOrEmpty(s))
                            {
                                // The text box is inset one pixel from the cell's top and left
                                // lines; with NoWrap and that box as the layout area, longer text
                                // is clipped at the cell.
                                g.DrawString(s, ft, brush, new RectangleF(cell.X + 1, cell.Y + 1, cell.Width - 1, cell.Height - 1), sf);
                            }
                        }
                    }
                }
                // The caller owns the returned bitmap and must dispose it.
                return bmp;
            }
        }
    }
}
