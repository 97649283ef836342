/*
 * Gives a form a list of skin records, each of which ties a control type and a style name to an
 * ordered list of bitmaps. A control finds its record with GetSkinSetting, which returns the first
 * match in the order of adding, or null when nothing matches.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ControlLibrary
{
    /// <summary>
    /// 带皮肤设置的窗体
    /// </summary>
    public class SkinForm : Form
    {
        public SkinSettingCollection skinSettingCollection = new SkinSettingCollection();
    }

    /// <summary>
    /// 皮肤设置集合
    /// </summary>
    public class SkinSettingCollection
    {
        public ArrayList skinSettingArrayList = new ArrayList();

        /// <summary>
        /// 添加皮肤设置
        /// </summary>
        public void Add(SkinSettingRecord value)
        {
            skinSettingArrayList.Add(value);
        }

        /// <summary>
        /// 按控件类型和皮肤风格查找皮肤设置，找不到时返回null
        /// </summary>
        public SkinSettingRecord GetSkinSetting(Type controlType, string skinStyle)
        {
            foreach (SkinSettingRecord Record in skinSettingArrayList)
            {
                // The static string.Equals accepts null on either side, so a record without a
                // style matches a null style without throwing.
                if (Record.ControlType == controlType && string.Equals(Record.SkinStyle, skinStyle))
                {
                    return Record;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// 一种控件类型和皮肤风格的皮肤设置
    /// </summary>
    public class SkinSettingRecord
    {
        public Type ControlType;
        public string SkinStyle;
        /// <summary>
        /// 皮肤位图，按控件约定的序号排列
        /// </summary>
        public ArrayList BitmapArrayList = new ArrayList();
    }
}
