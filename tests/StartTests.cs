/*
 * Loading CakeMain without a finished cake keeps the basic cake and prints two Android calls.
 */
using UnityEngine;
using Xunit;

public class StartTests : PlayerTest
{
	[Fact]
	public void CakeMainWithoutAFinishedCakeKeepsTheBasicCakeAndAsksAndroid()
	{
		Run("load CakeMake");
		string[] printed = Run("load CakeMain");
		Assert.True(GameObject.Find("BasicCake"));
		Assert.Equal(new[] { "android: CaulyHide()", "android: SoundModeCheck()" }, printed);
	}
}
