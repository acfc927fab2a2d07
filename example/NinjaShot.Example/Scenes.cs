/*
 * Registers the game's scenes with Engine by name and builds the lobby in code. The two fade
 * scenes only load their target scene. The game, challenge and play scenes come from the partial
 * Register methods. Loby builds, in order, the camera, the data object that holds the stage and
 * challenge data, the panels, the stage-button prefab, the user info manager and the challenge
 * entry. It then passes the filled LobyScene to the network and shop builders, which read its
 * fields.
 */
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.SceneManagement;
using static NinjaShot.Example.Build;

namespace NinjaShot.Example
{
    /// <summary>The scenes, built in code from the project's own components as the Unity editor holds them.</summary>
    public static partial class Scenes
    {
        public static void Register()
        {
            // The lobby builder is registered by method group; it runs when "_loby" is built.
            Engine.RegisterScene("_loby", Loby);
            // the fade scenes fade out, then load the scene they lead to
            Engine.RegisterScene("_FadeScene", () => SceneManager.LoadScene("_game"));
            Engine.RegisterScene("_FadeScene_Challenge", () => SceneManager.LoadScene("_Challenge"));
            // These are partial methods. If a partial method has no implementing part, C# removes
            // both its declaration and the call.
            RegisterGame();
            RegisterChallenge();
            RegisterPlay();
        }

        static partial void RegisterGame();
        static partial void RegisterChallenge();
        static partial void RegisterPlay();

        /// <summary>What the lobby's parts share, for the builders of its panels.</summary>
        public class LobyScene
        {
            /// <summary>
            /// Loby fills these fields before BuildLobyNetwork and BuildLobyShop run, so those
            /// builders can rely on them.
            /// </summary>
            public Transform Canvas;
            public GameObject LobyPanel, LevelSelectPanel, ChallengePanel, QuitPanel;
            public GameObject NickNamePanel, ChallengeShopPanel;
        }
        static partial void BuildLobyNetwork(LobyScene loby);
        static partial void BuildLobyShop(LobyScene loby);

        static void Loby()
        {
            var loby = new LobyScene();
            Camera camera = MainCamera();
            camera.gameObject.AddComponent<CBgmController>();
            Add<GoogleAnal>(Obj("GoogleAnal"));
            loby.Canvas = Ui("Canvas").transform;

            // the story's data, kept across scenes
            GameObject data = Obj("StageLoadInfoManager", null, true, "Data");
            data.AddComponent<CStageLoadInfoManager>();
            // CTotalDataManager and CNextStageLoadInfo sit on the same data object and are linked
            // just below.
            CTotalDataManager total = data.AddComponent<CTotalDataManager>();
            CNextStageLoadInfo next = data.AddComponent<CNextStageLoadInfo>();
            total._TotalData = Data("StageData.txt");
            total._NextLoadInfo = next;

            loby.LobyPanel = Ui("LobyPanel", loby.Canvas);
            loby.LevelSelectPanel = Ui("LevelSelectPanel", loby.Canvas);
            // This object is created under the name "ChallengeShopPanel" and starts hidden. It is
            // also stored as ChallengeShopPanel further down, so both LobyScene fields refer to
            // this one object.
            loby.ChallengePanel = Ui("ChallengeShopPanel", loby.Canvas, false);
            loby.QuitPanel = Panel("QuitPanel", loby.Canvas);
            Add<CGameEneBtn>(loby.QuitPanel);
            Add<CPauseChec>(Obj("PauseChec"))._LobyPanel = loby.LobyPanel; // back from a pause, the level list shows

            // the level list: one button per stage line, made from the stage prefab
            GameObject stage = Engine.Prefab(Ui("Stage"));
            stage.AddComponent<UnityEngine.UI.Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
            // The button's StageBtn clip fires LoadData. Unity delivers that event to components
            // on the same object, such as the CStageInfo added next.
            Clip(stage.AddComponent<Animator>(), "StageBtn", 0.3f, 0.25f, "LoadData");
            CStageInfo info = stage.AddComponent<CStageInfo>();
            info._StageNumText = Text("StageNumText", stage.transform);
            info._StageNumText.color = new Color(0.5f, 0.5f, 0.5f, 1f);
            GameObject content = Ui("Contents", loby.LevelSelectPanel.transform);
            total._StagePrefab = stage;
            total._Contents = content.transform;
            // The explicit cast throws InvalidCastException if the Ui object's transform is not a
            // RectTransform.
            total._ContentRect = (RectTransform)content.transform;

            GameObject dataManager = Obj("DataManager");
            CUserInfoManager user = dataManager.AddComponent<CUserInfoManager>();
            // The user and total managers hold references to each other.
            user._TotalDataManager = total;
            total._UserInfoManager = user;
            user._GoldText = Text("GoldText", loby.LobyPanel.transform);
            user._BestScoreText = Text("BestScoreText", loby.LevelSelectPanel.transform);
            user._ChallengeGoldText = Text("ChallengeGoldText", loby.ChallengePanel.transform);
            user._MedalSprites = Arts("Medal", 3);
            user._BtnClickSound = Build.Clip("BtnClick");
            user._QuitPanel = loby.QuitPanel;
            user._LobyPanel = loby.LobyPanel;
            user._LevelSelectPanel = loby.LevelSelectPanel;
            user._ChallengePanel = loby.ChallengePanel;

            // the challenge's entry and data (CChallengeLoadData lives with the story's data)
            CChallengeLoadData challenge = data.AddComponent<CChallengeLoadData>();
            challenge.LimitNum = 14;
            challenge._ChallengeData = Data("ChallengeData.txt");
            GameObject challengeBtn = Ui("ChallengeBtn", loby.LobyPanel.transform);
            challenge._ChallengeBtnAni = challengeBtn.AddComponent<Animator>();
            // RockImage is placed under the challenge button, and RockInfoPanel is placed on the
            // canvas.
            challenge._RockImage = Image("RockImage", challengeBtn.transform).gameObject;
            challenge._RockInfoPanel = Panel("RockInfoPanel", loby.Canvas);
            loby.NickNamePanel = challenge._NickNamepnael = Panel("NickNamePanel", loby.Canvas);
            challenge._NickNamePanelAni = loby.NickNamePanel.GetComponent<Animator>();
            challenge._lobyPanel = loby.LobyPanel;
            challenge._LevelSelectPanel = loby.LevelSelectPanel;
            loby.ChallengeShopPanel = challenge._ChallengeShopPanel = loby.ChallengePanel;
            // The fade image starts hidden and carries CFadeOut.
            challenge._FadeOut = Image("FadeOut", loby.Canvas, false).gameObject;
            challenge._FadeOut.AddComponent<CFadeOut>();

            // These run last because they read the LobyScene fields set above.
            BuildLobyNetwork(loby);
            BuildLobyShop(loby);
        }
    }
}
