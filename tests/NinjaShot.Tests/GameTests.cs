/*
 * Plays the regular stage mode through the Story helpers: Select enters a stage and Play readies a
 * round, then the tests drag from the dagger's spawn point, press keys, click handlers and wait
 * game time. The checks cover texts, player prefs, time scale, played sounds, analytics events,
 * leaderboard reports and ad counts. Some tests skip play by setting the score, throw count or
 * type directly on the scene's controllers and calling their update methods. Stage 1 has a clear
 * score of 30 and four throws, which several tests rely on.
 */
using System.Linq;
using GoogleMobileAds.Api;
using NinjaShot.Example;
using UnityEngine;
using UnityEngine.Host;
using Xunit;
using static NinjaShot.Tests.Story;

namespace NinjaShot.Tests
{
    public class GameTests
    {
        // a drag from the dagger's spawn point (360,190 on screen)
        static void Throw(float dx = 0, float dy = 310)
        {
            // dy 310 takes the drag to screen y 500, straight up; dx of ±200 sends the dagger to
            // the side.
            Game.Drag(360, 190, 360 + dx, 190 + dy);
            // Two seconds let the dagger land and the next one come.
            Game.Wait(2);
        }
        /// <summary>
        /// Finds by name each call, so it always reads the loaded scene; an absent object throws.
        /// </summary>
        static T Get<T>(string obj) where T : class { return GameObject.Find(obj).GetComponent<T>(); }

        [Fact]
        public void SelectingAStageLoadsItAndTheNextStage()
        {
            Select(3);

            Assert.Equal("_game", Application.loadedLevelName);
            Assert.Equal(3, Get<CStageLoadInfoManager>("StageLoadInfoManager").StageNum);
            // The next-stage info always points one stage ahead of the one selected.
            Assert.Equal(4, Get<CNextStageLoadInfo>("StageLoadInfoManager").StageNum);
            Assert.Empty(Engine.Exceptions);
        }

