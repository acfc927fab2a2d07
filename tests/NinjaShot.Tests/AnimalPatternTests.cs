using NinjaShot.Example;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using Xunit;
using static NinjaShot.Tests.Story;

namespace NinjaShot.Tests
{
    // the animals and dinosaurs of stages 71..81 (TypeNum 11, 12, 15, 17, 18, 20, 30, 101..104)
    public class AnimalPatternTests
    {
        // U: straight up (x 0), L/R: about 30° (x -2/2), F: 15° (x 1); wN: wait N seconds
        static void Throws(string throws)
        {
            foreach (string t in throws.Split(' '))
            {
                // InvariantCulture keeps "w1.9" at 1.9 seconds on machines whose culture uses a
                // decimal comma.
                if (t[0] == 'w') { Game.Wait(float.Parse(t.Substring(1), System.Globalization.CultureInfo.InvariantCulture)); continue; }
                // The end x is 360 plus index times 50 minus 200: L at 0 gives 160 (-200), U at 4
                // gives 360 (0), F at 6 gives 460 (+100), R at 8 gives 560 (+200). A letter not in
                // the string gives -1, so 110 (-250).
                Game.Drag(360, 190, 360 + "L...U.F.R".IndexOf(t) * 50 - 200, 500);
                // Two seconds let the dagger land and the next one come before the next drag.
                Game.Wait(2);
            }
        }
        static GameObject Find(string name) { return GameObject.Find(name); }
        static float Alpha(string name) { return Find(name).GetComponent<SpriteRenderer>().color.a; }

