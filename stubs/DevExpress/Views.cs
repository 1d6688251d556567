// Stand-in for the grid library's members that this program calls, built on a WinForms
// DataGridView; not the real library. This file: the view, its columns and their options. The
// view holds settings; GridControl turns them into DataGridView columns and does the work.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        GridControl _GridControl;

        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// The control showing this view. Setting it makes this view the control's MainView when
        /// it has none.
        /// </summary>
        public GridControl GridControl
        {
            get => _GridControl;
            set
            {
                _GridControl = value;
                if (value != null && value.MainView == null)
                {
                    value.MainView = this;
                }
            }
        }

        internal void SetGridControl(GridControl control)
        {
            _GridControl = control;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            _GridControl?.RebuildColumns();
        }
    }

    public class BaseViewCollection : List<BaseView>
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public class GridOptionsView
    {
        /// <summary>
        /// True: columns share the grid's width in proportion to their Width. False: each column
        /// keeps its Width and the grid scrolls sideways.
        /// </summary>
        public bool ColumnAutoWidth { get; set; } = true;
    }

    /// <summary>
    /// A table view. The focused row is the DataGridView's current row.
    /// </summary>
    public class GridView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        /// <summary>
        /// Writes value into the property fieldName of the focused row's object and redraws the
        /// row. Does nothing when no row is focused.
        /// </summary>
        public void SetFocusedRowCellValue(string fieldName, object value)
        {
            GridControl?.SetFocusedRowValue(fieldName, value);
        }

        /// <summary>
        /// Writes a value still being edited in a cell into its row object.
        /// </summary>
        public bool PostEditor()
        {
            GridControl?.CommitPendingEdit(false);
            return true;
        }

        /// <summary>
        /// Writes a pending cell edit into its row object and leaves edit mode.
        /// </summary>
        public void CloseEditor()
        {
            GridControl?.CommitPendingEdit(true);
        }

        /// <summary>
        /// Writes a pending cell edit into its row object and ends the row's edit.
        /// </summary>
        public bool UpdateCurrentRow()
        {
            GridControl?.CommitPendingEdit(true);
            return true;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle
    {
        None,
        Left,
        Right
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
    }

    /// <summary>
    /// One column of a view: bound to the row property FieldName, shown (header Caption) when
    /// Visible and VisibleIndex is 0 or more, in VisibleIndex order.
    /// </summary>
    public class GridColumn
    {
        int _VisibleIndex = -1;

        public string Name { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public int Width { get; set; } = 75;
        public FixedStyle Fixed { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public int VisibleIndex
        {
            get => _VisibleIndex;
            set => _VisibleIndex = value < 0 ? -1 : value;
        }

        public bool Visible
        {
            get => _VisibleIndex >= 0;
            set
            {
                if (value && _VisibleIndex < 0)
                {
                    _VisibleIndex = int.MaxValue;
                }
                else if (!value)
                {
                    _VisibleIndex = -1;
                }
            }
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
    }
}
