using System;
using NinjaShot.Example;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace NinjaShot.Tests
{
    /// <summary>The challenge mode through the example's _Challenge scene, the game-server stand-in on a free port.</summary>
    public class ChallengeTests : IDisposable
    {
        readonly ServerStandIn _Server = new ServerStandIn();

        /// <summary>
        /// Tests here set statics such as CNetWorkManager._IsGoogleLogin, so they are reset before
        /// each test's scene loads; otherwise one test's flags would reach the next.
        /// </summary>
        public ChallengeTests() { Story.FreshStatics(); }

        public void Dispose() { _Server.Dispose(); }

        /// <summary>
        /// These properties look objects up by name on every read, so after a scene load they
        /// return the new scene's components; if the object is absent, GetComponent on null throws.
        /// </summary>
        static CC_DataManager Data { get { return GameObject.Find("ChallengeManager").GetComponent<CC_DataManager>(); } }
        static CC_ScoreController Score { get { return GameObject.Find("ChallengeManager").GetComponent<CC_ScoreController>(); } }
        static CChallengeLoadData LoadData { get { return GameObject.Find("StageLoadInfoManager").GetComponent<CChallengeLoadData>(); } }

        /// <summary>From the lobby (challenge open: stage 40, a nickname) into the challenge; the seed picks the play style.</summary>
        static void Play(int style, string prefs = "", bool begin = true)
        {
            // The prefs argument is appended to the preset list, so it must start with a comma:
            // Play(1, ",RANK=3") gives "STAGE=40,ID=tester,RANK=3".
            Game.Start("STAGE=40,ID=tester" + prefs);
            // The seed is set before the scene loads so the challenge's random pick is
            // reproducible: style 1 gives type 60 and style 2 gives type 63 in the tests below.
            UnityEngine.Random.InitState(style);
            Engine.LoadScene("_FadeScene_Challenge");
            // A tenth of a second lets the fade scene hand over to the challenge scene.
            Engine.Run(0.1f);
            // With begin false the MissionPanel stays up with time stopped, for tests that check
            // the start itself.
            if (!begin) return;
            Game.Click("MissionPanel", "UpdateWind");
            // Two seconds let the wind clip finish and bring the first dagger.
            Game.Wait(2);
        }

        /// <summary>A throw straight up (at the middle target) or to the right (out of the field), in calm wind.</summary>
        static void Throw(bool up = true)
        {
            // The wind is reset before every throw, because it can change after throws, so an
            // upward drag always reaches the middle target.
            GameObject.Find("WindController").GetComponent<CC_WindController>().WindLevel = 0;
            // Drags start at the dagger's spawn point (360,190); the right-hand drag goes level to
            // x 700 and leaves the field.
            if (up) Game.Drag(360, 190, 360, 700);
            else Game.Drag(360, 190, 700, 190);
            Game.Wait(3);
        }

        /// <summary>The last throw.</summary>
        static void End()
        {
            // One throw left makes the next throw the last, which ends the challenge; the extra
            // two seconds let the result panels come up.
            LoadData.LimitNum = 1;
            Throw();
            Game.Wait(2);
        }

        [Theory]
        [InlineData(1, 60, null)]
        [InlineData(2, 63, "t5")]
        public void StartShowsTheTypeThenTheWindBringsTheRentedDagger(int style, int type, string clip)
        {
            // RENTAL=2 should give the Dagger2 sprite checked below, and begin false keeps the
            // mission panel up.
            Play(style, ",RENTAL=2", false);
            Assert.Equal(type, Data.CurrentType);
            Assert.Equal(200, Score.ClearScore);
            // X14 is the throw count when no LIMIT pref is given; the results tests get 14 again.
            Assert.Equal("X14", Game.Text("LimitText"));
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("MissionPanel", Game.ActivePanels());
            // Style 1 (type 60) shows its targets at once, while style 2 plays the info panel's
            // clip instead.
            if (clip == null) Assert.NotNull(GameObject.Find("Target2"));
            else Assert.Equal(clip, GameObject.Find("MissionInfoPanel").GetComponent<Animator>().CurrentState);

            Game.Click("MissionPanel", "UpdateWind");
            Game.Wait(2);
            Assert.DoesNotContain("MissionPanel", Game.ActivePanels());
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal("Dagger2", GameObject.Find("Player(Clone)").GetComponent<SpriteRenderer>().sprite.name);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AHitScoresAndADaggerLeavingTheFieldCostsAThrow()
        {
            Play(1);
            Throw();
            // One hit scores 100 and costs a throw, 14 to 13.
            Assert.Equal("100", Game.Text("ScoreText"));
            Assert.Equal(100, Score.CurrentScore);
            Assert.Equal(13, LoadData.LimitNum);
            Assert.Equal("X13", Game.Text("LimitText"));
            Assert.Contains("Hit", AudioSource.Played);

            Throw(false);
            Assert.Equal("100", Game.Text("ScoreText"));
            // ScoreText keeps 100 while CurrentScore falls to 0, and the miss still costs a throw,
            // 13 to 12.
            Assert.Equal(0, Score.CurrentScore); // reset with CC_Patten10's count
            Assert.Equal(12, LoadData.LimitNum);
            Assert.NotNull(GameObject.Find("Player(Clone)"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ADragThrowsADaggerMadeInTheDragsOwnFrame()
        {
            Play(1, "", false);
            Game.Click("MissionPanel", "UpdateWind");
            // At 1.76 s no dagger exists yet, so the drag in Throw starts before it appears and
            // must throw the dagger made in that same frame.
            Game.Wait(1.76f); // the wind's clip makes the dagger as the drag begins
            Assert.Null(GameObject.Find("Player(Clone)"));
            Throw();
            Assert.Equal("100", Game.Text("ScoreText"));
            Assert.Equal(13, LoadData.LimitNum);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void WhenTheThrowsRunOutTheResultsShowScoreGoldMedalsAndRank()
        {
            Play(1, ",GOLD=100,MEDAL=7");
            CNetWorkManager._IsGoogleLogin = true;
            End();
            // With the login flag set, ending the challenge reports to two leaderboards and one
            // achievement, in this order.
            Assert.Equal(new[] { "LEADERBOARD_ID=0", "ACHIEVEMENT_ID_1=100", "LEADERBOARD_ID=1" }, Social.Reports); // signed in: the count up to this challenge
            Assert.Contains("ClearReWardPanel", Game.ActivePanels());
            Assert.Contains("ChallengeReSultPanel", Game.ActivePanels());
            Assert.Equal(new[] { "100", "+0", "+0", "1" },
                new[] { Game.Text("UserScoreText"), Game.Text("UserGoldText"), Game.Text("MedalText"), Game.Text("RankText") });
            // Gold stays at 100 and medals at 7 because a score of 100 earns nothing; CHALLENGE
            // counts one played challenge and RANK takes the new rank.
            Assert.Equal(new[] { 100, 1, 7, 1 },
                new[] { PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("CHALLENGE"), PlayerPrefs.GetInt("MEDAL"), PlayerPrefs.GetInt("RANK") });
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void WithTheServerDownTheResultsShowTheRankLastKnown()
        {
            Play(1, ",RANK=3");
            // Stopped before the last throw, so the end-of-challenge requests fail and RankText
            // falls back to the RANK pref, 3.
            _Server.Stop();
            End();
            Assert.Contains("ChallengeReSultPanel", Game.ActivePanels());
            Assert.Equal("3", Game.Text("RankText"));
            Assert.Empty(Engine.Exceptions);
        }

        [Theory]
        [InlineData("Escape", 0, "_Challenge", 14)]
        [InlineData("ToLoby", 3, "_Challenge", 20)]
        [InlineData("ToList", 0, "_loby", 14)]
        public void TheResultsLeadToAnotherChallengeOrToTheLobby(string button, int rental, string scene, int limit)
        {
            // With LIMIT=20, rental 0 still starts the next challenge with 14 throws while rental
            // 3 gives 20; only ToList goes to the lobby and sets CCheckList._IsChallenge.
            Play(1, ",RENTAL=" + rental + ",LIMIT=20");
            End();
            if (button == "Escape") Game.Key(KeyCode.Escape);
            else Game.Click("ChallengeReSultPanel", button);
            Game.Wait(0.1f);
            Assert.Equal(scene, Application.loadedLevelName);
            Assert.Equal(limit, LoadData.LimitNum);
            Assert.Equal(button == "ToList", CCheckList._IsChallenge);
            // The mission panel is up exactly when the challenge scene was loaded again.
            Assert.Equal(scene == "_Challenge", Game.ActivePanels().Contains("MissionPanel"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void EscapeStartsWhileTheMissionPanelIsUpThenPauses()
        {
            Play(1, "", false);
            // Escape on the mission panel starts play the way the UpdateWind click does; once play
            // runs, Escape toggles the pause and time scale.
            Game.Key(KeyCode.Escape);
            Assert.DoesNotContain("MissionPanel", Game.ActivePanels());
            Game.Wait(2);
            Game.Key(KeyCode.Escape);
            Assert.Contains("PausePanel", Game.ActivePanels());
            Assert.Equal(0f, Time.timeScale);
            Game.Key(KeyCode.Escape);
            Assert.DoesNotContain("PausePanel", Game.ActivePanels());
            Assert.Equal(1f, Time.timeScale);
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>
        /// Each pair is a score and the medals it earns: 399 gives none, 400 gives 5, and so on up
        /// to 80 at 1300.
        /// </summary>
        [Theory]
        [InlineData(399, 0)]
        [InlineData(400, 5)]
        [InlineData(700, 10)]
        [InlineData(900, 20)]
        [InlineData(1100, 30)]
        [InlineData(1200, 50)]
        [InlineData(1300, 80)]
        public void MedalsGoByTheScore(int score, int medals)
        {
            Play(1, ",MEDAL=7");
            // The score is set directly and the end panel called, skipping play; 1.5 s lets the
            // result texts fill in.
            Score.MyScore = score;
            Data.ShowChallengeEndPanel();
            Game.Wait(1.5f);
            Assert.Equal("+" + medals, Game.Text("MedalText"));
            // The MEDAL pref grows from 7 by the medals shown.
            Assert.Equal(7 + medals, PlayerPrefs.GetInt("MEDAL"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheClearScoreStepsAndAfterMaxStepTheRewardAndTheNextTypeComeIn()
        {
            Play(1);
            Throw();
            // Two hits of 100 reach ClearScore 200, which moves to step 2 and resets CurrentScore.
            Throw(); // 200: the clear score
            Assert.Equal(2, Data.Step);
            Assert.Equal(0, Score.CurrentScore);
            // Setting the minimum and maximum wind to 3 forces the value the third throw picks.
            Data.CurrentMinWind = Data.CurrentMaxWind = 3;
            Throw(); // the third throw: WindChangeIndex
            Assert.Equal("3", Game.Text("WindText"));
            Throw(); // step 3 > MaxStep 2
            // The fourth throw takes the step past MaxStep 2, so the next stage begins: StageCount
            // 2, step back to 1, type 61 and 100 gold.
            Assert.Equal(new[] { 2, 1, 61, 100 }, new[] { Data.StageCount, Data.Step, Data.CurrentType, Score.MyGold });
            Assert.Null(GameObject.Find("Type60"));
            Assert.Equal("t3", GameObject.Find("MissionInfoPanel").GetComponent<Animator>().CurrentState);

            Game.Wait(2);
            Assert.NotNull(GameObject.Find("Patten4Target(Clone)"));
            Score.AddScore(100);
            // Two AddScore calls reach 200 again, and one 0.02 s step is enough for the Patten4
            // targets to go.
            Score.AddScore(100); // the clear score clears the targets (gabage)
            Engine.Step(0.02f);
            Assert.Null(GameObject.Find("Patten4Target(Clone)"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AfterTheThirdStageTheChallengeEnds()
        {
            Play(2, ",GOLD=100");
            // Seed 2 starts at StageCount 4 with type 63, so stage s plays type 60 + s - 1; each
            // loop scores 100 until StageCount moves on.
            for (int stage = 4; stage <= 6; stage++)
            {
                Game.Wait(4); // the type's mission clip, then its targets
                Assert.Equal(60 + stage - 1, Data.CurrentType);
                while (Data.StageCount == stage) Score.AddScore(100);
            }
            Game.Wait(3);
            Assert.Contains("ChallengeReSultPanel", Game.ActivePanels());
            // The three stages end with 1000 points, 450 gold and 20 medals; the GOLD pref becomes
            // 100 + 450 = 550.
            Assert.Equal(new[] { "1000", "+450", "+20" }, new[] { Game.Text("UserScoreText"), Game.Text("UserGoldText"), Game.Text("MedalText") });
            Assert.Equal(550, PlayerPrefs.GetInt("GOLD"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ARankThatRoseShowsTheRankUpPanelBeforeTheResults()
        {
            Play(1, ",RANK=5");
            Data.ShowChallengeEndPanel();
            Game.Wait(1);
            Assert.Contains("RankingUpPanel", Game.ActivePanels());
            Assert.Equal("5 1", Game.Text("OldRankText") + " " + Game.Text("NewRankText"));
            // The rank-up panel stays two seconds, then gives way to the results.
            Game.Wait(2);
            Assert.DoesNotContain("RankingUpPanel", Game.ActivePanels());
            Assert.Contains("ChallengeReSultPanel", Game.ActivePanels());
            Assert.Equal("1", Game.Text("RankText"));
            Assert.Equal(1, PlayerPrefs.GetInt("RANK"));
            Assert.NotNull(GameObject.Find("UpImage").GetComponent<UnityEngine.UI.Image>().sprite);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
