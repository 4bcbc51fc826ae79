using Xunit;

public class StartTests
{
	[Fact]
	public void SampleInputBootsStartsTheBookAndTurnsAPage()
	{
		Play.Load("MainScene");
		Play.Run("wait 2");
		Assert.True(Play.Printed("sound play menu_music"));
		Play.Run("tap Start", "wait 4");
		Assert.Equal(SceneController.SceneType.Scene1_, Scenes.SceneController.currentScene);
		Assert.True(Play.Printed("SceneController: CameraHasReachedScene"));
		Play.Run("drag 1600 700 300 700", "wait 4");
		Assert.Equal(SceneController.SceneType.Scene2_, Scenes.SceneController.currentScene);
		Assert.True(Play.Printed("sound play narration_page_2"));
		Play.NoErrors();
	}
}
