/*
 * Plays the pop-up stages 11 to 22 and checks what each throw does to the shown targets. Throw
 * drags from the dagger either straight up or 155 px to a side with a shorter rise, then waits for
 * the result. Shown lists the active objects that carry CTarget, and PlaceOf finds the place whose
 * number text matches. Each test passes seed 3 to Play.
 */
using System.Linq;
using NinjaShot.Example;
using UnityEngine;
using UnityEngine.Host;
using Xunit;
using static NinjaShot.Tests.Story;

namespace NinjaShot.Tests
{
    public class PopUpPatternTests
    {
        // a drag from the dagger (360,190 on screen): up flies to x=0, 30° to x≈±2 at y=2.5 with no wind
        static void Throw(string place = "Middle", float wait = 2.5f)
        {
            // Middle goes up 310 px; Left and Right move ±155 px and up 268 px, which by the note
            // above lands near x ±2.
            Game.Drag(360, 190, 360 + (place == "Left" ? -155 : place == "Right" ? 155 : 0), place == "Middle" ? 500 : 458);
            Game.Wait(wait);
        }
        static GameObject[] Shown() { return Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<CTarget>() != null).ToArray(); }
        /// <summary>
        /// First throws if no place shows the number, so a stage without numbered places fails
        /// here.
        /// </summary>
        static string PlaceOf(string number) { return new[] { "Left", "Middle", "Right" }.First(p => Game.Text(p + "Number") == number); }

        // pop-ups 3, 7, 5, 6 (ninjas' clip events), 13, 33, 23, 24 and the animal of 32: each hit scores and one target shows
        [Theory]
        [InlineData(11, "Patten3", "1/3 2/3 3/3")]
        [InlineData(12, "Patten7", "0/1 0/1 1/1")]
        [InlineData(13, "Patten5", "1/3 2/3 3/3")]
        [InlineData(15, "Patten6", "1/3 2/3 3/3")]
        [InlineData(17, "Patten33", "1/3 2/3 3/3")]
        [InlineData(20, "Patten24", "1/3 2/3 3/3")]
        [InlineData(21, "Patten32", "0/1 0/1 1/1")]
        public void AHitHidesThePopUpAndAnotherShowsUntilTheClearScore(int stage, string patten, string scores)
        {
            Play(stage, seed: 3);
            Assert.True(Active(patten));
            // Each of the three rounds records the single shown target's height before its throw
            // and the score text after it.
            var shown = new string[3];
            var places = new float[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject target = Assert.Single(Shown());
                places[i] = target.transform.position.y;
                Throw();
                shown[i] = Game.Text("ScoreText");
            }
            // Stages 12 and 21 show 0/1 until the third hit, so 30 is a single step for them; the
            // other stages count each 10 as one third.
            Assert.Equal(scores, string.Join(" ", shown));
            Assert.Equal(30, Score.CurrentScore);
            Assert.True(Active("MissionClearPanel"));
            // A clear raises STAGE by one; stage 21 is left out of the height check.
            Assert.Equal(stage + 1, PlayerPrefs.GetInt("STAGE"));
            if (stage != 21) Assert.True(places.Distinct().Count() > 1); // it popped up elsewhere
            Assert.Empty(Engine.Exceptions);
        }

        // the hit one shows the wind's side: CPatten5Effect's impact clip, CPatten33Effect's sprite (the flight keeps the throw's wind)
        [Theory]
        [InlineData(13, 2, "rightimpact")]
        [InlineData(13, -1, "leftimpact")]
        [InlineData(17, 1, "Patten33Right")]
        [InlineData(17, -3, "Patten33Left")]
        public void TheHitTargetTurnsToTheWindsSide(int stage, int wind, string shows)
        {
            Play(stage, seed: 3);
            GameObject target = Shown().Single();
            Game.Drag(360, 190, 360, 500);
            // The wind is set after the drag, while the dagger flies, so the hit still scores 10
            // and the target's look follows the new sign: positive right, negative left.
            GameObject.Find("WindController").GetComponent<CWindController>().WindLevel = wind;
            Game.Wait(0.8f);

            Assert.Equal(10, Score.CurrentScore);
            Assert.Equal(shows, stage == 13 ? target.GetComponent<Animator>().CurrentState : target.GetComponent<SpriteRenderer>().sprite.name);
            Assert.Empty(Engine.Exceptions);
        }

