/*
 * Checks the match, group and knock-out rules by building the scripts' own components on plain
 * GameObjects and calling them directly, with no scene. Team makes a Team_manager with a fresh
 * record, Teams makes count of them with powers 62, 64 and so on, and Play simulates one match.
 * Random results are checked over hundreds of runs against rules that must hold whatever happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that every simulation rests on, through the scripts' own classes built as a scene holds them.
public class Rules : Session
{
	static Team_manager Team(string name, int power, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		Team_manager team = g.AddComponent<Team_manager>();
		team.team_name = name;
		team.teamPW = power;
		// The record is reset here so each test reads only its own matches.
		team.refresh_teamRecord();
		return team;
	}

	static Team_manager[] Teams(int count, GameObject parent = null)
	{
		return Enumerable.Range(1, count).Select(i => Team("team" + i, 60 + i * 2, parent)).ToArray();
	}

	static Match_manager Play(Team_manager home, Team_manager away, bool overTime = false)
	{
		return new One_Match_Simulator().go_simulation(new Match_manager { teamHome = home, teamAway = away }, false, overTime);
	}

	[Fact]
	public void A_match_result_its_goals_their_minutes_and_the_team_records_agree()
	{
		for (int n = 0; n < 300; n++)
		{
			Team_manager home = Team("home", 88), away = Team("away", 64);
			Match_manager m = Play(home, away);
			// The sign is 1 for a home win, 0 for a draw and -1 for a loss, and it must match the
			// sign of the goal difference.
			int sign = m.result == Match_manager.RESULT.HOMETEAM_WIN ? 1 : m.result == Match_manager.RESULT.HOMETEAM_DRAW ? 0 : -1;
			Assert.Equal(sign, Math.Sign(m.homeTeam_goal - m.awayTeam_goal));
			Assert.Equal(sign == 1 ? home : sign == -1 ? away : null, m.normal_winnner);
			Assert.Equal(90, m.home_goal.Length);
			Assert.Equal(m.homeTeam_goal, m.home_goal.Count(g => g));
			Assert.Equal(m.awayTeam_goal, m.away_goal.Count(g => g));
			int[] minutes = Enumerable.Range(0, 90).Where(t => m.home_goal[t] || m.away_goal[t]).ToArray();
			// Goal minutes are sorted, and any two in a row are more than 2 minutes apart.
			Assert.All(minutes.Skip(1).Zip(minutes), p => Assert.True(p.First - p.Second > 2));
			Team_record h = home.teamRecord, a = away.teamRecord;
			// The home side's goals all count as home goals, and the away side's as away goals.
			Assert.Equal((m.homeTeam_goal, m.awayTeam_goal, m.homeTeam_goal, 0), (h.goal_made, h.goal_taken, h.goal_home_made, h.goal_away_made));
			Assert.Equal((m.awayTeam_goal, m.homeTeam_goal, 0, m.awayTeam_goal), (a.goal_made, a.goal_taken, a.goal_home_made, a.goal_away_made));
			Assert.Equal((sign == 1 ? 1 : 0, sign == 0 ? 1 : 0, sign == -1 ? 1 : 0), (h.win_count, h.draw_count, h.lose_count));
			Assert.Equal((sign == -1 ? 1 : 0, sign == 0 ? 1 : 0, sign == 1 ? 1 : 0), (a.win_count, a.draw_count, a.lose_count));
			Assert.Equal((sign == 1 ? 3 : sign == 0 ? 1 : 0, sign == -1 ? 3 : sign == 0 ? 1 : 0), (h.point_gained, a.point_gained));
		}
	}

	[Fact]
	public void Extra_time_lasts_30_minutes_and_a_draw_in_it_ends_with_a_shoot_out_winner()
	{
		int draws = 0;
		for (int n = 0; n < 200; n++)
		{
			Team_manager home = Team("home", 80), away = Team("away", 78);
			// Extra time alone is simulated, so there are 30 minute slots.
			Match_manager m = Play(home, away, true);
			Assert.Equal(30, m.home_goal.Length);
			bool drawn = m.result == Match_manager.RESULT.HOMETEAM_DRAW;
			Assert.Equal(drawn, m.is_pso);
			if (drawn) Assert.Contains(m.pso_winner, new[] { home, away });
			draws += drawn ? 1 : 0;
		}
		// With powers 80 and 78, at least one of 200 runs must end level and go to penalties.
		Assert.True(draws > 0);
	}

	[Fact]
	public void A_group_ranks_by_points_then_goal_difference_goals_scored_and_away_goals()
	{
		Team_manager[] teams = Teams(5);
		void Record(int i, int points, int made, int taken, int home, int away)
		{
			Team_record r = teams[i].teamRecord;
			(r.point_gained, r.goal_made, r.goal_taken, r.goal_home_made, r.goal_away_made) = (points, made, taken, home, away);
		}
		// Team 4 leads on 6 points. Of the teams on 4, team 3 has the only plus difference, team 2
		// scored 4, and teams 0 and 1 are level on 3 goals until team 1's two away goals.
		Record(0, 4, 3, 3, 3, 0);
		Record(1, 4, 3, 3, 1, 2);
		Record(2, 4, 4, 4, 2, 2);
		Record(3, 4, 2, 1, 2, 0);
		Record(4, 6, 1, 5, 1, 0);
		Team_manager[] ranking = new GameObject("group").AddComponent<Group_Manager_detailFuncs>().calculate_ranking(teams);
		Assert.Equal(new[] { teams[4], teams[3], teams[2], teams[1], teams[0] }, ranking);
		// ranking_inGroup counts from 0, so the leader, teams[4], gets 0.
		Assert.Equal(new[] { 4, 3, 2, 1, 0 }, teams.Select(t => t.teamRecord.ranking_inGroup));
	}

	[Fact]
	public void A_group_plays_its_three_rounds_from_the_round_schedule()
	{
		var simulation = new GameObject("simulation");
		Simulation_Manager manager = simulation.AddComponent<Simulation_Manager>();
		manager.round_number = 3;
		// Each string lists team numbers in pairs: "4123" makes 4 against 1 and 2 against 3.
		manager.round_schedule = new[] { "1234", "1324", "4123" };
		var g = new GameObject("Group A");
		g.transform.parent = simulation.transform;
		Group_Manager group = g.AddComponent<Group_Manager>();
		g.AddComponent<Group_Manager_detailFuncs>();
		group.teams = Teams(4, g);
		// The group's matches are read only after one Host.Frame().
		Host.Frame();

		var pairs = new List<(Team_manager, Team_manager)>();
		foreach (Match_manager m in group.matchs) pairs.Add((m.teamHome, m.teamAway));
		Team_manager[] t = group.teams;
		Assert.Equal(new[] { (t[0], t[1]), (t[2], t[3]), (t[0], t[2]), (t[1], t[3]), (t[3], t[0]), (t[1], t[2]) }, pairs);
		// go_round succeeds three times and then returns false.
		Assert.True(group.go_round() && group.go_round() && group.go_round());
		Assert.False(group.go_round());
		Assert.All(t, team => Assert.Equal(3, team.teamRecord.win_count + team.teamRecord.draw_count + team.teamRecord.lose_count));
		Team_manager[] ranking = group.Get_result_untilNow();
		Assert.Equal(4, ranking.Distinct().Count());
		Assert.True(ranking.Zip(ranking.Skip(1)).All(p => p.First.teamRecord.point_gained >= p.Second.teamRecord.point_gained));
	}

	static (int, int) TwoLegs(int home1, int away1, int home2, int away2)
	{
		Match_manager Leg(int h, int a, bool second)
		{
			var m = new Match_manager { homeTeam_goal = h, awayTeam_goal = a };
			m.result = h > a ? Match_manager.RESULT.HOMETEAM_WIN : h == a ? Match_manager.RESULT.HOMETEAM_DRAW : Match_manager.RESULT.HOMETEAM_LOSE;
			// The flag marks the second leg.
			m.calculate_point_for_tournament(second);
			return m;
		}
		Match_manager first = Leg(home1, away1, false), second = Leg(home2, away2, true);
		return (first.homeTeam_pointTournament + second.homeTeam_pointTournament, first.awayTeam_pointTournament + second.awayTeam_pointTournament);
	}

	[Fact]
	public void A_two_leg_tie_goes_by_aggregate_then_away_goals_then_extra_time()
	{
		(int a, int b) = TwoLegs(2, 0, 0, 1);
		Assert.True(a > b);
		(a, b) = TwoLegs(1, 2, 1, 0);
		Assert.True(b > a);
		(a, b) = TwoLegs(1, 1, 1, 1);
		Assert.Equal(a, b);

		for (int n = 0; n < 200; n++)
		{
			Team_manager[] teams = Teams(2);
			var round = new Tournament_round_manager();
			// Odd and even runs alternate between a single match and two legs.
			round.set_intialize(teams, n % 2 == 0);
			Team_manager winner = round.go_simulation()[0];
			Match_manager first = round.get_round_matchs1()[0];
			Match_manager last = round.is_twoMatch_inTournament ? round.get_round_matchs2()[0] : first;
			Assert.Equal(last.ultimate_winner, winner);
			Assert.Contains(winner, teams);
			if (!round.is_twoMatch_inTournament)
			{
				// A single match that goes to extra time has 120 minute slots.
				Assert.Equal(last.is_overTime, last.home_goal.Length == 120);
				if (!last.is_overTime) Assert.Equal(last.normal_winnner, winner);
				continue;
			}
			// The second leg's first 90 minutes: extra time is added to its goals.
			(a, b) = TwoLegs(first.homeTeam_goal, first.awayTeam_goal, last.home_goal.Take(90).Count(g => g), last.away_goal.Take(90).Count(g => g));
			// Recounting the second leg's first 90 minutes with the first leg gives level points
			// exactly when extra time was played.
			Assert.Equal(a == b, last.is_overTime);
			if (a != b) Assert.Equal(a > b ? teams[0] : teams[1], winner);
		}
	}

	[Fact]
	public void A_knock_out_of_16_8_or_4_teams_has_4_3_or_2_rounds_and_a_winner_among_them()
	{
		foreach (int count in new[] { 16, 8, 4 })
		{
			Team_manager[] teams = Teams(count);
			Tournament_Manager tournament = new GameObject("tournament").AddComponent<Tournament_Manager>();
			Tournament_round_manager[] rounds = tournament.Set_all_tournaments(teams, true, true);
			// 16, 8 and 4 teams give 4, 3 and 2 rounds; every round but the last is two-legged.
			Assert.Equal((int)Math.Log2(count), rounds.Length);
			Assert.Equal(rounds.Select((r, i) => i < rounds.Length - 1), rounds.Select(r => r.is_twoMatch_inTournament));
			Assert.Contains(tournament.winner, teams);
			Assert.Contains(tournament.winner, rounds.Last().get_round_matchs1().SelectMany(m => new[] { m.teamHome, m.teamAway }));
		}
	}

	[Fact]
	public void Each_set_of_four_best_thirds_fills_all_sixteen_places_with_sixteen_teams()
	{
		for (int set = 0; set < 64; set++)
		{
			// The bits of set choose groups. Only the 15 sets with exactly four of the six groups
			// are kept.
			int[] best = Enumerable.Range(0, 6).Where(g => (set >> g & 1) == 1).ToArray();
			if (best.Length != 4) continue;
			Simulation_Manager simulation = new GameObject("EURO 2016").AddComponent<Simulation_Manager>();
			simulation.all_group = Enumerable.Range(0, 6).Select(g =>
			{
				Group_Manager group = new GameObject("group").AddComponent<Group_Manager>();
				group.ranking = Teams(4);
				foreach (Team_manager t in group.ranking) t.myGroup = group;
				// Thirds in the chosen groups get 4 points and the others 3, so exactly those four
				// are the best thirds.
				group.ranking[2].teamRecord.point_gained = best.Contains(g) ? 4 : 3;
				return group;
			}).ToArray();
			Team_manager[] qualified = simulation.gameObject.AddComponent<Qualifeid_manager_forEURO2016>().choose_qualifiedTeam(simulation, 16);
			Assert.Equal(16, qualified.Where(t => t != null).Distinct().Count());
			Assert.Equal(best, Enumerable.Range(0, 6).Where(g => qualified.Contains(simulation.all_group[g].ranking[2])));
		}
	}
}
