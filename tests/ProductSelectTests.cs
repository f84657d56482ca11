/*
 * Checks the image helpers of the product selection view and the row readers of its item types.
 * The image test measures the text itself and derives every expected bitmap size from that
 * measurement. It then compares native window handle counts around further calls. The row test
 * fills DataTables by column name and checks how T_Class and T_Supplier convert strings, nulls and
 * DBNull.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ScmClient.Components.ProductSelect;
using Xunit;

namespace ScmClient.Tests
{
    public class ProductSelectTests
    {
        [Fact]
        public void ImagesHaveTheSizesTheirTextNeeds()
        {
            Font font = new Font(FontFamily.GenericSansSerif, 12);
            SizeF text;
            using (Control control = new Control())
            using (Graphics g = control.CreateGraphics())
            {
                text = g.MeasureString("断路器", font);
            }
            // Ceiling rounds the fractional measure up to whole pixels, so 37.2 becomes 38.
            int width = (int)Math.Ceiling(text.Width);
            int height = (int)Math.Ceiling(text.Height);
            // the blank end caps are 8 x 24, scaled to the text height
            int cap = (int)Math.Round(8 * height / 24.0);
            // The label image is cap + text + cap + 10 wide; a height of 19 gives cap =
            // round(6.33) = 6, so the width is the text width + 22. The radio image adds 10 to the
            // width, and the tab image adds 20 to the width and 12 to the height.
            Assert.Equal(new Size(cap + width + cap + 10, height), GetImage.GetLabelItemImage("断路器", font, Color.Black).Size);
            Assert.Equal(new Size(width + 10, height), GetImage.GetMyRadioButtonImage("断路器", font, Color.Black, Color.White).Size);
            Assert.Equal(new Size(width + 20, height + 12), GetImage.GetTabControlImage("断路器", font, Color.Black, Color.White, true).Size);

            // Mono keeps every window handle in NativeWindow's table until it is destroyed; the
            // measuring control of each call must leave none behind.
            ICollection handles = (ICollection)typeof(NativeWindow).GetField("window_collection", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Each image is disposed at once, so only handles left by the helpers themselves could
            // change the count.
            int before = handles.Count;
            GetImage.GetLabelItemImage("断路器", font, Color.Black).Dispose();
            GetImage.GetMyRadioButtonImage("断路器", font, Color.Black, Color.White).Dispose();
            GetImage.GetTabControlImage("断路器", font, Color.Black, Color.White, false).Dispose();
            Assert.Equal(before, handles.Count);
        }

        [Fact]
        public void ClassAndSupplierAreReadFromARow()
        {
            DataTable classes = new DataTable();
            foreach (string column in new[] { "F_Class_ID", "F_ParentID", "F_Manufacturer_ID", "F_Name", "F_Name_PinYIn", "F_ShortName", "F_isShow", "F_OrderID", "F_Specifications", "F_InnerSpecifications", "F_IsProduct", "F_Sample", "F_ProductAppendix_TypeName" })
            {
                classes.Columns.Add(column);
            }
            // F_isShow and F_OrderID arrive as the strings "true" and "3" and are parsed. The null
            // F_Sample reads back as empty, and ManufacturerName is empty with no name column in
            // the row.
            DataRow row = classes.Rows.Add("c1", "p1", "m1", "断路器", "dlq", "DL", "true", "3", "3P", "", "1", null, "附件");
            T_Class item = new T_Class();
            item.Initialize(row);
            Assert.Equal("断路器", item.F_Name);
            Assert.True(item.F_isShow);
            Assert.Equal(3, item.F_OrderID);
            Assert.Equal("", item.F_Sample);
            Assert.Equal("", item.ManufacturerName);
            row["F_OrderID"] = DBNull.Value;
            // A DBNull order id is not turned into a default; Initialize throws instead.
            Assert.Throws<InvalidCastException>(() => item.Initialize(row));

            DataTable suppliers = new DataTable();
            suppliers.Columns.Add("F_Supplier_ID");
            suppliers.Columns.Add("F_Name");
            suppliers.Columns.Add("F_OrderID", typeof(int));
            // Unlike T_Class, the supplier reads its row in the constructor, and a null name again
            // becomes empty.
            T_Supplier supplier = new T_Supplier(suppliers.Rows.Add("s1", null, 7));
            Assert.Equal("s1", supplier.F_Supplier_ID);
            Assert.Equal("", supplier.F_Name);
            Assert.Equal(7, supplier.F_OrderID);
        }
    }
}
