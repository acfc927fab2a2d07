/*
 * Exercises the challenge shop: dagger rental with its gold check and replacement prompt, in-app
 * purchases and restore, the interstitial ad, the example program's prefs rule, language settings
 * and the back key. OpenShop starts at stage 40 with ID ninja and enters the challenge through
 * CheckPlayerStage2. The language and device environment variables are saved when an instance is
 * built and written back in Dispose, and Story.FreshStatics runs on both sides of each test so
 * statics set in one test do not carry over.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using NinjaShot.Example;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace NinjaShot.Tests
{
    public class LobyShopTests : IDisposable
    {
        static readonly string[] _Settings = { "NINJASHOT_LANGUAGE", "NINJASHOT_DEVICE" };
        /// <summary>
        /// Captured per instance before any test changes the variables; an unset variable is saved
        /// as null and restored as unset, since SetEnvironmentVariable with null deletes it.
        /// </summary>
        readonly string[] _Saved = _Settings.Select(Environment.GetEnvironmentVariable).ToArray();

        public LobyShopTests() { Story.FreshStatics(); }

        public void Dispose()
        {
            for (int i = 0; i < _Settings.Length; i++) Environment.SetEnvironmentVariable(_Settings[i], _Saved[i]);
            Story.FreshStatics();
        }

        static void OpenShop(string prefs)
        {
            // The caller's prefs are appended after the fixed ones, so OpenShop("GOLD=3000") seeds
            // stage, ID and gold together.
            Game.Start("STAGE=40,ID=ninja," + prefs);
            Game.Click("StageLoadInfoManager", "CheckPlayerStage2");
            Game.Wait(0.5f);
        }

        /// <summary>
        /// Searches all engine objects, inactive ones included, because GameObject.Find would miss
        /// an inactive panel; First throws if the name is absent.
        /// </summary>
        static bool Active(string name) { return Engine.Objects.First(o => o.name == name).activeInHierarchy; }

        /// <summary>
        /// Asserts that exactly the named popup of the four is active, or none of them when shown
        /// is null; each popup's name is its failure message.
        /// </summary>
        static void Popups(string shown)
        {
            foreach (string p in new[] { "DaggerRentalPanel", "AlreadyRentalPanel", "RentalErrorPanel", "DaggerRentalCompletePanel" })
                Assert.True(Active(p) == (p == shown), p);
        }

        [Fact]
        public void RentingADaggerPaysItsPriceAndGivesTheChallengeItsThrows()
        {
            OpenShop("GOLD=3000");
            Game.Click("Dagger1", "PurchaseDagger");
            Game.Click("DaggerRentalPanel", "DaggerRentalPurchasePanelOff");
            Game.Click("Dagger2", "PurchaseDagger");
            Assert.Equal("x18", Game.Text("DaggerRentalLimitText"));
            Assert.Equal("2000", Game.Text("DaggerRentalPriceText"));
            Assert.Equal("Dagger2", GameObject.Find("DaggerRentalImage").GetComponent<Image>().sprite.name);

            Game.Click("DaggerRentalPanel", "CheckDaggerRentalPurchaseBtnClick");
            Popups("DaggerRentalCompletePanel");
            // 3000 less the 2000 price leaves 1000; RENTAL records dagger 2, and LIMIT holds its
            // 18 throws, which also reach the challenge loader.
            Assert.Equal((1000, 2, 18), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("RENTAL"), PlayerPrefs.GetInt("LIMIT")));
            Assert.Equal(18, GameObject.Find("StageLoadInfoManager").GetComponent<CChallengeLoadData>().LimitNum);
            Assert.Equal("1000", Game.Text("ChallengeGoldText"));
            // The rented dagger's timer shows 60 minutes in green markup, while the icon for the
            // unrented dagger 1 stays hidden.
            Assert.Equal("TIME <color=#00DC00FF>60</color>(m)", Game.Text("Dagger2Time"));
            Assert.False(Active("RentalIcon1"));

            Game.Click("DaggerRentalCompletePanel", "ChallegePurchasePanelOff");
            Game.Click("RentalIcon2", "ClickToRenTalIcon");
            Assert.Equal("X18", Game.Text("DaggerInfoText"));
            Assert.Equal("Dagger2", GameObject.Find("DaggerInfoImage").GetComponent<Image>().sprite.name);
            Assert.Empty(Engine.Exceptions);
        }

        [Theory]
        [InlineData("GOLD=500", null, "RentalErrorPanel", 0, 500)]
        [InlineData("GOLD=3000,RENTAL=1", "ClickToAlreadyRentalBtnClick", null, 1, 3000)]
        [InlineData("GOLD=3000,RENTAL=1", "ClickToRentalBtn", "DaggerRentalCompletePanel", 2, 1000)]
        public void RentalNeedsTheGoldAndAsksBeforeReplacingARental(string prefs, string answer, string panel, int rental, int gold)
        {
            // Rows: 500 gold is short of the 2000 price, so only the error shows; with RENTAL=1
            // the replace prompt appears, declining keeps rental 1 and all the gold, and accepting
            // charges 2000 and rents dagger 2.
            OpenShop(prefs);
            Game.Click("Dagger2", "PurchaseDagger");
            Game.Click("DaggerRentalPanel", "CheckDaggerRentalPurchaseBtnClick");
            // answer is null only in the row with no existing rental, so the replace prompt is
            // checked only where one must appear.
            if (answer != null)
            {
                Assert.True(Active("AlreadyRentalPanel"));
                Game.Click("AlreadyRentalPanel", answer);
            }

            Popups(panel);
            Assert.Equal((rental, gold), (PlayerPrefs.GetInt("RENTAL"), PlayerPrefs.GetInt("GOLD")));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AUsersBuyIsUnpaidAndChangesNothing()
        {
            OpenShop("GOLD=100");
            // All three products go through PurchaseProduct and restore goes through
            // InAppBtnEnableFalse, yet gold, ADREMOVE and analytics stay as they were; only the
            // restore button is hidden.
            foreach (string button in new[] { "Gold5000Btn", "Gold50000Btn", "AdRemoveBtn" }) Game.Click(button, "PurchaseProduct");
            Game.Click("RestoreBtn", "InAppBtnEnableFalse");

            Assert.Equal(100, PlayerPrefs.GetInt("GOLD"));
            Assert.Equal("", PlayerPrefs.GetString("ADREMOVE"));
            Assert.True(Active("AdRemoveBtn"));
            Assert.False(Active("RestoreBtn"));
            Assert.Empty(GoogleAnalyticsV4.Events);
            Assert.Empty(Engine.Exceptions);
        }

        [Theory]
        [InlineData("ninjatraning_5000gold", 5100, "", "(5천)골드 구매|000회_챌린지 플레이")]
        [InlineData("5000gold", 5100, "", "(5천)골드 구매|000회_챌린지 플레이")]
        [InlineData("ninjatraning_50000gold", 50100, "", "(5만)골드 구매|000회_챌린지 플레이")]
        [InlineData("50000gold", 50100, "", "(5만)골드 구매|000회_챌린지 플레이")]
        [InlineData("ninjatraning_adremove", 100, "YES", "(AD)구매|040_레벨 클리어")]
        [InlineData("adremove", 100, "YES", "(AD)구매|040_레벨 클리어")]
        public void APaidPurchaseGivesItsProduct(string id, int gold, string adRemove, string analytics)
        {
            using var server = new ServerStandIn();
            OpenShop("GOLD=100");
            // OnPurchaseComplete is called directly with a product ID, so the rows feed both the
            // long and the short ID for each product and expect the same result.
            GameObject.Find("InAppPurchaser").GetComponent<CInAppPurchaser>().OnPurchaseComplete(new Product(id));
            Game.Wait(0.1f);

            // The gold rows add to the starting 100, so 5000 gives 5100 and 50000 gives 50100; the
            // ad-removal rows leave gold at 100, set ADREMOVE to YES and hide its button.
            Assert.Equal((gold, adRemove), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetString("ADREMOVE")));
            if (adRemove == "") Assert.Equal(new[] { gold + "", gold + "" }, new[] { Game.Text("ChallengeGoldText"), Game.Text("ShopGoldText") });
            Assert.Equal(adRemove == "", Active("AdRemoveBtn"));
            Assert.StartsWith(analytics, Assert.Single(GoogleAnalyticsV4.Events));
            Assert.Empty(Engine.Exceptions);
        }

        [Theory]
        [InlineData("buyer", true, "RestoreSuccessPanel", "YES")]
        [InlineData("other", true, "RestoreFailPanel", "")]
        [InlineData("buyer", false, "RestoreFailPanel", "")]
        public void RestoreGivesBackTheAdRemovalOnlyToTheDeviceThatBoughtIt(string device, bool serverUp, string panel, string adRemove)
        {
            using var server = new ServerStandIn();
            // The purchase is made as device buyer on the first install; the variable is then
            // switched before the second OpenShop, which restores for that device.
            Environment.SetEnvironmentVariable("NINJASHOT_DEVICE", "buyer");
            OpenShop("GOLD=0");
            GameObject.Find("InAppPurchaser").GetComponent<CInAppPurchaser>().OnPurchaseComplete(new Product("ninjatraning_adremove"));
            Game.Wait(0.1f);
            // Stopping the server here makes the restore fail even for the buyer device, which is
            // the third row.
            if (!serverUp) server.Stop();
            Environment.SetEnvironmentVariable("NINJASHOT_DEVICE", device);

            OpenShop("GOLD=0"); // a fresh install
            Game.Click("InAppPurchaser", "CheckADREMOVEInfo");
            Assert.True(Active("ServerLoadingPanel"));
            Game.Wait(1.5f);

            Assert.False(Active("ServerLoadingPanel"));
            Assert.True(Active(panel));
            Assert.Equal(adRemove, PlayerPrefs.GetString("ADREMOVE"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheInterstitialAdLoadsOnceAndIsReloadedWhenTheLobbyLoadsAgain()
        {
            Game.Start();
            GameObject counter = GameObject.Find("AdmobCountCheck");
            // The interstitial lives in a static, so the one after the reload is compared by
            // reference to show that a new ad was made.
            InterstitialAd first = CAdmobCountCheck.InterstitialAds;
            Assert.True(first.IsLoaded());

            Engine.LoadScene("_loby");
            Engine.Step(0.02f);

            // After _loby reloads, exactly one CAdmobCountCheck object exists and it is the same
            // object as before, so the reload kept the first one and added no copy.
            Assert.Same(counter, Assert.Single(Engine.Objects, o => o.GetComponent<CAdmobCountCheck>() != null));
            Assert.NotSame(first, CAdmobCountCheck.InterstitialAds);
            Assert.True(CAdmobCountCheck.InterstitialAds.IsLoaded());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheExamplesStartCannotSetTheAdRemoval()
        {
            Engine.Reset();
            // Main returns 1 for prefs that include ADREMOVE, loads no scene and leaves the key
            // unset.
            Assert.Equal(1, Program.Main(new[] { "--prefs", "STAGE=5,ADREMOVE=YES", "wait", "1" }));
            Assert.Null(Application.loadedLevelName);
            Assert.Equal("", PlayerPrefs.GetString("ADREMOVE"));
        }

        [Theory]
        [InlineData("Korean", "게임을 종료하시겠습니까?", "표창 대여", "KoreanTitle", 350, "시간 ")]
        [InlineData("English", "Quit the game?", "DAGGER RENTAL", "Title", 300, "TIME ")]
        public void KoreanShowsTheKoreanTextsAndSprites(string language, string quit, string title, string sprite, float height, string time)
        {
            // The language variable selects the title sprite and its height (350 for Korean, 300
            // for English) and the quit, shop title and timer texts.
            Environment.SetEnvironmentVariable("NINJASHOT_LANGUAGE", language);
            Game.Start("STAGE=40,ID=ninja,GOLD=3000");
            // Escape opens the quit panel, whose text is checked before No closes it and the shop
            // is entered.
            Game.Key(KeyCode.Escape);
            Game.Wait(0.1f);
            Image image = GameObject.Find("TitleImage").GetComponent<Image>();
            Assert.Equal((sprite, height), (image.sprite.name, ((RectTransform)image.transform).sizeDelta.y));
            Assert.Equal(quit, Game.Text("QuitText"));

            Game.Click("QuitPanel", "ClickToNoBtn");
            Game.Click("StageLoadInfoManager", "CheckPlayerStage2");
            Game.Wait(0.5f);
            Game.Click("Dagger1", "PurchaseDagger");
            Game.Click("DaggerRentalPanel", "CheckDaggerRentalPurchaseBtnClick");

            Assert.Equal(title, Game.Text("ShopTitleText"));
            Assert.StartsWith(time, Game.Text("Dagger1Time"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void BackKeyOpensTheQuitPanelWhoseYesQuits()
        {
            CCheckList._IsSoundoff = true;
            Game.Start();
            Assert.Equal(0f, Camera.main.GetComponent<AudioSource>().volume);
            Game.Click("GoldEffect", "GoldEffect");
            Assert.False(Active("GoldEffect"));

            Game.Key(KeyCode.Escape);
            Game.Click("QuitPanel", "ClickToNoBtn");
            Assert.False(Active("QuitPanel"));
            Game.Key(KeyCode.Escape);
            Game.Click("QuitPanel", "ClickToYesBtn");

            Assert.True(Engine.QuitRequested);
            Assert.Empty(Engine.Exceptions);
        }

        [Theory]
        [InlineData("QuitPanel", "LobyPanel LevelSelectPanel", "QuitPanel")]
        [InlineData("RestoreFailPanel", "LobyPanel LevelSelectPanel", "RestoreFailPanel QuitPanel")]
        [InlineData("-LobyPanel", "LobyPanel LevelSelectPanel", "QuitPanel")]
        [InlineData("-LobyPanel -LevelSelectPanel ChallengeShopPanel", "LobyPanel LevelSelectPanel", "ChallengeShopPanel QuitPanel")]
        public void BackKeyGoesBackOneStep(string shown, string on, string off)
        {
            Game.Start();
            // Names with a leading - are turned off and the others turned on, so each row builds
            // its panel stack before a single Escape.
            foreach (string name in shown.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                Engine.Objects.First(o => o.name == name.TrimStart('-')).SetActive(!name.StartsWith("-"));
            Game.Key(KeyCode.Escape);

            // Escape closes QuitPanel or RestoreFailPanel, brings back the lobby and level select
            // panels when LobyPanel was off, and closes the shop to return to them, without
            // opening the quit panel in those cases.
            foreach (string name in on.Split(' ')) Assert.True(Active(name), name);
            foreach (string name in off.Split(' ', StringSplitOptions.RemoveEmptyEntries)) Assert.False(Active(name), name);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
