/*
 * Plays stages 41 to 47 and checks moving, shuffling and countdown targets by throwing daggers at
 * them. Throw drags up from the dagger and waits for the flight. Until steps the engine in 0.02 s
 * frames until a condition holds, giving up after 1000 frames (20 s). ThrowAtMover uses both to
 * release a dagger just as a mover will reach x 0.
 */
using System;
using NinjaShot.Example;
using UnityEngine;
using UnityEngine.Host;
using Xunit;
using static NinjaShot.Tests.Story;

namespace NinjaShot.Tests
{
    // stages 41..47: TypeNums 2, 4, 14, 22 (moving), 9 (shuffle), 10 and 40 (countdown), no wind
    public class MovingPatternTests
    {
        // a drag from the dagger (360,190 on screen): straight up reaches y 2.5 at x 0 in about 0.5 s, dx 200 at x ±2
        static void Throw(float dx = 0)
        {
            Game.Drag(360, 190, 360 + dx, 500);
            Game.Wait(2);
        }
        static void Until(Func<bool> done)
        {
            // The 1000-step cap stops a condition that never comes true from hanging the test; the
            // caller's later asserts fail instead.
            for (int i = 0; i < 1000 && !done(); i++) Engine.Step(0.02f);
        }
        // straight up when a mover going left at speed is 0.5 s from x 0 (and the next dagger is there)
        static void ThrowAtMover(Transform mover, Func<float> speed)
        {
            // A mover at x with speed s covers s·0.5 leftward in half a second, so the throw waits
            // until x − s·0.5 is within 0.15 of 0; at speed 1.5 it fires near x 0.75, and at −1.5
            // near x −0.75. Daggers() > 0 also waits for the next dagger.
            Until(() => Daggers() > 0 && Mathf.Abs(mover.position.x - speed() * 0.5f) < 0.15f);
            Throw();
        }

