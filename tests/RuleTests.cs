// The rules and branches the jobs rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Play {
	[Fact]
	public void LevelIsOpenWhenFirstOrItOrTheOneBeforeHasStars() {
		// Only level 3 has stars, one of them.
		PlayerPrefs.SetString("CompleteLevel", "0010000000");
		Engine.Click(480, 320);
		Engine.Frame();
		// This takes the third word, the icon's name, from the 56x54 line on each row, at y 489,
		// 389, 289, 189 and 89.
		string[] icons = Enumerable.Range(0, 5).Select(i => Engine.Shown().First(l => l.EndsWith(", " + (489 - 100 * i) + ") size 56x54")).Split(' ')[2]).ToArray();
		// Level 1 is open as the first, 3 because it has a star, and 4 because 3 before it does; 2
		// and 5 meet none of these.
		Assert.Equal(new[] { "unlock", "lock", "unlock", "unlock", "lock" }, icons);
	}

	[Fact]
	public void CardCannotBeChosenWithoutEnoughSunOrWhileCountingDown() {
		StartLevel();
		Plant(2, 0, 0);
		Plant(4, 0, 1);
		Plant(3, 0, 2);
		Plant(1, 0, 3);
		Assert.Equal("50", Digits("text_sun"));
		// Card 1 was just planted, so it is still waiting.
		Engine.Click(128, 600);
		Assert.True(Shows("sprite card_shooter shooter_card_waiting"));
		Engine.Wait(201);
		// With 50 sun left, clicking card 2 selects nothing, even after 201 frames of waiting.
		Engine.Click(208, 600);
		Assert.True(Shows("sprite card_snow_shooter snow_shooter_card at"));
		Assert.Null(chon_cay.duoc_chon);
	}

	[Fact]
	public void SavedLanguageComesBeforeTheSystems() {
		Environment.SetEnvironmentVariable("LANG", "vi_VN.UTF-8");
		PlayerPrefs.SetInt("Language", 1);
		// Reloading MainScene makes the saved choice, English, win over the Vietnamese system
		// locale.
		Engine.Load("MainScene");
		Engine.Click(896, 64);
		Engine.Frame();
		Assert.True(Shows("sprite title title_en"));
		Assert.Contains("sprite lang_en flag_en at (544, 256)", Engine.Shown());
		Assert.Contains("sprite lang_vi flag_vi at (416, 256) colour RGBA(0.3, 0.3, 0.3, 1)", Engine.Shown());
	}

	[Fact]
	public void PathGoesBackAndForth() {
		PathDefinition path = new GameObject("path").AddComponent<PathDefinition>();
		Assert.False(path.GetPathEnumerator().MoveNext());
		path.Points = new[] { "A", "B", "C" }.Select(n => new GameObject(n).transform).ToArray();
		var names = new List<string>();
		IEnumerator<Transform> points = path.GetPathEnumerator();
		for (int i = 0; i < 6 && points.MoveNext(); i++) names.Add(points.Current.name);
		// Six steps over A, B and C run to the end and back: A B C B A B.
		Assert.Equal("ABCBAB", string.Concat(names));
		path.Points = path.Points.Take(1).ToArray();
		points = path.GetPathEnumerator();
		points.MoveNext();
		points.MoveNext();
		// With one point, the path repeats it.
		Assert.Equal("A", points.Current.name);
	}

	[Fact]
	public void NegativeScoreDrawsNoDigits() {
		StartLevel();
		Find("num_sun").GetComponent<NumText>().UpdateScore(-5);
		Engine.Frame();
		Assert.Equal("", Digits("text_sun"));
	}

	[Fact]
	public void SlowingBulletSlowsTheZombie() {
		StartLevel();
		GameObject zombie = Game.listZombieLives[0];
		Plant(2, 0, ZombieLane());
		Engine.Wait(300);
		Assert.Equal(15, zombie.GetComponent<Zombie>().health);
		// The snow bullets leave 15 health and a path speed of 0.1.
		Assert.Equal(0.1f, zombie.GetComponent<FollowPath>().Speed);
	}

	[Fact]
	public void FallingSunIsRemovedWhereItLands() {
		StartLevel();
		Engine.Wait(1000);
		GameObject sun = Find("energy(Clone)");
		Assert.True(sun.GetComponent<NangLuong>().isTuNhien);
		// A sun from the sky, unlike a flower's, goes away by itself within 900 frames.
		Assert.True(WaitFor(() => sun == null, 900));
		Assert.Equal("250", Digits("text_sun"));
	}
}
