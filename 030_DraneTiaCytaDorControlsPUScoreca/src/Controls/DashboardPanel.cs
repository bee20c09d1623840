/*
 * Shows a drill-down view of a KPI definition tree inside an inner fill-docked panel, with a stack
 * of (definition, mode) entries for the pages visited. Kpi mode builds nested gauges and traffic
 * lights, Chart mode shows the root gauge above a grid of visible charts, and DetailChart mode
 * shows one perspective chart. Each Set*Panel method pushes an entry and sets _mode. It then
 * rebuilds the controls through the matching Show*Panel and positions them through ArrangePanel,
 * which picks the layout from _mode. Going back pops the current entry, and RefreshView rebuilds
 * the entry below it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DraneTia.CytaDor.Controls.PUScorecard.Controls.Configuration;
using DraneTia.CytaDor.Controls.PUScorecard.Data;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls;

public sealed class DashboardPanel : Panel
{
	/// <summary>
	/// Used both as the top offset of the first row of controls and as the amount taken off heights
	/// so that offset fits.
	/// </summary>
	private const int _sizeInflate = 15;
	private const int _controlTopPadding = 15;
	private Panel _panel;
	private KpiDefinition _rootDefinition;
	private WindowMode _mode;
	/// <summary>
	/// The top entry is the page on screen. Each drill-down pushes one entry, and StepBack and
	/// RefreshView rely on that.
	/// </summary>
	private Stack<PanelView> _history;
	private string _infoText;
	private Label _infoTextLabel;

	public DashboardPanel(KpiDefinition panelRoot)
	{
		if (panelRoot == null)
			throw new ArgumentNullException("panelRoot");
		Initialize(panelRoot);
	}

	public KpiDefinition CurrentKpi
	{
		get
		{
			if (_history.Count == 0)
				return null;
			return _history.Peek().RootKpi;
		}
	}

	public string InfoText
	{
		get
		{
			return _infoText;
		}
		set
		{
			_infoText = value;
			UpdateInfoText();
		}
	}

	public void PanelResized(object sender, EventArgs e)
	{
		if (sender == null)
			throw new ArgumentNullException("sender");
		if (e == null)
			throw new ArgumentNullException("e");
		ArrangePanel(_panel);
		ArrangeStaticElements();
	}

	public void KpiControlClicked(object sender, EventArgs e)
	{
		if (sender == null)
			throw new ArgumentNullException("sender");
		if (e == null)
			throw new ArgumentNullException("e");
		// Within this class only Block controls subscribe to this handler, so here it opens the
		// chart page.
		var kpiControl = sender as KpiControl;
		if (kpiControl == null)
			return;
		if (kpiControl.Display == DisplayType.Block)
			SetChartPanel(kpiControl.Definition);
		else
			SetKpiPanel(kpiControl.Definition);
	}

	public void KpiDetailClicked(object sender, EventArgs e)
	{
		if (sender == null)
			throw new ArgumentNullException("sender");
		if (e == null)
			throw new ArgumentNullException("e");
		var kpiControl = sender as KpiControl;
		if (kpiControl == null)
			return;
		SetDetailPanel(kpiControl.Definition);
	}

	public void ResetPanel()
	{
		// Starts a fresh history and shows the root in Kpi mode, even when the root has charts and
		// Initialize would have chosen Chart mode.
		_history = new Stack<PanelView>();
		SetKpiPanel(_rootDefinition);
	}

	public void RefreshView()
	{
		// Pops the current entry and rebuilds the same page, whose Set*Panel call pushes it again.
		// The stack size is unchanged but every control is recreated. Stack.Pop throws
		// InvalidOperationException on an empty stack.
		var lastView = _history.Pop();
		switch (lastView.Mode)
		{
			case WindowMode.Chart:
				SetChartPanel(lastView.RootKpi);
				break;
			case WindowMode.DetailChart:
				SetDetailPanel(lastView.RootKpi);
				break;
			case WindowMode.Kpi:
			default:
				SetKpiPanel(lastView.RootKpi);
				break;
		}
	}

	public event EventHandler ChartSelectionClicked;

	private void OnChartSelectionClicked(EventArgs e)
	{
		var chartSelectionClicked = ChartSelectionClicked;
		if (chartSelectionClicked != null)
			chartSelectionClicked(this, e);
	}

	private void Initialize(KpiDefinition panelRoot)
	{
		_history = new Stack<PanelView>();
		_rootDefinition = panelRoot;
		_panel = new Panel();
		Controls.Add(_panel);
		_panel.Dock = DockStyle.Fill;

		_infoTextLabel = new Label();
		_infoTextLabel.Font = new Font("Arial", 10, FontStyle.Bold);
		Controls.Add(_infoTextLabel);

		_mode = panelRoot.HasCharts() ? WindowMode.Chart : WindowMode.Kpi;
		if (!panelRoot.HasCharts())
			ShowKpiPanel(panelRoot);
		else
			ShowChartPanel(panelRoot);

		ArrangeStaticElements();
		// The first entry is pushed after the page is built, so the history count is still 0
		// inside ShowChartPanel and no back button is added for the root. Child controls are
		// positioned later, when Resize triggers PanelResized.
		_history.Push(new PanelView(_rootDefinition, _mode));
		Resize += PanelResized;
	}

	private void ArrangePanel(Panel containerPanel)
	{
		// Block KPI controls form a row at the top of every container in all modes; the other
		// placements depend on _mode.
		var blockElementList = GetBlockElements(containerPanel);
		ArrangeBlockElements(containerPanel, blockElementList);

		if (_mode == WindowMode.Chart)
		{
			var chartElements = GetChartElements(containerPanel);
			ArrangeChartElements(containerPanel, chartElements);
		}
		if (_mode == WindowMode.Kpi)
		{
			var inlineElements = GetInlineElements(containerPanel);
			ArrangeInlineElements(containerPanel, inlineElements);
		}
		if (_mode == WindowMode.DetailChart)
		{
			var chartElements = GetChartElements(containerPanel);
			ArrangeSingleChart(containerPanel, chartElements);
		}
		if (_mode != WindowMode.DetailChart)
		{
			var subPanels = containerPanel.Controls.OfType<Panel>().ToList();
			ArrangePanelElements(containerPanel, subPanels);
		}
	}

	private static List<Control> GetBlockElements(Panel dashboard)
	{
		var blockElementList = new List<Control>();
		var gaugeList = dashboard.Controls.OfType<KpiControl>().Where(x => x.Display == DisplayType.Block).ToList();
		foreach (var gauge in gaugeList)
			blockElementList.Add(gauge);
		return blockElementList;
	}

	private static List<Control> GetInlineElements(Panel dashboard)
	{
		var inlineElements = new List<Control>();
		var gaugeList = dashboard.Controls.OfType<KpiControl>().Where(x => x.Display == DisplayType.Inline).ToList();
		foreach (var gauge in gaugeList)
			inlineElements.Add(gauge);
		return inlineElements;
	}

	private static List<Control> GetChartElements(Panel dashboard)
	{
		var chartElements = new List<Control>();
		var chartList = dashboard.Controls.OfType<StaticChartControl>().ToList();
		foreach (var chart in chartList)
			chartElements.Add(chart);
		return chartElements;
	}

	private static void ArrangeChartElements(Panel mainPanel, List<Control> includedControls)
	{
		if (includedControls.Count == 0)
			return;

		// Index i goes to column i % columns and row i / columns. For example, 5 charts in a
		// 600x315 panel give 2 columns and 3 rows, each chart 300x100 because 315 - 15 = 300 is
		// split in 3. Chart 4 lands at (0, 15 + 2 * 100 = 215).
		var chartGridSize = CalculateChartGridSize(includedControls.Count);
		var chartWidth = mainPanel.Width / chartGridSize.Width;
		for (var i = 0; i < includedControls.Count; i++)
		{
			includedControls[i].Height = (mainPanel.Height - _sizeInflate) / chartGridSize.Height;
			includedControls[i].Width = chartWidth;
			var paddingX = (chartWidth / 2) - (includedControls[i].Width / 2);
			includedControls[i].Location = new Point(((i % chartGridSize.Width) * chartWidth) + paddingX, _sizeInflate + ((i / chartGridSize.Width) * includedControls[i].Height));
		}
	}

	private static Size CalculateChartGridSize(int totalNumberOfItems)
	{
		int gridWidth;
		// 1 to 3 items use one column, 4 to 8 use two, and 9 or more use three.
		if (totalNumberOfItems >= 9)
			gridWidth = 3;
		else if (totalNumberOfItems >= 4)
			gridWidth = 2;
		else
			gridWidth = 1;
		// Rows are rounded up: 5 items in 2 columns give 5 / 2 = 2, then 3 because 2 * 2 < 5. Zero
		// items give 0 rows, so callers return on an empty list before dividing.
		var gridHeight = totalNumberOfItems / gridWidth;
		if ((gridHeight * gridWidth) < totalNumberOfItems)
			gridHeight++;
		return new Size(gridWidth, gridHeight);
	}

	private static void ArrangeSingleChart(Panel mainPanel, List<Control> includedControls)
	{
		if (!includedControls.Any())
			return;
		var chart = includedControls.First() as StaticChartControl;
		if (chart == null)
			return;
		// Each margin is a quarter of the client dimension, capped at 150. An 800x400 client gives
		// margins of 150 and 100, so the chart is 500x200 at (150, 100).
		var paddingX = Math.Min(150, mainPanel.ClientSize.Width / 4);
		var paddingY = Math.Min(150, mainPanel.ClientSize.Height / 4);
		chart.Location = new Point(paddingX, paddingY);
		chart.Size = new Size(mainPanel.ClientSize.Width - (paddingX * 2), mainPanel.ClientSize.Height - (paddingY * 2));
	}

	private int CalcControlHeight(Panel mainPanel, List<Control> includedControls)
	{
		var hasPanelChildren = HasSubPanels(mainPanel, includedControls);
		// With sub-panels below, the row gets the smaller of half the container and a third of
		// this control's height; otherwise it gets the whole container. The top-level panel in Kpi
		// mode gets 15 more, e.g. min(300, 200) + 15 = 215 when both heights are 600.
		var controlHeight = hasPanelChildren ? Math.Min(mainPanel.Height / 2, Height / 3) : mainPanel.Height;
		if (mainPanel == _panel && _mode == WindowMode.Kpi)
			controlHeight += _sizeInflate;
		return controlHeight;
	}

	private static bool HasSubPanels(Panel mainPanel, List<Control> excludedPanels)
	{
		return mainPanel.Controls.OfType<Panel>().Where(x => !excludedPanels.Contains(x)).Any();
	}

	private void ArrangeBlockElements(Panel mainPanel, List<Control> includedControls)
	{
		if (includedControls.Count == 0)
			return;

		// GetBlockElements returns only KpiControl instances, so the cast below holds. Widths are
		// equal shares: 3 controls in 600 pixels are 200 wide at x = 0, 200 and 400, each 15
		// pixels down.
		var ctrlWidth = mainPanel.Width / includedControls.Count;
		for (var i = 0; i < includedControls.Count; i++)
		{
			includedControls[i].Height = CalcControlHeight(mainPanel, includedControls) - _sizeInflate;
			includedControls[i].Width = ctrlWidth;
			((KpiControl) includedControls[i]).MaxWidth = ctrlWidth;

			var paddingX = (ctrlWidth / 2) - (includedControls[i].Width / 2);
			includedControls[i].Location = new Point((i * ctrlWidth) + paddingX, _sizeInflate);
		}
	}

	private static void ArrangeInlineElements(Panel containerPanel, List<Control> controls)
	{
		if (controls.Count == 0)
			return;

		// Every inline control takes the largest width and height in the list and is centered
		// horizontally. A 400-wide container with a 200-wide widest control gives an offset of
		// 100. Rows sit 25 pixels apart from y = 15, whatever the control height.
		var maxWidth = controls.Max(x => x.Width);
		var maxHeight = controls.Max(x => x.Height);
		var padding = containerPanel.Width > maxWidth ? (containerPanel.Width - maxWidth) / 2 : 0;

		for (var i = 0; i < controls.Count; i++)
		{
			controls[i].Height = maxHeight;
			controls[i].Width = maxWidth;
			controls[i].Location = new Point(padding, _sizeInflate + (i * 25));
		}
	}

	private void ArrangePanelElements(Panel containerPanel, List<Panel> panels)
	{
		var panelCount = panels.Count;
		if (panelCount <= 0)
			return;

		// An empty exclusion list makes every Panel child count as a sub-panel, so this is the
		// height of the block row above them. Sub-panels share the rest and are laid out
		// recursively.
		var gaugeHeight = CalcControlHeight(containerPanel, new List<Control>());
		var panelHeight = containerPanel.Height - gaugeHeight;
		var panelWidth = containerPanel.Width / panelCount;
		for (var i = 0; i < panelCount; i++)
		{
			panels[i].Height = panelHeight;
			panels[i].Width = panelWidth;
			panels[i].Location = new Point(i * panelWidth, gaugeHeight);
			ArrangePanel(panels[i]);
		}
	}

	private void ArrangeStaticElements()
	{
		// The label is a direct child of this control, not of _panel, so ClearPanel never disposes
		// it. BringToFront keeps it above the fill-docked inner panel.
		_infoTextLabel.AutoSize = true;
		ArrangeInfoText();
		_infoTextLabel.BringToFront();
	}

	private void ArrangeInfoText()
	{
		// With AutoSize the width follows the text, so this runs again whenever the text changes.
		_infoTextLabel.Left = Width - _infoTextLabel.Width - 10;
		_infoTextLabel.Top = 10;
	}

	private void ShowChartPanel(KpiDefinition panelRoot)
	{
		ClearPanel();
		var rootGauge = new KpiGauge(panelRoot);
		_panel.Controls.Add(rootGauge);
		rootGauge.Click += KpiDetailClicked;
		rootGauge.Cursor = Cursors.Hand;

		var panel = new Panel();
		_panel.Controls.Add(panel);
		var charts = panelRoot.GetChartList();
		foreach (var chart in charts.Where(c => c.Visible))
			CreatePanel(chart, panel);

		// The back button is shown only when there is an earlier page on the stack to return to.
		if (_history.Count > 1)
			AddBackButton(_panel);
		UpdateInfoText();
		// The settings button is added whenever any chart exists, visible or not.
		if (charts.Count() > 0)
			AddChartSelectionButton(_panel);
	}

	private void ShowKpiPanel(KpiDefinition panelRoot)
	{
		ClearPanel();
		CreatePanel(panelRoot, _panel, 0);
		if (panelRoot != _rootDefinition)
			AddBackButton(_panel);
		UpdateInfoText();
	}

	private void ShowDetailChartPanel(KpiDefinition panelRoot)
	{
		ClearPanel();
		PlaceDetailChartControl(panelRoot);
		AddBackButton(_panel);
		UpdateInfoText();
	}

	private void ClearPanel()
	{
		// Iterates over a copy because disposing a child control removes it from the Controls
		// collection.
		foreach (Control control in _panel.Controls.Cast<Control>().ToList())
			control.Dispose();
		_panel.Controls.Clear();
	}

	private void PlaceDetailChartControl(KpiDefinition kpiDefinition)
	{
		var detailChart = new PerspectiveChartControl(kpiDefinition);
		_panel.Controls.Add(detailChart);
		detailChart.Location = new Point(0, 0);
		detailChart.Dock = DockStyle.Fill;
	}

	private void AddBackButton(Panel basePanel)
	{
		var backButton = new Button();
		basePanel.Controls.Add(backButton);
		backButton.Image = Icons.Back;
		backButton.ImageAlign = ContentAlignment.MiddleCenter;
		backButton.Size = new Size(38, 38);
		backButton.TabStop = false;
		backButton.Location = new Point(2, 2);
		backButton.Click += (o, ev) => StepBack();
		// Index 0 puts the back button at the front of the z-order; the chart-selection button
		// takes index 1, just right of it.
		basePanel.Controls.SetChildIndex(backButton, 0);
	}

	private void AddChartSelectionButton(Panel basePanel)
	{
		var button = new Button();
		basePanel.Controls.Add(button);
		button.Image = Icons.Settings;
		button.ImageAlign = ContentAlignment.MiddleCenter;
		button.Size = new Size(38, 38);
		button.TabStop = false;
		button.Location = new Point(40, 2);
		button.Click += (o, ev) => OnChartSelectionClicked(EventArgs.Empty);
		basePanel.Controls.SetChildIndex(button, 1);
	}

	private void CreatePanel(KpiDefinition definition, Panel currentPanel, Int32 level)
	{
		var kpiControl = CreateKpiControl(definition, level);
		currentPanel.Controls.Add(kpiControl);

		// Block controls open the chart page; the others open the detail chart.
		if (kpiControl.Display == DisplayType.Block)
			kpiControl.Click += KpiControlClicked;
		else
			kpiControl.Click += KpiDetailClicked;
		kpiControl.Cursor = Cursors.Hand;

		// Recursion stops at level 3. Levels 0 and 1 get gauges and deeper levels get traffic
		// lights. Only Block controls below level 3 get a sub-panel holding their child KPIs.
		if (level < 3)
		{
			if (kpiControl.Display == DisplayType.Block)
			{
				var nextPanel = new Panel();
				currentPanel.Controls.Add(nextPanel);
				foreach (var subDefinition in definition.GetKpiList())
					CreatePanel(subDefinition, nextPanel, level + 1);
			}
		}
	}

	private static KpiControl CreateKpiControl(KpiDefinition definition, Int32 level)
	{
		return level < 2 ? new KpiGauge(definition) : new KpiTrafficLight(definition);
	}

	private static void CreatePanel(ChartDefinition definition, Panel currentPanel)
	{
		var scrollBarChart = new StaticChartControl(definition);
		currentPanel.Controls.Add(scrollBarChart);
	}

	private void StepBack()
	{
		// Removes the page on screen; RefreshView then pops the previous entry and pushes it again
		// while rebuilding it. For example, [root Kpi, A Chart] becomes [root Kpi].
		_history.Pop();
		RefreshView();
	}

	private void SetKpiPanel(KpiDefinition definition)
	{
		if (_panel == null)
			return;
		_history.Push(new PanelView(definition, WindowMode.Kpi));
		_mode = WindowMode.Kpi;
		ShowKpiPanel(definition);
		ArrangePanel(_panel);
	}

	private void SetChartPanel(KpiDefinition definition)
	{
		if (_panel == null)
			return;
		_history.Push(new PanelView(definition, WindowMode.Chart));
		_mode = WindowMode.Chart;
		ShowChartPanel(definition);
		ArrangePanel(_panel);
	}

	private void SetDetailPanel(KpiDefinition definition)
	{
		_history.Push(new PanelView(definition, WindowMode.DetailChart));
		_mode = WindowMode.DetailChart;
		ShowDetailChartPanel(definition);
		ArrangePanel(_panel);
	}

	private void UpdateInfoText()
	{
		if (InfoText != null)
			_infoTextLabel.Text = InfoText;
		else
			_infoTextLabel.Text = "";
		ArrangeInfoText();
	}
}
