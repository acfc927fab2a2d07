using UnityEngine;
using UnityEngine.UI;
using static NinjaShot.Example.Build;
using GameScene = NinjaShot.Example.Scenes.GameScene;

namespace NinjaShot.Example
{
    public static partial class Scenes
    {
        static partial void BuildAnimalPattens(GameScene game) { AnimalPattens.Build(game); }
    }

    /// <summary>The story's animals and dinosaurs (TypeNum 11, 12, 15, 17, 18, 20, 30, 101-104): targets on an animal
    /// that fades on clear. With no wind the dagger flies to x = 0, ±2 at y = 2.5 (straight up, about 30° either way;
    /// 15° passes x = 1 at y = 4); the animals' bodies stand behind (y = 4) and take the throws that miss their
    /// targets (CBodyTarget: no score, the throw spent).</summary>
    static class AnimalPattens
    {
        public static void Build(GameScene game)
        {
            BuildPatten11(game);
            BuildPatten12(game);
            BuildPatten15(game);
            BuildPatten17(game);
            BuildPatten18(game);
            BuildPatten20(game);
            BuildPatten30(game);
            BuildPatten101(game);
            BuildPatten102(game);
            BuildPatten103(game);
            BuildPatten104(game);
        }


        /// <summary>A round target's sprite and trigger, with the animator its "ImPact" plays on.</summary>
        static GameObject Spot(Transform parent, string name, float x, float y, bool active = true)
        {
            GameObject go = Sprite(name, parent, x, y, active).gameObject;
            Hit(go);
            return go;
        }

        /// <summary>A body part behind the targets: a hit scores nothing and costs the throw (CBodyTarget).</summary>
        static CBodyTarget BodyPart(Transform parent, string name, float x, float y, float width)
        {
            GameObject go = Sprite(name, parent, x, y).gameObject;
            BoxCollider2D col = Add<BoxCollider2D>(go);
            col.isTrigger = true;
            col.size = new Vector2(width, 1.2f);
            CBodyTarget body = Add<CBodyTarget>(go);
            body._TargetAni = Add<Animator>(go);
            return body;
        }

        static SpriteRenderer SpriteOf(Component c) { return c.GetComponent<SpriteRenderer>(); }

        /// <summary>An animal that walks in ("input") with one target; it fades on clear.</summary>
        static void BuildPatten11(GameScene game)
        {
            GameObject patten = game.Patten(11);
            SpriteRenderer head = Sprite("Head", patten.transform, -1, 3.2f);
            CBodyTarget body = BodyPart(patten.transform, "Body", 0, 4, 6);
            CTarget target = Mark(patten.transform, "Target", 0, 2.5f, 10);
            CPatten11Effect effect = Add<CPatten11Effect>(target.gameObject);
            effect._Patten11Animator = Add<Animator>(patten);
            effect._ScoreController = game.ScoreController;
            effect._SpriteRender = head;
            effect._BodyRender = SpriteOf(body);
            effect._TargetRender = SpriteOf(target);
        }

        /// <summary>A four-legged animal, its target on the left.</summary>
        static void BuildPatten12(GameScene game)
        {
            GameObject patten = game.Patten(12);
            Transform t = patten.transform;
            CBodyTarget body = BodyPart(t, "Body", 0, 4, 6);
            CTarget target = Mark(t, "Target", -2, 2.5f, 10);
            CPatten12Effect effect = Add<CPatten12Effect>(target.gameObject);
            effect._Patten11Animator = Add<Animator>(patten);
            effect._ScoreController = game.ScoreController;
            effect._Head = Sprite("Head", t, -2.5f, 4.5f);
            effect._Body = SpriteOf(body);
            effect._Front_LeftLeg = Sprite("FrontLeftLeg", t, -2, 3);
            effect._Front_RightLeg = Sprite("FrontRightLeg", t, -1, 3);
            effect._Back_LeftLeg = Sprite("BackLeftLeg", t, 1, 3);
            effect._Back_RightLeg = Sprite("BackRightLeg", t, 2, 3);
            effect._TargetRender = SpriteOf(target);
        }

        /// <summary>Three targets; each fades when hit (the mission counts by tens).</summary>
        static void BuildPatten15(GameScene game)
        {
            GameObject patten = game.Patten(15);
            BodyPart(patten.transform, "BackGround", 0, 4, 6);
            for (int i = 0; i < 3; i++)
                Add<CPatten15Effect>(Mark(patten.transform, "Target" + (i + 1), -2 + 2 * i, 2.5f, 10).gameObject);
        }

