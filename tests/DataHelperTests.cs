using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DataHelperTests
{
	public DataHelperTests() { TestScene.Reset(); }

	[Fact]
	public void CountdownTimerTicksDownEachSecondAndCompletesOnce()
	{
		var ticks = new List<float>();
		int completed = 0;
		var timer = new CountdownTimer(1000, 3);
		timer.TickTimeEvent += ticks.Add;
		timer.CompleteEvent += () => completed++;
		timer.Start();
		Player.Run(4);
		Assert.Equal(new float[] { 3000, 2000, 1000, 0, 0 }, ticks);
		Assert.Equal(1, completed);
		Assert.False(timer.Running);
	}

	[Fact]
	public void TimerWithoutRepeatCountKeepsTicking()
	{
		var timer = new Timer(500);
		timer.Start();
		Player.Run(2);
		Assert.Equal(4, timer.CurrentCount);
		Assert.True(timer.Running);
	}

	[Fact]
	public void SmoothValueReachesMaxOverItsDurationAndStops()
	{
		var value = new SmoothValue(0, 10, 1);
		int changes = 0;
		value.ValueChangeEvent += v => changes++;
		Player.Run(0.5f);
		Assert.InRange(value.CurrentValue, 4f, 6f);
		Player.Run(1);
		Assert.Equal(10f, value.CurrentValue);
		int settled = changes;
		Player.Run(1);
		Assert.Equal(settled, changes);
	}

	[Fact]
	public void PlayerPrefsAreReadBackFromTheFile()
	{
		new PlayerPrefInt("int", 1).Value = 5;
		new PlayerPrefBool("bool", false).Value = true;
		new PlayerPrefString("string", "").Value = "hi";
		PlayerPrefs.SetInt("zero", 7);
		new PlayerPrefInt("zero", 7).Value = 0;
		var prefs = typeof(PlayerPrefs);
		prefs.GetField("values", BindingFlags.NonPublic | BindingFlags.Static)
			.SetValue(null, prefs.GetMethod("Load", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
		Assert.Equal(5, new PlayerPrefInt("int", 1).Value);
		Assert.True(new PlayerPrefBool("bool", false).Value);
		Assert.Equal("hi", new PlayerPrefString("string", "").Value);
		Assert.Equal(0, new PlayerPrefInt("zero", 7).Value);
	}

	[Fact]
	public void UniversalSerializerRoundTripsAndRefusesWhatIsNotSerializable()
	{
		var data = new Shop.ShopData();
		data.categories.Add(new Shop.Category { name = "Engines" });
		Assert.Equal("Engines", UniversalSerializer.LoadXML<Shop.ShopData>(UniversalSerializer.DumpXML(data)).categories[0].name);
		Assert.Equal("Engines", UniversalSerializer.LoadBin<Shop.ShopData>(UniversalSerializer.DumpBin(data)).categories[0].name);
		var clone = UniversalSerializer.Clone(data);
		Assert.NotSame(data.categories[0], clone.categories[0]);
		Assert.Equal("Engines", clone.categories[0].name);
		Assert.Throws<ArgumentException>(() => UniversalSerializer.Clone(new RangeTransform(0, 1)));
	}

	[Fact]
	public void ChecklistFiresWhenAllAreComplete()
	{
		var list = new Checklist("assets", "login");
		int done = 0;
		list.AllDone += () => done++;
		list.Complete("assets");
		Assert.Equal(0, done);
		list.Complete("login");
		Assert.Equal(1, done);
		list.Add("assets");
		Assert.False(list.Ready());
	}

	[Fact]
	public void DualFloatFiresOncePerFillAndPerEmpty()
	{
		var health = new DualFloat(10, 5);
		int full = 0, zero = 0;
		health.FullReached += () => full++;
		health.ZeroReached += () => zero++;
		health.Gain(10);
		health.Gain(1);
		health.Lose(20);
		health.Lose(1);
		Assert.Equal(1, full);
		Assert.Equal(1, zero);
		health.Gain(10);
		Assert.Equal(2, full);
		health.Remax(20);
		Assert.Equal(20, health.now);
	}

	[Fact]
	public void RangesAndUtils()
	{
		var range = new MinMax();
		range.IncreaseRange(2);
		range.IncreaseRange(6);
		Assert.Equal(1.5f, range.ScaleTo01(8));
		Assert.Throws<UnityException>(() => new MinMax().ScaleTo01(1));
		var map = new RangeTransform(0, 10);
		Assert.Equal(1f, map.To(15));
		Assert.Equal(5f, map.From(0.5f));
		Assert.Equal(1, Utils.Wrap(359, 2, 0, 360));
		Assert.Equal(359, Utils.Wrap(0, -1, 0, 360));
		Assert.Equal("park the car", Utils.ToSentenceCase("parkTheCar"));
		Assert.Equal(KeyCode.Escape, Utils.ParseEnum<KeyCode>("escape"));
		Assert.Equal(KeyCode.None, Utils.ParseEnum<KeyCode>("no such key"));
		Application.isWebPlayer = true;
		Application.srcValue = "http://host/game.unity3d?Level=3&name=bob";
		Assert.Equal(new Dictionary<string, string> { ["level"] = "3", ["name"] = "bob" }, Utils.GetCommandlineArgs());
	}

	[Fact]
	public void ColoursAtTheEnds()
	{
		Assert.Equal(new Color(1.1f, 0.7f, 0.2f, 1f), new Color(0.9f, 0.5f, 0f, 0.5f).Lighten());
		Assert.Equal((Color)new Color32(155, 188, 255, 255), ThermalColorSpace.GetTemperature01(1));
		Assert.Equal((Color)new Color32(255, 51, 0, 255), ThermalColorSpace.GetTemperature01(0));
		Assert.Equal(ThermalColorSpace.GetTemperature01(0), ThermalColorSpace.GetInverseTemperature01(1));
	}

	[Fact]
	public void NotifyValueRaisesOnlyOnChange()
	{
		var value = new NotifyValue<int>();
		var seen = new List<int>();
		value.ValueChangeEvent += seen.Add;
		value.Value = 0;
		value.Value = 3;
		value.Value = 3;
		Assert.Equal(new[] { 3 }, seen);
	}
}
