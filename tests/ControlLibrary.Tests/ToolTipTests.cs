/*
 * Checks that library controls build a WinForms ToolTip from their ToolTipsData once created and
 * shown, copying the text and every display setting. None may be built when the text is empty,
 * when no data is set, or in design mode. Clone is checked to give an independent copy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ControlLibrary.Tests
{
    public class ToolTipTests
    {
        /// <summary>
        /// Each field gets a distinct value, so every assertion below checks that one field was
        /// copied.
        /// </summary>
        static UIToolTipsData Data() => new UIToolTipsData
        {
            ToolTipText = "提示", ToolTipTitle = "标题", ToolTipIcon = ToolTipIcon.Warning, IsBalloon = true,
            BackColor = Color.Red, ForeColor = Color.Blue, InitialDelay = 123, AutoPopDelay = 4567
        };

        [Theory]
        [InlineData(typeof(UIButton))]
        [InlineData(typeof(UICheckedListBox))]
        [InlineData(typeof(UIDataGridView))]
        [InlineData(typeof(UIDateTimePicker))]
        [InlineData(typeof(UIHScrollBar))]
        [InlineData(typeof(UILabel))]
        [InlineData(typeof(UIMaskedTextBox))]
        [InlineData(typeof(UIMonthCalendar))]
        [InlineData(typeof(UINumericUpDown))]
        [InlineData(typeof(UITabControl))]
        [InlineData(typeof(UITrackBar))]
        [InlineData(typeof(UITreeView))]
        [InlineData(typeof(UILinkLabel))]
        [InlineData(typeof(UIGroupBox))]
        [InlineData(typeof(UIComboBox))]
        [InlineData(typeof(UIMuliPanel2))]
        [InlineData(typeof(UIListBox))]
        public void EveryControlBuildsItsToolTipWhenCreated(Type type)
        {
            // Each type is built by its parameterless constructor and given the data through
            // dynamic, so one test body serves every type.
            var control = (Control)Activator.CreateInstance(type);
            ((dynamic)control).ToolTipsData = Data();
            using (Helpers.Show(control))
            {
                var toolTip = Helpers.ToolTipOf(control);
                Assert.NotNull(toolTip);
                Assert.Equal("提示", toolTip.GetToolTip(control));
                Assert.Equal("标题", toolTip.ToolTipTitle);
                Assert.Equal(ToolTipIcon.Warning, toolTip.ToolTipIcon);
                Assert.True(toolTip.IsBalloon);
                Assert.Equal(Color.Red, toolTip.BackColor);
                Assert.Equal(Color.Blue, toolTip.ForeColor);
                Assert.Equal(123, toolTip.InitialDelay);
                Assert.Equal(4567, toolTip.AutoPopDelay);
            }
        }

        [Fact]
        public void EmptyTextOrNoDataBuildsNone()
        {
            // Empty data and no data at all must both leave the control without a tool tip.
            var withEmpty = new UIButton { ToolTipsData = new UIToolTipsData() };
            var withNone = new UILabel();
            using (Helpers.Show(withEmpty, withNone))
            {
                Assert.Null(Helpers.ToolTipOf(withEmpty));
                Assert.Null(Helpers.ToolTipOf(withNone));
            }
        }

        [Fact]
        public void DesignModeBuildsNone()
        {
            // The button is created under a designer host, so Created is true, yet no tool tip may
            // exist.
            var button = Helpers.Design<UIButton>(out _, b => b.ToolTipsData = Data());
            Assert.True(button.Created);
            Assert.Null(Helpers.ToolTipOf(button));
        }

        [Fact]
        public void CloneCopiesTheData()
        {
            var data = Data();
            var copy = data.Clone();
            // Changing the copy must leave the original untouched, while the other fields carry
            // over.
            copy.ToolTipText = "other";
            Assert.NotSame(data, copy);
            Assert.Equal("提示", data.ToolTipText);
            Assert.Equal(data.ToolTipTitle, copy.ToolTipTitle);
            Assert.Equal(data.InitialDelay, copy.InitialDelay);
        }
    }
}
