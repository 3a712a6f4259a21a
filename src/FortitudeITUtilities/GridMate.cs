/*
 * Writes the main GridView's columns to an XML DataTable, or reads one back and applies it to
 * columns matched by name.
 */
using System;
using System.Data;
using System.IO;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace FortitudeITUtilities
{
    /// <summary>
    /// Keeps a grid's column layout (visible, position, width) in "&lt;grid name&gt;.xml" in the layouts folder.
    /// </summary>
    public static class GridMate
    {
        /// <summary>
        /// saving=true writes the layout; saving=false applies a saved one if the file exists and
        /// otherwise leaves the grid unchanged.
        /// </summary>
        public static void saveGridLayout(GridControl grid, string baseDirectory, bool saving)
        {
            try
            {
                GridView view = (GridView)grid.MainView;
                string pathFileName = Path.Combine(baseDirectory, grid.Name + ".xml");
                // The schema is defined for reading as well, so ReadXml returns typed bool and int
                // values for the casts below.
                DataTable layout = new DataTable("Column");
                layout.Columns.Add("Name", typeof(string));
                layout.Columns.Add("Visible", typeof(bool));
                layout.Columns.Add("VisibleIndex", typeof(int));
                layout.Columns.Add("Width", typeof(int));
                if (saving)
                {
                    foreach (GridColumn column in view.Columns)
                    {
                        layout.Rows.Add(column.Name, column.Visible, column.VisibleIndex, column.Width);
                    }
                    layout.WriteXml(pathFileName);
                }
                else if (File.Exists(pathFileName))
                {
                    layout.ReadXml(pathFileName);
                    // visible columns are placed from left to right, so each index lands where it was saved
                    foreach (DataRow row in layout.Select("", "VisibleIndex ASC"))
                    {
                        foreach (GridColumn column in view.Columns)
                        {
                            // Saved columns missing from the grid are ignored, and grid columns
                            // missing from the file keep their current settings.
                            if (column.Name == (string)row["Name"])
                            {
                                column.Width = (int)row["Width"];
                                column.Visible = (bool)row["Visible"];
                                // Hidden columns get no index, so they do not take a slot among
                                // the visible ones.
                                if (column.Visible)
                                {
                                    column.VisibleIndex = (int)row["VisibleIndex"];
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure, such as an unreadable file or a MainView that is not a GridView, is
                // logged. The grid keeps whatever was applied before the error.
                AppMate.HandleException(exc);
            }
        }
    }
}
