using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void FirstLaunchShowsMissionOneAndShopLoadsTheShop()
	{
		Load("level");
		Assert.Equal("MISSION 1", Text("MissionLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt(Const.keyMission));
		Play("click Shop");
		Assert.Equal("shop", Engine.scene);
	}
}
