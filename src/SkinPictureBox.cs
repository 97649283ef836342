using System.Windows.Forms;
using System.Drawing.Design;

namespace ControlLibrary
{
    /// <summary>
    /// UI静态图片控件
    /// </summary>
    public class SkinPictureBox : PictureBox
    {
    }
}
