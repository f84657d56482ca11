/*
 * A DotNetBar item container that shows a checkbox followed by a hand-cursor button, labelled with
 * either a class name or a product appendix model. It keeps the object it was built from and can
 * be linked to a parent panel and child panels to form a tree.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar;

namespace ScmClient.Components.ProductSelect
{
    public class MyCheckBoxPanel : ItemContainer
    {
        private bool _visible2 = true;

        public bool Visible2
        {
            get { return _visible2; }
            set
            {
                // Sets the base Visible and also stores the value, so the getter returns what was
                // last assigned here rather than reading Visible.
                Visible = value;
                _visible2 = value;
            }
        }

        public MyCheckBoxPanel ParentCheckBox;
        public List<MyCheckBoxPanel> ChildCheckBoxList = new List<MyCheckBoxPanel>();
        public string CurrentF_InnerModel;

        public T_Class T_Class;
        public T_ProductAppendix T_ProductAppendix;

        public CheckBoxItem CheckBoxItem;
        public ButtonItem ButtonItem;

        /// <summary>
        /// The checkbox is added before the button, so it appears ahead of the label.
        /// </summary>
        private void InitializeComponent(string text)
        {
            CheckBoxItem = new CheckBoxItem();
            SubItems.Add(CheckBoxItem);

            ButtonItem = new ButtonItem();
            ButtonItem.Text = text;
            ButtonItem.Cursor = System.Windows.Forms.Cursors.Hand;
            SubItems.Add(ButtonItem);
        }

        public MyCheckBoxPanel(T_Class t_Class)
        {
            InitializeComponent(t_Class.F_Name);
            T_Class = t_Class;
        }

        /// <summary>
        /// Each constructor sets only one of T_Class or T_ProductAppendix, leaving the other null.
        /// </summary>
        public MyCheckBoxPanel(T_ProductAppendix t_ProductAppendix)
        {
            InitializeComponent(t_ProductAppendix.F_Model);
            T_ProductAppendix = t_ProductAppendix;
        }
    }
}