        /// <summary>An animal with three targets before it; on clear it fades and the targets vanish.</summary>
        static void BuildPatten17(GameScene game)
        {
            GameObject patten = game.Patten(17);
            Transform t = patten.transform;
            SpriteRenderer background = Sprite("BackGround", t, 0, 4), head = Sprite("Head", t, -2.5f, 4.5f), tail = Sprite("Tail", t, 2.5f, 4.5f);
            SpriteRenderer body = SpriteOf(BodyPart(t, "Body", 0, 4, 6));
            var targets = new SpriteRenderer[3];
            for (int i = 0; i < 3; i++) targets[i] = SpriteOf(Mark(t, "Target" + (i + 1), -2 + 2 * i, 2.5f, 10));
            foreach (SpriteRenderer target in targets)
            {
                CPatten17Effect effect = Add<CPatten17Effect>(target.gameObject);
                effect._BackGroundSpriteRender = background;
                effect._HeadSpriteRender = head;
                effect._BodySpriteRender = body;
                effect._TailSpriteRender = tail;
                effect._ScoreController = game.ScoreController;
                effect._Patten17Targets = targets;
            }
        }

        /// <summary>Numbered animals pop out of the bush in the order CPatten8 draws (TargetIndexNum of them); only the
        /// focused number scores. Their entry clip lifts them over the bush (SpriteRendererOver).</summary>
        static void BuildPatten18(GameScene game)
        {
            GameObject patten = game.Patten(18);
            CPatten8 order = Add<CPatten8>(patten);
            float[] xs = { -2, 0, 2, 1.1f }, ys = { 2.5f, 2.5f, 2.5f, 4.4f };
            order._Patten8s = new GameObject[xs.Length];
            var grey = new Color(0.588f, 0.588f, 0.588f, 1);
            for (int i = 0; i < xs.Length; i++)
            {
                CTarget target = Mark(patten.transform, "Target" + (i + 1), xs[i], ys[i], 0, false);
                GameObject go = order._Patten8s[i] = target.gameObject;
                Clip(target._TargetAni, "Patten18In", 0.5f, 0.5f, "SpriteRendererOver").defaultState = "Patten18In";
                CPatten8ShowCount count = Add<CPatten8ShowCount>(go);
                count._Target = target;
                count._CountText = count._Patten8Text = Text("CountText", go.transform);
                count._CountText.color = grey;
                count._Patten8SpriteRender = Sprite("Animal", go.transform, 0, 0.5f);
                count._Patten8SpriteRender.color = grey;
                count._Patten8TargetSpriteRender = SpriteOf(target);
                CPatten8Effect effect = Add<CPatten8Effect>(go);
                effect._Target = target;
                effect._SpriteRender = count._Patten8SpriteRender;
                effect._Patten8 = order;
                effect._Patten8CountText = count._CountText;
                Add<CPatten18Effect>(go)._Patten18 = go;
            }
        }

        /// <summary>A countdown board (CPatten10 from the clear score / 10 = 3): each hit counts down, the last scores 50; on clear the board
        /// fades (CPatten20Effect, sent Patten20Effect by CPatten10Target).</summary>
        static void BuildPatten20(GameScene game)
        {
            GameObject patten = game.Patten(20);
            Transform t = patten.transform;
            CBodyTarget background = BodyPart(t, "BackGround", 0, 4, 6);
            GameObject canvas = Ui("Patten20Canvas", t);
            CPatten10 countdown = Add<CPatten10>(patten);
            countdown._ScoreController = game.ScoreController;
            countdown._Patten10ScoreText = Text("Patten20CountText", canvas.transform, "3");

            GameObject go = Spot(t, "Target", 0, 2.5f);
            CPatten10Target target = Add<CPatten10Target>(go);
            target._Patten10 = countdown;
            target._TargetAni = go.GetComponent<Animator>();
            target._BackGroundANi = background._TargetAni;
            CPatten20Effect effect = Add<CPatten20Effect>(go);
            effect._BackGroundSpriteRender = SpriteOf(background);
            effect._BackGroundSpriteRender2 = Sprite("BackGround2", t, 0, 5.5f);
            effect._Patten20Canvas = canvas;
            effect._TargetSpriterender = SpriteOf(go.transform);
            effect._ScoreController = game.ScoreController;
        }

