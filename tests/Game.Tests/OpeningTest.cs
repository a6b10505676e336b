// The opening and start, saving and loading across a restart, growth and evolution.
using System.Linq;
using RenreVik;
using UnityEngine;
using Xunit;

public class OpeningTest
{
	[Fact]
	public void OpeningTypesScrollsAndStartsTheMainView()
	{
		var player = new Player().Start();
		player.Wait(1.5f);
		var captions = GameObject.Find("ReplayScene").GetComponentsInChildren<UILabel>();
		Assert.Contains(captions, label => label.enabled && label.text.Length > 0);
		player.Wait(5);
		Assert.True(Player.IsActive("ScrollScene"));
		Assert.True(Object.FindObjectOfType<AdfurikunUtility>().BannerShown);
		player.Tap("ScrollWindow");
		Assert.False(Player.IsActive("ScrollScene"));
		player.Tap("TitleStartBtn");
		player.Wait(2);
		Assert.NotNull(Object.FindObjectOfType<MainGameViewManager>());

		Assert.Equal(2, PersonalData.playData.extraCount.applicationStartCount);
		Assert.NotEqual("0", PersonalData.playData.userID);
		Assert.Equal(2, Object.FindObjectOfType<FelloPush>().Scheduled.Count);
		Assert.False(BaseSingleton<GameOverSuddenQueue>.Instance.ExecuteAll());
	}

	[Fact]
	public void ProgressIsThereAfterARestart()
	{
		var player = new Player().StartMainView();
		player.Tap("Dp100000/Background");
		player.Tap("UseAllEventPoint/Background");
		Player.WaitFor(() => PersonalData.playData.userID != "0");
		player.Tap("DataSave/Background");
		string userId = PersonalData.playData.userID;
		Assert.NotEqual("0", userId);

		player.Restart();
		player.StartMainView();
		Assert.Equal(10000, PersonalData.playData.dekaPoint);
		Assert.Equal(0, PersonalData.playData.eventPoint);
		Assert.Equal(userId, PersonalData.playData.userID);
		Assert.Equal(3, PersonalData.playData.extraCount.applicationStartCount);
	}

	[Fact]
	public void ArrestsGrowTheDetectiveThroughTheGrowthScene()
	{
		var player = new Player().StartMainView();
		// A first scene tagged for neither character slides no one; its lines still show and advance.
		PersonalData.commonResources.growUpStory[0].storyText[0].tag = "Narration";
		player.Tap("Exp1000/Background");
		player.Wait(4);
		player.Tap("Tutorial");
		player.Wait(2);
		// 1000 arrests carry through each growth: the result screen shows the character the detective became.
		foreach (string nickName in new[] { "ヒラ", "ベテラン" }) {
			Assert.True(Player.IsActive("GrowthScene"));
			for (int i = 0; i < 8 && !Player.IsActive("GrowthResultScene"); i++) {
				player.Tap("StoryWindow");
				player.Wait(1);
			}
			player.Wait(3);
			Assert.Equal(nickName, Player.Text("GrowthResultScene/CharacterNameLabel"));
			player.Tap("ResultWindow");
			player.Wait(4);
		}
		Assert.Equal(3, PersonalData.playData.lv);
		Assert.Contains("Hira", PersonalData.playData.myNickNameList);

		// The evolution story, then the last choice: クール at the top level, where the arrests left only fill the gauge.
		for (int i = 0; i < 8 && Player.IsActive("StoryWindow"); i++) {
			player.Tap("StoryWindow");
			player.Wait(1);
		}
		player.Wait(2);
		player.Tap("Tutorial");
		player.Wait(1);
		player.Tap("EvolutionChoiceLastBtn");
		player.Wait(4);
		Assert.False(Player.IsActive("GrowthScene"));
		Assert.Equal(4, PersonalData.playData.lv);
		Assert.Equal("Cool", PersonalData.characterData.nickNamekey);
		Assert.Equal(PersonalData.requireExp, PersonalData.playData.exp);
	}
}
