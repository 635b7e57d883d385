/*
 * Lets the user pick, edit and save the product description files in the product folder.
 * LoadProducts fills the combo box, OpenProduct reads one file, and ShowProduct puts it into the
 * property grid, which edits the shared product object in place. SaveClick writes that object back
 * and adds its name to the product list. It then reloads the card limits and the combo box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDTools;
using LEDTypes;

namespace pellania
{
    /// <summary>
    /// 产品信息编辑：编辑res\product\下的产品(卡型)描述文件。A saved product is added to
    /// products.txt, the card-type list of the configuration dialog, and the product limits are
    /// reloaded so the configuration checks the new values at once.
    /// </summary>
    public partial class FormCardInfoEdit : Form, ILanguage
    {
        const string ProductListFile = "products.txt";

        /// <summary>
        /// The object the property grid edits in place and SaveClick writes out; ShowProduct only
        /// ever replaces it with a non-null value.
        /// </summary>
        ProductInfo product;

        public FormCardInfoEdit()
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            LoadProducts();
            if (comboBoxProducts.Items.Count > 0)
            {
                comboBoxProducts.SelectedIndex = 0;
                ShowProduct(OpenProduct(comboBoxProducts.Text));
            }
            else
            {
                ShowProduct(new ProductInfo());
            }
            // Handlers are attached only after the first selection, so setting SelectedIndex in
            // the constructor does not open the same file a second time.
            this.comboBoxProducts.SelectedIndexChanged += ProductsSelectedIndexChanged;
            this.buttonNew.Click += NewClick;
            this.buttonSave.Click += SaveClick;
        }

        public void ChangeLanguage()
        {
        }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
        }

        /// <summary>
        /// Lists the product files (by product name, the file name without .xml).
        /// </summary>
        void LoadProducts()
        {
            comboBoxProducts.Items.Clear();
            if (Directory.Exists(PathManager.ProductPath))
            {
                foreach (string file in Directory.GetFiles(PathManager.ProductPath, "*.xml"))
                {
                    comboBoxProducts.Items.Add(Path.GetFileNameWithoutExtension(file));
                }
            }
        }

        ProductInfo OpenProduct(string name)
        {
            ProductInfo info = ProductInfoManage.OpenProductFromLocal(PathManager.ProductPath + name + ".xml");
            if (info == null)
            {
                // A null result leaves the previously shown product in place, because ShowProduct
                // ignores null.
                labelResult.Text = Tools.GetMsgFunc("OpenFailed");
            }
            return info;
        }

        void ShowProduct(ProductInfo info)
        {
            if (info != null)
            {
                product = info;
                propertyGridProduct.SelectedObject = product;
            }
        }

        void ProductsSelectedIndexChanged(object sender, EventArgs e)
        {
            labelResult.Text = string.Empty;
            ShowProduct(OpenProduct(comboBoxProducts.Text));
        }

        void NewClick(object sender, EventArgs e)
        {
            labelResult.Text = string.Empty;
            ShowProduct(new ProductInfo());
        }

        void SaveClick(object sender, EventArgs e)
        {
            // Does nothing if the folder already exists, so the first save also works on a fresh
            // install.
            Directory.CreateDirectory(PathManager.ProductPath);
            if (ProductInfoManage.SaveProductToLocal(product, PathManager.ProductPath + product.GetFilename()))
            {
                AddToProductList(product.product_name);
                CardLimitedHelper.Load();
                LoadProducts();
                // The handler is detached while the saved name is selected; otherwise the file
                // would be reopened and the edited object replaced with a fresh copy.
                comboBoxProducts.SelectedIndexChanged -= ProductsSelectedIndexChanged;
                comboBoxProducts.SelectedItem = product.product_name;
                comboBoxProducts.SelectedIndexChanged += ProductsSelectedIndexChanged;
                labelResult.Text = string.Format("{0}:{1}", Tools.GetMsgFunc("SaveSuccess"), product.GetFilename());
            }
            else
            {
                labelResult.Text = Tools.GetMsgFunc("SaveFailed");
            }
        }

        /// <summary>
        /// products.txt is one comma-separated line of card types (read by FormConfiguration);
        /// the name is added once.
        /// </summary>
        void AddToProductList(string name)
        {
            string listFile = PathManager.ProductPath + ProductListFile;
            List<string> names = new List<string>();
            if (File.Exists(listFile))
            {
                string text = File.ReadAllText(listFile);
                // Split on an empty file would give one empty entry, which would then be written
                // back as a leading comma.
                if (text.Length > 0)
                {
                    names.AddRange(text.Split(','));
                }
            }
            // The match is exact and case-sensitive. With "A,B" on disk, adding "C" writes
            // "A,B,C", while adding "B" writes nothing.
            if (!names.Contains(name))
            {
                names.Add(name);
                File.WriteAllText(listFile, string.Join(",", names.ToArray()));
            }
        }
    }
}
