/*
 * Builds the "_Challenge" scene entirely in code and wires its parts together by assigning fields.
 * One ChallengeManager object carries the data, score, limit and pattern controllers, which
 * reference each other. PlayManager makes and throws the dagger; the wind controller, panels and
 * pause manager hold the UI it drives. The field box and walls bound the play. Six inactive
 * pattern roots, Type60 to Type65, are filled from small helpers, Target and Plain, that give an
 * object its sprite, trigger, animator and script.
 */
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using static NinjaShot.Example.Build;

namespace NinjaShot.Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Maps the scene name "_Challenge" to the Challenge method, which creates every object of
        /// the scene when called.
        /// </summary>
        static partial void RegisterChallenge()
        {
            Engine.RegisterScene("_Challenge", Challenge);
        }

        /// <summary>The challenge (point) mode: ChallengeManager plays three lines of the challenge data, each with its
        /// pattern (ChallengeTypes[Type - 60]), then posts the medals, asks the rank and shows the results.</summary>
        static void Challenge()
        {
            GameObject camera = MainCamera().gameObject;
            camera.AddComponent<CBgmController>()._BtnClickSound = Build.Clip("BtnClick");
            camera.AddComponent<CCameraShaking>();
            Add<GoogleAnal>(Obj("GoogleAnal"));
            // Seven clips in a fixed order; inserting or reordering one shifts which clip sits at
            // each index of InGAmeSounds.
            Add<CInGameSoundManager>(Obj("InGameSoundManager")).InGAmeSounds = new[] { Build.Clip("Throw"), Build.Clip("Hit"),
                Build.Clip("Sound4"), Build.Clip("Sound5"), Build.Clip("Sound6"), Build.Clip("RankUp"), Build.Clip("Wind") };
            // Ui adds only a RectTransform, so this "Canvas" is a plain parent for the UI objects
            // below.
            Transform canvas = Ui("Canvas").transform;

            // The four controllers share one GameObject, and the next lines link them both ways:
            // data to score and patterns, score and limit back to data.
            GameObject manager = Obj("ChallengeManager");
            CC_DataManager data = Add<CC_DataManager>(manager);
            CC_ScoreController score = Add<CC_ScoreController>(manager);
            CC_LimitController limit = Add<CC_LimitController>(manager);
            CC_PattenController pattens = Add<CC_PattenController>(manager);
            data.Step = 1; // a stage starts at step 1, in either play style
            data._ScoreController = score;
            data._PattenController = pattens;
            score._DataManager = data;
            score._ScoreText = Text("ScoreText", canvas, "0");
            limit._DataMAnager = data;
            limit._ScoreController = score;
            limit._LimitText = Text("LimitText", canvas);
            pattens._DataManager = data;

            // the dagger, made at PlayerGenPos with the rented dagger's sprite; the drag panel throws it
            GameObject playObj = Obj("PlayManager");
            CC_PlayManager play = Add<CC_PlayManager>(playObj);
            play._DataManager = data;
            play._PattenController = pattens;
            play._TargetInterval = 1f;
            // PlayManager sits at the origin, so the dagger starts at world y = -4.5, inside the
            // bottom of the 12.8-high field (y from -6.4 to 6.4).
            play._PlayerGenPos = Obj("PlayerGenPos", playObj.transform, 0, -4.5f).transform;
            play._PlayerPrefab = DaggerPrefab("Dagger0");
            // DaggerPrefab adds no collider, so each scene supplies one; here it is a circle of
            // radius 0.25.
            play._PlayerPrefab.AddComponent<CircleCollider2D>().radius = 0.25f;
            play._DaggerSprites = new Sprite[6];
            // Fills Dagger0 to Dagger5; index 0 has the same name as the sprite the prefab was
            // made with.
            for (int i = 0; i < play._DaggerSprites.Length; i++) play._DaggerSprites[i] = Art("Dagger" + i);
            CPlayStorage storage = Add<CPlayStorage>(playObj);
            // Both effect prefabs hang off CPlayStorage on the same object as CC_PlayManager;
            // TargetEffect gets only a SpriteRenderer.
            storage._TargetEffect = Prefab("TargetEffect");
            storage._TargetEffect.AddComponent<SpriteRenderer>();
            storage._ScoreEffect = Prefab("ScoreEffect");
            CScoreEffect scoreEffect = storage._ScoreEffect.AddComponent<CScoreEffect>();
            scoreEffect._ScoreText = Text("ScoreEffectText", storage._ScoreEffect.transform);
            scoreEffect._ScoreAni = storage._ScoreEffect.AddComponent<Animator>();
            storage._TargetSound = Build.Clip("Target");
            pattens._PlayManager = play;
            limit._PlayManager = play;
            PointerTrigger drag = Add<PointerTrigger>(Ui("DragPanel", canvas));
            // Pointer down and up both go to the PlayManager object, by method name, to
            // PlayerTouchStart and PlayerTouchEnd.
            drag.DownTarget = drag.UpTarget = playObj;
            drag.DownMethod = "PlayerTouchStart";
            drag.UpMethod = "PlayerTouchEnd";

            // the wind: its info, and the clip that stops time while it shows and ends in the next dagger
            CC_WindController wind = Add<CC_WindController>(Obj("WindController"));
            wind._DataManager = data;
            wind._WindInfoImage = Image("WindInfoImage", canvas);
            wind._WindText = Text("WindText", canvas);
            wind._LeftWindImage = Image("LeftWindImage", canvas, false);
            wind._RightWindImage = Image("RightWindImage", canvas, false);
            // Built active, unlike Panel's default; its animator runs on unscaled time, so the
            // clip keeps playing after StopTime.
            GameObject windImage = Panel("WindImage", canvas, true);
            wind._WindAni = windImage.GetComponent<Animator>();
            foreach (string clip in new[] { "WindAni", "WindAni2" }) // still wind, blowing wind
                Clip(wind._WindAni, clip, 1.5f, 0.1f, "StopTime", 1.2f, "StartTime", 1.3f, "MakePlayer");
            // CC_WindAni sits on the animator's own object, where the clip's events are raised,
            // and passes them on to the play manager.
            Add<CC_WindAni>(windImage)._PlayManager = play;
            wind._CopyBackImage = Image("CopyBackImage", windImage.transform);
            wind._CopyMainWIndImage = Image("CopyMainWindImage", windImage.transform);
            wind._CopyWindText = Text("CopyWindText", windImage.transform);
            wind._CopyLeftWindImage = Image("CopyLeftWindImage", windImage.transform, false);
            wind._CopyRightWindImage = Image("CopyRightWindImage", windImage.transform, false);
            // The data, play and limit controllers all share this one wind controller.
            data._WindController = wind;
            play._WindController = wind;
            limit._WindController = wind;

            // the mission panel (up at the start, time stopped) and the clip that shows each type's mission
            GameObject missionPanel = Panel("MissionPanel", canvas, true);
            CC_MissionPanel mission = Add<CC_MissionPanel>(missionPanel);
            mission._PlayManager = play;
            mission._WindController = wind;
            pattens._MissionPanelAni = Panel("MissionInfoPanel", canvas).GetComponent<Animator>();
            // Five states, t3 to t7, of 1 s each with no events.
            for (int t = 3; t <= 7; t++) Clip(pattens._MissionPanelAni, "t" + t, 1f);

            // the end: the panel when the throws run out, the rank-up panel, the results (Escape: again)
            limit._ClearPanel = Add<CC_ClearReWard>(Panel("ClearReWardPanel", canvas));
            GameObject rankUp = Panel("RankingUpPanel", canvas);
            data._RankUpPanel = Add<CRankingUpPanel>(rankUp);
            data._RankUpPanel._OldRankText = Text("OldRankText", rankUp.transform);
            data._RankUpPanel._NewRankText = Text("NewRankText", rankUp.transform);
            GameObject result = data._ChallengeReSultPanel = Panel("ChallengeReSultPanel", canvas);
            Add<CC_MissionPanel>(result);
            data._UserScoreText = Text("UserScoreText", result.transform);
            data._UserGoldText = Text("UserGoldText", result.transform);
            data._MedalText = Text("MedalText", result.transform);
            data._RankText = Text("RankText", result.transform);
            data._UpImage = Image("UpImage", result.transform);
            // One sprite, named RankUpImage1.
            data._UpImageSprite = Arts("RankUpImage", 1);

            // The pause panel is shared: the mission panel and the pause manager both hold it, and
            // the pause manager uses its animator.
            GameObject pausePanel = mission._PausePanel = Panel("PausePanel", canvas);
            CPauseManager pause = Add<CPauseManager>(Obj("PauseManager"));
            pause.StageInfo = "ChallengeManager";
            pause._PausePanel = pausePanel;
            pause._PasueAni = pausePanel.GetComponent<Animator>();
            pause._PasueBtnAni = Ui("PauseBtn", canvas).AddComponent<Animator>();
            pause._FadePanel = Image("FadePanel", canvas, false).gameObject;
            // The check panels are the mission panel and the results panel built above.
            pause.Check1Panel = missionPanel;
            pause.Check2Panel = result;

            // the play field: a dagger leaving it costs a throw; the walls turn or end the moving targets
            GameObject field = Obj("BackGroundOutCheck");
            BoxCollider2D fieldBox = Add<BoxCollider2D>(field);
            fieldBox.isTrigger = true;
            // Centred on the origin, the box spans x from -3.6 to 3.6 and y from -6.4 to 6.4.
            fieldBox.size = new Vector2(7.2f, 12.8f);
            CC_BackGroundOutCheck outCheck = Add<CC_BackGroundOutCheck>(field);
            foreach (float x in new[] { -3.4f, 3.4f })
            {
                BoxCollider2D wall = Add<BoxCollider2D>(Obj("Wall", null, x, 0, true, "Wall"));
                wall.isTrigger = true;
                // Each wall is tagged "Wall" and covers x from 3.3 to 3.5 (or the mirror on the
                // left), inside the field's edge.
                wall.size = new Vector2(0.2f, 12.8f);
            }

            // the patterns, ChallengeTypes[Type - 60], built inactive; each fades out through CPattenFadeOut
            var types = pattens.ChallengeTypes = new GameObject[6];
            // Index i holds Type(60 + i), so Type 63 is types[3].
            for (int i = 0; i < types.Length; i++) Add<CPattenFadeOut>(types[i] = Obj("Type" + (60 + i), null, false));
            // Type 60: three 100-point targets at x = -1.8, 0, 1.8, y = 3.
            for (int i = 0; i < 3; i++) Plain(Obj("Target" + (i + 1), types[0].transform, -1.8f + 1.8f * i, 3));

            // 61: targets from the generator (each one a step), moving to the wall, cleared (gabage) at each clear score
            CC_Patten4Generator generator = Add<CC_Patten4Generator>(types[1]);
            generator._DataManger = data;
            generator._RegenTime = 3f;
            // The generator sits at x = 2.6, just inside the right wall at 3.4.
            generator._GenPos = Obj("GenPos", types[1].transform, 2.6f, 3).transform;
            // The "gabage" tag marks every generated target so they can be found and cleared
            // together.
            generator._Patten4MoveTarget = Prefab("Patten4Target", "gabage");
            Plain(generator._Patten4MoveTarget);
            generator._Patten4MoveTarget.AddComponent<Rigidbody2D>().isKinematic = true;
            generator._Patten4MoveTarget.AddComponent<CPatten4Movement>()._movespeed = 1.2f;

            // 62: CC_Patten8 (index 2, as CC_PattenController fixes it): TargetNum targets to hit in their shown order
            CC_Patten8 patten8 = data._Patten8 = Add<CC_Patten8>(types[2]);
            // The three arrays run in parallel: index i is the same target's object, sprite and
            // count text.
            patten8._Patten8s = new GameObject[3];
            patten8._PattenRenders = new SpriteRenderer[3];
            patten8._PattenText = new Text[3];
            var gray = new Color(0.588f, 0.588f, 0.588f, 1);
            for (int i = 0; i < 3; i++)
            {
                // Made inactive and worth 0, unlike Plain's default of 100.
                CC_Target target = Plain(patten8._Patten8s[i] = Obj("Patten8Target" + (i + 1), types[2].transform, -1.8f + 1.8f * i, 3, false), 0);
                CC_Patten8ShowCount show = target.gameObject.AddComponent<CC_Patten8ShowCount>();
                CC_Patten8Effect effect = target.gameObject.AddComponent<CC_Patten8Effect>();
                // One Text serves the count display, the effect, and the pattern's list.
                show._CountText = show._Patten8Text = effect._Patten8CountText = patten8._PattenText[i] = Text("Patten8CountText", target.transform);
                // The renderer is the target's own, shared by the count display, the effect and
                // the pattern's list.
                show._Patten8SpriteRender = effect._SpriteRender = patten8._PattenRenders[i] = target.GetComponent<SpriteRenderer>();
                show._Target = effect._Target = target;
                effect._Patten8 = patten8;
                show._CountText.color = show._Patten8SpriteRender.color = gray;
            }

            // 63: a target that turns the dagger to the target that scores
            CC_Patten63Target scoring = Target<CC_Patten63Target>(Obj("Patten63Target", types[3].transform, 1.2f, 2.2f));
            // Only this target is flagged as the one that scores, at 100.
            scoring._IsTarget = true;
            scoring.TargetScore = 100;
            scoring._TargetAni = scoring.GetComponent<Animator>();
            CC_Patten63Target turning = Target<CC_Patten63Target>(Obj("Patten63Turn", types[3].transform, 0, 1));
            // The turning target gets no score here; it sends the dagger to the scoring target's
            // transform.
            turning._TargetEndPos = scoring.transform;
            turning._TargetAni = turning.GetComponent<Animator>();

            // 64: CC_Patten10 counts the hits down from ClearScore/100; a dagger leaving the field resets it
            CC_Patten10 patten10 = Add<CC_Patten10>(types[4]);
            patten10._ScoreController = score;
            patten10._LimitController = limit;
            patten10._Patten10ScoreText = Text("Patten10ScoreText", types[4].transform, "0");
            patten10._Patten10ScoreAni = patten10._Patten10ScoreText.gameObject.AddComponent<Animator>();
            for (int i = 0; i < 3; i++)
            {
                CC_Patten10Target target = Target<CC_Patten10Target>(Obj("Patten10Target" + (i + 1), types[4].transform, -1.8f + 1.8f * i, 3));
                target._Patten10 = patten10;
                target._TargetAni = target.GetComponent<Animator>();
                target.gameObject.AddComponent<CC_Patten10Effect>();
            }
            // The field check holds this pattern in a one-element array.
            outCheck._Patten10 = new[] { patten10 };

            // 65: CC_PattenCount shows ClearScore/10; targets going to and fro between the walls
            CC_PattenCount count = Add<CC_PattenCount>(types[5]);
            count._ScoreController = score;
            count._CountText = Text("PattenCountText", types[5].transform);
            for (int i = 0; i < 2; i++)
            {
                CC_Target target = Plain(Obj("CountTarget" + (i + 1), types[5].transform, -1.5f + 3f * i, 3));
                target.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
                // Kinematic, moving at speed 1, and given its own renderer as _Body.
                Cpatten2Movement movement = target.gameObject.AddComponent<Cpatten2Movement>();
                movement._Movespeed = 1f;
                movement._Body = target.GetComponent<SpriteRenderer>();
            }
        }

        /// <summary>A target's sprite, trigger and animator, with its script.</summary>
        static T Target<T>(GameObject go) where T : MonoBehaviour
        {
            go.AddComponent<SpriteRenderer>().sprite = Art(go.name);
            go.AddComponent<BoxCollider2D>().isTrigger = true;
            go.AddComponent<Animator>();
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Wraps Target for CC_Target, linking its animator and setting its score, 100 unless told
        /// otherwise.
        /// </summary>
        static CC_Target Plain(GameObject go, int score = 100)
        {
            CC_Target target = Target<CC_Target>(go);
            target._TargetAni = go.GetComponent<Animator>();
            target.TargetScore = score;
            return target;
        }
    }
}
