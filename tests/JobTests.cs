/*
 * One test a job of shared/jobs.md, each through the scene and commands of the start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests read static fields such as Gameplay.playerScore and SaveManager.timesOpened directly,
/// so their assertions hold only if each new Session sets those fields anew.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Returns the whole first printed line that starts with the prefix, prefix included, which is
    /// why callers match with StartsWith on the full text; First throws, and so fails the test,
    /// when a command opened no URL.
    /// </summary>
    static string Url(string printed) => printed.Split('\n').First(line => line.StartsWith("open URL: "));

    /// <summary>
    /// FindGameObjectsWithTag counts only objects active in the hierarchy, so a piece that has been
    /// destroyed or hidden drops out of this sum at once.
    /// </summary>
    static int Pieces() => new[] { "EnemySquare", "EnemySquareL", "EnemySquareR" }.Sum(tag => GameObject.FindGameObjectsWithTag(tag).Length);

    [Fact]
    public void FirstLaunchAsksToSignInOverTheMainMenu()
    {
        var s = new Session();
        var gui = s.scene.gui;
        Assert.Equal(1, SaveManager.timesOpened);
        Assert.Contains("Times Opened=1", s.saved);
        Assert.True(gui.mainMenu.activeInHierarchy && gui.googlePlus.activeInHierarchy);
        Assert.False(gui.howToPlayFade.activeInHierarchy);
        // While the sign-in question is up, neither tap may open the game screen or the options.
        s.Do("tap PlayNow", "tap Options");
        Assert.False(gui.gameGUI.activeInHierarchy || gui.optionsMenu.activeInHierarchy);
        s.Do("tap Back");
        Assert.False(gui.googlePlus.activeInHierarchy);

        // A second fresh session answers the question the other way, by signing in, and that
        // answer closes it as well.
        s = new Session();
        Assert.Contains("games services: signed in", s.Do("tap GPlusToggle"));
        Assert.Equal(1, SaveManager.gPlusEnabled);
        Assert.False(s.scene.gui.googlePlus.activeInHierarchy);
    }

    [Fact]
    public void LaterLaunchesShowTheOtherGamesBanners()
    {
        // Restart reads the same save file again, so this is the second launch, with a
        // times-opened count of 2.
        var s = new Session().Restart();
        var gui = s.scene.gui;
        Assert.True(gui.otherLORSADEX.activeInHierarchy);
        Assert.False(gui.mainMenu.activeInHierarchy);
        Assert.Equal(new[] { "promoBanner" }, s.player.Live());
        var promoPage = Url(s.Do("tap Website"));
        Assert.StartsWith("open URL: https://play.google.com/store/apps/details?id=", promoPage);
        // Waits one step at a time until a banner whose name starts with "banner" replaces the
        // promo banner.
        while (!s.player.Live().Any(name => name.StartsWith("banner")))
        {
            s.Do("wait 1");
        }
        // Single also checks that exactly one banner is live; the Website link must match the
        // promo page exactly when that banner is banner0, and differ from it for any other banner.
        var banner = s.player.Live().Single();
        Assert.Equal(banner == "banner0", Url(s.Do("tap Website")) == promoPage);
        Assert.StartsWith("open URL: http://play.google.com/store/apps/developer?id=", Url(s.Do("tap Website1")));
        // Closing the panel must leave no banner live, show the main menu with the how-to-play
        // fade, and save showPromo=1.
        s.Do("tap closeOtherLORSADEX");
        Assert.Empty(s.player.Live());
        Assert.True(gui.mainMenu.activeInHierarchy && gui.howToPlayFade.activeInHierarchy);
        Assert.Contains("showPromo=1", s.saved);

        // The third launch still opens on the promo banner; only once it has been closed a second
        // time does the next launch open on one of the numbered banners.
        s = s.Restart();
        Assert.Equal(new[] { "promoBanner" }, s.player.Live());
        s.Do("tap closeOtherLORSADEX");
        Assert.StartsWith("banner", s.Restart().player.Live().Single());
    }

    [Fact]
    public void PlayNowStartsARoundOfFallingEnemies()
    {
        var s = new Session();
        var gui = s.scene.gui;
        // The sign-in question is dismissed first, because while it is up PlayNow does nothing.
        s.Do("tap Back");
        var printed = s.Do("tap PlayNow");
        Assert.False(gui.mainMenu.activeInHierarchy);
        Assert.True(gui.gameGUI.activeInHierarchy);
        Assert.Contains("sound: gameMusic", printed);
        Assert.Contains("ad: banner shown at Top", printed);
        // The drop sound marks the first enemy falling within the wait.
        Assert.Contains("sound: drop", s.Do("wait 30"));
        var kind = s.NextEnemy();
        s.Do("wait 10");
        // Exactly one live object may have a name that is an enemy kind, so only one enemy is
        // falling.
        Assert.Single(s.player.Live(), Session.Kinds.ContainsKey);
        s.Swipes(Session.Kinds[kind].right);
        Assert.Equal("1", s.scene.gameplay.playerScoreText.text);
        // A finger put down before the next enemy falls and lifted where it was is no swipe.
        var at = new Vector2(540, 960);
        // The loop depends on each Finger call letting time pass; otherwise the enemy would never
        // become live and the loop would not end.
        s.player.Finger(at, TouchPhase.Began);
        while (!s.player.Live().Any(Session.Kinds.ContainsKey))
        {
            s.player.Finger(at, TouchPhase.Stationary);
        }
        s.player.Finger(at, TouchPhase.Ended);
        // The score and the running round must be the same as before the touch.
        s.player.Frame();
        Assert.Equal(1, Gameplay.playerScore);
        Assert.True(Gameplay.gameOn);
    }

    [Fact]
    public void EachEnemyKindScoresOnItsRightSwipesAndLosesOnAWrongOne()
    {
        var s = new Session();
        s.Do("tap Back", "tap PlayNow");
        var cleared = new HashSet<string>();
        var lost = new HashSet<string>();
        // Runs until every kind has been lost once; which kind falls is random, so the number of
        // enemies varies from run to run.
        while (lost.Count < Session.Kinds.Count)
        {
            // From 50 points on, every kind can fall.
            Gameplay.playerScore = Math.Max(Gameplay.playerScore, 50);
            var kind = s.NextEnemy();
            var (right, wrong) = Session.Kinds[kind];
            // Each kind gets the right swipes when first seen and after it has been lost, and the
            // wrong swipe on its second sighting: seen first → cleared, seen again → lost, seen a
            // third time → cleared again.
            if (cleared.Add(kind) || lost.Contains(kind))
            {
                int score = Gameplay.playerScore;
                // Every move except the last must remove exactly one piece and leave the score
                // alone; only the last move scores.
                var swipes = right.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < swipes.Length - 1; i++)
                {
                    int pieces = Pieces();
                    s.Do("swipe " + swipes[i]);
                    Assert.Equal(pieces - 1, Pieces());
                    Assert.Equal(score, Gameplay.playerScore);
                }
                // A kind whose right swipes are empty splits into no moves, so the loop above runs
                // zero times and an empty Swipes call must clear it; that is also why the
                // explosion and fill check below is skipped for it.
                var printed = s.Swipes(swipes.LastOrDefault() ?? "");
                Assert.Equal(score + 1, Gameplay.playerScore);
                Assert.Contains("sound: point", printed);
                Assert.True(right == "" || s.player.Live().Contains("explosion") && s.player.Live().Any(name => name == "leftFill" || name == "rightFill"), kind);
                Assert.True(Gameplay.gameOn, kind);
            }
            else
            {
                // A wrong swipe must end the round and leave a left or right lose fill live.
                s.Swipes(wrong);
                Assert.False(Gameplay.gameOn, kind);
                Assert.Contains(s.player.Live(), name => name == "leftFillLose" || name == "rightFillLose");
                lost.Add(kind);
                // Replay starts again from zero, which is why the top of the loop raises the score
                // back to 50 each time.
                s.Do("wait 65", "tap GoButton");
            }
        }
    }

    [Fact]
    public void DifficultyOpensKindsAndRaisesSpeedAndPitch()
    {
        var s = new Session();
        s.Do("tap Back", "tap PlayNow");
        var kinds = Session.Kinds.Keys.ToList();
        var seen = new HashSet<string>();
        float speed = Gameplay.enemySpeed, pitch = s.scene.audio.ScorePlayer.pitch;
        // The counter grows only for enemies that fall after the speed has passed .25, so the loop
        // ends once three enemies have fallen past that cap.
        for (int afterCap = 0; afterCap < 3;)
        {
            int score = Gameplay.playerScore;
            var kind = s.NextEnemy();
            seen.Add(kind);
            // The score before the enemy fell bounds the kinds that may fall: under 10 only the
            // first 2 keys of Kinds, under 20 the first 3, under 30 the first 5, under 50 the
            // first 7, from 50 on all 9. At a score of 25, for example, the index must be below 5,
            // so this relies on the key order of Kinds.
            Assert.True(kinds.IndexOf(kind) < (score < 10 ? 2 : score < 20 ? 3 : score < 30 ? 5 : score < 50 ? 7 : 9), kind + " at " + score);
            // Once the speed from the previous enemy is above .25, the next enemy must keep
            // exactly that speed.
            if (speed > .25f)
            {
                Assert.Equal(speed, Gameplay.enemySpeed);
                afterCap++;
            }
            // Below the cap, every new enemy must be faster than the one before it, and while the
            // score is under 50 the score sound must also rise in pitch.
            Assert.True(speed > .25f || Gameplay.enemySpeed > speed);
            Assert.True(score >= 50 || s.scene.audio.ScorePlayer.pitch > pitch);
            speed = Gameplay.enemySpeed;
            pitch = s.scene.audio.ScorePlayer.pitch;
            // Clearing with the right swipes adds one point, so the score climbs by one each time
            // through the loop.
            s.Swipes(Session.Kinds[kind].right);
        }
        // By the end, every kind must have fallen at least once.
        Assert.Equal(kinds.Count, seen.Count);
    }

    [Fact]
    public void RoundEndKeepsTheBestScoreAndShowsReplayAfterASecond()
    {
        var s = new Session();
        var gameplay = s.scene.gameplay;
        // Signing in answers the sign-in question, so PlayNow works, and it also lets the end of
        // the round report the score.
        s.Do("tap GPlusToggle", "tap PlayNow");
        s.Swipes(Session.Kinds[s.NextEnemy()].right);
        // The second enemy is left alone, and the round ends when it is not cleared in time.
        s.NextEnemy();
        var printed = s.UntilRoundEnds();
        Assert.Contains("sound: gameOver", printed);
        Assert.Contains("sound stopped: gameMusic", printed);
        Assert.Contains("games services: score 1 reported to LEADERBOARD_ID", printed);
        Assert.Contains("Best Score=1", s.saved);
        Assert.Contains("Games Played=1", s.saved);
        Assert.Contains("bottomFillLose", s.player.Live());
        // The two waits bracket the moment the replay button appears: it must not be up after 55
        // but must be up after 65.
        s.Do("wait 55");
        Assert.False(gameplay.replayButton.activeInHierarchy);
        s.Do("wait 10");
        Assert.True(gameplay.replayButton.activeInHierarchy && gameplay.backButton.activeInHierarchy && gameplay.highScoreVisible.activeInHierarchy);
        Assert.Equal("1", gameplay.playerHighScoreText.text);
    }

    [Fact]
    public void ReplayStartsFromZeroAndBackFromGameReturnsToTheMenu()
    {
        var s = new Session();
        var gui = s.scene.gui;
        s.Do("tap Back", "tap PlayNow");
        s.Swipes(Session.Kinds[s.NextEnemy()].right);
        // A wrong swipe on the second enemy ends the round with a score of 1, so the zero after
        // replay is a real reset.
        s.Swipes(Session.Kinds[s.NextEnemy()].wrong);
        s.Do("wait 65", "tap GoButton");
        Assert.True(Gameplay.gameOn);
        Assert.Equal("0", s.scene.gameplay.playerScoreText.text);
        Assert.False(s.scene.gameplay.replayButton.activeInHierarchy);
        // The second round is lost at once so that BackFromGame can be tapped, and leaving must
        // also hide the banner ad.
        s.Swipes(Session.Kinds[s.NextEnemy()].wrong);
        var printed = s.Do("wait 65", "tap BackFromGame");
        Assert.Contains("ad: banner hidden", printed);
        Assert.True(gui.mainMenu.activeInHierarchy);
        Assert.False(gui.gameGUI.activeInHierarchy);
    }

    [Fact]
    public void OptionsShowTheSavedStateOfEachToggle()
    {
        var file = Path.GetTempFileName();
        // Times Opened=1 makes this the second launch, so the session opens on the other-games
        // panel, which is closed first.
        File.WriteAllLines(file, new[] { "FirstTime=1", "Times Opened=1", "AudioEnabled=0", "MusicEnabled=1", "GplusEnabled=1", "adsLocation=1" });
        var s = new Session(file);
        var gui = s.scene.gui;
        s.Do("tap closeOtherLORSADEX", "tap Options");
        Assert.True(gui.optionsMenu.activeInHierarchy);
        Assert.False(gui.mainMenu.activeInHierarchy);
        // Each sprite name mirrors the saved setting: AudioEnabled=0 gives audioOff,
        // MusicEnabled=1 musicOn, GplusEnabled=1 signedIn and adsLocation=1 adsBottom.
        Assert.Equal("audioOff musicOn signedIn adsBottom",
            string.Join(" ", new[] { gui.audioButton, gui.musicButton, gui.GPlusToggleButton, gui.adsLocationButton }.Select(b => b.sprite.name)));
        s.Do("tap BackOptions");
        Assert.True(gui.mainMenu.activeInHierarchy);
        Assert.False(gui.optionsMenu.activeInHierarchy);
    }

    [Fact]
    public void SoundAndMusicTogglesTakeEffectAtOnceAndAreSaved()
    {
        var s = new Session();
        var gui = s.scene.gui;
        s.Do("tap Back", "tap Options");
        s.Do("tap AudioEnabler");
        Assert.Equal("audioOff", gui.audioButton.sprite.name);
        Assert.Contains("AudioEnabled=0", s.saved);
        // With sound off, reopening the options must not play the click; turning sound back on
        // must play it at once.
        Assert.DoesNotContain("sound: menuClick", s.Do("tap BackOptions", "tap Options"));
        Assert.Contains("sound: menuClick", s.Do("tap AudioEnabler"));
        Assert.Equal("audioOn", gui.audioButton.sprite.name);

        Assert.Contains("sound stopped: menuMusic", s.Do("tap MusicEnabler"));
        Assert.Equal("musicOff", gui.musicButton.sprite.name);
        Assert.Contains("MusicEnabled=0", s.saved);
        // With music off, nothing printed may name music, so starting a round must not start the
        // game music either.
        Assert.DoesNotContain("Music", s.Do("tap BackOptions", "tap PlayNow"));
    }

    [Fact]
    public void AdsLocationMovesTheBannerAndIsUsedNextLaunch()
    {
        var s = new Session();
        s.Do("tap Back", "tap Options");
        s.Do("tap AdsLocation");
        Assert.Equal("adsBottom", s.scene.gui.adsLocationButton.sprite.name);
        Assert.Contains("adsLocation=1", s.saved);
        Assert.Contains("ad: banner shown at Bottom", s.Do("tap BackOptions", "tap PlayNow"));
        // After a restart, which opens on the other-games panel, the saved location must still
        // place the banner at the bottom.
        Assert.Contains("ad: banner shown at Bottom", s.Restart().Do("tap closeOtherLORSADEX", "tap PlayNow"));
    }

    [Fact]
    public void RemoveAdsAndRestoreAskTheBillingServiceWhichAnswersUnpaid()
    {
        var s = new Session();
        s.Do("tap Back", "tap Options");
        Assert.Contains("billing: the purchase of removeads did not go through", s.Do("tap NoAds"));
        Assert.Contains("billing: no purchases to restore", s.Do("tap RestorePurchase"));
        // Since nothing was bought, both ad buttons must remain, the thank-you label must stay
        // hidden, and the banner must still appear.
        Assert.NotNull(Player.Button("NoAds"));
        Assert.NotNull(Player.Button("AdsLocation"));
        Assert.False(s.scene.gui.noAdsThanks.gameObject.activeInHierarchy);
        Assert.Contains("ad: banner shown", s.Do("tap BackOptions", "tap PlayNow"));
    }

    [Fact]
    public void GamesServicesSignInOutAndShowTheLeaderboard()
    {
        var s = new Session();
        s.Do("tap Back");
        // The first LeaderBoards tap signs in; only a second tap, once signed in, shows the
        // leaderboard.
        Assert.Contains("games services: signed in", s.Do("tap LeaderBoards"));
        Assert.Equal(1, SaveManager.gPlusEnabled);
        Assert.Contains("games services: leaderboard", s.Do("tap LeaderBoards"));
        s.Do("tap Options");
        Assert.Contains("games services: signed out", s.Do("tap GPlusToggle"));
        Assert.Equal("signedOut", s.scene.gui.GPlusToggleButton.sprite.name);
        Assert.Contains("GplusEnabled=0", s.saved);
        Assert.Contains("games services: signed in", s.Do("tap GPlusToggle"));
        Assert.Equal("signedIn", s.scene.gui.GPlusToggleButton.sprite.name);
        // Because GplusEnabled=1 is saved, the next launch must sign in while it starts.
        Assert.Contains("games services: signed in", s.Restart().started);
    }

    [Fact]
    public void SharingAndLinksCarryTheBestScore()
    {
        var file = Path.GetTempFileName();
        File.WriteAllLines(file, new[] { "FirstTime=1", "Times Opened=1", "Best Score=12" });
        var s = new Session(file);
        s.Do("tap closeOtherLORSADEX");
        Assert.StartsWith("open URL: http://twitter.com/", Url(s.Do("tap Twitter")));
        var tweet = Url(s.Do("tap TweetScore"));
        Assert.StartsWith("open URL: http://twitter.com/intent/tweet?text=My+highest+score+is+12+in+", tweet);
        // The tweet text must contain no raw spaces; the expected prefix shows spaces written as
        // plus signs.
        Assert.DoesNotContain(" ", tweet.Substring("open URL: ".Length));
        var share = s.Do("tap ShareScore");
        Assert.Contains("share sheet \"Share...\", EXTRA_SUBJECT: ", share);
        Assert.Contains("EXTRA_TEXT: My highest score is 12 in ", share);
        Assert.StartsWith("open URL: market://details?id=", Url(s.Do("tap RateThisApp")));
        // Opening the store page for rating must also save RatedAlready=1.
        Assert.Contains("RatedAlready=1", s.saved);
    }

    [Fact]
    public void BackKeyQuitsOnlyWhenNoRoundIsRunning()
    {
        var s = new Session();
        // While a round runs, the back key must not quit.
        s.Do("tap Back", "tap PlayNow", "back");
        Assert.False(s.player.quit);
        s.NextEnemy();
        s.UntilRoundEnds();
        Assert.Contains("the game quit", s.Do("back"));
        Assert.True(s.player.quit);
    }

    /// <summary>
    /// A press scales the button to 1.015 of its size, and the release restores it and carries out
    /// the button's action.
    /// </summary>
    [Fact]
    public void PressEnlargesAButtonAndReleaseHandsItsNameOn()
    {
        var s = new Session();
        var back = Player.Button("Back").transform;
        s.player.Finger(s.At("Back"), TouchPhase.Began);
        Assert.Equal(1.015f, back.localScale.x, 4);
        s.player.Finger(s.At("Back"), TouchPhase.Ended);
        Assert.Equal(1f, back.localScale.x, 4);
        Assert.False(s.scene.gui.googlePlus.activeInHierarchy);

        // The same press and release are then made with the mouse; holding it for one frame counts
        // as a press, and letting go on the next frame counts as the release.
        s.scene.input.useTouch = false;
        Input.mousePosition = s.At("PlayNow");
        Input.mouseHeld = true;
        s.player.Frame();
        Assert.Equal(1.015f, Player.Button("PlayNow").transform.localScale.y, 4);
        Input.mouseHeld = false;
        s.player.Frame();
        Assert.True(s.scene.gui.gameGUI.activeInHierarchy);
    }

    [Fact]
    public void ScreenFitScalesTheXOfTheAssignedTransforms()
    {
        var resolution = new Session().scene.resolution;
        // The first transform to scale gets a width of 6 times the default screen's factor,
        // 0.5634328, and keeps its height of 10; the first to move gets x = -3 times the factor,
        // and the first to centre gets x = the factor with y left at 4.5.
        Assert.Equal(6 * 0.5634328f, resolution.toScale[0].localScale.x, 4);
        Assert.Equal(10f, resolution.toScale[0].localScale.y);
        Assert.Equal(-3 * 0.5634328f, resolution.toReposition[0].position.x, 4);
        Assert.Equal(0.5634328f, resolution.toCenter[0].position.x, 4);
        Assert.Equal(4.5f, resolution.toCenter[0].position.y);
    }

    [Fact]
    public void SettingsAndCountsSurviveARestart()
    {
        var s = new Session();
        s.Do("tap Back", "tap Options", "tap AudioEnabler", "tap MusicEnabler", "tap AdsLocation", "tap GPlusToggle", "tap BackOptions", "tap PlayNow");
        s.Swipes(Session.Kinds[s.NextEnemy()].right);
        s.NextEnemy();
        s.UntilRoundEnds();
        s = s.Restart();
        // After one launch and a restart: opened twice, sound and music off, ads at the bottom,
        // signed in, best score 1, one game played.
        Assert.Equal((2, 0, 0, 1, 1, 1, 1),
            (SaveManager.timesOpened, SaveManager.audioEnabled, SaveManager.musicEnabled, SaveManager.adsLocation, SaveManager.gPlusEnabled, SaveManager.bestScore, SaveManager.gamesPlayed));
        s.Do("tap closeOtherLORSADEX");
        Assert.Equal("1", s.scene.gui.playerBestScoreText.text);
    }

    [Fact]
    public void FillsGrowAndFadesFade()
    {
        var s = new Session().Restart();
        var gui = s.scene.gui;
        s.Do("tap closeOtherLORSADEX");
        var howToPlay = gui.howToPlayFade.renderer.material;
        // The title's alpha must fall to about .5 and be rising again by the 170th frame, while
        // the how-to-play fade stays at 1 until the further wait.
        var title = gui.mainMenu.transform.Find("title").gameObject.renderer.material;
        var titleAlphas = new List<float>();
        for (int i = 0; i < 170; i++)
        {
            s.player.Frame();
            titleAlphas.Add(title.color.a);
        }
        Assert.Equal(1f, howToPlay.color.a);
        Assert.InRange(titleAlphas.Min(), .49f, .51f);
        Assert.True(titleAlphas.Last() > titleAlphas.Min());
        s.Do("wait 20");
        Assert.True(howToPlay.color.a < 1);

        s.Do("tap PlayNow");
        var hint = s.scene.gameplay.swipeIndicator.transform.Find("swipeHint").gameObject;
        s.Swipes(Session.Kinds[s.NextEnemy()].right);
        // The score display must sit on the UI sorting layer at order 5.
        Assert.Equal(("UI", 5), (s.scene.gameplay.scoreVisible.renderer.sortingLayerName, s.scene.gameplay.scoreVisible.renderer.sortingOrder));
        // A right clear must leave exactly one win fill, left or right; it must grow within 5 and
        // be gone after 50 more, where the implicit bool of a destroyed object is false.
        var win = GameObject.FindGameObjectsWithTag("leftFill").Concat(GameObject.FindGameObjectsWithTag("rightFill")).Single();
        s.Do("wait 5");
        Assert.True(win.transform.localScale.x > 0.1f);
        s.Do("wait 45");
        Assert.False(win);
        s.Do("wait 60");
        Assert.True(hint.renderer.material.color.a < 1);
        // A wrong swipe must hide the swipe hint, and the side lose fill must grow to a width
        // between 4.5 and 5.
        s.Swipes(Session.Kinds[s.NextEnemy()].wrong);
        Assert.False(hint.activeInHierarchy);
        var lose = GameObject.FindGameObjectWithTag("fillLose").transform;
        s.Do("wait 100");
        Assert.InRange(lose.localScale.x, 4.5f, 5f);

        s.Do("tap GoButton");
        s.NextEnemy();
        s.UntilRoundEnds();
        // A round lost by letting the enemy fall must grow a single bottom lose fill in height
        // instead, and that fill must stay alive.
        var bottom = GameObject.FindGameObjectsWithTag("fillLose").Single().transform;
        s.Do("wait 100");
        Assert.InRange(bottom.localScale.y, 4.5f, 5f);
        Assert.True(bottom.gameObject);
    }
}
