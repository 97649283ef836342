/*
 * Serializable holder of one object's name, which ChangePropertyList.FindIndex matches against.
 */
using System;

namespace ControlLibrary
{
    /// <summary>
    /// 一个对象的属性值列表
    /// </summary>
    [Serializable()]
    public class PropertyValueList
    {
        public string objectName;
    }
}
