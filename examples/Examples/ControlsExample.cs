using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DraneTia.CytaDor.Controls.Navigation;
using DraneTia.CytaDor.Controls.PUScorecard.Controls;
using DraneTia.CytaDor.Controls.PUScorecard.Data;
using Stubs.VfpHost;

namespace Examples
{
    /// <summary>
    /// 006 + 030: a host window with a tab bar, a docked-form title bar and the KPI scorecard,
    /// filled from a KPI file (lines "id;parent;description;actual;optimal;margin[;LowerIsBetter]").
    /// Each top-level KPI gets a tab; clicking a tab shows that KPI's scorecard.
    /// </summary>
    internal static class ControlsExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: controls KPIS.txt [SECONDS]");
                return 2;
            }
            int seconds = args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 5;

            var form = new Form { Text = "Scorecard", Width = 1000, Height = 700 };
            var dashboard = new Dashboard(new BusinessObject(), new GraphProvider()) { Dock = DockStyle.Fill };
            List<KpiDefinition> roots = ReadKpis(dashboard, args[0]);

            var titleBar = new DockedFormTitleBar { Dock = DockStyle.Top, Height = 30, Active = true, Text = "Scorecard" };
            var tabBar = new TabBar { Dock = DockStyle.Top };
            // PageOrder is the index passed to AddTab, so it indexes roots directly.
            tabBar.TabClicked += (s, e) => Show(dashboard, titleBar, roots[e.PageOrder]);
            for (int i = 0; i < roots.Count; i++)
                tabBar.AddTab(roots[i].Description, i);

            // WinForms docks in reverse z-order. Adding the fill control first and the top bars
            // after puts the tab bar at the top, the title bar under it, and the dashboard in the
            // rest. Other orders let the bars overlap the dashboard.
            form.Controls.Add(dashboard);
            form.Controls.Add(titleBar);
            form.Controls.Add(tabBar);
            tabBar.ActivePageOrder = 0;
            // Throws if the file holds no top-level KPI.
            Show(dashboard, titleBar, roots[0]);
            dashboard.SetAdviceTitle("Advice");
            foreach (KpiDefinition kpi in roots.SelectMany(WithDescendants).Where(IsOffTarget))
                dashboard.AddAdvice(kpi.Description + " is off target.");

            // Interval is in milliseconds: 5 seconds gives 5000. Seconds must be at least 1, and
            // small enough that the product fits in an int.
            var timer = new Timer { Interval = seconds * 1000 };
            timer.Tick += (s, e) => form.Close();
            timer.Start();
            Console.WriteLine("tabs: " + string.Join(", ", Enumerable.Range(0, tabBar.TabCount).Select(i => tabBar.Tabs[i].Text)));
            Application.Run(form);
            return 0;
        }

        private static void Show(Dashboard dashboard, TitleBar titleBar, KpiDefinition kpi)
        {
            titleBar.Text = "Scorecard: " + kpi.Description;
            dashboard.InfoText = kpi.Description + " " + kpi.ActualValue.ToString(CultureInfo.CurrentCulture);
            dashboard.KpiDefinition = kpi;
            Console.WriteLine("showing " + kpi.Id + " with " + kpi.GetKpiList().Count() + " sub-KPIs");
        }

        private static IEnumerable<KpiDefinition> WithDescendants(KpiDefinition kpi)
        {
            // Pre-order: each KPI comes before its sub-KPIs, recursively.
            return kpi.GetKpiList().SelectMany(WithDescendants).Prepend(kpi);
        }

        /// <summary>Worse than optimal by more than the margin, in the KPI's own direction.</summary>
        private static bool IsOffTarget(KpiDefinition kpi)
        {
            // HigherIsBetter with optimal 100 and margin 5: actual 94 gives -6 < -5, off target.
            // LowerIsBetter with optimal 10 and margin 2: actual 13 gives -3 < -2, off target;
            // actual 7 gives 3, on target.
            double sign = kpi.Direction == KpiDirection.HigherIsBetter ? 1 : -1;
            return sign * (kpi.ActualValue - kpi.GetOptimalValue()) < -kpi.GetOptimalMarginValue();
        }

        private static List<KpiDefinition> ReadKpis(Dashboard dashboard, string file)
        {
            var all = new Dictionary<string, KpiDefinition>();
            var roots = new List<KpiDefinition>();
            // Skips blank lines and lines whose first character is '#'. A '#' after leading spaces
            // is not treated as a comment.
            foreach (string line in File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !l.StartsWith("#", StringComparison.Ordinal)))
            {
                // Lines with fewer than six fields throw IndexOutOfRangeException below.
                string[] f = line.Split(';');
                KpiDefinition kpi = dashboard.CreateKpiDefinition(f[0]);
                kpi.Description = f[2];
                kpi.ActualValue = double.Parse(f[3], CultureInfo.InvariantCulture);
                kpi.FullValue = decimal.Parse(f[3], CultureInfo.InvariantCulture);
                kpi.OptimalValue = double.Parse(f[4], CultureInfo.InvariantCulture);
                kpi.OptimalMargin = double.Parse(f[5], CultureInfo.InvariantCulture);
                kpi.Direction = f.Length > 6 && f[6] == "LowerIsBetter" ? KpiDirection.LowerIsBetter : KpiDirection.HigherIsBetter;
                // A duplicate id replaces the lookup entry, but the earlier KPI stays in the tree.
                all[kpi.Id] = kpi;
                // A parent must appear earlier in the file, or the lookup throws
                // KeyNotFoundException.
                if (f[1].Length == 0)
                    roots.Add(kpi);
                else
                    all[f[1]].AddKpiDefinition(kpi);
            }
            return roots;
        }
    }
}
