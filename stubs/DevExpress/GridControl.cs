// Stand-in for the grid library's members that this program calls, built on a WinForms
// DataGridView; not the real library. This file: GridControl, a Control holding one
// DataGridView that shows DataSource (bound through a BindingSource) in the visible columns of
// MainView, and does the editing work the views and editors ask for.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        const int ButtonWidth = 20;

        readonly InnerGrid grid = new InnerGrid();
        readonly BindingSource binding = new BindingSource();
        BaseView _MainView;
        object _DataSource;
        bool initializing;
        bool raisingCheckedChanged;

        public GridControl()
        {
            grid.Dock = DockStyle.Fill;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.RowHeadersWidth = 24;
            grid.BackgroundColor = SystemColors.Window;
            grid.CurrentCellDirtyStateChanged += Grid_CurrentCellDirtyStateChanged;
            grid.CellContentClick += Grid_CellContentClick;
            grid.CellMouseClick += Grid_CellMouseClick;
            grid.CellDoubleClick += Grid_CellDoubleClick;
            grid.CellPainting += Grid_CellPainting;
            grid.DataError += Grid_DataError;
            grid.ButtonKeyPressed += () => RaiseButtonClick(grid.CurrentCell);
            Controls.Add(grid);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                binding.Dispose();
            }
            base.Dispose(disposing);
        }

        public BaseViewCollection ViewCollection { get; } = new BaseViewCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public BaseView MainView
        {
            get => _MainView;
            set
            {
                _MainView = value;
                if (value != null)
                {
                    value.SetGridControl(this);
                    if (!ViewCollection.Contains(value))
                    {
                        ViewCollection.Add(value);
                    }
                }
                RebuildColumns();
            }
        }

        /// <summary>
        /// The rows to show, usually a List of view models. The list object itself is bound, so
        /// edits land in its items.
        /// </summary>
        [DefaultValue(null)]
        public object DataSource
        {
            get => _DataSource;
            set
            {
                _DataSource = value;
                grid.DataSource = null;
                binding.DataSource = value;
                RebuildColumns();
                grid.DataSource = value == null ? null : binding;
            }
        }

        /// <summary>
        /// Shows the list's current content after the program added, removed or changed items.
        /// </summary>
        public void RefreshDataSource()
        {
            if (_DataSource == null)
            {
                return;
            }
            // A cell editor left open holds a value older than the list's: drop it.
            if (grid.IsCurrentCellInEditMode)
            {
                grid.CancelEdit();
                grid.EndEdit();
            }
            binding.ResetBindings(false);
            grid.Invalidate();
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            RebuildColumns();
        }

        /// <summary>
        /// Makes one DataGridView column per visible column of MainView: check box columns for
        /// RepositoryItemCheckEdit and bool fields, text columns (with a drawn button for
        /// RepositoryItemButtonEdit) otherwise.
        /// </summary>
        internal void RebuildColumns()
        {
            GridView view = _MainView as GridView;
            if (initializing || view == null)
            {
                return;
            }
            PropertyDescriptorCollection props = _DataSource == null ? null : ListBindingHelper.GetListItemProperties(_DataSource);
            bool autoWidth = view.OptionsView.ColumnAutoWidth;
            grid.Columns.Clear();
            grid.AutoSizeColumnsMode = autoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            foreach (GridColumn col in view.Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex))
            {
                PropertyDescriptor prop = props?.Find(col.FieldName, false);
                bool isCheck = col.ColumnEdit is RepositoryItemCheckEdit
                    || (col.ColumnEdit == null && prop != null && (prop.PropertyType == typeof(bool) || prop.PropertyType == typeof(bool?)));
                DataGridViewColumn dgvCol;
                if (isCheck)
                {
                    dgvCol = new DataGridViewCheckBoxColumn();
                }
                else
                {
                    dgvCol = new DataGridViewTextBoxColumn();
                }
                dgvCol.Name = string.IsNullOrEmpty(col.Name) ? col.FieldName : col.Name;
                dgvCol.HeaderText = col.Caption;
                dgvCol.DataPropertyName = col.FieldName;
                dgvCol.Tag = col;
                dgvCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvCol.MinimumWidth = 10;
                dgvCol.Width = Math.Max(col.Width, 10);
                if (autoWidth)
                {
                    dgvCol.FillWeight = Math.Max(col.Width, 10);
                }
                // A button edit's text is set through its button only; other cells follow AllowEdit.
                dgvCol.ReadOnly = !col.OptionsColumn.AllowEdit || col.ColumnEdit is RepositoryItemButtonEdit
                    || (prop != null && prop.IsReadOnly);
                if (col.ColumnEdit is RepositoryItemButtonEdit)
                {
                    dgvCol.DefaultCellStyle.Padding = new Padding(0, 0, ButtonWidth, 0);
                }
                if (col.DisplayFormat.FormatType == DevExpress.Utils.FormatType.Numeric
                    || col.DisplayFormat.FormatType == DevExpress.Utils.FormatType.DateTime)
                {
                    dgvCol.DefaultCellStyle.Format = col.DisplayFormat.FormatString;
                }
                grid.Columns.Add(dgvCol);
                dgvCol.Frozen = col.Fixed == FixedStyle.Left && dgvCol.Index == 0;
            }
        }

        /// <summary>
        /// The object behind the focused row, or null.
        /// </summary>
        internal object FocusedRowObject
        {
            get
            {
                DataGridViewRow row = grid.CurrentRow;
                return row == null || row.Index < 0 ? null : row.DataBoundItem;
            }
        }

        internal void SetFocusedRowValue(string fieldName, object value)
        {
            object item = FocusedRowObject;
            if (item == null)
            {
                return;
            }
            CommitPendingEdit(true);
            PropertyDescriptor prop = TypeDescriptor.GetProperties(item).Find(fieldName, false);
            if (prop == null || prop.IsReadOnly)
            {
                return;
            }
            prop.SetValue(item, ConvertTo(value, prop.PropertyType));
            int index = grid.CurrentRow.Index;
            if (index >= 0 && index < binding.Count)
            {
                binding.ResetItem(index);
            }
            grid.InvalidateRow(index);
        }

        /// <summary>
        /// Pushes a value still in a cell editor into the row object; endEdit also leaves edit
        /// mode. Skipped while CheckedChanged runs: that value is already written.
        /// </summary>
        internal void CommitPendingEdit(bool endEdit)
        {
            if (raisingCheckedChanged || grid.CurrentCell == null)
            {
                return;
            }
            if (grid.IsCurrentCellDirty || grid.IsCurrentCellInEditMode)
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            if (endEdit && grid.IsCurrentCellInEditMode)
            {
                grid.EndEdit();
            }
        }

        static object ConvertTo(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || target.IsInstanceOfType(value))
            {
                return value;
            }
            return Convert.ChangeType(value, target);
        }

        static GridColumn ColumnOf(DataGridView dgv, int columnIndex)
        {
            return columnIndex < 0 || columnIndex >= dgv.Columns.Count ? null : dgv.Columns[columnIndex].Tag as GridColumn;
        }

        /// <summary>
        /// Check box cells commit on click or Space: the value goes into the row object and the
        /// cell leaves edit mode, then the column's RepositoryItemCheckEdit raises CheckedChanged.
        /// .NET reports the toggle as a dirty cell, mono only as a content click; both end here.
        /// </summary>
        void CommitCheckCell(DataGridViewCell cell)
        {
            object item = cell?.OwningRow?.DataBoundItem;
            GridColumn col = cell == null ? null : ColumnOf(grid, cell.ColumnIndex);
            if (!(cell is DataGridViewCheckBoxCell) || item == null || col == null || raisingCheckedChanged)
            {
                return;
            }
            PropertyDescriptor prop = TypeDescriptor.GetProperties(item).Find(col.FieldName, false);
            if (prop == null || prop.IsReadOnly || !(cell.EditedFormattedValue is bool value) || Equals(prop.GetValue(item), value))
            {
                return;
            }
            grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            if (!Equals(prop.GetValue(item), value))
            {
                prop.SetValue(item, value);
            }
            if (grid.IsCurrentCellInEditMode)
            {
                grid.EndEdit();
            }
            if (col.ColumnEdit is RepositoryItemCheckEdit checkEdit)
            {
                raisingCheckedChanged = true;
                try
                {
                    checkEdit.RaiseCheckedChanged();
                }
                finally
                {
                    raisingCheckedChanged = false;
                }
            }
        }

        void Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (grid.IsCurrentCellDirty)
            {
                CommitCheckCell(grid.CurrentCell);
            }
        }

        void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            CommitCheckCell(grid.CurrentCell);
        }

        /// <summary>
        /// A value the row property cannot take is dropped instead of showing a dialog.
        /// </summary>
        void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        /// <summary>
        /// True when the point (grid coordinates) is on the drawn button at the right edge of a
        /// button edit cell.
        /// </summary>
        bool OnButton(int columnIndex, int rowIndex, Point point)
        {
            if (rowIndex < 0 || !(ColumnOf(grid, columnIndex)?.ColumnEdit is RepositoryItemButtonEdit))
            {
                return false;
            }
            Rectangle cell = grid.GetCellDisplayRectangle(columnIndex, rowIndex, false);
            return cell.Contains(point) && point.X >= cell.Right - ButtonWidth - 1;
        }

        void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && OnButton(e.ColumnIndex, e.RowIndex, grid.PointToClient(MousePosition)))
            {
                RaiseButtonClick(grid[e.ColumnIndex, e.RowIndex]);
            }
        }

        /// <summary>
        /// A double click on a button edit's text presses its button too; on the button itself
        /// the first click already did.
        /// </summary>
        void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && !OnButton(e.ColumnIndex, e.RowIndex, grid.PointToClient(MousePosition)))
            {
                RaiseButtonClick(grid[e.ColumnIndex, e.RowIndex]);
            }
        }

        /// <summary>
        /// Focuses the cell's row, then raises the column's ButtonClick (button edit columns only).
        /// </summary>
        void RaiseButtonClick(DataGridViewCell cell)
        {
            if (cell == null || !(ColumnOf(grid, cell.ColumnIndex)?.ColumnEdit is RepositoryItemButtonEdit buttonEdit))
            {
                return;
            }
            CommitPendingEdit(true);
            if (grid.CurrentCell != cell)
            {
                grid.CurrentCell = cell;
            }
            buttonEdit.RaiseButtonClick();
        }

        void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || !(ColumnOf(grid, e.ColumnIndex)?.ColumnEdit is RepositoryItemButtonEdit buttonEdit))
            {
                return;
            }
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            Rectangle r = new Rectangle(e.CellBounds.Right - ButtonWidth - 1, e.CellBounds.Top + 1, ButtonWidth, e.CellBounds.Height - 3);
            ControlPaint.DrawButton(e.Graphics, r, ButtonState.Normal);
            string caption = buttonEdit.Buttons.Count > 0 ? buttonEdit.Buttons[0].Caption : "...";
            TextRenderer.DrawText(e.Graphics, caption, grid.Font, r, SystemColors.ControlText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            e.Handled = true;
        }

        /// <summary>
        /// A DataGridView that reports Enter and F4 on a cell as a button press (GridControl
        /// checks the column) instead of moving to the next row.
        /// </summary>
        class InnerGrid : DataGridView
        {
            public event Action ButtonKeyPressed;

            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                if ((keyData == Keys.Enter || keyData == Keys.F4) && !IsCurrentCellInEditMode
                    && CurrentCell != null && (Columns[CurrentCell.ColumnIndex].Tag as GridColumn)?.ColumnEdit is RepositoryItemButtonEdit)
                {
                    ButtonKeyPressed?.Invoke();
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
    }
}