        /// <summary>A rhino (Cobbulso) that shows its target for 3 s after each idle clip (Patten30_TargetStart); a
        /// throw while the target is hidden glances off toward TargetEndPos and counts nothing.</summary>
        static void BuildPatten30(GameScene game)
        {
            GameObject patten = game.Patten(30);
            Transform t = patten.transform;
            CPatten30 rhino = Add<CPatten30>(patten);
            rhino._CobbulsoAni = Clip(Add<Animator>(patten), "Cobbulso_Type1", 1.5f, 1.5f, "Patten30_TargetStart");
            rhino._CobbulsoAni.defaultState = "Cobbulso_Type1";
            GameObject go = Spot(t, "Target", 0, 2.5f);
            CPatten30Target target = rhino._Patten30Target = Add<CPatten30Target>(go);
            target.TargetScore = 10;
            target._TargetAni = go.GetComponent<Animator>();
            target._TargetEndPos = Obj("TargetEndPos", t, 5, 2.5f).transform;
            rhino._target = SpriteOf(go.transform);
            rhino._target.color = new Color(1, 1, 1, 0);
            rhino._CountText = Text("CountText", go.transform);
            rhino._CountText.color = new Color(1, 1, 1, 0);
            CPatten30Effect effect = Add<CPatten30Effect>(go);
            effect._ScoreController = game.ScoreController;
            effect._HeadSp = Sprite("Head", t, -1.5f, 3.5f);
            effect._BodySp = SpriteOf(BodyPart(t, "Body", 0, 4, 6));
            effect._LegSp = Sprite("Leg", t, 0, 3);
            effect._TargetSp = rhino._target;
            effect._CountText = rhino._CountText;
        }

        /// <summary>A brachiosaurus that raises its head target for 4 s, lowers it, bends its neck, and again
        /// (Brachiosaurus_Type2_1 ends in Patten101_ShowTarget, Type2_2 in Patten101_ShowTarget2).</summary>
        static void BuildPatten101(GameScene game)
        {
            GameObject patten = game.Patten(101);
            Transform t = patten.transform;
            CPatten101 brachio = Add<CPatten101>(patten);
            brachio._BarachiosaurusAni = Add<Animator>(patten);
            Clip(brachio._BarachiosaurusAni, "Brachiosaurus_Type2_1", 1, 1f, "Patten101_ShowTarget");
            Clip(brachio._BarachiosaurusAni, "Brachiosaurus_Type2_2", 1, 1f, "Patten101_ShowTarget2");
            CTarget head = Mark(t, "HeadTarget", 0, 2.5f, 10, false);
            brachio._HeadTarget = head.gameObject;
            CPatten101Effect effect = Add<CPatten101Effect>(head.gameObject);
            effect._ScoreController = game.ScoreController;
            effect._HeadSpriteRender = Sprite("Head", t, 0, 5);
            effect._BodySpriteRender = SpriteOf(BodyPart(t, "Body", 0, 4, 6));
            effect._LegSPriteRender = Sprite("Leg", t, 0, 3);
            effect._TargetSpriteRender = SpriteOf(head);
        }

        /// <summary>A dinosaur whose head target (Patten102_1Target) opens its mouth: Patten102_2 shows the target that
        /// scores for 3 s, then its clip puts the head target back (ReSetTarget).</summary>
        static void BuildPatten102(GameScene game)
        {
            GameObject patten = game.Patten(102);
            Transform t = patten.transform;
            SpriteRenderer head = Sprite("Head", t, -2, 4.5f);
            Sprite origin = head.sprite, open = Art("HeadOpen");
            GameObject mouth = Obj("Patten102_2", t, false);
            GameObject warning = Sprite("Warring", t, -2, 5.5f, false).gameObject;
            CTarget first = Mark(t, "Patten102_1Target", -2, 2.5f, 0);
            foreach (GameObject go in new[] { first.gameObject, mouth })
            {
                CPatten102_1Effect effect = Add<CPatten102_1Effect>(go);
                effect._Patten102_1Target = first.gameObject;
                effect._Patten102HeadRender = head;
                effect._Patten102OriginSprite = origin;
                effect._Patten102HeadSprite = open;
                effect._Patten102_2 = mouth;
                effect._Warring = warning;
            }
            Clip(Add<Animator>(mouth), "Patten102_2", 3, 3f, "ReSetTarget").defaultState = "Patten102_2";
            CTarget second = Mark(mouth.transform, "Patten102_2Target", 0, 2.5f, 10);
            CPatten102Effect score = Add<CPatten102Effect>(second.gameObject);
            score._HeadSpriteRender = head;
            score._BodySpriteRender = SpriteOf(BodyPart(t, "Body", 0, 4, 6));
            score._LegSpriteRender = Sprite("Leg", t, 0, 3);
            score._Patten20Canvas = Ui("Patten102Canvas", t);
            score._TargetSpriterender = SpriteOf(second);
            score._ScoreController = game.ScoreController;
        }

