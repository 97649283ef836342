/*
 * Behaviour tests for UILine, UITabControl, UITreeView, UIDataGridView, UIMuliPanel2 and
 * UIContextMenuStrip. Run-time cases show the control on a form with Helpers.Show and check pixels
 * or properties. Design-time cases create the control on a design surface with Helpers.Design, so
 * DesignMode is on and its designer is attached.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;

namespace ControlLibrary.Tests
{
    public class UILineTests
    {
        [Fact]
        public void LinePaintsAcrossItsMiddleByLineStyle()
        {
            // In a 40x20 control the horizontal line lies on row 10 and the vertical line on
            // column 20. The two probe points lie on one line and off the other.
            var line = new UILine { ForeColor = Color.Red, BackColor = Color.White, Size = new Size(40, 20) };
            using (Helpers.Show(line))
            {
                using (var bitmap = Helpers.Draw(line))
                {
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(5, 10).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(20, 2).ToArgb());
                }
                line.LineStyle = UILine.UILineLineStyle.VerticallyLine;
                using (var bitmap = Helpers.Draw(line))
                {
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(20, 2).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(5, 10).ToArgb());
                }
            }
        }

        [Fact]
        public void DesignerDropsTheHandlesAcrossTheLine()
        {
            var line = Helpers.Design<UILine>(out var host);
            var designer = (ControlDesigner)host.GetDesigner(line);
            Assert.IsType<UILineDesigner>(designer);
            // Masking with AllSizeable ignores the move and visibility bits: a horizontal line can
            // be resized only at its left and right ends.
            var sizeable = designer.SelectionRules & SelectionRules.AllSizeable;
            Assert.Equal(SelectionRules.LeftSizeable | SelectionRules.RightSizeable, sizeable);
            // The designer reads LineStyle each time it is asked, so changing the style swaps the
            // handles.
            line.LineStyle = UILine.UILineLineStyle.VerticallyLine;
            sizeable = designer.SelectionRules & SelectionRules.AllSizeable;
            Assert.Equal(SelectionRules.TopSizeable | SelectionRules.BottomSizeable, sizeable);
        }
    }

    public class UITabControlTests
    {
        static void AddPages(TabControl tabs, int count)
        {
            for (int i = 0; i < count; i++) tabs.TabPages.Add("页" + i);
        }

        [Fact]
        public void CreatedTabsOpenTheDefaultPageWithTheImageOfEachIndex()
        {
            // Two images and three pages: pages 0 and 1 take the images at their own index, and
            // page 2 gets -1 because there is no image 2. DefaultIndex 2 opens the last page.
            var tabs = new UITabControl { ImageListData = Helpers.Images(Color.Red, Color.Blue), DefaultIndex = 2, TabIndex = 0 };
            AddPages(tabs, 3);
            using (Helpers.Show(tabs))
            {
                Assert.Equal(2, tabs.SelectedIndex);
                Assert.Equal(2, tabs.ImageList.Images.Count);
                Assert.Equal(new[] { 0, 1, -1 }, new[] { tabs.TabPages[0].ImageIndex, tabs.TabPages[1].ImageIndex, tabs.TabPages[2].ImageIndex });
            }
        }

        [Fact]
        public void InDesignModeAPageSwitchIsWrittenBackToDefaultIndex()
        {
            var tabs = Helpers.Design<UITabControl>(out var host);
            AddPages(tabs, 3);
            // TabIndex is set to 5 to check that a page switch does not change the focus order.
            tabs.TabIndex = 5;
            var changed = new ArrayList();
            ((IComponentChangeService)host.GetService(typeof(IComponentChangeService))).ComponentChanged += (s, e) => changed.Add(e.Member.Name);
            // In design mode a page switch writes 1 back to DefaultIndex and announces it through
            // the change service, which lets the designer keep it.
            tabs.SelectedIndex = 1;
            Assert.Equal(1, tabs.DefaultIndex);
            Assert.Contains("DefaultIndex", changed.ToArray());
            Assert.Equal(5, tabs.TabIndex); // the form's focus order stays as it was
        }
    }

    public class UITreeViewTests
    {
        static UITreeView Tree()
        {
            var tree = new UITreeView { ImageListData = Helpers.Images(Color.Red, Color.Lime, Color.Blue) };
            var root = tree.Nodes.Add("根");
            root.Tag = "1|2";
            var child = root.Nodes.Add("子");
            // The first tag part becomes ImageIndex and the second SelectedImageIndex, so "1|2"
            // gives (1, 2).
            child.Tag = "甲|乙"; // not numbers: the node keeps image 0
            child.Nodes.Add("孙").Tag = "2|0";
            return tree;
        }

        [Fact]
        public void CreatedTreeExpandsAllAndTakesImagesFromNodeTags()
        {
            var tree = Tree();
            using (Helpers.Show(tree))
            {
                // When created, the tree expands every level by default.
                Assert.True(tree.Nodes[0].IsExpanded && tree.Nodes[0].Nodes[0].IsExpanded);
                Assert.Equal(3, tree.ImageList.Images.Count);
                var root = tree.Nodes[0];
                var grandChild = root.Nodes[0].Nodes[0];
                Assert.Equal((1, 2), (root.ImageIndex, root.SelectedImageIndex));
                Assert.Equal((2, 0), (grandChild.ImageIndex, grandChild.SelectedImageIndex));
                Assert.Equal(0, root.Nodes[0].ImageIndex);
            }
        }

        [Fact]
        public void DefaultExpandAllOffKeepsTheTreeCollapsed()
        {
            var tree = Tree();
            // With DefaultExpandAll off, the root expanded before showing is collapsed once the
            // tree is shown.
            tree.DefaultExpandAll = false;
            tree.Nodes[0].Expand();
            using (Helpers.Show(tree))
            {
                Assert.False(tree.DefaultExpandAll);
                Assert.False(tree.Nodes[0].IsExpanded);
            }
        }
    }

    public class UIDataGridViewTests
    {
        static UIDataGridView Grid()
        {
            var grid = new UIDataGridView();
            grid.Columns.Add("a", "A");
            grid.Columns.Add("b", "B");
            return grid;
        }

        [Fact]
        public void SetRowsStoresTheRowsAsStringsAndReloadsTheGrid()
        {
            var grid = Grid();
            using (Helpers.Show(grid))
            {
                // A null cell and an int cell check how values are turned into strings.
                grid.Rows.Add("1", null);
                grid.Rows.Add(2, "二");
                // SetRows stores each cell as a string, so null becomes "" and 2 becomes "2", then
                // reloads the grid from that data: two rows plus the new-row line.
                grid.SetRows(grid.Rows);
                Assert.Equal(new[] { new ArrayList { "1", "" }, new ArrayList { "2", "二" } }, grid.DataGridViewRows.List.ToArray());
                Assert.Equal(3, grid.Rows.Count); // two rows and the new-row line
                Assert.Equal("", grid.Rows[0].Cells[1].Value);

                var copy = Grid();
                // Assigning the stored rows to another grid fills that grid when it is shown.
                copy.DataGridViewRows = grid.DataGridViewRows;
                using (Helpers.Show(copy))
                    Assert.Equal("二", copy.Rows[1].Cells[1].Value);
            }
        }
    }

    public class UIMuliPanel2Tests
    {
        [Fact]
        public void AtRunTimeOnlyThePageShowsAndCurrentTabIndexSwitchesIt()
        {
            var panel = new UIMuliPanel2 { Size = new Size(200, 150) };
            panel.TabPages.Add("一");
            panel.TabPages.Add("二");
            using (var form = Helpers.Show(panel))
            {
                // At run time the region is inset 4 pixels on the left, right and bottom and 24 at
                // the top, so only the page area shows: for a client area of W x H it is (4, 24, W
                // - 8, H - 28).
                using (var g = form.CreateGraphics())
                    Assert.Equal(new RectangleF(4, 24, panel.ClientSize.Width - 8, panel.ClientSize.Height - 28), panel.Region.GetBounds(g));
                panel.CurrentTabIndex = 1;
                Assert.Equal(1, panel.SelectedIndex);
                Assert.Equal(1, panel.CurrentTabIndex);
                // With two pages only 0 and 1 are valid. Both -2 and 2 give a message naming that
                // range and leave the page unchanged.
                foreach (var bad in new[] { -2, 2 })
                {
                    // AnswerMessageBoxes closes the modal box from a timer, because the setter
                    // blocks while the box is open.
                    var messages = Helpers.AnswerMessageBoxes(() => panel.CurrentTabIndex = bad);
                    Assert.Equal(new[] { "所设值只能是0到1之间的整數" }, messages);
                    Assert.Equal(1, panel.SelectedIndex);
                    Assert.Equal(1, panel.CurrentTabIndex);
                }
            }
        }
    }

    public class UIContextMenuStripTests
    {
        /// <summary>Named as the designer's own item host that a ToolStrip designer adds.</summary>
        class DesignerToolStripControlHost : ToolStripControlHost
        {
            /// <summary>
            /// ToolStripControlHost needs a hosted control, and a TextBox serves for that.
            /// </summary>
            public DesignerToolStripControlHost() : base(new TextBox()) { }
        }

        [Fact]
        public void InDesignModeTheDesignersItemHostIsDisabled()
        {
            var menu = Helpers.Design<UIContextMenuStrip>(out _);
            var item = new ToolStripMenuItem("项");
            var hostItem = new DesignerToolStripControlHost();
            menu.Items.AddRange(new ToolStripItem[] { item, hostItem });
            // Showing the menu and pumping the queue lets the menu react to its items before it is
            // closed and checked.
            menu.Show(Point.Empty);
            Helpers.Pump();
            menu.Close();
            // Only the designer's item host is disabled, and ordinary menu items stay enabled.
            Assert.False(hostItem.Enabled);
            Assert.True(item.Enabled);
        }

        [Fact]
        public void AtRunTimeShowingItBuildsItsToolTips()
        {
            // At run time the tooltip text is given to a ToolTip when the menu opens.
            // Helpers.ToolTipOf reports the ToolTip that was last given a tip for this menu.
            var menu = new UIContextMenuStrip { ToolTipsData = new UIToolTipsData { ToolTipText = "菜单" } };
            menu.Items.Add("项");
            menu.Show(Point.Empty);
            Helpers.Pump();
            menu.Close();
            Assert.Equal("菜单", Helpers.ToolTipOf(menu).GetToolTip(menu));
        }
    }
}
