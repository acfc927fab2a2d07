/*
 * Registers the prototype scene "_play" with the engine and, when it loads, builds it in code: a
 * shaking main camera, a canvas whose GamePlayPanel holds the throw controller, chance counter,
 * wind display and score text, a tutorial manager sharing that controller, and eight patterns each
 * holding one scoring target. Several objects are built once and shared by reference: one score
 * text, one hit effect and one score popup serve all eight targets, and the same pattern array
 * goes to both managers. Input reaches the throw controller only through the drag panel's pointer
 * trigger.
 */
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using static NinjaShot.Example.Build;

namespace NinjaShot.Example
{
    /// <summary>The prototype scene _play (PlayDontWork): the thrown dagger flies into targets that score to 3000.</summary>
    public static partial class Scenes
    {
        static partial void RegisterPlay()
        {
            Engine.RegisterScene("_play", Play);
        }

        /// <summary>The dagger: what CTest, CDestinationMoveTargetCheck and CTouchAndDrag find on it.</summary>
        static GameObject Dagger(GameObject go)
        {
            go.AddComponent<SpriteRenderer>().sprite = Art("Player");
            // Gravity scale 0 means gravity does not pull the dagger down while it flies.
            go.AddComponent<Rigidbody2D>().gravityScale = 0;
            go.AddComponent<CircleCollider2D>().radius = 0.3f;
            CPlayerMove move = go.AddComponent<CPlayerMove>();
            // Both animator fields point at the one Animator on the dagger.
            move._PlayerAni = move._PlayerMotherAni = go.AddComponent<Animator>();
            move._PlayerTrail = Obj("PlayerTrail", go.transform, false);
            go.AddComponent<CDestinationMoveTargetCheck>();
            Add<CPlayerCurve>(Obj("PlayerCurve", go.transform))._Player = go.transform;
            return go;
        }

        static void Play()
        {
            MainCamera().gameObject.AddComponent<CCameraShaking>();
            Transform canvas = Ui("Canvas").transform;
            Transform hud = Ui("GamePlayPanel", canvas).transform;

            // the throw: CTest finds it in GamePlayPanel's children and hides it between a hit and the next dagger
            CTouchAndDrag touch = Add<CTouchAndDrag>(Ui("TouchAndDrag", hud));
            touch._Touch1 = Image("Touch1", hud, false).gameObject;
            touch._Touch2 = Image("Touch2", hud, false).gameObject;
            touch._GameClearPanel = Panel("GameClearPanel", canvas);
            touch._TargetInterval = 1f;
            touch._PlayerGenSpot = Obj("PlayerGenSpot", null, 0, -4).transform;
            // _Player gets a prefab template, while _PlayerMove comes from a second dagger that is
            // live in the scene at (0, -4), the same spot as PlayerGenSpot.
            touch._Player = Dagger(Prefab("Player", "Player"));
            touch._PlayerMove = Dagger(Obj("Player", null, 0, -4, true, "Player")).GetComponent<CPlayerMove>();

            GameObject drag = Ui("DragPanel", hud, false);
            CChanceCount chance = touch._ChanceCountManager = Add<CChanceCount>(drag);
            // ChanceCount starts at 10, so the text first reads X10.
            chance._ChanceText = Text("ChanceText", hud, "X" + chance.ChanceCount);
            PointerTrigger pointer = Add<PointerTrigger>(drag);
            pointer.DownTarget = pointer.UpTarget = touch.gameObject;
            // The handlers are named by string, so a rename of TouchStartCheck or TouchEndCheck in
            // CTouchAndDrag is not caught at compile time.
            pointer.DownMethod = "TouchStartCheck";
            pointer.UpMethod = "TouchEndCheck";

            // built after the throw's object: CTouchAndDrag's Start reads the wind before it is drawn
            CWindManager wind = touch._WindManager = Add<CWindManager>(Obj("WindManager"));
            wind._WindLevelText = Text("WindLevelText", hud);
            wind._WindDirectionImage = new[] { Image("WindLeft", hud, false).gameObject, Image("WindRight", hud, false).gameObject };
            wind._WindImageAnimator = Add<Animator>(Ui("WindImage", hud));

            GameObject tutorial = Obj("TutorialManager");
            CShowTutorialDrag show = Add<CShowTutorialDrag>(tutorial);
            CLoadInfo load = show._LoadInfo = Add<CLoadInfo>(tutorial);
            load._TouchAndDrag = show._TouchAndDrag = touch;
            show._Tutorial1 = touch._Touch1;
            show._Tutorial2 = touch._Touch2;
            show._DragPanel = drag;

            // patterns 1..8: a destination target each, rows worth 500, 1000, 1500
            Text score = Text("ScoreText", hud, "0/3000");
            GameObject effect = Prefab("DestinationEffect");
            effect.AddComponent<SpriteRenderer>().sprite = Art("DestinationEffect");
            CScoreEffect scoreEffect = Add<CScoreEffect>(Prefab("ScoreEffect"));
            scoreEffect._ScoreText = Add<Text>(scoreEffect.gameObject);
            scoreEffect._ScoreAni = Add<Animator>(scoreEffect.gameObject);
            var pattens = new GameObject[8];
            for (int i = 0; i < 8; i++)
            {
                pattens[i] = Obj("Patten" + (i + 1), null, false);
                // Columns come from i % 3 and rows from i / 3: i = 4 gives x = 0, y = 3, and i = 7
                // gives x = 0, y = 5. The top row holds only two targets, at x = -2 and 0.
                SpriteRenderer target = Sprite("Target" + (i + 1), pattens[i].transform, (i % 3 - 1) * 2, 1 + i / 3 * 2);
                BoxCollider2D box = Add<BoxCollider2D>(target.gameObject);
                box.isTrigger = true;
                CTest test = Add<CTest>(target.gameObject);
                test._DestinationEffect = effect;
                test._DestinationAni = Add<Animator>(target.gameObject);
                test._ScoreEffect = scoreEffect.gameObject;
                test._ScoreText = score;
                test.targetSCore = 500 * (i / 3 + 1);
            }
            // Both managers receive the same array, so they act on the same eight pattern objects.
            Add<CTestManager>(Obj("TestManager")).Pattens = pattens;
            Add<CPattenManager>(Obj("PattenManager")).Pattens = pattens;
        }
    }
}