        /// <summary>Deer (tag Noru) in front of a dinosaur, one at a time at random (CPatten103MakeTarget); a hit deer
        /// makes the dinosaur attack for 3.5 s, and a hit then (the deer, or its body: CPatten103BodyEffect) fails the
        /// stage. CPatten103Make shows one of two dinosaurs (facing left or right).</summary>
        static void BuildPatten103(GameScene game)
        {
            GameObject patten = game.Patten(103);
            CPatten103Make make = Add<CPatten103Make>(patten);
            GameObject attack = Panel("AttackPanel", game.Canvas);
            make._Patten103s = new GameObject[2];
            for (int v = 0; v < 2; v++)
            {
                GameObject dino = make._Patten103s[v] = Obj("Patten103_" + (v + 1), patten.transform, false);
                Transform t = dino.transform;
                float side = v == 0 ? -1 : 1;
                SpriteRenderer head = Sprite("Head", t, 2.5f * side, 5);
                SpriteRenderer leg1 = Sprite("Leg1", t, -1, 3.2f), leg2 = Sprite("Leg2", t, 1, 3.2f);
                GameObject warning = Sprite("Waring", t, 2.5f * side, 6, false).gameObject;
                CBodyTarget body = BodyPart(t, "Body", 0, 4, 6);
                CPatten103MakeTarget targets = Add<CPatten103MakeTarget>(dino);
                targets.Patten103Targets = new GameObject[3];
                for (int i = 0; i < 3; i++)
                {
                    CTarget deer = Mark(t, "Noru" + (i + 1), -2 + 2 * i, 2.5f, 10, false);
                    deer.gameObject.tag = "Noru";
                    targets.Patten103Targets[i] = deer.gameObject;
                    CPatten103Effect effect = Add<CPatten103Effect>(deer.gameObject);
                    effect._Waring = warning;
                    effect._Patten103Head = effect._Head = head;
                    effect._HeadImage_1 = head.sprite;
                    effect._HeadImage_2 = Art("HeadAttack");
                    effect._AttackPanel = attack;
                    effect._MissionFailPanel = game.MissionFailPanel;
                    effect._ScoreController = game.ScoreController;
                    effect._Body = SpriteOf(body);
                    effect._Leg1 = leg1;
                    effect._Leg2 = leg2;
                    effect._Target = SpriteOf(deer);
                    effect._MakeTarget = targets;
                    // the body answers for whichever deer made the dinosaur attack
                    Add<CPatten103BodyEffect>(body.gameObject)._Patten103Effect = effect;
                }
            }
        }

        /// <summary>A two-headed dinosaur with deer before it (CPatten103MakeTarget): a hit deer brings the next one
        /// (CPatten104MainEffect); a hit on a head or the neck makes it attack for 2.5 s (CPatten104Effect), and a hit
        /// on it then fails the stage (WaringPanel, no throws left). CPatten104Effect flags one main effect: the
        /// middle deer's.</summary>
        static void BuildPatten104(GameScene game)
        {
            GameObject patten = game.Patten(104);
            Transform t = patten.transform;
            CPatten103MakeTarget targets = Add<CPatten103MakeTarget>(patten);
            GameObject waring1 = Sprite("Waring1", t, -2, 5.5f, false).gameObject, waring2 = Sprite("Waring2", t, 2, 5.5f, false).gameObject;
            GameObject waringPanel = Panel("WaringPanel", game.Canvas);
            CBodyTarget[] parts = { BodyPart(t, "Head1", -1.7f, 4, 2.4f), BodyPart(t, "Neck", 0, 4, 0.8f), BodyPart(t, "Head2", 1.7f, 4, 2.4f) };
            SpriteRenderer[] bodys = { SpriteOf(parts[1]), Sprite("Body", t, 0, 5.5f), Sprite("Leg", t, 0, 3) };
            targets.Patten103Targets = new GameObject[3];
            var mains = new CPatten104MainEffect[3];
            for (int i = 0; i < 3; i++)
            {
                CTarget deer = Mark(t, "Noru" + (i + 1), -2 + 2 * i, 2.5f, 10, false);
                deer.gameObject.tag = "Noru";
                targets.Patten103Targets[i] = deer.gameObject;
                mains[i] = Add<CPatten104MainEffect>(deer.gameObject);
                mains[i]._MakeTarget = targets;
                mains[i]._ScoreController = game.ScoreController;
                mains[i]._Bodys = bodys;
                mains[i]._Waring1 = waring1;
                mains[i]._Waring2 = waring2;
            }
            var effects = new CPatten104Effect[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                CPatten104Effect effect = effects[i] = Add<CPatten104Effect>(parts[i].gameObject);
                effect._Waring = waring1;
                effect._Waring2 = waring2;
                effect._Patten104Head_1 = SpriteOf(parts[0]);
                effect._Patten104Head_2 = SpriteOf(parts[2]);
                effect._HeadImage_1 = effect._Patten104Head_1.sprite;
                effect._HeadImage_4 = effect._Patten104Head_2.sprite;
                effect._HeadImage_2 = Art("Head1Attack");
                effect._HeadImage_3 = Art("Head2Attack");
                effect._WaringPanel = waringPanel;
                effect._MissionFailPanel = game.MissionFailPanel;
                effect._MainEffect = mains[1];
                effect._Patten104Effectfs = effects;
                effect._LimitController = game.LimitController;
            }
            foreach (CPatten104MainEffect main in mains) main._Patten104Effect = effects[0];
        }
    }

}