        [Theory]
        [InlineData("English", "LEVEL 1", "SCORE 30")]
        [InlineData("Korean", "레벨 1", "표적 3번 맞추기")]
        public void TheWindClipStartsTheRoundWithADagger(string language, string title, string mission)
        {
            string saved = System.Environment.GetEnvironmentVariable("NINJASHOT_LANGUAGE");
            // The language is set only around Select and restored in finally, even if Select
            // throws, so other tests keep the default.
            System.Environment.SetEnvironmentVariable("NINJASHOT_LANGUAGE", language);
            try { Select(1); }
            finally { System.Environment.SetEnvironmentVariable("NINJASHOT_LANGUAGE", saved); }
            Assert.True(Active("Patten1"));
            Assert.Equal(title, Game.Text("MissionTitleText"));
            Assert.Equal(mission, Game.Text("MissionClearScoreText"));
            Assert.Equal("0/1", Game.Text("ScoreText"));
            Assert.Equal("X4", Game.Text("LimitText"));
            Assert.Equal("0", Game.Text("WindText"));

            Game.Click("StageStart", "ShowWindInfo");
            // One second into the wind info time is still stopped and no dagger exists; two
            // seconds later play runs with the dagger at its spawn point.
            Game.Wait(1);
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(0, Daggers());
            Game.Wait(2);

            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(new Vector3(0, -4.5f, 0), GameObject.FindGameObjectWithTag("Player").transform.position);
            Assert.True(Active("Level1Tutorial"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ADragUpHitsTheTargetAndTheNextDaggerComes()
        {
            Play(1);
            Throw();

            Assert.Equal(10, Score.CurrentScore);
            // 10 points are short of stage 1's 30, so the mission still shows 0/1 while a throw is
            // spent.
            Assert.Equal("0/1", Game.Text("ScoreText"));
            Assert.Equal("X3", Game.Text("LimitText"));
            Assert.Contains("Throw", AudioSource.Played);
            Assert.Contains("Hit", AudioSource.Played);
            Assert.Equal(1, Daggers());

            // The Q key sets the throw count to 1200 and adds a second dagger.
            Game.Key(KeyCode.Q);
            Assert.Equal(1200, Get<CLimitController>("GameManager").LimitNum);
            Assert.Equal(2, Daggers());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ThreeHitsClearTheStageAndTheNextOnePlays()
        {
            Play(1);
            CNetWorkManager._IsGoogleLogin = true;
            // Three hits of 10 reach 30, which clears the stage, awards 110 gold and unlocks stage
            // 2.
            Throw(); Throw(); Throw();

            Assert.True(Active("MissionClearPanel"));
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal("1/1", Game.Text("ScoreText"));
            Assert.Equal("+110", Game.Text("MissionClearGoldText"));
            Assert.Equal(2, PlayerPrefs.GetInt("STAGE"));
            Assert.Equal(110, PlayerPrefs.GetInt("GOLD"));
            Assert.Contains("LEADERBOARD_ID=0", Social.Reports);

            // Loading the fade scene from the clear panel plays stage 2, whose next stage is 3.
            Game.Click("UIManager", "LoadFadeScene");
            Game.Wait(0.1f);
            Assert.Equal("_game", Application.loadedLevelName);
            Assert.Equal("LEVEL 2", Game.Text("MissionTitleText"));
            Assert.Equal(3, Get<CNextStageLoadInfo>("StageLoadInfoManager").StageNum);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void FourSideHitsFailTheStage()
        {
            Play(1);
            // Side throws hit nothing, so four of them use up stage 1's four throws.
            Throw(200); Throw(-200); Throw(200); Throw(-200);
            Game.Wait(1);

            Assert.True(Active("MissionFailPanel"));
            Assert.Equal(0f, Time.timeScale);
            Game.Click("UIManager", "MissionFailReWardPanelOn");
            Assert.True(Active("MissionFailReWardPanel"));
            // The fail reward is 21 gold, and the analytics event names level 1.
            Assert.Equal("+21", Game.Text("MissionFailGoldText"));
            Assert.Contains("레벨 실패|001_레벨 실패|001_레벨 실패|1", GoogleAnalyticsV4.Events);
            Assert.Contains("Fail", AudioSource.Played);

            Game.Click("UIManager", "LoadMainScene");
            Assert.Equal("_loby", Application.loadedLevelName);
            Assert.Equal(101, PlayerPrefs.GetInt("STAGE"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void PauseStopsTimeAndGoesBackToTheLevelList()
        {
            Select(1);
            Game.Key(KeyCode.Escape);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(Active("PausePanel"));
            Game.Click("PauseManager", "ClosePausePanel");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Active("PausePanel"));

            Game.Click("PauseManager", "OpenPauseBtn");
            Game.Click("ChallengePopUpPanel", "ChallengePopUpPanelClose");
            Assert.False(Active("ChallengePopUpPanel"));
            Game.Click("PauseManager", "ToLobyBtn");
            Game.Wait(0.5f);

            Assert.Equal("_loby", Application.loadedLevelName);
            Assert.False(Active("LobyPanel"));
            Assert.True(Active("LevelSelectPanel"));
            Assert.Empty(Engine.Exceptions);
        }

        [Theory]
        [InlineData("PauseManager", "LoadFadeScene", "_game")]
        [InlineData("ChallengePopUpPanel", "ChallengePopUp", "_loby")]
        public void FromThePausePanel(string obj, string button, string scene)
        {
            Select(1);
            Game.Key(KeyCode.Escape);
            Game.Click(obj, button);
            Game.Wait(0.1f);

            Assert.Equal(scene, Application.loadedLevelName);
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Active("PausePanel"));
            Assert.Empty(Engine.Exceptions);
        }

        // with no wind the dagger heads for (angle/15, 6): its first velocity tells the snapped angle
        [Theory]
        [InlineData(100, 300, 1)]      // 18° -> 15°
        [InlineData(-200, 300, -2)]    // -34° -> -30°
        [InlineData(300, -50, 7)]      // 99.5° -> 105°
        [InlineData(50, 50, null)]     // shorter than 0.8 world units
        [InlineData(300, -120, null)]  // 112°, outside ±110°
        public void TheThrowAngleSnapsTo15DegreeSteps(float dx, float dy, int? step)
        {
            Play(1);
            Game.Drag(360, 190, 360 + dx, 190 + dy);

            Vector2 v = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().velocity;
            if (step == null) Assert.Equal(Vector2.zero, v);
            else Assert.Equal(step.Value, (int)System.Math.Round(v.x / v.y * 10.5f));
            // The out-of-range log appears only for the 112° drag, not for the too-short one.
            Assert.Equal(dx == 300 && dy == -120, Engine.Logs.Contains("범위초과"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheWindChangesEveryChangeWindThrows()
        {
            Select(3);
            CLimitController limit = Get<CLimitController>("GameManager");
            limit.LimitNum = 10;
            // Earlier logs are cleared so only these five calls are counted.
            Engine.Logs.Clear();
            for (int i = 0; i < 5; i++) limit.UpdateLimitNum();

            // Stage 3 changes the wind every 2 throws, so five throws give two changes.
            Assert.Equal(2, limit.ChangeWind);
            Assert.Equal(2, Engine.Logs.Count(l => l == "바람변경 시작!"));
            Assert.Empty(Engine.Exceptions);
        }

        // types scored by tens count every 10 points; the others count once the clear score is reached
        [Theory]
        [InlineData(1, "0/1 0/1 1/1")]
        [InlineData(4, "1/1 2/1 3/1")]
        public void TheMissionScore(int typeNum, string texts)
        {
            Select(1);
            // The type is changed after Select, so the same stage scores under type 1 and type 4.
            Get<CStageLoadInfoManager>("StageLoadInfoManager").TypeNum = typeNum;
            CScoreController score = Score;
            var shown = new string[3];
            for (int i = 0; i < 3; i++)
            {
                score.UpdateScore(10);
                shown[i] = Game.Text("ScoreText");
            }
            // Type 1 shows 1/1 only at 30 points, while type 4 counts each 10 points, going past
            // the clear count to 3/1.
            Assert.Equal(texts, string.Join(" ", shown));
        }

        [Fact]
        public void TheLastThrowClearsOrFails()
        {
            Select(1);
            // A score of 30 already meets stage 1's mission, so using the last throw clears the
            // stage rather than failing it.
            Score.CurrentScore = 30;
            CLimitController limit = Get<CLimitController>("GameManager");
            limit.LimitNum = 1;
            limit.UpdateLimitNum();
            Game.Wait(2);

            Assert.Equal("X0", Game.Text("LimitText"));
            Assert.True(Active("MissionClearPanel"));
            Assert.False(Active("MissionFailPanel"));
            Assert.Equal(0f, Time.timeScale);
            Assert.Empty(Engine.Exceptions);
        }

        // line k of the stage data is stage k; the last stage has no next one
        [Fact]
        public void AfterAClearTheNextStageBecomesCurrent()
        {
            Select(99);
            // Stage 99's next is 100; moving on from it makes 100 current, and the next stays 100,
            // since the last stage has none after it.
            Game.Click("UIManager", "UpdateNextStageInfo");

            Assert.Equal(100, Get<CStageLoadInfoManager>("StageLoadInfoManager").StageNum);
            Assert.Equal(100, Get<CNextStageLoadInfo>("StageLoadInfoManager").StageNum);
            Assert.Empty(Engine.Exceptions);
        }

        [Theory]
        [InlineData("", 1)]
        [InlineData(",ADREMOVE=YES", 0)]
        public void EveryFourthGoFromStage5ShowsAnAd(string prefs, int shown)
        {
            Select(5, prefs);
            // Four more goes after stage 5 bring one interstitial ad, and none when ADREMOVE=YES.
            for (int i = 0; i < 4; i++)
            {
                Game.Click("UIManager", "LoadFadeScene");
                Game.Wait(0.1f);
            }
            Assert.Equal(shown, InterstitialAd.ShowCount);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
