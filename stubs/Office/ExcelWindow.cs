// Stand-in for Excel's main window: a menu (File, Window), the add-in's ribbon tabs with their
// groups, buttons and labels, and below them the active workbook's visible sheets as read-only
// grids. Its handle becomes Application.Hwnd, the owner of the add-in's dialogs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Charting = System.Windows.Forms.DataVisualization.Charting;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Shows an application: its ribbons and the active workbook's sheets.
    /// </summary>
    public class ExcelWindow : Form
    {
        private readonly Application application;
        private readonly MenuStrip menu = new MenuStrip();
        private readonly ToolStripMenuItem windowMenu = new ToolStripMenuItem("&Window");
        private readonly TabControl ribbonTabs = new TabControl { Dock = DockStyle.Top, Height = 200 };
        private readonly TabControl sheetTabs = new TabControl { Dock = DockStyle.Fill, Alignment = TabAlignment.Bottom };
        private readonly List<Action> ribbonRefreshers = new List<Action>();
        private bool rebuildingSheets;
        private bool refreshPending;

        /// <summary>
        /// Makes the window for an application and sets the application's Hwnd to its handle.
        /// </summary>
        public ExcelWindow(Application application)
        {
            this.application = application;
            Text = "Excel";
            ClientSize = new Size(1260, 740);
            StartPosition = FormStartPosition.CenterScreen;

            ToolStripMenuItem fileMenu = new ToolStripMenuItem("&File");
            fileMenu.DropDownItems.Add("&Open CSV...", null, (s, e) => OpenCsv());
            fileMenu.DropDownItems.Add("&Close Workbook", null, (s, e) => { application.ActiveWorkbook?.Close(); RefreshView(); });
            fileMenu.DropDownItems.Add(new ToolStripSeparator());
            fileMenu.DropDownItems.Add("E&xit", null, (s, e) => Close());
            // A placeholder keeps the menu openable; the list is rebuilt as it opens.
            windowMenu.DropDownItems.Add("(no workbooks)");
            windowMenu.DropDownOpening += (s, e) => BuildWindowMenu();
            menu.Items.Add(fileMenu);
            menu.Items.Add(windowMenu);

            sheetTabs.SelectedIndexChanged += SheetTabChanged;

            // Docked controls are laid out from the last added: the grid fills what is left.
            Controls.Add(sheetTabs);
            Controls.Add(ribbonTabs);
            Controls.Add(menu);
            MainMenuStrip = menu;

            CreateHandle();
            application.Hwnd = (int)Handle;
            application.WorkbookOpen += OnWorkbookEvent;
            application.WorkbookActivate += OnWorkbookEvent;
            application.WorkbookDeactivate += OnWorkbookEvent;
            // A modeless dialog writes when its OK is clicked: show the sheets as they are when the window is back.
            Activated += (s, e) => RefreshView();
            RefreshView();
        }

        /// <summary>
        /// Shows the tabs of these ribbons, with their groups and controls.
        /// </summary>
        public void ShowRibbons(IEnumerable<RibbonBase> ribbons)
        {
            ribbonTabs.SuspendLayout();
            foreach (RibbonTab tab in ribbons.SelectMany(r => r.Tabs))
            {
                TabPage page = new TabPage();
                FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = true, AutoScroll = true };
                foreach (RibbonGroup group in tab.Groups)
                {
                    groups.Controls.Add(MakeGroup(group));
                }
                page.Controls.Add(groups);
                ribbonTabs.TabPages.Add(page);
                ribbonRefreshers.Add(() => page.Text = tab.Label ?? tab.Name);
            }
            ribbonTabs.ResumeLayout();
            RefreshView();
        }

        /// <summary>
        /// Re-reads the ribbon controls' labels and states and rebuilds the sheet grids.
        /// </summary>
        public void RefreshView()
        {
            refreshPending = false;
            if (IsDisposed)
            {
                return;
            }
            Workbook wb = application.ActiveWorkbook;
            Text = wb == null ? "Excel" : "Excel - " + wb.Name;
            SuspendLayout();
            foreach (Action refresh in ribbonRefreshers)
            {
                refresh();
            }
            RebuildSheets(wb);
            ResumeLayout(true);
        }

        private Control MakeGroup(RibbonGroup group)
        {
            FlowLayoutPanel box = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, BorderStyle = BorderStyle.FixedSingle, Margin = new Padding(2) };
            FlowLayoutPanel items = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            foreach (RibbonControl item in group.Items)
            {
                items.Controls.Add(MakeItem(item));
            }
            Label caption = new Label { AutoSize = false, Height = 16, Anchor = AnchorStyles.Left | AnchorStyles.Right, TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.GrayText };
            box.Controls.Add(items);
            box.Controls.Add(caption);
            ribbonRefreshers.Add(() => caption.Text = group.Label);
            return box;
        }

        private Control MakeItem(RibbonControl item)
        {
            Control control;
            if (item is RibbonButton button)
            {
                Button b = new Button { AutoSize = true, MinimumSize = new Size(0, 50) };
                b.Click += (s, e) => ClickButton(button);
                ribbonRefreshers.Add(() => b.Text = button.Label);
                control = b;
            }
            else if (item is RibbonLabel label)
            {
                Label l = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
                ribbonRefreshers.Add(() => l.Text = label.Label);
                control = l;
            }
            else
            {
                control = new Label { AutoSize = false, Width = 2, Height = 50, BorderStyle = BorderStyle.Fixed3D };
            }
            ribbonRefreshers.Add(() => { control.Enabled = item.Enabled; control.Visible = item.Visible; });
            return control;
        }

        /// <summary>
        /// Runs a button's handler as Excel's add-in runtime does: what it throws is shown and
        /// Excel goes on. A form that the click opened writes when its OK is clicked, so the
        /// sheets are shown again when it closes.
        /// </summary>
        private void ClickButton(RibbonButton button)
        {
            List<Form> open = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
            try
            {
                button.PerformClick();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.GetType().Name + ": " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Except(open))
                {
                    form.FormClosed += (s, e) => RefreshView();
                }
                RefreshView();
            }
        }

        private void OnWorkbookEvent(Workbook wb)
        {
            // Deactivate comes before the workbook is closed: refresh once the change is done.
            // After the window is closed the events are ignored.
            if (!refreshPending && IsHandleCreated && !IsDisposed)
            {
                refreshPending = true;
                BeginInvoke(new MethodInvoker(RefreshView));
            }
        }

        private void RebuildSheets(Workbook wb)
        {
            rebuildingSheets = true;
            sheetTabs.SuspendLayout();
            List<TabPage> old = sheetTabs.TabPages.Cast<TabPage>().ToList();
            sheetTabs.TabPages.Clear();
            old.ForEach(p => p.Dispose());
            if (wb != null)
            {
                foreach (Worksheet sheet in wb.Worksheets)
                {
                    if (sheet.Visible != XlSheetVisibility.xlSheetVisible)
                    {
                        continue;
                    }
                    TabPage page = new TabPage(sheet.Name) { Tag = sheet };
                    page.Controls.Add(MakeGrid(sheet));
                    if (sheet.Charts.Count > 0)
                    {
                        page.Controls.Add(MakeCharts(sheet));
                    }
                    sheetTabs.TabPages.Add(page);
                    if (sheet == wb.ActiveSheet)
                    {
                        sheetTabs.SelectedTab = page;
                    }
                }
            }
            sheetTabs.ResumeLayout();
            rebuildingSheets = false;
        }

        private static DataGridView MakeGrid(Worksheet sheet)
        {
            Range used = sheet.UsedRange;
            DataGridView grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersWidth = 60,
                ColumnCount = used.LastColumn,
            };
            for (int c = 0; c < used.LastColumn; c++)
            {
                grid.Columns[c].Width = 120;
                grid.Columns[c].HeaderText = Worksheet.ColumnLetters(c + 1);
                grid.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            grid.RowCount = used.LastRow;
            for (int r = 0; r < used.LastRow; r++)
            {
                grid.Rows[r].HeaderCell.Value = (r + 1).ToString(CultureInfo.InvariantCulture);
            }
            grid.CellValueNeeded += (s, e) => e.Value = CellText(sheet.GetCell(e.RowIndex + 1, e.ColumnIndex + 1));
            // Numbers and dates are right-aligned, as Excel shows them.
            grid.CellFormatting += (s, e) => e.CellStyle.Alignment = sheet.GetCell(e.RowIndex + 1, e.ColumnIndex + 1) is string
                ? DataGridViewContentAlignment.MiddleLeft : DataGridViewContentAlignment.MiddleRight;
            return grid;
        }

        /// <summary>
        /// The sheet's charts, one under another with their titles, each series drawn by position.
        /// </summary>
        private static Control MakeCharts(Worksheet sheet)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 440, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            foreach (ChartObject item in sheet.Charts)
            {
                Chart chart = item.Chart;
                panel.Controls.Add(new Label { AutoSize = true, Text = chart.HasTitle ? chart.ChartTitle.Text : "" });
                Charting.Chart view = new Charting.Chart { Width = 410, Height = 260, BackColor = Color.White };
                foreach (Series series in (SeriesCollection)chart.SeriesCollection())
                {
                    Charting.Series line = new Charting.Series { Name = series.Name, ChartType = Charting.SeriesChartType.Line, IsXValueIndexed = true };
                    foreach (double y in series.Numbers())
                    {
                        line.Points.AddXY(line.Points.Count + 1, y);
                    }
                    view.Series.Add(line);
                }
                panel.Controls.Add(view);
            }
            return panel;
        }

        /// <summary>
        /// A cell's value as shown: dates as yyyy-MM-dd (with HH:mm when they have a time),
        /// numbers in general format, text as it is.
        /// </summary>
        private static string CellText(object value)
        {
            if (value is DateTime d)
            {
                return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            }
            if (value is double x)
            {
                return x.ToString("G10", CultureInfo.CurrentCulture);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private void SheetTabChanged(object sender, EventArgs e)
        {
            if (!rebuildingSheets && sheetTabs.SelectedTab != null)
            {
                ((Worksheet)sheetTabs.SelectedTab.Tag).Activate();
            }
        }

        private void BuildWindowMenu()
        {
            windowMenu.DropDownItems.Clear();
            foreach (Workbook wb in application.Workbooks)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(wb.Name) { Checked = wb == application.ActiveWorkbook };
                item.Click += (s, e) => wb.Activate();
                windowMenu.DropDownItems.Add(item);
            }
            if (windowMenu.DropDownItems.Count == 0)
            {
                windowMenu.DropDownItems.Add(new ToolStripMenuItem("(no workbooks)") { Enabled = false });
            }
        }

        private void OpenCsv()
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    application.Workbooks.Open(dlg.FileName);
                    RefreshView();
                }
            }
        }
    }
}
