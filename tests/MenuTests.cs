/*
 * Checks the info, main menu and loading scenes by how their objects move, fade and accept presses
 * over time. Driver.Press returns whether a button took the press, so the false asserts show input
 * held off until panels have finished sliding in.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void InfoScreenSlidesPanelsInThenFadesTheTextsInTurn()
    {
        // The left panel starts at (-6, 0, 0); by 1.6 s the right panel is at the origin, the
        // first text is mid-fade and the second has not started.
        Load(Scenes.Info);
        Assert.Equal(new Vector3(-6, 0, 0).ToString(), Find("LeftPanel").transform.position.ToString());
        Assert.Equal(0f, Get<TextMesh>("Text1").color.a);

        Driver.Run(1.6f);
        Assert.Equal(Vector3.zero.ToString(), Find("RightPanel").transform.position.ToString());
        Assert.InRange(Get<TextMesh>("Text1").color.a, 0.01f, 0.99f);
        Assert.Equal(0f, Get<TextMesh>("Text2").color.a);

        Driver.Run(2f);
        Assert.Equal(1f, Get<TextMesh>("Text1").color.a, 3);
        Assert.Equal(1f, Get<TextMesh>("Text2").color.a, 3);
    }

    [Fact]
    public void MainMenuFadesTheCoverAndTakesClicksOnlyOnceSlidIn()
    {
        Load(Scenes.Menu);
        // At 1.2 s the cover is mid-fade and the start button refuses presses; by 3.2 s the cover
        // is hidden and the button, now at (0, -1, 0), accepts them.
        Driver.Run(1.2f);
        float alpha = Get<MeshRenderer>("Cover").material.GetColor("_TintColor").a;
        Assert.InRange(alpha, 0.01f, 0.99f);
        Assert.False(Driver.Press(Find("StartButton")));

        Driver.Run(2f);
        Assert.False(Find("Cover").activeSelf);
        Assert.Equal(0f, Get<MeshRenderer>("Cover").material.GetColor("_TintColor").a, 3);
        Assert.Equal(new Vector3(0, -1, 0).ToString(), Find("StartButton").transform.position.ToString());
        Assert.True(Driver.Press(Find("StartButton")));
    }

    [Fact]
    public void HowToPlayShowsPagesWrapsAndReturnsToTheMenu()
    {
        Load(Scenes.Menu);
        Driver.Run(3f);
        // While How to Play is open, the start button is refused, and Next works only once the
        // pages have finished entering.
        Send("HowToPlay", "ActivateHowToPlay");
        Driver.Run(1f);
        Assert.False(Driver.Press(Find("StartButton")));
        Assert.False(Driver.Press(Find("NextButton")));
        Driver.Run(2f);
        Assert.True(Driver.Press(Find("NextButton")));
        Assert.True(Find("Page1").activeSelf);
        Assert.False(Find("Page2").activeSelf);

        Send("HowToPlay", "NextSet");
        Assert.True(Find("Page2").activeSelf);
        // NextSet on the second page wraps back to the first.
        Send("HowToPlay", "NextSet");
        Assert.True(Find("Page1").activeSelf);
        Assert.False(Find("Page2").activeSelf);

        // Going back to the menu swaps which buttons take presses and moves the pages out to (6,
        // 0, 0).
        Send("HowToPlay", "BackToMenu");
        Driver.Run(2.2f);
        Assert.False(Driver.Press(Find("NextButton")));
        Assert.True(Driver.Press(Find("StartButton")));
        Assert.Equal(new Vector3(6, 0, 0).ToString(), Find("Pages").transform.position.ToString());
    }

    [Fact]
    public void FingerTutorialLoopsItsMoveAndAim()
    {
        Load(Scenes.Menu);
        var finger = Find("Finger").transform;
        bool aimShown = false, aimHidden = false, mouseMoved = false;
        // The flags latch over 500 frames, so the test passes if at some point the aim was shown
        // and then hidden and the mouse passed x 0.5.
        for (int frame = 0; frame < 500; frame++)
        {
            Driver.Step();
            aimShown |= Find("Aim").activeSelf;
            aimHidden |= aimShown && !Find("Aim").activeSelf;
            mouseMoved |= Find("Mouse").transform.localPosition.x > 0.5f;
        }
        Assert.True(aimShown && aimHidden && mouseMoved);
        Assert.NotEqual(Vector3.zero.ToString(), finger.localScale.ToString());
    }

    [Fact]
    public void LoadingSceneLoadsTheBattle()
    {
        // The single step inside Load already swaps the loader for the battle; one more frame sets
        // up the reference manager that holds the boss state machine.
        Load(Scenes.Loading);
        Assert.Null(Find("Loader"));
        Assert.NotNull(Find("Boss"));
        Driver.Step();
        Assert.NotNull(SceneReferenceManager._instance);
        Assert.Same(Find("BossFSM").GetComponent<PlayMakerFSM>(), SceneReferenceManager._instance.bossFsm);
    }
}
