/*
 * Drives the _play scene directly: the round start with tutorial, wind and patterns, throws by
 * drag, scoring and the next dagger, wind changes and the 3000-point clear. StartRound skips the
 * tutorial, picks pattern 5 with the 5 key and sets wind 0, so a straight drag flies up into
 * Target5. Daggers counts the objects tagged Player, so after a throw the flying dagger and the
 * next one are both counted.
 */
using System.Linq;
using NinjaShot.Example;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace NinjaShot.Tests
{
    public class PlayTests
    {
        static GameObject Find(string name) { return GameObject.Find(name); }
        static GameObject[] Daggers() { return GameObject.FindGameObjectsWithTag("Player"); }

        /// <summary>The _play round started in calm wind and pattern 5 (its target worth 1000, at 0,3) shown.</summary>
        static void StartRound()
        {
            Game.Start(null, "_play");
            Game.Click("TutorialManager", "ShowTutorialIcon");
            Game.Key(KeyCode.Alpha5);
            Find("WindManager").GetComponent<CWindManager>()._WindLevel = 0;
        }

        [Fact]
        public void RoundStartShowsTheTutorialTakesTheWindAndShowsPatterns()
        {
            // Seeding Random with 1 fixes the wind picked at the round start, which the later
            // asserts read as -5 with a left arrow.
            Random.InitState(1);
            Game.Start("type=3", "_play");
            Game.Key(KeyCode.W);
            Game.Wait(0.1f);
            Assert.Equal("_play", Application.loadedLevelName);
            CTouchAndDrag touch = Find("TouchAndDrag").GetComponent<CTouchAndDrag>();
            // Before the patterns show, the touch handler still holds wind 0; it takes -5 only
            // after ShowPatten.
            Assert.Equal(0, touch._WindLevel);

            Game.Click("TutorialManager", "ShowTutorialIcon");
            Game.Key(KeyCode.Alpha2);
            Game.Click("PattenManager", "ShowPatten");

            Assert.Equal(-5, touch._WindLevel);
            // The text shows only the size, 5, and the side shows through WindLeft being present
            // while WindRight is absent.
            Assert.Equal("5", Game.Text("WindLevelText"));
            Assert.NotNull(Find("WindLeft"));
            Assert.Null(Find("WindRight"));
            Assert.Equal(new[] { "GamePlayPanel", "DragPanel" }, Game.ActivePanels());
            Assert.NotNull(Find("Touch1"));
            Assert.NotNull(Find("Touch2"));
            Assert.Equal(new[] { "Patten2", "Patten4" }, Engine.Objects.Where(o => o.activeInHierarchy && o.name.StartsWith("Patten")
                && o.name != "PattenManager").Select(o => o.name));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ADragThrowsAndTheNextDaggerComesBackWithTheTouchObjects()
        {
            StartRound();
            Game.Drag(360, 300, 100, 700); // past the target, out of the field

            // A drag that counts spends one chance, leaving X9, and hides the touch objects while
            // the single dagger flies.
            Assert.Equal("X9", Game.Text("ChanceText"));
            Assert.Null(Find("Touch1"));
            Assert.Single(Daggers());

            // PlayerOuttoBackGround is clicked to act out the dagger leaving the field; 1.1 s
            // later the next dagger brings the count to 2 and the touch objects return.
            Game.Click("Target5", "PlayerOuttoBackGround");
            Game.Wait(1.1f);
            Assert.Equal(2, Daggers().Length);
            Assert.NotNull(Find("Touch1"));
            Assert.NotNull(Find("Touch2"));
            Game.Drag(360, 300, 100, 700);
            Assert.Equal("X8", Game.Text("ChanceText"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ADaggerInATargetScoresStopsAndTheNextComesAfterASecond()
        {
            StartRound();
            Game.Drag(360, 300, 360, 700);
            Game.Wait(0.8f); // the dagger flies up into the target

            Assert.Equal("1000/3000", Game.Text("ScoreText"));
            GameObject dagger = Daggers().Single();
            // A stuck dagger stops playing and turns kinematic, the touch handler is gone until
            // the next dagger comes, and the target plays ImPact.
            Assert.False(dagger.GetComponent<CPlayerMove>()._IsPlay);
            Assert.True(dagger.GetComponent<Rigidbody2D>().isKinematic);
            Assert.Equal("1000", Game.Text("ScoreEffect(Clone)"));
            Assert.Equal("ImPact", Find("Target5").GetComponent<Animator>().CurrentState);
            Assert.Null(Find("TouchAndDrag"));

            Game.Wait(1.1f);
            Assert.Equal(2, Daggers().Length);
            Assert.NotNull(Find("TouchAndDrag"));
            Assert.NotNull(Find("Touch1"));
            Assert.Equal(new[] { "GamePlayPanel", "DragPanel" }, Game.ActivePanels());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheWindChangesOnEveryFourthCount()
        {
            Game.Start(null, "_play");
            Animator ani = Find("WindImage").GetComponent<Animator>();
            // Two calls leave the animator unplayed; the third plays WindAni and shows the new
            // level's size.
            Game.Click("WindManager", "WIndUpdate");
            Game.Click("WindManager", "WIndUpdate");
            Assert.Null(ani.CurrentState);

            Game.Click("WindManager", "WIndUpdate");
            Assert.Equal("WindAni", ani.CurrentState);
            Assert.Equal(Mathf.Abs(Find("WindManager").GetComponent<CWindManager>()._WindLevel).ToString(), Game.Text("WindLevelText"));
            Assert.Empty(Engine.Exceptions);
        }

        [Theory]
        [InlineData(380, 720, false)] // under 0.3 world units both ways
        [InlineData(560, 300, false)] // 153 degrees, beyond +-135
        [InlineData(360, 1100, true)] // a second throw before the next dagger
        public void ADragOutsideTheRuleDoesNothing(float x2, float y2, bool thrown)
        {
            StartRound();
            // In the third row a first throw is made, so the second drag, though long enough,
            // comes before the next dagger and must change nothing.
            if (thrown) Game.Drag(360, 300, 360, 700);
            string chances = Game.Text("ChanceText");
            bool shown = Find("Touch1") != null;

            Game.Drag(360, 700, x2, y2);
            Assert.Equal(chances, Game.Text("ChanceText"));
            Assert.Equal(shown, Find("Touch1") != null);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheScoreStopsAt3000AndTheClearPanelShowsAfterASecond()
        {
            StartRound();
            Game.Drag(360, 300, 360, 700);
            // Setting the score to 2500 before the 1000-point hit lands shows the cap: 3500 is
            // held at 3000.
            CTest.Score = 2500;
            Game.Wait(0.8f);

            Assert.Equal("3000/3000", Game.Text("ScoreText"));
            Assert.Equal(3000, CTest.Score);
            // The clear panel comes a second after the hit and no next dagger is made; ReLoadScene
            // returns to the lobby.
            Game.Wait(1.1f);
            Assert.NotNull(Find("GameClearPanel"));
            Assert.Single(Daggers());
            Game.Click("TestManager", "ReLoadScene");
            Assert.Equal("_loby", Application.loadedLevelName);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
