/*
 * Keeps an ordered, serializable list of PropertyValueList entries and looks one up by its
 * objectName.
 */
using System;
using System.Collections;

namespace ControlLibrary
{
    [Serializable()]
    public class ChangePropertyList
    {
        public ArrayList changeArrayList = new ArrayList();

        /// <summary>
        /// 添加属性值列表
        /// </summary>
        /// <param name="value"></param>
        public void Add(PropertyValueList value)
        {
            changeArrayList.Add(value);
        }

        /// <summary>
        /// 按对象名称查找序号，找不到时返回-1
        /// </summary>
        /// <param name="newName"></param>
        /// <returns></returns>
        public int FindIndex(string newName)
        {
            // Returns the first match, so among duplicate names the lowest index wins; every entry
            // is cast to PropertyValueList, so another type put straight into changeArrayList
            // throws InvalidCastException.
            for (int i = 0; i < changeArrayList.Count; i++)
            {
                if (((PropertyValueList)changeArrayList[i]).objectName.Equals(newName))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
