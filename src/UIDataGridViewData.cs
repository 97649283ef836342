/*
 * Turns DataGridView rows into serializable lists of cell strings, one ArrayList per row.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace ControlLibrary
{
    [Serializable()]
    public class UIDataGridViewData
    {
        private ArrayList RowList = new ArrayList();
        /// <summary>
        /// DataGridView的行列表
        /// </summary>
        public ArrayList List
        {
            get { return RowList; }
        }
        /// <summary>
        /// 设置DataGridView的行列表对象
        /// </summary>
        /// <param name="TheRows"></param>
        public void SetRows(DataGridViewRowCollection TheRows)
        {
            RowList.Clear();
            foreach (DataGridViewRow Row in TheRows)
            {
                ArrayList CellList = new ArrayList();
                foreach (DataGridViewCell Cell in Row.Cells)
                {
                    // Null cell values become empty strings and others use ToString, so cells
                    // holding 5, null and "x" are stored as "5", "" and "x".
                    CellList.Add(Cell.Value == null ? "" : Cell.Value.ToString());
                }
                RowList.Add(CellList);
            }
            // The last collected row is always dropped: 3 grid rows give 2 stored rows, and an
            // empty grid stays empty.
            if (RowList.Count > 0)
            {
                RowList.RemoveAt(RowList.Count - 1);
            }
        }
    }
}
