/*
 * Builds the _game scene when the engine loads it: a world holding the background, the bush and
 * the dagger's spawn point, a UI canvas, and a set of controllers that are wired together by
 * assigning each one's fields to the others. A shared GameScene object carries the canvas, the
 * world and the controllers that the pattern builders need. Its Pattens array collects the
 * inactive pattern objects, indexed by TypeNum minus one. Order matters: the wind and score
 * controllers are stored on the GameScene before any pattern is built, because targets copy them
 * when they are created. The finished array is handed to the pattern controller last.
 */
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using static NinjaShot.Example.Build;

namespace NinjaShot.Example
{
    /// <summary>The story's _game scene: a stage chosen in the lobby, played with the dagger.</summary>
    public static partial class Scenes
    {
        /// <summary>What the story's patterns share, for the builders of Pattens (Pattens[TypeNum-1], built inactive).</summary>
        public class GameScene
        {
            public Transform Canvas, World;
            /// <summary>
            /// One slot per TypeNum from 1 to 104, at index TypeNum-1; a TypeNum of 0 or above 104
            /// would throw IndexOutOfRangeException in Patten.
            /// </summary>
            public GameObject[] Pattens = new GameObject[104];
            public CPlayManager PlayManager;
            public CScoreController ScoreController;
            public CLimitController LimitController;
            public CWindController WindController;
            public GameObject MissionFailPanel;

            /// <summary>The (inactive) pattern object of a TypeNum, named as the code looks it up.</summary>
            public GameObject Patten(int typeNum)
            {
                // The assignment both stores and returns the new object, so a builder can fill the
                // slot and keep building on it in one call; calling this twice for the same
                // TypeNum replaces the slot, while the first object stays under World.
                return Pattens[typeNum - 1] = Obj("Patten" + typeNum, World, false);
            }
        }
        static partial void BuildPopUpPattens(GameScene game);
        static partial void BuildMovingPattens(GameScene game);
        static partial void BuildAnimalPattens(GameScene game);

        static partial void RegisterGame()
        {
            // BuildGame runs when the engine loads the scene by this name, as Game.Start does with
            // Engine.LoadScene.
            Engine.RegisterScene("_game", BuildGame);
        }

