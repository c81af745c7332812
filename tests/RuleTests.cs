/*
 * The rules under the jobs: their branches and edge cases, related cases grouped.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void LoadDataWritesDefaultsFirstAndReadsEveryKeyLater()
    {
        // A first launch must write the defaults before anything else reads them.
        var s = new Session();
        foreach (var line in new[] { "FirstTime=1", "AudioEnabled=1", "MusicEnabled=1", "Best Score=0", "GplusEnabled=0" })
        {
            Assert.Contains(line, s.saved);
        }
        // Restarting on a partial file must read each key it holds and treat the missing ones as
        // 0: Times Opened=4 becomes 5 for this launch, Best Score=9 and showAd=3 are kept, and the
        // absent AudioEnabled and MusicEnabled read as 0.
        File.WriteAllLines(s.file, new[] { "FirstTime=1", "Times Opened=4", "Best Score=9", "showAd=3" });
        s = s.Restart();
        Assert.Equal((5, 9, 3, 0, 0), (SaveManager.timesOpened, SaveManager.bestScore, SaveManager.showAd, SaveManager.audioEnabled, SaveManager.musicEnabled));
    }

    [Fact]
    public void BestScoreIsReplacedOnlyWhenBeaten()
    {
        var s = new Session();
        s.Do("tap Back", "tap PlayNow");
        // Each pair is points scored, then the best score expected: a round of 2 sets the best to
        // 2, a round of 1 keeps 2, and a round of 3 raises it to 3.
        foreach (var (points, best) in new[] { (2, 2), (1, 2), (3, 3) })
        {
            for (int i = 0; i < points; i++)
            {
                s.Swipes(Session.Kinds[s.NextEnemy()].right);
            }
            s.Swipes(Session.Kinds[s.NextEnemy()].wrong);
            Assert.Equal(best, SaveManager.bestScore);
            Assert.Contains("Best Score=" + best, s.saved);
            s.Do("wait 65", "tap GoButton");
        }
    }

    [Fact]
    public void EverySixthRoundEndShowsAnInterstitial()
    {
        var s = new Session();
        s.Do("tap Back", "tap PlayNow");
        // Seven rounds are each lost on their first enemy; only the sixth round end may show an
        // interstitial.
        for (int round = 1; round <= 7; round++)
        {
            s.Swipes(Session.Kinds[s.NextEnemy()].wrong);
            Assert.Equal(round == 6, s.Do("wait 65").Contains("ad: interstitial shown"));
            s.Do("tap GoButton");
        }
    }

    [Fact]
    public void SwipesNoLongerThanTheMinimumAreIgnored()
    {
        var s = new Session();
        s.Do("tap Back", "tap PlayNow");
        var kind = s.NextEnemy();
        // The right value is the sign of a correct horizontal swipe: -1 for enemyLeft and 1 for
        // every other kind.
        float x = Screen.width / 2f, y = Screen.height / 2f, right = kind == "enemyLeft" ? -1 : 1;
        // Swipes of exactly 100 pixels each way are both ignored, so the enemy is neither scored
        // nor lost whichever way is correct; 101 pixels the right way must score.
        foreach (var distance in new[] { -100f, 100f })
        {
            s.player.Finger(new Vector2(x, y), TouchPhase.Began);
            s.player.Finger(new Vector2(x + distance, y), TouchPhase.Ended);
        }
        s.player.Frame();
        Assert.True(Gameplay.gameOn);
        Assert.Equal(0, Gameplay.playerScore);
        Assert.Contains(kind, s.player.Live());
        s.player.Finger(new Vector2(x, y), TouchPhase.Began);
        s.player.Finger(new Vector2(x + 101 * right, y), TouchPhase.Ended);
        Assert.Equal(1, Gameplay.playerScore);
    }

    [Fact]
    public void TheSignInQuestionBlocksTheGuardedButtons()
    {
        var s = new Session();
        // While the sign-in question is up, these guarded buttons must print nothing, though
        // Twitter still opens its link.
        var printed = s.Do("tap LeaderBoards", "tap RateThisApp", "tap NoAds");
        Assert.DoesNotContain("games services", printed);
        Assert.DoesNotContain("open URL", printed);
        Assert.DoesNotContain("billing", printed);
        Assert.True(s.scene.gui.googlePlus.activeInHierarchy);
        Assert.Contains("open URL", s.Do("tap Twitter"));
    }

    [Fact]
    public void ScreenFitFollowsTheAspectTable()
    {
        // Each row gives a screen size and the factor expected for it. Some factors are the plain
        // width-to-height ratio, such as 768/1024 = .75 and 1000/1600 = .625, while others are
        // not: 800 by 1000 expects .8003731.
        foreach (var (width, height, factor) in new[]
        {
            (800, 1000, .8003731f), (768, 1024, .75f), (1000, 1500, .6660448f), (1000, 1600, .625f), (1920, 1080, 1.777778f),
            (600, 1000, .6007463f), (585, 1000, .5858209f), (540, 1000, .5391791f), (652, 1000, .625f), (640, 1000, .6007463f), (1000, 1000, 1.5f),
        })
        {
            var s = new Session(width: width, height: height);
            Assert.Equal(6 * factor, s.scene.resolution.toScale[0].localScale.x, 4);
        }
    }

    [Fact]
    public void APurchaseOnRecordHidesTheAdOptionsAndStopsTheAds()
    {
        var file = Path.GetTempFileName();
        File.WriteAllLines(file, new[] { "FirstTime=1", "Times Opened=1", "showAd=5" });
        var s = new Session(file, paid: true);
        s.Do("tap closeOtherLORSADEX", "tap Options");
        Assert.Null(Player.Button("NoAds"));
        Assert.Null(Player.Button("AdsLocation"));
        Assert.True(s.scene.gui.noAdsThanks.gameObject.activeInHierarchy);
        var printed = s.Do("tap BackOptions", "tap PlayNow");
        s.Swipes(Session.Kinds[s.NextEnemy()].wrong);
        printed += s.Do("wait 65", "tap GoButton");
        Assert.DoesNotContain("ad: banner shown", printed);
        Assert.DoesNotContain("ad: interstitial", printed);
    }

    [Fact]
    public void InputReleasesOnSlideOffAndIgnoresUntaggedAndBlockedPresses()
    {
        var s = new Session();
        var gui = s.scene.gui;
        var text = gui.playerBestScoreText.transform;
        // A collider on a text that is not a button gives the raycast a hit, but pressing there
        // must not enlarge it.
        text.gameObject.AddComponent<BoxCollider2D>();
        s.player.Finger(Camera.main.WorldToScreenPoint(text.position), TouchPhase.Began);
        Assert.Equal(1f, text.localScale.x);

        // While touch is disabled, a press on Back must be ignored and its release must do
        // nothing.
        GUIManager.disableTouch = true;
        s.player.Finger(s.At("Back"), TouchPhase.Began);
        Assert.Equal(1f, Player.Button("Back").transform.localScale.x);
        s.player.Finger(s.At("Back"), TouchPhase.Ended);
        Assert.True(gui.googlePlus.activeInHierarchy);
        GUIManager.disableTouch = false;
        // A press that began while touch was enabled must still act on its release, even though
        // touch is disabled by then.
        s.player.Finger(s.At("Back"), TouchPhase.Began);
        GUIManager.disableTouch = true;
        s.player.Finger(s.At("Back"), TouchPhase.Ended);
        Assert.False(gui.googlePlus.activeInHierarchy);

        GUIManager.disableTouch = false;
        var playNow = Player.Button("PlayNow").transform;
        // Sliding off PlayNow must restore its scale and still carry out its action, since the
        // game screen opens.
        s.player.Finger(s.At("PlayNow"), TouchPhase.Began);
        s.player.Finger(new Vector2(Screen.width / 2f, Screen.height / 2f), TouchPhase.Moved);
        Assert.Equal(1f, playNow.localScale.x, 4);
        Assert.True(gui.gameGUI.activeInHierarchy);
    }

    [Fact]
    public void ASecondFingerPressesTheButtonUnderIt()
    {
        var s = new Session();
        // The first finger rests away from any button while the second presses and then releases
        // Back; that second finger alone must close the question.
        var elsewhere = new Touch { position = new Vector2(Screen.width / 2f, Screen.height / 2f), phase = TouchPhase.Stationary };
        foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Ended })
        {
            Input.touches = new[] { elsewhere, new Touch { position = s.At("Back"), phase = phase } };
            s.player.Frame();
        }
        Assert.False(s.scene.gui.googlePlus.activeInHierarchy);
    }
}
