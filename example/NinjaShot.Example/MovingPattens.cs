using UnityEngine;
using UnityEngine.UI;
using static NinjaShot.Example.Build;

namespace NinjaShot.Example
{
    /// <summary>Story patterns of moving, shuffled and counting-down targets: TypeNums 2, 4, 9, 10, 14, 22, 40.</summary>
    public static partial class Scenes
    {
        static partial void BuildMovingPattens(GameScene game)
        {
            BuildPatten2(game);
            BuildPatten4(game, 4, Mover("Patten4Target"));
            BuildPatten4(game, 14, Patten14Animal());
            BuildPatten22(game);
            BuildPatten9(game);
            game.ScoreController._Patten10 = BuildPatten10(game);
            BuildPatten40(game);
        }


        static CTarget Target(GameObject go, int score)
        {
            CTarget target = Add<CTarget>(go);
            target.TargetScore = score;
            target._TargetAni = Hit(go);
            return target;
        }

        // a moving body meets the walls' colliders through its own (kinematic) rigidbody
        static void Kinematic(GameObject go) { Add<Rigidbody2D>(go).isKinematic = true; }

        static GameObject Wall(string name, Transform parent, float x)
        {
            GameObject wall = Obj(name, parent, x, 2.5f, true, "Wall");
            Add<BoxCollider2D>(wall).size = new Vector2(0.2f, 4f);
            return wall;
        }

        /// <summary>Head and legs around the body: what the animals' movement flips and their effects fade.</summary>
        static SpriteRenderer[] HeadAndLegs(Transform body)
        {
            return new[] { Sprite("Head", body, 0.8f, 0.4f), Sprite("Front_LeftLeg", body, 0.5f, -0.6f), Sprite("Front_RightLeg", body, 0.3f, -0.6f),
                Sprite("Back_LeftLeg", body, -0.5f, -0.6f), Sprite("Back_RightLeg", body, -0.3f, -0.6f) };
        }

        /// <summary>TypeNum 2: a deer runs between two walls, turning at each (Cpatten2Movement); its target stops it on clear.</summary>
        static void BuildPatten2(GameScene game)
        {
            GameObject patten = game.Patten(2);
            Wall("LeftWall", patten.transform, -3.4f);
            Wall("RightWall", patten.transform, 3.4f);
            SpriteRenderer body = Sprite("Patten2Deer", patten.transform, 0, 2.5f);
            Kinematic(body.gameObject);
            BoxCollider2D box = Add<BoxCollider2D>(body.gameObject);
            box.isTrigger = true;
            box.size = new Vector2(1.6f, 1f);
            Cpatten2Movement move = Add<Cpatten2Movement>(body.gameObject);
            move._Movespeed = 1.5f;
            SpriteRenderer[] legs = HeadAndLegs(body.transform);
            move._Body = body;
            move._Head = legs[0]; move._Front_LeftLeg = legs[1]; move._Front_RightLeg = legs[2]; move._Back_LeftLeg = legs[3]; move._Back_RightLeg = legs[4];

            SpriteRenderer mark = Sprite("Patten2Target", body.transform);
            CTarget target = Target(mark.gameObject, 10);
            CPatten2Effect effect = Add<CPatten2Effect>(mark.gameObject);
            effect._ScoreController = game.ScoreController;
            effect._BackGroundSpriteRender = body;
            effect._TargetRender = mark;
            effect._Patten2Ani = target._TargetAni;
            effect._Patten2Movement = move;
        }

        /// <summary>TypeNums 4 and 14: CPatten4Generator sends a mover from the right every 2 s; a wall on the left takes it.</summary>
        static void BuildPatten4(GameScene game, int typeNum, GameObject mover)
        {
            GameObject patten = game.Patten(typeNum);
            CPatten4Generator generator = Add<CPatten4Generator>(patten);
            generator._Patten4MoveTarget = mover;
            generator._GenPos = Obj("GenPos", patten.transform, 4.5f, 2.5f).transform;
            generator._RegenTime = 2f;
            Wall("Wall", patten.transform, -4.5f);
        }