        static void BuildGame()
        {
            var game = new GameScene();
            Camera camera = MainCamera();
            Add<CCameraShaking>(camera.gameObject);
            Add<CBgmController>(camera.gameObject)._BtnClickSound = Build.Clip("BtnClick");
            Add<GoogleAnal>(Obj("GoogleAnal"));
            // The order of the seven clips is the index order the sound manager will see; keep it
            // when adding sounds.
            Add<CInGameSoundManager>(Obj("InGameSoundManager")).InGAmeSounds = new[] {
                Build.Clip("Throw"), Build.Clip("Hit"), Build.Clip("Sound4"), Build.Clip("Fail"), Build.Clip("Sound6"), Build.Clip("Sound7"), Build.Clip("Wind") };
            game.World = Obj("World").transform;
            Transform canvas = game.Canvas = Ui("Canvas").transform;
            // Both renderers are handed to the UI manager further down, together with the four
            // background sprites and the two bush sprites.
            SpriteRenderer bg = Sprite("Bg", game.World), bush = Sprite("Bush", game.World, 0, -5);

            GameObject gameManager = Obj("GameManager");
            // The pattern, score and limit controllers share one GameManager object, so
            // GetComponent on it reaches any of the three.
            CPattenController patten = Add<CPattenController>(gameManager);
            CScoreController score = game.ScoreController = Add<CScoreController>(gameManager);
            CLimitController limit = game.LimitController = Add<CLimitController>(gameManager);
            GameObject playManager = Obj("PlayManager");
            CPlayManager play = game.PlayManager = Add<CPlayManager>(playManager);
            CUIManager ui = Add<CUIManager>(Obj("UIManager"));

            // effects the targets make
            CPlayStorage storage = Add<CPlayStorage>(playManager);
            storage._TargetEffect = Prefab("TargetEffect");
            storage._TargetEffect2 = Prefab("TargetEffect2");
            storage._ScoreEffect = Prefab("ScoreEffect");
            // The score effect prefab gets its own text child and animator, so each copy made from
            // it carries them.
            CScoreEffect scoreEffect = Add<CScoreEffect>(storage._ScoreEffect);
            scoreEffect._ScoreText = Text("ScoreEffectText", storage._ScoreEffect.transform);
            scoreEffect._ScoreAni = Add<Animator>(storage._ScoreEffect);
            storage._TargetSound = Build.Clip("Hit");
            storage._ClearSound = Build.Clip("Clear");
            storage._BtnClickSound = Build.Clip("BtnClick");

            // the dagger
            GameObject dagger = DaggerPrefab("Dagger");
            // The dagger prefab gets a 0.3 by 0.6 box collider for the 2D physics that decides
            // hits.
            Add<BoxCollider2D>(dagger).size = new Vector2(0.3f, 0.6f);
            play._PlayerPrefab = dagger;
            // The spawn point at y -4.5 sits below the pattern 1 targets at y 2.5, so a dagger
            // thrown upward travels 7 units to reach them.
            play._PlayerGenPos = Obj("PlayerGenPos", game.World, 0, -4.5f).transform;
            play._TargetInterval = 1f;
            play._PattenConTroller = patten;
            play._LimitController = limit;

            // the pointer on the drag panel throws
            PointerTrigger drag = Add<PointerTrigger>(Ui("DragPanel", canvas));
            // Pointer down and pointer up both go to the PlayManager object; Game.Drag sends
            // exactly these two messages around its pointer move.
            drag.DownTarget = drag.UpTarget = playManager;
            drag.DownMethod = "PlayerTouchStart";
            drag.UpMethod = "PlayerTouchEnd";

            // the top bar: score, throws left, wind
            score._ScoreText = Text("ScoreText", canvas);
            limit._LimitText = Text("LimitText", canvas);
            CWindController wind = game.WindController = Add<CWindController>(Ui("WindController", canvas));
            wind._WindText = Text("WindText", wind.transform);
            wind._LeftWindImage = Image("LeftWindImage", wind.transform);
            wind._RightWindImage = Image("RightWindImage", wind.transform);
            wind._WindInfoImage = Image("WindInfoImage", wind.transform);
            // One wind controller is shared by the play manager, the limit controller and every
            // pattern 1 target.
            play._WindConTroller = limit._WindController = wind;

            // the wind shown big at the start of a round: its clip stops time, starts it, then makes the first dagger
            GameObject windImage = Ui("WindImage", canvas);
            // The clip's three events run StopTime, then StartTime, then MakePlayer.
            Animator windAni = wind._WindAni = Clip(Add<Animator>(windImage), "WindAni", 2f, 0.2f, "StopTime", 1.8f, "StartTime", 2f, "MakePlayer");
            // With UnscaledTime the animator ignores Time.timeScale, so the clip keeps running and
            // reaches its later events even if an earlier event stops scaled time.
            windAni.updateMode = AnimatorUpdateMode.UnscaledTime;
            wind._CopyBackImage = Add<Image>(windImage);
            wind._CopyText = Text("CopyText", windImage.transform);
            wind._CopyLeftWindImage = Image("CopyLeftWindImage", windImage.transform);
            wind._CopyRightWindImage = Image("CopyRightWindImage", windImage.transform);
            wind._CopyMainWindImage = Image("CopyMainWindImage", windImage.transform);

            // the mission shown at the start; its StageStart's ShowWindInfo starts the round
            GameObject mission = Ui("MissionPanel", canvas);
            CMissionPanel missionPanel = Add<CMissionPanel>(mission);
            missionPanel._PlayManager = play;
            // The wind image's CWindAni points back at the mission panel, which holds the play
            // manager, so the round-start chain can reach the player.
            Add<CWindAni>(windImage)._MissioPanel = missionPanel;
            CStageStartController stageStart = Add<CStageStartController>(Ui("StageStart", mission.transform));
            Add<Animator>(stageStart.gameObject);
            stageStart._WindAnimation = windAni;
            ui._MissionPanelInfo = mission;
            ui._MissionTitleText = Text("MissionTitleText", mission.transform);
            ui._MissionClearScoreText = Text("MissionClearScoreText", mission.transform);
            ui._Mission_ICON_Image = Image("MissionIconImage", mission.transform);
            ui._ScoreImage = Image("ScoreImage", canvas);
            // Asks for as many mission icons as there are pattern slots (104), one per TypeNum.
            ui._Mission_Icons = Arts("MissionIcon", game.Pattens.Length);
            ui._Sprite_BgNums = Arts("Bg", 4);
            ui._BushSprite = Art("Bush1");
            ui._Bush2Sprite = Art("Bush2");
            ui._SpriteRender_Bg = bg;
            ui._BushRender = bush;

            // clear and fail
            GameObject clear = score._MissionClearPanel = Panel("MissionClearPanel", canvas);
            ui._MissionClearGoldText = Text("MissionClearGoldText", clear.transform);
            // The same fail panel object is held by the GameScene, the limit controller and,
            // below, the pause manager as Check2Panel; the clear panel likewise serves the score
            // controller and the pause manager.
            GameObject fail = game.MissionFailPanel = limit._MissionFailPanel = Panel("MissionFailPanel", canvas);
            ui._MissionFailAni = fail.GetComponent<Animator>();
            ui._MissionPanelReWardPanel = Panel("MissionFailReWardPanel", fail.transform);
            ui._MissionFailGoldText = Text("MissionFailGoldText", ui._MissionPanelReWardPanel.transform);
            score._PlayManager = limit._PlayManager = play;
            score._UIManager = ui;
            limit._ScoreController = score;

            // pause
            CPauseManager pause = Add<CPauseManager>(Obj("PauseManager"));
            pause._PausePanel = Panel("PausePanel", canvas);
            pause._PasueAni = pause._PausePanel.GetComponent<Animator>();
            Add<CChallengePopUpPanel>(Panel("ChallengePopUpPanel", pause._PausePanel.transform, true));
            pause._PasueBtnAni = Add<Animator>(Ui("PauseBtn", canvas));
            pause._FadePanel = Image("FadePanel", canvas, false).gameObject;
            // The pause manager gets both result panels, the clear panel and the fail panel.
            pause.Check1Panel = clear;
            pause.Check2Panel = fail;

            // tutorials of stages 1 and 2
            play._Level1Tutorial = Tutorial("Level1Tutorial", canvas);
            play._Level2Tutorial = Tutorial("Level2Tutorial", canvas);
            play._Level2Turoial2 = Tutorial("Level2Tutorial2", canvas);
            play._Level2Turoial3 = Tutorial("Level2Tutorial3", canvas);
            play._Level2Turoial4 = Tutorial("Level2Tutorial4", canvas);
            CLevel2TutorialPanel level2 = Add<CLevel2TutorialPanel>(Panel("Level2TutorialPanel", canvas));
            level2._Level2TutorailHand = Image("Level2TutorialHand", level2.transform).gameObject;

            // the patterns, by TypeNum
            BuildPatten1(game);
            BuildPopUpPattens(game);
            BuildMovingPattens(game);
            BuildAnimalPattens(game);
            // The controller receives the very array the builders filled, so this line has to come
            // after all four builders.
            patten.Pattens = game.Pattens;
        }

