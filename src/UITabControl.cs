/*
 * Tab control built on SkinTabControl that adds a remembered default tab, per-tab images and
 * tooltip settings. On creation it builds a fresh 32-bit ImageList, fills it from ImageListData in
 * ReflashImgList, selects DefaultIndex when that tab exists, and at run time attaches tooltips. In
 * the designer, each tab change is passed to Command_X.SetUIValue under the name "DefaultIndex".
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;

namespace ControlLibrary
{
    [ToolboxBitmap(typeof(TabControl))]
    public class UITabControl : SkinTabControl
    {
        #region 变量
        /// <summary>
        /// 控件显示的文本
        /// </summary>
        string _DisplayText = "多页面容器";
        string _DisplayName;
        UIImageListData _ImageListData;
        System.Windows.Forms.ImageList _ImgList;
        /// <summary>
        /// Only applied in OnCreateControl, and only when it is below TabCount.
        /// </summary>
        int _DefaultIndex;
        #endregion

        #region 属性
        [Browsable(true)]
        [Category("行为")]
        [Description("设置默认打开的Tab页的序号。")]
        public int DefaultIndex
        {
            get { return _DefaultIndex; }
            set
            {
                _DefaultIndex = value;
            }
        }

        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        [Browsable(false)]
        public string DisplayText
        {
            get { return _DisplayText; }
            set { _DisplayText = value; }
        }
        [Browsable(false)]
        public UIImageListData ImageListData
        {
            get { return _ImageListData; }
            set { _ImageListData = value; }
        }
        UIToolTipsData _ToolTipsData;
        [Browsable(false)]
        public UIToolTipsData ToolTipsData
        {
            get { return _ToolTipsData; }
            set { _ToolTipsData = value; }
        }
        #endregion

        #region 方法
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            _ImgList = new ImageList();
            _ImgList.ColorDepth = ColorDepth.Depth32Bit;
            // With no ImageListData, ReflashImgList disposes the list just created and clears
            // ImageList.
            ReflashImgList();
            // With 3 tabs, a DefaultIndex of 2 selects the last tab, while 3 leaves the selection
            // as it was.
            if (TabCount > DefaultIndex)
            {
                SelectedIndex = DefaultIndex;
            }
            if (!this.DesignMode)
            {
                UIToolTipsData.BuildToolTips(this, ToolTipsData);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (this.DesignMode)
            {
                // Design-time only; tab switches at run time leave DefaultIndex untouched.
                Command_X.SetUIValue(this, "DefaultIndex", SelectedIndex);
            }
        }

        public void ReflashImgList()
        {
            if (_ImageListData == null)
            {
                ImageList = null;
                if (_ImgList != null)
                {
                    _ImgList.Images.Clear();
                    _ImgList.Dispose();

                }
                _ImgList = null;
            }
            else
            {
                if (_ImgList == null)
                {
                    _ImgList = new ImageList();
                    _ImgList.ColorDepth = ColorDepth.Depth32Bit;
                }
                _ImgList.Images.Clear();
                // The image size comes from the data object and is set before any image is added.
                _ImgList.ImageSize = ImageListData.ImgSize;
                foreach (Object objImg in _ImageListData.ImgList)//从数据控件中导入图形
                {
                    // Each stored item must be a Bitmap, or the cast throws; it is cloned before
                    // being added.
                    _ImgList.Images.Add((System.Drawing.Image)((System.Drawing.Bitmap)objImg).Clone());
                }
                ImageList = _ImgList;//将本地的ImageList对象赋给控件
                //按序号为每个Tab页指定对应的图形
                for (int i = 0; i < TabPages.Count && i < _ImgList.Images.Count; i++)
                {
                    // Tab i gets image i for as many pairs as exist: 4 tabs and 2 images set tabs
                    // 0 and 1 and leave tabs 2 and 3 unchanged.
                    TabPages[i].ImageIndex = i;
                }
            }
        }
        #endregion
    }
}