        static GameObject Mover(string name)
        {
            GameObject go = Prefab(name);
            Add<SpriteRenderer>(go).sprite = Art(name);
            Kinematic(go);
            Target(go, 10);
            Add<CPatten4Movement>(go)._movespeed = 1.5f;
            return go;
        }

        /// <summary>TypeNum 14's mover: an animal that stops and fades when hit (CPatten14Effect).</summary>
        static GameObject Patten14Animal()
        {
            GameObject go = Mover("Patten14Animal");
            CPatten14Effect effect = Add<CPatten14Effect>(go);
            effect._Patten4Movement = go.GetComponent<CPatten4Movement>();
            effect._TargetSpriterRender = Sprite("Patten14Target", go.transform);
            effect._Body = Sprite("Body", go.transform);
            SpriteRenderer[] legs = HeadAndLegs(go.transform);
            effect._Head = legs[0]; effect._Front_LeftLeg = legs[1]; effect._Front_RightLeg = legs[2]; effect._Back_LeftLeg = legs[3]; effect._Back_RightLeg = legs[4];
            return go;
        }

        /// <summary>TypeNum 22: when shown, CPatten22 sends a deer (Noru) running in from a side with the walls off, then
        /// puts the walls back, and the first dagger comes (CPlayManager leaves it to the pattern); the deer fades on clear.</summary>
        static void BuildPatten22(GameScene game)
        {
            GameObject patten = game.Patten(22);
            CPatten22 run = Add<CPatten22>(patten);
            run._PlayManager = game.PlayManager;
            run._LeftWall = Wall("LeftWall", patten.transform, -3.4f);
            run._RightWall = Wall("RightWall", patten.transform, 3.4f);
            run._Patten22GenPos = new[] { Obj("LeftGenPos", patten.transform, -5f, 2.5f).transform, Obj("RightGenPos", patten.transform, 5f, 2.5f).transform };

            GameObject noru = run._Patten22Noru = Prefab("Noru", "Noru");
            SpriteRenderer body = Add<SpriteRenderer>(noru);
            body.sprite = Art("Noru");
            Kinematic(noru);
            Target(noru, 10);
            Cpatten2Movement move = Add<Cpatten2Movement>(noru);
            move._Movespeed = 1f;
            CPatten22Effect effect = Add<CPatten22Effect>(noru);
            SpriteRenderer[] legs = HeadAndLegs(noru.transform);
            move._Body = effect._Body = body;
            move._Head = effect._Head = legs[0];
            move._Front_LeftLeg = effect._Front_LeftLeg = legs[1];
            move._Front_RightLeg = effect._Front_RightLeg = legs[2];
            move._Back_LeftLeg = effect._Back_LeftLeg = legs[3];
            move._Back_RightLeg = effect._Back_RightLeg = legs[4];
            effect._TargetSpriterRender = Sprite("NoruTarget", noru.transform);
        }

        /// <summary>TypeNum 9: three targets; the pattern's clip picks them (CPatten9.CalCulatedRandomIndex): the red one shows,
        /// they gather and swap places, and the dagger comes (CPatten9ShowCount.GameStart). Only the red one scores; a hit
        /// on it shows it red again (its "ImPact" clip).</summary>
        static void BuildPatten9(GameScene game)
        {
            GameObject patten = game.Patten(9);
            CPatten9 shuffle = Add<CPatten9>(patten);
            shuffle.Patten9MidDelayTime = 1f;
            Clip(Add<Animator>(patten), "Patten9", 1f, 1f, "CalCulatedRandomIndex").defaultState = "Patten9";
            // the scene's value: GameStart makes the first dagger only while the play manager waits for it
            game.PlayManager._IsStart = true;

            GameObject boom = Prefab("BoomEffect");
            Add<SpriteRenderer>(boom).sprite = Art("BoomEffect");
            Sprite origin = Art("Patten9Target"), red = Art("Patten9RedTarget");
            shuffle._Patten9s = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                SpriteRenderer cell = Sprite("Patten9Target" + (i + 1), patten.transform, 2f * (i - 1), 2.5f);
                cell.sprite = origin;
                Clip(Target(cell.gameObject, 0)._TargetAni, "ImPact", 0.5f, 0.1f, "AgainShowMainTargeting");
                CPatten9ShowCount show = Add<CPatten9ShowCount>(cell.gameObject);
                show._SpriteRender = cell;
                show._Patten9OriginSprite = origin;
                show._Patten9RedSprite = red;
                show._BoomEffect = boom;
                show._BoomEffectPoint = cell.transform;
                show._Patten9 = shuffle;
                show.Patten9MoveSpeed = 5f;
                show.BoomEffectDelayTime = 0.5f;
                shuffle._Patten9s[i] = cell.gameObject;
            }
        }

