/*
 * Runs the three developer test scenes and reads what they print to the log and keep in their
 * objects. Printed collects the first number group of every log line that matches a pattern.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Jobs 12-14: the developer tools' scenes.
public class Tools : Session
{
	int[] Printed(string pattern) { return Regex.Matches(log.ToString(), pattern, RegexOptions.Multiline).Select(m => int.Parse(m.Groups[1].Value)).ToArray(); }

	[Fact]
	public void The_group_test_counts_group_a_winners_and_qualified_teams_over_its_runs()
	{
		new Player("group_test").Line("");
		int[] wins = Printed(@"^team\d: (\d+)  , ");
		int[] qualified = Printed(@"^team qualified\d: (\d+)  , ");
		Assert.Equal(4, wins.Length);
		// The four teams' win counts add up to 1000 runs, and two teams qualify in each run.
		Assert.Equal(1000, wins.Sum());
		Assert.Equal(2000, qualified.Sum());
		Assert.True(wins[0] > wins[2]);
	}

	[Fact]
	public void The_tournament_test_votes_for_each_champion_over_its_reloads()
	{
		var player = new Player("tournament_test");
		player.Line("");
		// Before btn_go, all 16 votes are zero.
		Assert.Equal(new int[16], Find<test_user>("0_user").votes);
		Assert.Contains("test_user\n    votes = [", player.Line("click btn_go; inspect 0_user").Replace("\r", ""));
		test_user user = Find<test_user>("0_user");
		// After btn_go there are 20 votes, and the test index has reached 20.
		Assert.Equal(20, user.votes.Sum());
		Assert.Equal(20, user.tournament_test_index);
	}

	[Fact]
	public void The_total_test_prints_each_champion_and_a_rising_count_over_reloads()
	{
		new Player("total_test").Line("");
		string[] lines = log.ToString().Split('\n').Select(l => l.Trim()).Where(l => l != "").ToArray();
		int[] counts = lines.Where(l => l.All(char.IsDigit)).Select(int.Parse).ToArray();
		Assert.True(counts.Length > 50);
		// The number lines count up from 0 without a gap, and every other line is a team name.
		Assert.Equal(Enumerable.Range(0, counts.Length), counts);
		string[] teams = Find<Simulation_Manager>("SimulationManager").all_group.SelectMany(g => g.teams).Select(t => t.team_name).ToArray();
		Assert.All(lines.Where(l => !l.All(char.IsDigit)), l => Assert.Contains(l, teams));
		Assert.Equal(counts.Length, Find<total_testManager>("total_testManager").winCount.Sum());
		// Only one total_testManager exists after the reloads.
		Assert.Single(Host.All(), g => g.GetComponent<total_testManager>() != null);
	}
}
