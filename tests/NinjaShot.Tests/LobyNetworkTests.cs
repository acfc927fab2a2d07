/*
 * Checks the lobby actions that reach the server before they act: challenge entry, nickname,
 * challenge play, ranking, Google sign-in and the reward ad. Each test starts the lobby with
 * prefs, clicks a method on a named object and waits for the reply. The last theory stops _Server
 * first and expects every action to end on the network error panel, with no prefs written, no
 * sign-in, no reports and no ad shown. CNetWorkManager._IsGoogleLogin is static, so it is cleared
 * both when a test instance is built and when it is disposed.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using NinjaShot.Example;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using Xunit;

namespace NinjaShot.Tests
{
    /// <summary>The lobby's buttons that check the server first, with the server stand-in on a free loopback port.</summary>
    public class LobyNetworkTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own server, and Dispose
        /// shuts it down.
        /// </summary>
        readonly ServerStandIn _Server = new ServerStandIn();

        public LobyNetworkTests() { CNetWorkManager._IsGoogleLogin = false; }

        public void Dispose()
        {
            _Server.Dispose();
            // Cleared again so a sign-in made in this test is not left in the static for later
            // tests.
            CNetWorkManager._IsGoogleLogin = false;
        }

        /// <summary>
        /// Starts the lobby with the given prefs and presses the challenge button; the 0.5 s wait
        /// lets the check finish and open its panel.
        /// </summary>
        static void EnterChallenge(string prefs)
        {
            Game.Start(prefs);
            Game.Click("StageLoadInfoManager", "CheckPlayerStage2");
            Game.Wait(0.5f);
        }

        [Theory]
        [InlineData("STAGE=39", "RockInfoPanel")]
        [InlineData("STAGE=40", "NickNamePanel")]
        [InlineData("STAGE=40,ID=Ninja", "ChallengeShopPanel")]
        public void ChallengeButtonShowsTheLockedTheNickNameOrTheShopPanel(string prefs, string panel)
        {
            EnterChallenge(prefs);

            Assert.Contains(panel, Game.ActivePanels());
            // Only the shop case hides the lobby and level select panels and lets the fade image
            // drop below 0.1 alpha; the other two rows keep both panels and the fade.
            bool shop = panel == "ChallengeShopPanel";
            Assert.Equal(!shop, Game.ActivePanels().Contains("LobyPanel"));
            Assert.Equal(!shop, Game.ActivePanels().Contains("LevelSelectPanel"));
            Image fade = Engine.Objects.First(o => o.name == "FadeOut").GetComponent<Image>();
            Assert.Equal(shop, fade.color.a < 0.1f);
            // The lock image exists only for stage 39, one below the 40 that the other rows use to
            // unlock the challenge.
            Assert.Equal(prefs == "STAGE=39", GameObject.Find("RockImage") != null);
            if (prefs == "STAGE=39")
            {
                Game.Click("StageLoadInfoManager", "CloseChallengePanel");
                Assert.DoesNotContain("RockInfoPanel", Game.ActivePanels());
            }
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void NickNameIsStoredAndOpensTheShop()
        {
            EnterChallenge("STAGE=40");
            Game.Type("NickNameInput", "Ninja");
            Game.Click("NetWorkManager", "Challenge_NickNamePanelConnectCheck");
            Game.Wait(1.2f);

            Assert.Equal("Ninja", PlayerPrefs.GetString("ID"));
            Assert.Equal(new[] { "ChallengeShopPanel" }, Game.ActivePanels());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AnEmptyNickNameShowsTheErrorThatClearsTheField()
        {
            EnterChallenge("STAGE=40");
            // A single space counts as empty: the error panel opens, closing it clears the field
            // and returns to the nickname panel, and no ID is saved.
            Game.Type("NickNameInput", " ");
            Game.Click("NetWorkManager", "Challenge_NickNamePanelConnectCheck");
            Game.Wait(1.2f);

            Assert.Contains("NickNameErrorPanel", Game.ActivePanels());
            Game.Click("NickNameErrorPanel", "ErrorInfoOff");
            Assert.Equal("", GameObject.Find("NickNameInput").GetComponent<InputField>().text);
            Assert.Equal(new[] { "LobyPanel", "LevelSelectPanel", "NickNamePanel" }, Game.ActivePanels());
            Assert.Equal("", PlayerPrefs.GetString("ID"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void PlayTheChallengeLoadsItsFadeScene()
        {
            EnterChallenge("STAGE=40,ID=Ninja,CHALLENGE=3");
            Game.Click("ChallengeManager", "ChallengePlayNetWorkConnectCheck");
            // The loading panel shows at once on click and is gone by 0.4 s; after 0.6 s more
            // either the fade scene or the challenge scene may be loaded, so both names are
            // accepted.
            Assert.Contains("ServerLodingPanel", Game.ActivePanels());
            Game.Wait(0.4f);

            Assert.DoesNotContain("ServerLodingPanel", Game.ActivePanels());
            Assert.NotNull(GameObject.Find("FadeOutImage"));
            Assert.Equal("Pressed", GameObject.Find("ChallengePlayBtn").GetComponent<Animator>().CurrentState);
            // Exactly one analytics event is recorded, and with CHALLENGE=3 its last two fields
            // both come out as 3.
            Assert.Equal(new[] { "챌린지|플레이횟수|3|3" }, GoogleAnalyticsV4.Events);
            Game.Wait(0.6f);
            Assert.Contains(Application.loadedLevelName, new[] { "_FadeScene_Challenge", "_Challenge" });
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void RankingShowsMedalsAndRank()
        {
            Game.Start("MEDAL=12,RANK=3");
            Game.Click("NetWorkManager", "RankBtnNetWorkConnectCheck");
            Game.Wait(1);

            Assert.Contains("RankPanel", Game.ActivePanels());
            Assert.Equal("12", Game.Text("MedalText"));
            Assert.Equal("3", Game.Text("RankText"));
            Assert.Empty(Engine.Exceptions);
        }

        [Theory]
        [InlineData("GoogleLogin_AcievementConnectCheck", "AchievementsUI")]
        [InlineData("GoogleLogin_LeaderBoardConnectCheck", "LeaderboardUI")]
        public void GoogleSignsInAndShowsItsUi(string method, string ui)
        {
            Game.Start();
            Game.Click("NetWorkManager", method);
            Game.Wait(1.2f);

            // Both sign-in paths set the shared static flag and report exactly one UI, the one
            // matching the method.
            Assert.True(CNetWorkManager._IsGoogleLogin);
            Assert.Equal(new[] { ui }, Social.Reports);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void RewardAdAddsGold()
        {
            // The ad is shown once and adds 100 gold: 500 becomes 600 in prefs and in the shop
            // text, and the shop stays the only panel.
            EnterChallenge("STAGE=40,ID=Ninja,GOLD=500");
            Game.Click("ReWardGoldManager", "ReWardGoldBtnNetWorkConnectCheck");
            Game.Wait(1.2f);

            Assert.Equal(1, RewardBasedVideoAd.ShowCount);
            Assert.Equal(600, PlayerPrefs.GetInt("GOLD"));
            Assert.Equal("600", Game.Text("ChallengeGoldText"));
            Assert.Equal(new[] { "ChallengeShopPanel" }, Game.ActivePanels());
            Assert.Empty(Engine.Exceptions);
        }

        [Theory]
        [InlineData("NetWorkManager", "Challenge_NickNamePanelConnectCheck")]
        [InlineData("ChallengeManager", "ChallengePlayNetWorkConnectCheck")]
        [InlineData("NetWorkManager", "RankBtnNetWorkConnectCheck")]
        [InlineData("NetWorkManager", "GoogleLogin_AcievementConnectCheck")]
        [InlineData("NetWorkManager", "GoogleLogin_LeaderBoardConnectCheck")]
        [InlineData("ReWardGoldManager", "ReWardGoldBtnNetWorkConnectCheck")]
        public void ServerDownShowsTheNetworkError(string obj, string method)
        {
            // Stopping the server before the lobby starts makes every row fail its check; the 2.5
            // s wait leaves room for the error panel to appear.
            _Server.Stop();
            EnterChallenge("STAGE=40,ID=Ninja,GOLD=500");
            Game.Click(obj, method);
            Game.Wait(2.5f);

            Assert.Equal(new[] { "ChallengeShopPanel", "NetWorkErrorPanel" }, Game.ActivePanels());
            Assert.Equal("_loby", Application.loadedLevelName);
            Assert.False(CNetWorkManager._IsGoogleLogin);
            Assert.Empty(Social.Reports);
            Assert.Equal(0, RewardBasedVideoAd.ShowCount);
            // The prefs must hold exactly the starting values plus BGM=0, so a failed action
            // writes no new ID, gold or other key.
            Assert.Equal("BGM=0, GOLD=500, ID=Ninja, STAGE=40", string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
