using System;
using System.Collections;
using System.Drawing;

namespace ControlLibrary
{
    /// <summary>
    /// 图片列表数据
    /// </summary>
    [Serializable()]
    public class UIImageListData
    {
        /// <summary>
        /// 图片大小
        /// </summary>
        public Size ImgSize = new Size(16, 16);
        /// <summary>
        /// 图片列表
        /// </summary>
        public ArrayList ImgList = new ArrayList();
    }
}
