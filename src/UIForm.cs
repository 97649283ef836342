using System.Collections;

namespace ControlLibrary
{
    /// <summary>
    /// 记录其上注释的窗体
    /// </summary>
    public class UIForm : SkinForm
    {
        /// <summary>
        /// 窗体上的注释对象
        /// </summary>
        public ArrayList UINoteList = new ArrayList();

        /// <summary>
        /// 记录一个注释对象
        /// </summary>
        public void AddUINoteToList(UINote note)
        {
            UINoteList.Add(note);
        }
    }
}