        static GameObject Tutorial(string name, Transform parent)
        {
            GameObject go = Ui(name, parent, false);
            // Unscaled time lets a tutorial animation play while scaled time is stopped.
            Add<Animator>(go).updateMode = AnimatorUpdateMode.UnscaledTime;
            return go;
        }

        /// <summary>TypeNum 1: three plain targets above the ninja; the middle one scores 10, the side ones 5.
        /// Each hit below the clear score changes the wind (CPatten1).</summary>
        static void BuildPatten1(GameScene game)
        {
            // Has the same effect as game.Patten(1): slot 0 gets an inactive object named Patten1
            // under World.
            GameObject patten = game.Pattens[0] = Obj("Patten1", game.World, false);
            Target(game, patten, "Target", 0, 2.5f, 10);
            Target(game, patten, "LeftTarget", -2f, 2.5f, 5);
            Target(game, patten, "RightTarget", 2f, 2.5f, 5);
        }

        static void Target(GameScene game, GameObject patten, string name, float x, float y, int score)
        {
            // Every target gets a CPatten1 linked to the GameScene's wind and score controllers,
            // so those two must be set before any pattern is built.
            GameObject go = Mark(patten.transform, name, x, y, score).gameObject;
            CPatten1 wind = Add<CPatten1>(go);
            wind._WindController = game.WindController;
            wind._ScoreController = game.ScoreController;
        }
    }
}
