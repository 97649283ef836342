/*
 * Extends the standard grid so rows kept in DataGridViewRows are copied into its cells when the
 * control is created, and again whenever SetRows replaces them. DataGridViewRows is shared state:
 * OnCreateControl either fills the grid from it or creates an empty one, and SetRows relies on it
 * being non-null. Tool tips from ToolTipsData are attached only outside design mode.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections;

namespace ControlLibrary
{
    /// <summary>
    /// UIDataGridView
    /// </summary>
    [ToolboxBitmap(typeof(DataGridView))]
    public class UIDataGridView : DataGridView
    {
        private string _DisplayText = "网格";

        #region 属性设置

        private UIDataGridViewData _DataGridViewRows;
        /// <summary>
        /// 网格中的行信息
        /// </summary>
        [Browsable(false)]
        public UIDataGridViewData DataGridViewRows
        {
            get { return _DataGridViewRows; }
            set { _DataGridViewRows = value; }
        }
        private string _DisplayName;
        /// <summary>
        /// 在预设计窗口显示时用的名称
        /// </summary>
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        /// <summary>
        /// 在预设计窗口显示时用的文本
        /// </summary>
        [Browsable(false)]
        public string DisplayText
        {
            get { return _DisplayText; }
            set { _DisplayText = value; }
        }
        private UIToolTipsData _ToolTipsData;
        [Browsable(false)]
        /// <summary>
        /// 工具提示数据＝集合
        /// </summary>
        public UIToolTipsData ToolTipsData
        {
            get { return _ToolTipsData; }
            set { _ToolTipsData = value; }
        }


        #endregion

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (DataGridViewRows != null)
            {
                // Each entry of List is cast to ArrayList and its values go to cells by position
                // (item 0 to column 0, item 1 to column 1), so an entry longer than the grid's
                // column count fails on the cell index.
                foreach (ArrayList Item in DataGridViewRows.List)
                {
                    int RowIndex = Rows.Add();
                    for (int CellIndex = 0; CellIndex < Item.Count; CellIndex++)
                    {
                        Rows[RowIndex].Cells[CellIndex].Value = Item[CellIndex];
                    }
                }
            }
            else
            {
                // Creating an empty holder here keeps a later SetRows call from dereferencing
                // null.
                DataGridViewRows = new UIDataGridViewData();
            }

            if (!this.DesignMode)
            {
                UIToolTipsData.BuildToolTips(this, ToolTipsData);
            }
        }

        public void SetRows(DataGridViewRowCollection TheRows)
        {

            // The rows go to the holder first, and the grid is then rebuilt from the holder's List
            // rather than from TheRows directly.
            DataGridViewRows.SetRows(TheRows);

            // Clearing before refilling leaves the grid holding exactly the entries now in
            // DataGridViewRows.List, with no older rows kept.
            this.Rows.Clear();
            foreach (ArrayList Item in DataGridViewRows.List)
            {
                int RowIndex = Rows.Add();
                for (int CellIndex = 0; CellIndex < Item.Count; CellIndex++)
                {
                    Rows[RowIndex].Cells[CellIndex].Value = Item[CellIndex];
                }
            }

        }

      
    }
}
