/*
 * Drives the main form end to end against the local Site server, which serves pages from the
 * midland folder in the test output. Each test saves a session and opens the form, presses
 * buttons, and then pumps messages with Ui.Until until the run is over. Only then does it check
 * the grids, the session and the saved JSON.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsalin;
using Xunit;

namespace Tests
{
	public class FrmMidlandComHkTests
	{
		[Fact]
		public void StartShowsTheSavedSessionAndTheLists()
		{
			using (FrmMidlandComHk form = Ui.Open(Ui.Session(0)))
			{
				TreeView lists = Ui.Get<TreeView>(form, "SaveToList");
				// List nodes are keyed by their id from Lists.json and show the list name as their
				// text. The checked node comes from the session's ListIds.
				Assert.Equal("Leads", lists.Nodes["1"].Text);
				Assert.True(lists.Nodes["1"].Checked);
				Assert.Equal("Leads", lists.Text);
				Assert.Equal("agent", Ui.Get<TextBox>(form, "Category").Text);
				Assert.Equal("Start", Ui.Get<Button>(form, "BtnProses").Text);
				// Continue stays hidden when the saved session has no targets left.
				Assert.False(Ui.Get<Button>(form, "BtnContinue").Visible);
			}
		}

		[Fact]
		public void RefreshReloadsTheLists()
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lists.json");
			string lists = File.ReadAllText(file);
			using (FrmMidlandComHk form = Ui.Open(Ui.Session(0)))
			{
				try
				{
					// Lists.json in the output folder is shared, so this test overwrites it and
					// the finally block restores the old text.
					File.WriteAllText(file, "{\"1\": \"Leads\", \"2\": \"Buyers\"}");
					Ui.Get<Button>(form, "BtnRefreshList").PerformClick();
					Assert.Equal(new[] { "Leads", "Buyers" }, Ui.Get<TreeView>(form, "SaveToList").Nodes.Cast<TreeNode>().Select(n => n.Text));
				}
				finally
				{
					File.WriteAllText(file, lists);
				}
			}
		}

		[Fact]
		public void RunCollectsALeadForEachItemOfTheListPages()
		{
			using (Site site = new Site())
			using (FrmMidlandComHk form = Ui.Open(Ui.Session(0)))
			{
				Button start = Ui.Get<Button>(form, "BtnProses");
				start.PerformClick();
				Assert.Equal("Stop", start.Text);
				Assert.False(Ui.Get<TextBox>(form, "Category").Enabled);
				Ui.Until(() => start.Text == "Start");
				Lead[] leads = Ui.Get<Obsalin.Shared.UcDataGrid<Lead>>(form, "Result").Datas.ToArray();
				Assert.Equal(new[] { "Chan Tai Man", "Wong Siu Ming", "Lee Ka Yan" }, leads.Select(l => l.Name));
				// The third agent has no phone, so its lead keeps a null Phone.
				Assert.Equal(new[] { "9123 4567", "6234 5678", null }, leads.Select(l => l.Phone));
				Assert.Equal(App.SiteUrl + "agent/d1.html", leads[0].Url);
				Assert.Equal("Mong Kok", leads[0].Location);
				// The progress bar ends at 3, one step for each lead.
				Assert.Equal(3, Ui.Get<ProgressBar>(form, "Progres").Value);
				Assert.True(Ui.Get<TextBox>(form, "Category").Enabled);
				Assert.Contains("6234 5678", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MidlandComHk.json")));
			}
		}

		[Fact]
		public void FailedRunsLogTheErrorAndEnd()
		{
			AppSession session = Ui.Session(0);
			// A category that has no page on the served site makes the run fail.
			session.Category = "none";
			using (Site site = new Site())
			using (FrmMidlandComHk form = Ui.Open(session))
			{
				Button start = Ui.Get<Button>(form, "BtnProses");
				start.PerformClick();
				Ui.Until(() => start.Text == "Start");
				Assert.Equal("Error", Ui.Get<Obsalin.Shared.UcDataGrid<Log>>(form, "Log").Datas.Last().Type);
				Assert.Empty(Ui.Get<Obsalin.Shared.UcDataGrid<Lead>>(form, "Result").Datas);
				Assert.True(Ui.Get<TextBox>(form, "Category").Enabled);
				Ui.Get<TextBox>(form, "LimitResults").Text = "x";
				start.PerformClick();
				// A limit that is not a number fails at once and logs this message, and the button
				// stays enabled.
				Assert.StartsWith("Terjadi kesalahan:3", Ui.Get<Obsalin.Shared.UcDataGrid<Log>>(form, "Log").Datas.Last().Message);
				Assert.True(start.Enabled);
			}
		}

		[Fact]
		public void StopEndsTheRunAndKeepsTheTargetsLeft()
		{
			using (Site site = new Site())
			using (FrmMidlandComHk form = Ui.Open(Ui.Session(1)))
			{
				Button start = Ui.Get<Button>(form, "BtnProses");
				Obsalin.Shared.UcDataGrid<Lead> result = Ui.Get<Obsalin.Shared.UcDataGrid<Lead>>(form, "Result");
				start.PerformClick();
				Ui.Until(() => result.Datas.Count == 1);
				start.PerformClick();
				Assert.Equal("Start", start.Text);
				Ui.Until(() => !Ui.Get<Label>(form, "Waiting").Visible);
				Assert.Single(result.Datas);
				// The two targets not yet fetched stay in the session for Continue.
				Assert.Equal(2, Ui.Get<AppSession>(form, "Session").Targets.Count);
			}
		}

		[Fact]
		public void ContinueFetchesTheTargetsLeftAfterARestart()
		{
			using (Site site = new Site())
			{
				AppSession session = Ui.Session(0);
				// The site does not serve d9.html, so this target fails and is logged once, and
				// the run goes on to the next target.
				session.Targets.Add(new LeadTarget { Name = "Gone", Url = App.SiteUrl + "agent/d9.html" });
				session.Targets.Add(new LeadTarget { Name = "Wong Siu Ming", Url = App.SiteUrl + "agent/d2.html" });
				using (FrmMidlandComHk form = Ui.Open(session))
				{
					Button resume = Ui.Get<Button>(form, "BtnContinue");
					Assert.True(resume.Visible);
					resume.PerformClick();
					Ui.Until(() => Ui.Get<Button>(form, "BtnProses").Text == "Start");
					Assert.Equal("6234 5678", Ui.Get<Obsalin.Shared.UcDataGrid<Lead>>(form, "Result").Datas.Single().Phone);
					Assert.Contains("d9.html", Ui.Get<Obsalin.Shared.UcDataGrid<Log>>(form, "Log").Datas.Single().Message);
					// Every target leaves the session once it has been processed, whether it
					// failed or not.
					Assert.Empty(Ui.Get<AppSession>(form, "Session").Targets);
				}
			}
		}
	}
}