        /// <summary>A countdown (CPatten10) with its number on a canvas: ClearScore / 10 hits, the last one scores 50.</summary>
        static CPatten10 Countdown(GameScene game, Transform parent, string name)
        {
            CPatten10 count = Add<CPatten10>(Obj(name, parent));
            count._ScoreController = game.ScoreController;
            count._Patten10ScoreText = Text(name + "ScoreText", Ui(name + "Canvas", parent).transform);
            return count;
        }

        static CPatten10Target CountdownTarget(GameObject go, CPatten10 count, Animator board)
        {
            CPatten10Target target = Add<CPatten10Target>(go);
            target._Patten10 = count;
            target._TargetAni = Hit(go);
            target._BackGroundANi = board;
            return target;
        }

        /// <summary>TypeNum 10: one target on a board; each hit counts down and scores 1, the last scores 50.</summary>
        static CPatten10 BuildPatten10(GameScene game)
        {
            GameObject patten = game.Patten(10);
            CPatten10 count = Countdown(game, patten.transform, "Patten10");
            Animator board = Add<Animator>(Sprite("Patten10Board", patten.transform, 0, 2.5f).gameObject);
            CountdownTarget(Sprite("Patten10Target", patten.transform, 0, 2.5f).gameObject, count, board);
            return count;
        }

        /// <summary>TypeNum 40: a target counted down by CPatten40_1 (ClearScore / 10 hits of 1); then it hides and
        /// CPatten40_2 comes in with a countdown target (CPatten10Target) whose last hit scores 50 and fades it.</summary>
        static void BuildPatten40(GameScene game)
        {
            GameObject patten = game.Patten(40);
            GameObject first = Obj("Patten40_1", patten.transform);
            GameObject second = Obj("Patten40_2", patten.transform, false);
            GameObject effect = Prefab("Patten40_1Effect");
            Add<SpriteRenderer>(effect).sprite = Art("Patten40_1Effect");

            CPatten40_1 count1 = Add<CPatten40_1>(first);
            count1._target = Target(Sprite("Patten40_1Target", first.transform, 0, 2.5f).gameObject, 1);
            Add<CPatten40_1Effect>(count1._target.gameObject)._Patten40_1 = count1;
            count1._Patten40ScoreText = Text("Patten40ScoreText", Ui("Patten40_1Canvas", first.transform).transform);
            count1._ScoreController = game.ScoreController;
            count1._LimitController = game.LimitController;
            count1._Patten40_2 = second;
            count1._Patten40_1Effect = effect;

            Animator ani = Add<CPatten40_2>(second)._Patten40_2Ani = Add<Animator>(second);
            CPatten10 count2 = Countdown(game, second.transform, "Patten40_2");
            SpriteRenderer mark = Sprite("Patten40_2Target", second.transform, 0, 2.5f);
            CountdownTarget(mark.gameObject, count2, ani);
            CPatten40_2Effect fade = Add<CPatten40_2Effect>(mark.gameObject);
            fade._HeadSpriteRender = Sprite("Patten40_2Head", second.transform, 0, 3.6f);
            fade._BodySpriteRender = Sprite("Patten40_2Body", second.transform, 0, 2.5f);
            fade._LegSpriteRender = Sprite("Patten40_2Leg", second.transform, 0, 1.4f);
            fade._Patten20Canvas = count2._Patten10ScoreText.transform.parent.gameObject;
            fade._TargetSpriterender = mark;
            fade._ScoreController = game.ScoreController;
        }
    }

}
