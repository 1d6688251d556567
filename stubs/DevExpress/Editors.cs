// Stand-in for the grid library's members that this program calls, built on a WinForms
// DataGridView; not the real library. This file: the in-cell editors (check box, text with a
// button), their buttons and events, and the display format kinds.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.Utils
{
    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    /// <summary>
    /// How a column shows its values; FormatString becomes the cell style's format for Numeric
    /// and DateTime.
    /// </summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        public EditorButton()
        {
        }

        public string Caption { get; set; } = "...";
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Controls;

    /// <summary>
    /// An editor a grid column uses for its cells (GridColumn.ColumnEdit).
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; } = string.Empty;
        public bool AutoHeight { get; set; } = true;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A check box cell. CheckedChanged is raised after a click has been written into the row
    /// object.
    /// </summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public event EventHandler CheckedChanged;

        internal void RaiseCheckedChanged()
        {
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A text cell with a button drawn at its right edge. ButtonClick is raised, with the cell's
    /// row focused, by a click on that button, a double click on the cell, or Enter / F4 on it.
    /// </summary>
    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick()
        {
            EditorButton button = Buttons.Count > 0 ? Buttons[0] : new EditorButton();
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
        }
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }
}
