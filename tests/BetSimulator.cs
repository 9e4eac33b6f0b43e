/*
 * Plays the bet simulator through its scenes and checks the screen text against the scripts' live
 * objects. Menu opens 1_ss_main. The tests click through the group stage, reach the result popup,
 * and read the log for the ads. Row splits a table line into its cells.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Jobs 1-4: the bet simulator through the player's scenes and commands.
public class BetSimulator : Session
{
	static Player Menu()
	{
		var player = new Player("1_ss_main");
		player.Line("");
		return player;
	}

	/// <summary>
	/// The cells follow the first ": " and are separated by " | ".
	/// </summary>
	static string[] Row(string line) { return line.Substring(line.IndexOf(':') + 2).Split(" | "); }

	[Fact]
	public void The_menu_names_the_simulations_refuses_the_greyed_one_and_leads_to_each_scene()
	{
		Player player = Menu();
		string screen = player.Line("");
		// The first two buttons are white at alpha 0.88; the greyed one is black at 0.25, and
		// clicking it leaves the menu unchanged.
		Assert.Contains("btn_sim1 <button>: EURO 2016 | RGBA(1, 1, 1, 0.88)", screen);
		Assert.Contains("btn_sim2 <button>: Champions League | RGBA(1, 1, 1, 0.88)", screen);
		Assert.Contains("btn_sim3 <button>: Europa League | RGBA(0, 0, 0, 0.25)", screen);
		Assert.StartsWith("== 1_ss_main", player.Line("click btn_sim3"));
		Assert.Null(GameObject.Find("EuropaLeague"));
		Assert.StartsWith("== 2_ss_group", player.Line("click btn_sim1"));
		Assert.StartsWith("== 3_ss_tournament", Menu().Line("click btn_sim2"));
		Assert.Equal("(the player has quit)\n", Menu().Line("click btnBack"));
	}

	[Fact]
	public void The_group_stage_plays_three_rounds_marks_the_sixteen_qualified_and_goes_on()
	{
		Player player = Menu();
		string screen = player.Line("click btn_sim1");
		// All 24 teams start with every count at 0.
		Assert.Equal(24, Lines(screen, "row").Count(r => r.EndsWith("| 0 | 0 | 0 | 0 | 0 | 0 | 0")));
		for (int round = 1; round <= 3; round++)
		{
			// Each round takes three clicks. The first shows twelve 0-0 matches, the second six
			// matchOBJs ending "END", and the third the updated table.
			Assert.Equal(12, Lines(player.Line("click btn_play"), "match").Count(m => m.Contains("| 0    -    0 |")));
			Assert.Equal(6, Lines(player.Line("click btn_play"), "matchOBJs").Count(m => m.EndsWith("| END")));
			string[][] rows = Lines(player.Line("click btn_play"), "row").Select(Row).ToArray();
			Assert.Equal(24, rows.Length);
			foreach (string[] r in rows)
			{
				// Cells 3 to 9 are wins, draws, losses, goals for, goals against, difference and
				// points. Played equals the round number, and points come to 3 per win plus 1 per
				// draw.
				int[] n = r.Skip(3).Take(7).Select(int.Parse).ToArray();
				Assert.Equal(round, n[0] + n[1] + n[2]);
				Assert.Equal(n[3] - n[4], n[5]);
				Assert.Equal(3 * n[0] + n[1], n[6]);
			}
			// Over the whole table, goals scored equal goals taken.
			Assert.Equal(rows.Sum(r => int.Parse(r[6])), rows.Sum(r => int.Parse(r[7])));
			// The first cell of the first four rows reads 1, 2, 3, 4.
			Assert.Equal("1234", string.Concat(rows.Take(4).Select(r => r[0])));
		}
		// Two more clicks mark the 16 qualified teams, and every first and second of a group is
		// among them.
		string[] table = Lines(player.Line("click btn_play; click btn_play"), "row");
		Assert.Equal(16, table.Count(r => r.EndsWith("| qualified")));
		Assert.All(table.Where(r => r.StartsWith("row1") || r.StartsWith("row2")), r => Assert.EndsWith("| qualified", r));
		Assert.StartsWith("== 3_ss_tournament", player.Line("click btn_play"));

		Player back = Menu();
		back.Line("click btn_sim1");
		Assert.StartsWith("== 1_ss_main", back.Line("click btn_back"));
	}

	[Fact]
	public void The_result_shows_the_champion_and_its_match_of_each_round_with_both_legs_added_but_in_the_final()
	{
		Player euro = Menu();
		euro.Line("click btn_sim1");
		string screen = "";
		// Eleven clicks take EURO 2016 from the group stage to the result. The second simulation
		// shows its result as soon as it opens.
		for (int i = 0; i < 11; i++) screen = euro.Line("click btn_play");
		Check(screen);
		Check(Menu().Line("click btn_sim2"));
	}

	static void Check(string screen)
	{
		Simulation_Manager simulation = Find<ss_user>("0_user").target_simManager;
		Team_manager champion = simulation.winner_team;
		Assert.Contains("resultPopup: [" + champion.team_code + " 64x64] | Champions:  " + champion.team_name, screen);
		string[] rows = Lines(screen, "historyObj(Clone)");
		Assert.Equal(4, rows.Length);
		for (int i = 0; i < 4; i++)
		{
			Tournament_round_manager round = simulation.tournament_rounds[i];
			int index = System.Array.FindIndex(round.get_round_matchs1(), m => m.teamHome == champion || m.teamAway == champion);
			Match_manager first = round.get_round_matchs1()[index];
			// A two-leg round adds both legs' goals. The final (i = 3) and one-leg simulations add
			// a fresh Match_manager instead, so only the first leg counts.
			Match_manager second = simulation.is_twoMatch_inTournament && i < 3 ? round.get_round_matchs2()[index] : new Match_manager();
			string score = (first.homeTeam_goal + second.homeTeam_goal) + "      -      " + (first.awayTeam_goal + second.awayTeam_goal);
			Assert.Equal("historyObj(Clone): [" + first.teamHome.team_code + " 64x64] | " + score + " | [" + first.teamAway.team_code + " 64x64]", rows[i]);
		}
	}

	[Fact]
	public void The_menu_shows_the_banner_of_the_users_mode_and_an_interstitial_each_30_seconds()
	{
		Player player = Menu();
		// The banner is shown at start, and no interstitial has been shown yet.
		Assert.Matches("AdMob banner shown: (torrotia|eltator)-banner", log.ToString());
		Assert.Empty(Regex.Matches(log.ToString(), "AdMob interstitial shown"));
		player.Line("wait 25");
		Assert.Matches("AdMob interstitial shown: (torrotia|eltator)-interstitial", log.ToString());
		player.Line("wait 20");
		// At 25 s there is one interstitial and at 45 s two, which fits one every 30 s.
		Assert.Equal(2, Regex.Matches(log.ToString(), "AdMob interstitial shown").Count);

		new Player("1_ss_main");
		Host.Frame();
		// The mode is set after the first frame; one more second then brings up the EURO 2016
		// banner.
		Find<ss_user>("0_user").mode = ss_user.MODE.EURO2016_SIMULATION_MODE;
		Host.Run(1);
		Assert.Contains("AdMob banner shown: euro2016-banner", log.ToString());
	}
}