        [Theory]
        [InlineData(71, "U U U", "Head")]            // CPatten11Effect
        [InlineData(72, "L L L", "FrontLeftLeg")]    // CPatten12Effect
        [InlineData(73, "L U R", "Target1")]         // CPatten15Effect: each target fades when hit
        [InlineData(74, "L U R", "Tail")]            // CPatten17Effect
        [InlineData(77, "U w1.9 U U", "Head")]       // CPatten30Effect
        [InlineData(78, "U U w4 U", "Leg")]          // CPatten101Effect: the head target shows 4 s of 8
        [InlineData(79, "L U L U L U", "Leg")]       // CPatten102Effect after CPatten102_1Effect each time
        [InlineData(80, "R w2.5 L w2.5 R", "Leg1")] // CPatten103Effect: wait out each attack
        [InlineData(81, "U R w2 L", "Leg")]          // CPatten104MainEffect
        public void TheAnimalFadesOnClear(int stage, string throws, string part)
        {
            Play(stage);
            Throws(throws);
            // A further second lets the clear panel come up and the animal fade.
            Game.Wait(1);

            Assert.NotNull(Find("MissionClearPanel"));
            // A clear moves the saved STAGE on to the next stage.
            Assert.Equal(stage + 1, PlayerPrefs.GetInt("STAGE"));
            // Below 0.05 counts as faded out, so the part need not reach exactly zero.
            Assert.True(Alpha(part) < 0.05f);
            // The engine logs and collects callback exceptions instead of throwing them, so the
            // test has to check for them here.
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ABodyHitCostsAThrowAndTheyRunOut()
        {
            Play(71);
            Throws("L");
            // A body hit scores nothing but still spends a throw, and a new dagger comes.
            Assert.Equal(0, Score.CurrentScore);
            Assert.Equal("X3", Game.Text("LimitText"));
            Assert.Single(GameObject.FindGameObjectsWithTag("Player")); // the next dagger

            // Three more body hits use up the throws, and the extra second lets the fail panel
            // appear.
            Throws("R L R w1");
            Assert.NotNull(Find("MissionFailPanel"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheRhinosTargetCountsOnlyWhileShown()
        {
            Play(77);
            Throws("U");
            Assert.Equal(10, Score.CurrentScore);
            Assert.Equal(1f, Alpha("Target"));

            Throws("U"); // the rhino has hidden its target: the dagger glances off, no throw spent, none comes
            Assert.Equal(10, Score.CurrentScore);
            Assert.Equal("X3", Game.Text("LimitText"));
            Assert.Contains("충돌처리가완료되었습니다", Engine.Logs);
            Assert.Empty(GameObject.FindGameObjectsWithTag("Player"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheMouthTargetShowsForThreeSecondsThenTheHeadTargetIsBack()
        {
            Play(79);
            Throws("L");
            Assert.Null(Find("Patten102_1Target"));
            Assert.NotNull(Find("Patten102_2Target"));
            Assert.Equal("HeadOpen", Find("Head").GetComponent<SpriteRenderer>().sprite.name);
            Assert.Equal(0, Score.CurrentScore);

            // Together with the two seconds after the throw, four seconds have now passed, longer
            // than the three that the mouth target shows.
            Game.Wait(2);
            Assert.NotNull(Find("Patten102_1Target"));
            Assert.Null(Find("Patten102_2"));
            Assert.Equal("Head", Find("Head").GetComponent<SpriteRenderer>().sprite.name);
            Assert.Empty(Engine.Exceptions);
        }

        // 103: a hit deer makes the dinosaur attack 3.5 s, a hit on its body then fails the stage;
        // 104: a hit head makes it attack 2.5 s, a head hit then fails the stage (no throws left)
        [Theory]
        [InlineData(80, 200, 0, "Waring", "AttackPanel", "X3")]
        [InlineData(81, -200, -200, "Waring1", "WaringPanel", "X0")]
        public void AHitWhileItAttacksFailsTheStage(int stage, float first, float then, string warning, string panel, string limit)
        {
            Play(stage);
            // An offset of 200 matches R and -200 matches L, while 0 is straight up, as in Throws.
            Game.Drag(360, 190, 360 + first, 500);
            Game.Wait(2);
            Assert.NotNull(Find(warning));
            Game.Drag(360, 190, 360 + then, 500);
            // 0.8 s here plus 1.2 s below make the same two seconds that Throws waits.
            Game.Wait(0.8f);

            Assert.NotNull(Find(panel));
            Assert.Equal(limit, Game.Text("LimitText"));
            Game.Wait(1.2f);
            Assert.NotNull(Find("MissionFailPanel"));
            // A failed stage pauses the game by setting timeScale to 0.
            Assert.Equal(0f, Time.timeScale);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void OnlyTheFocusedNumberScores()
        {
            Play(75); // Target2 is 1, Target4 2, Target3 3, Target1 4
            Throws("R");
            Assert.Equal(0, Score.CurrentScore);
            Throws("U");
            Assert.Equal("1/3", Game.Text("ScoreText"));
            Assert.Equal(Color.white, Find("Target4").GetComponentInChildren<Text>().color);
            Assert.Equal(4, Find("Target2").GetComponent<SpriteRenderer>().sortingOrder); // lifted over the bush

            Throws("F R w1");
            Assert.Equal("3/3", Game.Text("ScoreText"));
            Assert.NotNull(Find("MissionClearPanel"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheCountdownBoardsLastHitScores50()
        {
            Play(76);
            Throws("U U");
            // Each countdown board hit before the last one scores 1.
            Assert.Equal(2, Score.CurrentScore);
            Assert.Equal("1", Game.Text("Patten20CountText"));

            Throws("U");
            // The last hit adds 50: 2 + 50 = 52.
            Assert.Equal(52, Score.CurrentScore);
            Assert.Null(Find("Patten20Canvas"));
            Assert.NotNull(Find("MissionClearPanel"));
            Assert.Empty(Engine.Exceptions);
        }

        // CPatten1 on TypeNum 1's targets: each hit short of the clear score changes the wind
        [Fact]
        public void PlainTargetsChangeTheWindAfterEachHit()
        {
            Play(1);
            CWindController wind = Find("WindController").GetComponent<CWindController>();
            Throws("U U");
            Assert.Equal(2, wind.Count);
            Throws("U");
            // The hit that reaches the clear score leaves the wind count unchanged.
            Assert.Equal(2, wind.Count);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