        [Theory]
        [InlineData(42, "Patten4Target(Clone)", 1.5f)]  // the hit target goes on to the wall
        [InlineData(43, "Patten14Animal(Clone)", 0f)]   // the hit animal stops and fades
        public void TheGeneratorsMoversComeFromTheRight(int stage, string name, float speedAfterHit)
        {
            Play(stage);
            GameObject mover = GameObject.Find(name);
            CPatten4Movement move = mover.GetComponent<CPatten4Movement>();
            Assert.True(mover.transform.position.x < 4.5f);
            ThrowAtMover(mover.transform, () => move._movespeed);

            // One hit gives 10 points and 1 of 3 on the score text; the hit target keeps 1.5
            // speed, the animal drops to 0, and 4 s later either one has been destroyed.
            Assert.Equal(10, Score.CurrentScore);
            Assert.Equal("1/3", Game.Text("ScoreText"));
            Assert.Equal(speedAfterHit, move._movespeed);
            Game.Wait(4);
            Assert.True(mover == null);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheDeerTurnsAtTheWallsAndStopsOnClear()
        {
            Play(41);
            Transform deer = GameObject.Find("Patten2Deer").transform;
            Cpatten2Movement move = deer.GetComponent<Cpatten2Movement>();
            Assert.Equal(-1.5f, move._Movespeed); // it met the left wall and runs right
            Assert.True(deer.GetComponent<SpriteRenderer>().flipX);

            // Three hits of 10 reach 30 and clear the stage, after which the deer's speed is 0 and
            // the target's animator is off.
            for (int i = 0; i < 3; i++) ThrowAtMover(deer, () => move._Movespeed);

            Assert.Equal(30, Score.CurrentScore);
            Assert.Equal(0f, move._Movespeed);
            Assert.False(GameObject.Find("Patten2Target").GetComponent<Animator>().enabled);
            Assert.True(Active("MissionClearPanel"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheNoruRunsInThenTheDaggerComes()
        {
            Select(44);
            GameObject noru = GameObject.Find("Noru(Clone)");
            // Before the round starts the left wall is off and the noru has a solid collider; no
            // dagger exists until 5.5 s after the wind info is shown.
            Assert.False(Active("LeftWall"));
            Assert.False(noru.GetComponent<Collider2D>().isTrigger);
            Game.Click("StageStart", "ShowWindInfo");
            Game.Wait(3);
            Assert.Equal(0, Daggers());

            Game.Wait(2.5f);
            Assert.True(Active("LeftWall"));
            Assert.Equal(1, Daggers());
            Cpatten2Movement move = noru.GetComponent<Cpatten2Movement>();
            for (int i = 0; i < 3; i++) ThrowAtMover(noru.transform, () => move._Movespeed);

            Assert.Equal(30, Score.CurrentScore);
            Assert.True(noru == null); // faded out
            Assert.True(Active("MissionClearPanel"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheRedTargetShowsTheTargetsSwapAndItScores()
        {
            Play(45, seed: 2);
            Assert.Equal(1f, Score._Patten10.Patten10Score); // CScoreController resets the countdown for TypeNum 9
            GameObject red = GameObject.FindGameObjectWithTag("ClearTarget");
            float from = red.transform.position.x;
            Assert.Equal(0, Daggers());
            Game.Wait(3);

            // After 3 s the targets have swapped places, so the red one's x has changed, and it
            // shows the plain target sprite until it is hit.
            Assert.NotEqual(from, red.transform.position.x, 0);
            Assert.Equal("Patten9Target", red.GetComponent<SpriteRenderer>().sprite.name);
            // The target's x rounded to whole units, times 100, gives the drag offset by Throw's
            // rule of dx 200 for x ±2, so a red target at x 2 gets dx 200.
            Throw((float)Math.Round(red.transform.position.x) * 100);

            Assert.Equal(10, Score.CurrentScore);
            Assert.Equal("Patten9RedTarget", red.GetComponent<SpriteRenderer>().sprite.name);
            Assert.True(Active("MissionClearPanel"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void OnlyTheRedTargetScores()
        {
            Play(45);
            Game.Wait(3);
            foreach (GameObject cell in GameObject.Find("Patten9").GetComponent<CPatten9>()._Patten9s)
                if (cell.tag != "ClearTarget") Throw((float)Math.Round(cell.transform.position.x) * 100);
            Game.Wait(1);

            Assert.Equal(0, Score.CurrentScore);
            Assert.Equal("X0", Game.Text("LimitText"));
            Assert.True(Active("MissionFailPanel"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void EachHitCountsDownAndTheLastScores50()
        {
            Play(46);
            // The counter starts at 5; each of the first four hits counts it down and scores 1,
            // and the fifth scores 50, so the score goes 4 and then 54.
            Assert.Equal("5", Game.Text("Patten10ScoreText"));
            for (int i = 0; i < 4; i++) Throw();
            Assert.Equal("1", Game.Text("Patten10ScoreText"));
            Assert.Equal(4, Score.CurrentScore);
            Assert.Equal("0/1", Game.Text("ScoreText"));

            Throw();
            Assert.Equal(54, Score.CurrentScore);
            Assert.Equal("1/1", Game.Text("ScoreText"));
            Assert.True(Active("MissionClearPanel"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheFirstCountdownBringsTheSecondWhoseLastHitClears()
        {
            Play(47);
            // Five hits empty the first counter, which hides it and starts the second at 5; five
            // more give 5 + 54 = 59 and fade the second's body to alpha 0.
            for (int i = 0; i < 5; i++) Throw();
            Assert.False(Active("Patten40_1"));
            Assert.Equal("input", GameObject.Find("Patten40_2").GetComponent<Animator>().CurrentState);
            Assert.Equal("5", Game.Text("Patten40_2ScoreText"));
            Assert.Equal(5, Score.CurrentScore);

            for (int i = 0; i < 5; i++) Throw();
            Assert.Equal(59, Score.CurrentScore);
            Assert.False(Active("Patten40_2Canvas"));
            Assert.Equal(0f, GameObject.Find("Patten40_2Body").GetComponent<SpriteRenderer>().color.a, 2);
            Assert.True(Active("MissionClearPanel"));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
