/*
 * Hosts a replaceable KPI dashboard view above a bottom advice area, which holds a title bar and a
 * scrolling advice panel, and fills its parent. The constructor wraps the two supplied objects and
 * builds the advice area before any view exists. Assigning KpiDefinition disposes the previous
 * DashboardPanel, builds a new one, copies InfoText into it and sizes it. When the view raises
 * ChartSelectionClicked, the wrapped business object's dialog is shown and the view rebuilds its
 * current page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DraneTia.CytaDor.Controls.Navigation;
using DraneTia.CytaDor.Controls.PUScorecard.Controls.Configuration;
using DraneTia.CytaDor.Controls.PUScorecard.Data;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls;

public class Dashboard : UserControl
{
	private const int _elementPadding = 5;
	private DashboardPanel _currentView;
	private AdvicePanel _advicePanel;
	private Panel _bottomPanel;
	private GraphProviderProxy _graphProvider;
	private KpiBusObj _busObj;
	private KpiDefinition _definition;
	private string _infoText;

	public Dashboard(object busObj, object graphProvider)
	{
		if (busObj == null)
			throw new ArgumentNullException("busObj");
		if (graphProvider == null)
			throw new ArgumentNullException("graphProvider");
		_busObj = new KpiBusObj(busObj);
		Initialize(graphProvider);
	}

	public KpiDefinition KpiDefinition
	{
		get
		{
			return _definition;
		}
		set
		{
			_definition = value;
			SetDashboardPanel(_definition);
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
			UpdateCurrentView();
		}
	}

	public KpiDefinition CreateKpiDefinition(string kpiId)
	{
		// An empty id is rejected as well as null, both with ArgumentNullException.
		if (string.IsNullOrEmpty(kpiId))
			throw new ArgumentNullException("kpiId");
		return new KpiDefinition(_graphProvider, kpiId);
	}

	public void SetAdviceTitle(string title)
	{
		foreach (var titleBar in _bottomPanel.Controls.OfType<TitleBar>())
			titleBar.Text = title;
	}

	public void AddAdvice(string advice)
	{
		if (advice == null)
			throw new ArgumentNullException("advice");
		_advicePanel.AddAdvice(advice);
	}

	public void AddAdviceHeading(string heading)
	{
		if (heading == null)
			throw new ArgumentNullException("heading");
		_advicePanel.AddAdviceHeading(heading);
	}

	public void ClearAdvice()
	{
		_advicePanel.ClearAdvice();
	}

	protected override void OnResize(EventArgs e)
	{
		ArrangePanel();
		base.OnResize(e);
	}

	private void ArrangePanel()
	{
		// Before the first KpiDefinition assignment there is no view, so layout waits until
		// SetDashboardPanel calls this again.
		if (_bottomPanel != null && _currentView != null)
		{
			// The bottom panel is docked, so only its height is set here. For example, a
			// 400-pixel-high client gives 100 for the bottom panel and 400 - 100 - 5 = 295 for the
			// view.
			_bottomPanel.Height = ClientSize.Height / 4;
			_currentView.Width = ClientSize.Width;
			_currentView.Height = ClientSize.Height - _bottomPanel.Height - _elementPadding;
			_currentView.Location = new Point(0, 0);
		}
	}

	private void Initialize(object comObject)
	{
		Dock = DockStyle.Fill;
		CreateAdvicePanel();
		_graphProvider = new GraphProviderProxy(comObject);
		Padding = new Padding(0);
	}

	private void SetDashboardPanel(KpiDefinition panelRoot)
	{
		SuspendLayout();
		try
		{
			if (_currentView != null)
			{
				Controls.Remove(_currentView);
				_currentView.Dispose();
			}
			_currentView = new DashboardPanel(panelRoot);
			_currentView.BorderStyle = BorderStyle.FixedSingle;
			_currentView.ChartSelectionClicked += ChartSelectionClicked;
			Controls.Add(_currentView);
			// The view was just appended to Controls, so resetting the bottom panel's child index
			// keeps their relative order the same each time the view is replaced. WinForms uses
			// that order for z-order and docking.
			if (_bottomPanel != null)
				Controls.SetChildIndex(_bottomPanel, 1);
			UpdateCurrentView();
			ArrangePanel();
		}
		finally
		{
			ResumeLayout();
		}
	}

	private void UpdateCurrentView()
	{
		if (_currentView == null)
			return;
		_currentView.InfoText = InfoText;
	}

	private void CreateAdvicePanel()
	{
		_bottomPanel = new Panel();
		Controls.Add(_bottomPanel);
		_bottomPanel.Height = Height / 4;
		_bottomPanel.Dock = DockStyle.Bottom;
		_bottomPanel.Padding = new Padding(0);
		_bottomPanel.Margin = new Padding(0, _elementPadding, 0, 0);
		_bottomPanel.BorderStyle = BorderStyle.FixedSingle;

		var titleBar = new TitleBar();
		_bottomPanel.Controls.Add(titleBar);
		titleBar.Text = string.Empty;
		titleBar.Font = new Font("Arial", 10, FontStyle.Bold);
		titleBar.Dock = DockStyle.Top;
		titleBar.Height = 20;

		_advicePanel = new AdvicePanel();
		_bottomPanel.Controls.Add(_advicePanel);
		_advicePanel.Dock = DockStyle.Fill;
		_advicePanel.AutoScroll = true;
		_advicePanel.BackColor = SystemColors.ControlLightLight;
		// WinForms docks children from the highest index down. The top-docked title bar at index 1
		// therefore takes its strip first, and the fill-docked advice panel at index 0 gets the
		// rest.
		_bottomPanel.Controls.SetChildIndex(titleBar, 1);
	}

	private void ChartSelectionClicked(object sender, EventArgs e)
	{
		var definition = _currentView.CurrentKpi;
		if (definition == null)
			return;
		_busObj.ShowGraphSelectionDialog(definition.Charts);
		// RefreshView rebuilds the current page without changing its history, so chart choices
		// made in the dialog show up.
		_currentView.RefreshView();
	}

	protected override void Dispose(bool disposing)
	{
		// Each field is set to null after disposal so that a second Dispose call skips it.
		if (disposing)
		{
			if (_busObj != null)
			{
				_busObj.Dispose();
				_busObj = null;
			}
			if (_graphProvider != null)
			{
				_graphProvider.Dispose();
				_graphProvider = null;
			}
			if (_currentView != null)
			{
				_currentView.Dispose();
				_currentView = null;
			}
			if (_advicePanel != null)
			{
				_advicePanel.Dispose();
				_advicePanel = null;
			}
			if (_bottomPanel != null)
			{
				_bottomPanel.Dispose();
				_bottomPanel = null;
			}
		}
		base.Dispose(disposing);
	}
}
