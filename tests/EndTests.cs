/*
 * Checks the end of a battle: the victory sequence and score board, how the score counter times
 * the fight and totals its parts, and when screenshots are saved. Tests either set score fields
 * directly or send global messages, then run timed frames and compare the resulting texts, values
 * and file counts.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class EndTests : GameTest
{
    [Fact]
    public void VictoryLandsSelteviaThenTheBoardCountsTheScoresThenTheButtonsSlideIn()
    {
        Load(Scenes.Battle);
        ScoreCounter score = ScoreCounter._instance;
        // 125.6 s shows as "02:06" on the board, because the time is rounded to 126 s before it is
        // split into minutes and seconds.
        score.timeCounter = 125.6f;
        score.partBreakScore = 300;
        score.userGetHitScore = 100;
        Send("Music", "BossMusicFadeOut");
        Send("Music", "WinMusicFadeIn");
        Find("SelteviaVictory").SetActive(true);
        Find("VictoryText").SetActive(true);

        // By 3 s Seltevia has landed, the music has crossed over and the victory text is fully
        // opaque; the board appears by 6.5 s.
        Driver.Run(3f);
        Assert.Equal("10 Victory", Get<Animator>("SelteviaVictory").state);
        Assert.Equal(0f, Find("SelteviaVictory").transform.localPosition.y, 3);
        Assert.Equal(1f, Get<AudioSource>("VictoryMusic").volume, 3);
        Assert.Equal(0f, Get<AudioSource>("BossMusic").volume, 3);
        Assert.Equal(1f, Get<MeshRenderer>("VictoryText").material.GetColor("_TintColor").a, 3);
        Assert.False(Find("ScoreBoard").activeSelf);

        Driver.Run(3.5f);
        Assert.True(Find("ScoreBoard").activeSelf);
        Assert.True(Find("TitleTime").activeSelf);
        Assert.False(Find("TitleTotal").activeSelf);
        // Twelve seconds later every row is filled in; the retry button is still out, and the menu
        // button has slid in one second after that.
        Driver.Run(12f);
        Assert.Equal("02:06", Get<TextMesh>("TimeLeft").text);
        Assert.Equal(Mathf.Round(score.GetTimeScore()).ToString(), Get<TextMesh>("ScoreTime").text);
        Assert.Equal("300", Get<TextMesh>("ScorePart").text);
        Assert.Equal("-100", Get<TextMesh>("ScoreUser").text);
        Assert.Equal(Mathf.Round(score.GetTotalScore()).ToString(), Get<TextMesh>("ScoreTotal").text);
        Assert.False(Get<UIAnimationLerp>("RetryButton").isIn);
        Driver.Run(1f);
        Assert.True(Get<UIAnimationLerp>("MenuButton").isIn);
        Assert.Equal(new Vector3(1, -2, 5).ToString(), Find("MenuButton").transform.localPosition.ToString());
    }

    [Fact]
    public void ScoreTimeCountsOnlyBetweenStartAndEndAndTheTotalAddsUp()
    {
        Load(Scenes.Battle);
        ScoreCounter score = ScoreCounter._instance;
        // Time before the start message and after the end message is not counted.
        Driver.Run(1f);
        Assert.Equal(0f, score.timeCounter);
        Send("GlobalEvents", "ScoreTimeStartCounting");
        Driver.Run(2f);
        Send("GlobalEvents", "ScoreTimeEndCounting");
        Driver.Run(1f);
        Assert.Equal(2f, score.timeCounter, 2);
        // A 2 s fight gives a time score of 9900, plus 300 part break minus 200 hit penalty gives
        // 10000; at 1000 s the time score is 0 and the total is 100.
        Assert.Equal(9900f, score.GetTimeScore(), 0);

        score.partBreakScore = 300;
        score.userGetHitScore = 200;
        Assert.Equal(10000f, score.GetTotalScore(), 0);
        score.timeCounter = 1000f;
        Assert.Equal(0f, score.GetTimeScore());
        Assert.Equal(100f, score.GetTotalScore());
    }

    [Fact]
    public void PhotosAreTakenOnceAtIntervalsUntilStoppedAndAfterARandomWait()
    {
        Load(Scenes.Battle);
        int Photos() => Directory.GetFiles(Application.persistentDataPath).Length;
        int photos = Photos();
        // A direct ScreenShot saves one file at once.
        PhotoRecorder._instance.ScreenShot();
        Assert.Equal(photos + 1, Photos());

        Send("GlobalEvents", "PhotoRecorderStartShoot");
        // Interval shooting saves two more files within 6.1 s, and none after
        // PhotoRecorderEndShoot.
        Driver.Run(6.1f);
        Assert.Equal(photos + 3, Photos());
        Send("GlobalEvents", "PhotoRecorderEndShoot");
        Driver.Run(6.1f);
        Assert.Equal(photos + 3, Photos());

        Send("GlobalEvents", "RandomWaitPhoto");
        // The random wait saves nothing in the first 0.9 s and one file by 3.1 s.
        Driver.Run(0.9f);
        Assert.Equal(photos + 3, Photos());
        Driver.Run(2.2f);
        Assert.Equal(photos + 4, Photos());
    }
}
