/*
 * Tests the touch-screen WinForms controls by building a Form, adding one control, showing the
 * form, then driving it as a cashier would and checking the events it raises or the text it types.
 * Clicks go through PerformClick where a button can take them, and through Tap where it cannot.
 * Tap calls the protected Control.OnClick by reflection. Each test disposes its form with using,
 * so no window outlives the test that opened it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Calmebex.PosUI.Touch.VKeyBoard;
using PosControls;
using Xunit;
using ZalneVio.Controls;
using ZalneVio.Controls.TouchScreenControl;

// The controls share the one WinForms UI state of the process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Controls.Tests
{
    public class ControlsTests
    {
        /// <summary>A tap on a control: its protected OnClick, as the mouse would raise it.</summary>
        private static void Tap(Control c)
        {
            // OnClick raises Click directly, so the handlers run even for a control that cannot
            // take focus, where PerformClick would do nothing.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void DataGridViewPos_raises_the_total_of_a_listed_column_when_rows_are_added_and_a_cell_changes()
        {
            using (Form form = new Form())
            {
                DataGridViewPos grid = new DataGridViewPos();
                form.Controls.Add(grid);
                grid.Columns.Add("name", "name");
                grid.Columns.Add("total", "total");
                grid.IsSumColumns = true;
                grid.SummaryColumnsList = new List<string> { "total" };
                List<string> raised = new List<string>();
                // Each raise is recorded as "column=total", so the assertions below read the
                // latest sum from the last entry.
                grid.SummaryValueChanged += new SummaryValueHander((s, e) => raised.Add(e.SummaryColumnsName + "=" + e.SummaryTotalValue));
                form.Show();

                grid.Rows.Add("a", "2.50");
                grid.Rows.Add("b", 3);
                grid.Rows.Add("c", "abc");
                // Worked: 2.50 + 3 = 5.50; the assertion expects the non-numeric "abc" to add
                // nothing and the two decimals of "2.50" to be kept.
                Assert.Equal("total=5.50", raised.Last());

                grid.Rows[0].Cells["total"].Value = "4";
                // Changing row 0 from 2.50 to 4 gives 4 + 3 = 7, raised again on the cell change.
                Assert.Equal("total=7", raised.Last());
                grid.Rows[1].Cells["name"].Value = "x";
                // A change in a column that is not in SummaryColumnsList leaves the last raised
                // value at total=7.
                Assert.Equal("total=7", raised.Last());
            }
        }

        [Fact]
        public void NumberKeyBoard_passes_each_pressed_key_to_the_box_it_types_into()
        {
            using (Form form = new Form())
            {
                NumberKeyBoard keyBoard = new NumberKeyBoard();
                TextBox box = new TextBox();
                form.Controls.Add(keyBoard);
                form.Controls.Add(box);
                // The keyboard only reports the pressed button; the test appends that button's
                // text itself.
                keyBoard.KeyClick += (s, e) => box.Text += ((Button)s).Text;
                form.Show();

                // Keys are found by control name in the keyboard's Controls collection, not by
                // their captions.
                foreach (string key in new[] { "key7", "key00", "keyd", "key5" })
                    ((Button)keyBoard.Controls[key]).PerformClick();

                // The four keys give "7", "00", "." and "5", in that order.
                Assert.Equal("700.5", box.Text);
            }
        }

        [Fact]
        public void PtypeInfoControl_shows_a_page_of_the_first_category_and_raises_PtypeClick_with_the_goods_id()
        {
            DataTable ptypes = new DataTable();
            foreach (string c in new[] { "pid", "usercode", "fullname", "Price", "parentfullname", "deleted" })
                ptypes.Columns.Add(c);
            // A deleted goods row in the first category, which the assertions below expect not to
            // become the first tile.
            ptypes.Rows.Add("P00", "000", "已删除", "1", "饮料", "1");
            // Eleven goods in the first category, more than one page of nine tiles holds.
            for (int i = 1; i <= 11; i++)
                ptypes.Rows.Add("P" + i.ToString("00"), "U" + i, "可乐" + i, "3.5", "饮料", "0");
            ptypes.Rows.Add("P99", "099", "薯片", "6", "零食", "0");
            DataTable categories = new DataTable();
            categories.Columns.Add("fullname");
            categories.Rows.Add("饮料");
            categories.Rows.Add("零食");

            using (Form form = new Form { ClientSize = new Size(900, 600) })
            {
                PtypeInfoControl goods = new PtypeInfoControl();
                form.Controls.Add(goods);
                form.Show();
                // 800x500 leaves room for 3 x 3 tiles of 181x136
                goods.Size = new Size(800, 500);
                goods.PtypeSource = ptypes;
                goods.PtypeCategorySource = categories;
                // Init runs after both sources and the size are set, since the number of tiles per
                // page depends on the size.
                goods.Init();
                object clicked = null;
                goods.PtypeClick += (s, e) => clicked = ((Control)s).Tag;

                Control body = goods.Controls.Find("Body", true).Single();
                // Nine tiles: one 3 x 3 page of the first category, with the deleted row and the
                // second category's goods left out.
                Assert.Equal(9, body.Controls.Count);
                PTypeControl first = (PTypeControl)body.Controls[0];
                Assert.Equal("可乐1", first.lable2Text);
                Assert.Equal("￥3.5", first.lable3Text);

                // The tap lands on the tile's inner label, yet the sender's Tag is expected to be
                // the goods id, so the label's click reaches the tile's PtypeClick.
                Tap(first.Controls.OfType<Label>().Single(l => l.Text == "可乐1"));
                Assert.Equal("P01", clicked);
            }
        }

        [Fact]
        public void VKeyboard_types_into_the_bound_box_that_has_the_focus()
        {
            using (Form form = new Form())
            {
                TextBox box = new TextBox();
                TextBox other = new TextBox { Top = 40 };
                form.Controls.Add(other);
                form.Controls.Add(box);
                bool enter = false;
                box.KeyDown += (s, e) => enter |= e.KeyCode == Keys.Enter;
                // Only box is bound; other is added to the form but left unbound, for the focus
                // check at the end.
                VkManager.Bind(form, new List<Control> { box }, box);
                form.Show();
                // Lets the pending show and focus messages run, which opens the keyboard popup
                // before it is looked up.
                Application.DoEvents();

                Form popup = Application.OpenForms.Cast<Form>().Single(f => f.Controls.OfType<VKeyboard>().Any());
                Assert.True(popup.Visible);
                VKeyboard keyboard = popup.Controls.OfType<VKeyboard>().Single();
                Func<string, Button> key = text => keyboard.Controls.OfType<Button>().Single(b => b.Text == text);
                // tapped as the mouse does: the keys take no focus, and PerformClick clicks only controls that can
                foreach (string text in new[] { "a", "b", "Del", "Caps", "C", "1", "Space", "Enter" })
                    Tap(key(text));

                // Trace: "a", "b", Del removes "b", Caps turns the next key upper case, then "1"
                // and a space give "aC1 ".
                Assert.Equal("aC1 ", box.Text);
                Assert.True(enter);
                other.Focus();
                // Moving the focus to the unbound box hides the popup.
                Assert.False(popup.Visible);
            }
        }
    }
}
