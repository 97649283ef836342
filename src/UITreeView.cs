/*
 * Tree view that adds an expand-all default, node images taken from ImageListData, and tooltip
 * settings. On creation it builds a fresh 32-bit ImageList and fills it in ReflashImgList. It then
 * maps each node's Tag of the form "image|selected" to image indexes in ResetIndex and hands
 * DefaultExpandAll to Command_X.SetUIValue. At run time it also attaches tooltips.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;

namespace ControlLibrary
{
    [ToolboxBitmap(typeof(TreeView))]
    public class UITreeView : System.Windows.Forms.TreeView
    {
        #region 变量
        /// <summary>
        /// Starts true in the constructor; every assignment immediately expands or collapses the
        /// whole tree.
        /// </summary>
        bool _DefaultExpandAll;
        /// <summary>
        /// 控件显示的文本
        /// </summary>
        string _DisplayText = "树控件";
        string _DisplayName;
        UIImageListData _ImageListData;
        System.Windows.Forms.ImageList _ImgList;
        #endregion

        #region 属性
        [Browsable(true)]
        [Category("行为")]
        [Description("设置是否默认为全部展开状态。")]
        [DefaultValue(true)]
        public bool DefaultExpandAll
        {
            get { return _DefaultExpandAll; }
            set
            {
                _DefaultExpandAll = value;

                // Applied on every set, even when the value is unchanged, and it affects only
                // nodes already in the tree.
                if (_DefaultExpandAll)
                {
                    ExpandAll();
                }
                else
                {
                    CollapseAll();
                }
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
        public UITreeView()
        {
            ItemHeight = 16;
            _DefaultExpandAll = true;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            _ImgList = new System.Windows.Forms.ImageList();
            _ImgList.ColorDepth = ColorDepth.Depth32Bit;
            ReflashImgList();
            // Walks the nodes present at creation; nodes added later are mapped only if ResetIndex
            // is called again.
            ResetIndex(Nodes);
            Command_X.SetUIValue(this, "DefaultExpandAll", DefaultExpandAll);//当树控件被重绘时，维持输入的值

            if (!this.DesignMode)
            {
                UIToolTipsData.BuildToolTips(this, ToolTipsData);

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
                return;
            }
            if (_ImgList == null)
            {
                _ImgList = new System.Windows.Forms.ImageList();
                _ImgList.ColorDepth = ColorDepth.Depth32Bit;
            }
            // No ImageSize is copied from the data here, so the images use the ImageList's own
            // size.
            _ImgList.Images.Clear();
            foreach (Object objImg in _ImageListData.ImgList)//从数据控件中导入图形
            {
                // Every stored item must be a Bitmap; each one is cloned before it is added.
                _ImgList.Images.Add((System.Drawing.Image)((System.Drawing.Bitmap)objImg).Clone());
            }
            ImageList = _ImgList;//将本地的ImageList对象赋给控件
        }
        //自动将节点的序号对应到imgCollection中的序号
        public void ResetIndex(TreeNodeCollection Nodes)
        {
            foreach (TreeNode treeNode in Nodes)
            {
                try
                {
                    // A Tag of "3|5" sets ImageIndex 3 and SelectedImageIndex 5; a null or empty
                    // Tag, or one with no "|" after its first character, such as "|5", leaves the
                    // node unchanged.
                    if (treeNode.Tag != null)
                    {
                        string str = treeNode.Tag.ToString();
                        if (str != null && str != "")
                        {
                            int separatorIndex = str.IndexOf("|");
                            if (separatorIndex > 0)
                            {
                                int imgIndex = int.Parse(str.Substring(0, separatorIndex));
                                // Both numbers are parsed before either is assigned, so "3|" or
                                // "3|4|5" throws FormatException on the second part and neither
                                // index changes.
                                int selIndex = int.Parse(str.Substring(separatorIndex + 1, str.Length - separatorIndex - 1));
                                treeNode.ImageIndex = imgIndex;
                                treeNode.SelectedImageIndex = selIndex;
                            }
                        }
                    }
                }
                catch (FormatException)
                {
                    //Tag中"|"两侧不是数字时,该节点保持默认的图像序号
                }
                finally
                {
                    // Runs for every node whatever happened above, so any ImageIndex or
                    // StateImageIndex below zero becomes 0.
                    if (treeNode.ImageIndex < 0)
                    {
                        treeNode.ImageIndex = 0;
                    }
                    if (treeNode.StateImageIndex < 0)
                    {
                        treeNode.StateImageIndex = 0;
                    }
                    if (treeNode.Nodes.Count > 0)
                    {
                        // The recursion sits in the finally block, so children are still visited
                        // after a parse failure on their parent.
                        ResetIndex(treeNode.Nodes);
                    }
                }
            }
        }

        #endregion
    }
}