        // stage 14: numbers 1..3 at random places; only the focused (white) one scores, a hit greys it and focuses the next
        [Fact]
        public void OrderedTargetsScoreOnlyInTurn()
        {
            Play(14, seed: 3);
            CTarget first = GameObject.Find("Patten8" + PlaceOf("1")).GetComponent<CTarget>();
            // Only the focused number is worth 10 and the rest 0, so hitting 2 first scores
            // nothing and leaves X8.
            Assert.Equal(10, first.TargetScore);
            Assert.Equal(0, GameObject.Find("Patten8" + PlaceOf("2")).GetComponent<CTarget>().TargetScore);

            Throw(PlaceOf("2"));
            Assert.Equal("0/3", Game.Text("ScoreText"));
            Assert.Equal("X8", Game.Text("LimitText"));
            Assert.Equal(10, first.TargetScore);

            Throw(PlaceOf("1"));
            Assert.Equal("1/3", Game.Text("ScoreText"));
            Assert.Equal(0, first.TargetScore);
            // The hit number greys to 0.588 red, while the next one turns white and becomes worth
            // 10.
            Assert.Equal(0.588f, GameObject.Find(PlaceOf("1") + "Number").GetComponent<UnityEngine.UI.Text>().color.r);
            Assert.Equal(Color.white.r, GameObject.Find(PlaceOf("2") + "Number").GetComponent<UnityEngine.UI.Text>().color.r);
            Assert.Equal(10, GameObject.Find("Patten8" + PlaceOf("2")).GetComponent<CTarget>().TargetScore);

            Throw(PlaceOf("2"));
            Throw(PlaceOf("3"));
            Assert.Equal("3/3", Game.Text("ScoreText"));
            Assert.True(Active("MissionClearPanel"));
            Assert.Empty(Engine.Exceptions); // the last number focuses no fourth one
        }

        // stage 18: the eagle numbered 2 before 1 (the others fly away); stage 22: a nutria scores and goes, then the rabbit
        [Theory]
        [InlineData(18, "0/3")]
        [InlineData(22, "1/2")]
        public void AWrongTargetWarnsAndFailsTheStage(int stage, string score)
        {
            Play(stage, seed: 3);
            // Stage 22 first needs a right hit on a nutria, which scores and is destroyed, so
            // after the rabbit hit the score still reads 1/2.
            if (stage == 22)
            {
                GameObject nutria = Shown().First(o => Sprite(o) == "Nutria");
                Throw(PlaceAt(nutria));
                Assert.True(nutria == null);
            }
            GameObject wrong = stage == 18 ? GameObject.Find("Eagle" + PlaceOf("2")) : Shown().Single(o => Sprite(o) == "Rabbit");
            GameObject[] others = Shown().Where(o => o != wrong).ToArray();
            // The 1 s wait is short enough to see the limit at X0 and the warning before the fail
            // panel comes 3 s later.
            Throw(PlaceAt(wrong), 1);
            Assert.Equal("X0", Game.Text("LimitText"));
            Assert.True(Active("Warning"));
            Game.Wait(3);

            Assert.True(Active("MissionFailPanel"));
            // The fail panel stops time at scale 0, and STAGE stays at the failed stage.
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(score, Game.Text("ScoreText"));
            Assert.Equal(stage, PlayerPrefs.GetInt("STAGE"));
            // On stage 18 every other eagle has flown left past x -5 with the flying sprite.
            if (stage == 18) Assert.All(others, o => Assert.True(o.transform.position.x < -5 && o.GetComponent<CPatten28Effect>()._eagle.sprite.name == "EagleFly"));
            Assert.Empty(Engine.Exceptions);
        }
        static string Sprite(GameObject o) { return o.GetComponent<SpriteRenderer>().sprite.name; }
        /// <summary>
        /// Targets left of x -1 count as Left, those right of 1 as Right, and the rest as Middle.
        /// </summary>
        static string PlaceAt(GameObject o) { float x = o.transform.position.x; return x < -1 ? "Left" : x > 1 ? "Right" : "Middle"; }
    }
}
