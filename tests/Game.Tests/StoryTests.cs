/*
 * Tests stories: the scenario popup at the first wave of a block, the story mission's progress and
 * its gold bonus, and the list of open chapters. The first two run the real game loop with bounded
 * waits.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StoryTests
{
	const string Popup = "PopupManager/StoryPopup";

	[Fact]
	public void FirstWaveOfABlockPlaysItsStoryAndTheGameResumesAfterTheLastPage()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager dm = DataManager.instance;
			// Up to 300 s of play. The popup is expected at wave 11, with the game paused.
			for (int i = 0; i < 300 && Object.FindObjectOfType<StoryPopup>() == null; i++)
				game.Wait(1);
			Assert.Equal(11, dm.m_nNowWave);
			Assert.True(dm.m_bGamePause);

			// Scenario 1: the pages Story3, Story4, Story5; each page waits for Next.
			List<string> pages = new List<string>();
			// At most ten pages. The loop ends once the popup is gone, so an extra or missing page
			// changes the list and fails the equality below.
			for (int i = 0; i < 10 && Object.FindObjectOfType<StoryPopup>() != null; i++)
			{
				game.Wait(8);
				string screen = game.Show(Popup);
				// Any page that is neither Story3 nor Story4 is recorded as Story5, so only the
				// order check tells a wrong page apart.
				pages.Add(screen.Contains("Story3(Clone)") ? "Story3" : screen.Contains("Story4(Clone)") ? "Story4" : "Story5");
				if (i == 0)
				{
					Assert.Contains("Label1  \"Story Story1_1\"", screen);
					Assert.Contains("Label6  \"Story Story1_5\"", screen);
				}
				game.Tap(Popup + "/NextButton");
			}
			Assert.Equal(new[] { "Story3", "Story4", "Story5" }, pages);
			Assert.False(dm.m_bGamePause);
			game.Wait(3);
			// After the resume the wave label still shows 11.
			Assert.Contains("\"11\"", game.Show("Main/WaveLabel"));
		}
	}

	[Fact]
	public void KillingTheWantedMonstersCompletesTheMissionAndRaisesTheGoldBonus()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			DataManager dm = DataManager.instance;
			string cell = "Main/StoryTab/ScrollPanel/ScrollGrid/Cell0";
			game.Tap("Main/StoryTabButton");
			Assert.Contains("Progress 0/3 (0%)", game.Show(cell));
			Assert.DoesNotContain("CompleteButton", game.Show(cell));

			// Wave 1 has three Monster0, the wanted monster of the first chapter.
			for (int i = 0; i < 60 && dm.GetStoryMissionCount(0) < 3; i++)
				game.Wait(1);
			Assert.Contains("Progress 3/3 (100%)", game.Show(cell));
			// Reaching 3/3 gives no bonus on its own; only the Complete tap raises it to 1.
			Assert.Equal(0f, dm.StoryGoldBonus());

			game.Tap(cell + "/CompleteButton");
			Assert.True(dm.m_vStoryData[0].bCompleteFlag);
			Assert.Equal(1f, dm.StoryGoldBonus(), 3);
			Assert.Contains("CompleteObject", game.Show(cell));
			Assert.DoesNotContain("CompleteButton", game.Show(cell));
		}
	}

	[Fact]
	public void TheTabListsEveryOpenChapter()
	{
		using (Game game = new Game())
		{
			game.StartMain();
			// Wave 96 opens chapters 1 to 10, listed newest first.
			DataManager.instance.m_nLastPlayWave = 96;
			game.Tap("Main/StoryTabButton");
			Assert.Contains("Area 10", game.Show("Main/StoryTab/ScrollPanel/ScrollGrid/Cell0"));
			Assert.Contains("Area 1\"", game.Show("Main/StoryTab/ScrollPanel/ScrollGrid/Cell9"));
		}
	}
}
