/*
 * Drives the lobby scene through Game and Engine and checks that stage buttons open up to the
 * saved best stage and that a locked stage loads nothing. Test parallelization is turned off for
 * the whole assembly because these tests share static engine, PlayerPrefs and field state.
 */
using System.Linq;
using NinjaShot.Example;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NinjaShot.Tests
{
    public class LobbyTests
    {
        [Fact]
        public void LobbyOpensTheStagesUpToTheBestStage()
        {
            // With STAGE=30 the open boundary falls between Stage30 and Stage31, and BestScoreText
            // reads it as 30 of the 100 active stage objects counted below.
            Game.Start("STAGE=30,GOLD=1200");
            Engine.Run(0.2f);

            Assert.Equal(100, Engine.Objects.Count(o => o.GetComponent<CStageInfo>() != null && o.activeInHierarchy));
            Assert.True(GameObject.Find("Stage30").GetComponent<CStageInfo>()._IsOpen);
            Assert.False(GameObject.Find("Stage31").GetComponent<CStageInfo>()._IsOpen);
            Assert.Equal(1f, GameObject.Find("Stage30").GetComponent<Image>().color.r);
            Assert.Equal(1587f, ((RectTransform)GameObject.Find("Contents").transform).anchoredPosition.y);
            Assert.Equal("1200", Game.Text("GoldText"));
            Assert.Equal("30/100", Game.Text("BestScoreText"));
            Assert.Equal(0f, PlayerPrefs.GetFloat("BGM", -1));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ALockedStageLoadsNothing()
        {
            Game.Start("STAGE=2");
            // Stage3 is one past the saved best stage of 2, so the click must leave the scene at
            // _loby and StageNum at 0.
            Game.Click("Stage3", "ClickToStageBtn");
            Game.Wait(1);

            Assert.Equal("_loby", Application.loadedLevelName);
            Assert.Equal(0, GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>().StageNum);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
