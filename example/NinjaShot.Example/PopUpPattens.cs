/*
 * Builds the story's pop-up and ordered patterns into a game scene. BuildPopUpPattens is the entry
 * point and calls each builder once. Each builder gets the pattern's root from
 * game.Patten(typeNum) and adds a controller component to it. It then fills the controller's array
 * with three child targets and hands every child's effect component both the controller and the
 * scene's shared objects (ScoreController, WindController, LimitController, MissionFailPanel). The
 * shared tables below are indexed by the loop counter i, so the loops and the tables must stay at
 * three entries each.
 */
using UnityEngine;
using UnityEngine.UI;
using static NinjaShot.Example.Build;

namespace NinjaShot.Example
{
    /// <summary>The story's pop-up targets (TypeNums 3, 5, 6, 7, 13, 23, 24, 32, 33) and ordered targets (8, 28, 35).
    /// Pop-ups stand one above the other in the dagger's straight path (a drag up reaches each with no wind);
    /// ordered targets stand where drags of -30°, 0° and 30° fly.</summary>
    public static partial class Scenes
    {
        /// <summary>
        /// Pop-up height per slot i: slot 0 sits at 0.5, slot 1 at 2.5 and slot 2 at 4.5, one above
        /// the other on the same x.
        /// </summary>
        static readonly float[] _PopUpHeights = { 0.5f, 2.5f, 4.5f };
        static readonly string[] _Places = { "Left", "Middle", "Right" };
        /// <summary>
        /// Read together with _Places by the same index: Left is at -2.2, Middle at 0 and Right at
        /// 1.9. Both arrays must keep the same length and order.
        /// </summary>
        static readonly float[] _PlaceXs = { -2.2f, 0, 1.9f };

        static partial void BuildPopUpPattens(GameScene game)
        {
            // Five TypeNums share one builder; BuildPatten3 branches on typeNum to add each one's
            // own effect.
            foreach (int typeNum in new[] { 3, 13, 23, 24, 33 }) BuildPatten3(game, typeNum);
            BuildPatten5(game);
            BuildPatten6(game);
            BuildPatten7(game);
            BuildPatten32(game);
            BuildPatten8(game);
            BuildPatten28(game);
            BuildPatten35(game);
        }



        /// <summary>CPatten3 pops one of three targets ("input"); a hit hides it and pops another until the clear score.
        /// 3, 13, 23: CPatten3Effect, 13 with an animal fading (CPatten13Effect), 23 a deer (CPatten23Effect);
        /// 24: a ninja fading (CChallengeEffect); 33: it turns by the wind and fades (CPatten33Effect).</summary>
        static void BuildPatten3(GameScene game, int typeNum)
        {
            GameObject patten = game.Patten(typeNum);
            CPatten3 pop = Add<CPatten3>(patten);
            pop._Patten3s = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // The same object goes into the controller's array and into go. The name takes the
                // pattern's name plus a 1-based index (slot 0 gives "...Target1"), so every
                // pattern gets distinct target names.
                GameObject go = pop._Patten3s[i] = Mark(patten.transform, patten.name + "Target" + (i + 1), 0, _PopUpHeights[i], 10, false).gameObject;
                Transform t = go.transform;
                // Only 3, 13 and 23 get CPatten3Effect. For 13 and 23 it sits beside the animal or
                // deer effect added below. Types 24 and 33 instead give their own effect the
                // _Patten3 and _Patten links.
                if (typeNum == 3 || typeNum == 13 || typeNum == 23)
                {
                    CPatten3Effect effect = Add<CPatten3Effect>(go);
                    effect._Patten3 = pop;
                    effect._Patten = go;
                    effect._ScoreController = game.ScoreController;
                }
                // Else-if chain: type 3 adds nothing here, and each of 13, 23, 24 and 33 adds
                // exactly one extra effect.
                if (typeNum == 13)
                {
                    CPatten13Effect animal = Add<CPatten13Effect>(go);
                    animal._SpriteRender = Sprite("Head", t);
                    animal._BodyRender = Sprite("Body", t);
                }
                else if (typeNum == 23)
                {
                    CPatten23Effect deer = Add<CPatten23Effect>(go);
                    deer._Head = Sprite("Head", t);
                    deer._Body = Sprite("Body", t);
                    deer._Front_LeftLeg = Sprite("FrontLeftLeg", t);
                    deer._Front_RightLeg = Sprite("FrontRightLeg", t);
                    deer._Back_LeftLeg = Sprite("BackLeftLeg", t);
                    deer._Back_RightLeg = Sprite("BackRightLeg", t);
                }
                else if (typeNum == 24)
                {
                    CChallengeEffect ninja = Add<CChallengeEffect>(go);
                    ninja._Patten3 = pop;
                    ninja._Patten = go;
                    ninja._Body = Sprite("Body", t);
                    ninja._Head = Sprite("Head", t);
                }
                else if (typeNum == 33)
                {
                    CPatten33Effect turn = Add<CPatten33Effect>(go);
                    // The renderer comes from the target itself. Its current sprite is kept as the
                    // origin sprite so the wind-turned left and right sprites can be swapped back.
                    // Without a SpriteRenderer, GetComponent returns null and the next line
                    // throws.
                    turn._Patten33SpriteRender = go.GetComponent<SpriteRenderer>();
                    turn._Patten33OriginSprite = turn._Patten33SpriteRender.sprite;
                    turn._Patten33LeftSprite = Art("Patten33Left");
                    turn._Patten33RightSprite = Art("Patten33Right");
                    turn._WindCOntroller = game.WindController;
                    turn._Patten3 = pop;
                    turn._Patten = go;
                    turn._ScoreController = game.ScoreController;
                }
            }
        }

        /// <summary>CPatten5: a ninja pops up (0.5 s after the start) holding a target; its "Patten5Input" clip
        /// brings the target forward; a hit knocks it to the wind's side.</summary>
        static void BuildPatten5(GameScene game)
        {
            GameObject patten = game.Patten(5);
            CPatten5 pop = Add<CPatten5>(patten);
            pop._Patten5s = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // The ninja is lowered by 2.88 and its target is raised by 2.88 inside it. For
                // slot 0 the ninja is at -2.38 and the target is back at 0.5, provided the ninja
                // is unscaled.
                GameObject ninja = pop._Patten5s[i] = Sprite("Patten5Ninja" + (i + 1), patten.transform, 0, _PopUpHeights[i] - 2.88f, false).gameObject;
                CTarget target = Mark(ninja.transform, "Patten5Target" + (i + 1), 0, 2.88f, 10, true, 1.2f);
                // The target is drawn at half size inside the ninja; the 1.2 passed to Mark above
                // is a separate setting.
                target.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                Clip(target._TargetAni, "Patten5Input", 0.5f, 0.3f, "SpriteRendererOver");
                CPatten5Effect effect = Add<CPatten5Effect>(target.gameObject);
                effect._Patten5 = pop;
                effect._Patten = ninja;
                effect._WindCOntroller = game.WindController;
                effect._Patten5SpriteRender = target.GetComponent<SpriteRenderer>();
                // The effect drives the same animator that plays the Patten5Input clip, so the hit
                // reaction and the entry clip share one Animator.
                effect._TargetAni = target._TargetAni;
                effect._ScoreController = game.ScoreController;
            }
        }

        /// <summary>CNewPatten3: three ninjas; the one whose "Input" clip plays shows its target (CDecoNinja, CAction);
        /// a hit plays "Out", which hides it, and another ninja comes.</summary>
        static void BuildPatten6(GameScene game)
        {
            GameObject patten = game.Patten(6);
            CNewPatten3 pop = Add<CNewPatten3>(patten);
            pop._Patten3Ani = new Animator[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject ninja = Sprite("DecoNinja" + (i + 1), patten.transform, 0, _PopUpHeights[i]).gameObject;
                // The animator is on the ninja, not the target. Unity calls animation events on
                // components of the Animator's own object, so the clips' events reach CDecoNinja
                // and CAction, which are added to the ninja below.
                Animator ani = pop._Patten3Ani[i] = Add<Animator>(ninja);
                // The Input clip fires two events, MakePatten3Target and PattenAction. The Out
                // clip fires OffPatten3Target.
                Clip(ani, "Input", 0.5f, 0.25f, "MakePatten3Target", 0.25f, "PattenAction");
                Clip(ani, "Out", 0.6f, 0.6f, "OffPatten3Target");
                // The target is a child at the ninja's own position, so it moves with the ninja's
                // clips.
                CTarget target = Mark(ninja.transform, "Patten6Target" + (i + 1), 0, 0, 10, false);
                Add<CDecoNinja>(ninja).NewPatten3Target = target.gameObject;
                Add<CAction>(ninja)._TargetImage = Sprite("TargetImage", target.transform, 0, 0, false).gameObject;
                CNewPatten3Effect effect = Add<CNewPatten3Effect>(target.gameObject);
                effect._NewPatten3 = pop;
                effect._ScoreController = game.ScoreController;
                // The effect gets the ninja's animator rather than the target's, so a hit can play
                // Out on the ninja.
                effect._NewPatten3Ani = ani;
            }
        }

        /// <summary>CPatten7: one of three targets shows; a hit hides it 0.5 s later and shows another.</summary>
        static void BuildPatten7(GameScene game)
        {
            GameObject patten = game.Patten(7);
            CPatten7 pop = Add<CPatten7>(patten);
            pop._Patten7s = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject go = pop._Patten7s[i] = Mark(patten.transform, "Patten7Target" + (i + 1), 0, _PopUpHeights[i], 10, false).gameObject;
                CPatten7Effect effect = Add<CPatten7Effect>(go);
                effect._Patten7 = pop;
                effect._Patten = go;
                effect._ScoreController = game.ScoreController;
            }
        }

        /// <summary>CPatten32Effect: one animal stays; from 60% of the clear score it shows hurt, on clear it fades away.</summary>
        static void BuildPatten32(GameScene game)
        {
            GameObject patten = game.Patten(32);
            // A single target at mid height with no pop-up array; CPatten32Effect alone drives the
            // pattern.
            CTarget target = Mark(patten.transform, "Patten32Target", 0, 2.5f, 10, true);
            SpriteRenderer animal = Sprite("Animal", target.transform);
            CPatten32Effect effect = Add<CPatten32Effect>(target.gameObject);
            // The animator goes on the child animal sprite, so the effect animates the animal and
            // not the target.
            effect._Patten11Animator = Add<Animator>(animal.gameObject);
            effect._ScoreController = game.ScoreController;
            effect._SpriteRender = animal;
            effect._TargetRender = target.GetComponent<SpriteRenderer>();
            // The sprite the animal switches to when it shows hurt.
            effect._Patten32Sprite_2 = Art("Patten32Hurt");
        }

        /// <summary>
        /// About 150/255 on each channel, at full alpha. Patterns 8 and 28 start their boards,
        /// targets and numbers in this grey.
        /// </summary>
        static readonly Color _Grey = new Color(0.588f, 0.588f, 0.588f, 1);

        /// <summary>CPatten8: numbers 1..TargetIndexNum on the three places (0.5 s after the start); only the focused
        /// (white) one scores, a hit greys it and focuses the next.</summary>
        static void BuildPatten8(GameScene game)
        {
            GameObject patten = game.Patten(8);
            CPatten8 order = Add<CPatten8>(patten);
            order._Patten8s = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // Places come from _Places and _PlaceXs; for example, i = 0 gives "Patten8Left" at
                // x -2.2, y 2.5.
                CTarget target = Mark(patten.transform, "Patten8" + _Places[i], _PlaceXs[i], 2.5f, 0, false, 0.5f);
                GameObject go = order._Patten8s[i] = target.gameObject;
                CPatten8ShowCount count = Add<CPatten8ShowCount>(go);
                count._Patten8SpriteRender = Sprite("Board", go.transform);
                count._Patten8TargetSpriteRender = go.GetComponent<SpriteRenderer>();
                // One Text serves as both _CountText and _Patten8Text, so whatever the count
                // writes is the text the effect recolours.
                count._CountText = count._Patten8Text = Text(_Places[i] + "Number", go.transform);
                count._Target = target;
                // All three places start grey; focusing one is left to the pattern's components.
                count._Patten8SpriteRender.color = count._Patten8TargetSpriteRender.color = count._CountText.color = _Grey;
                CPatten8Effect effect = Add<CPatten8Effect>(go);
                effect._Target = target;
                // The effect and the count share the board renderer and the number text, so a hit
                // changes exactly what the count shows.
                effect._SpriteRender = count._Patten8SpriteRender;
                effect._Patten8 = order;
                effect._Patten8CountText = count._CountText;
            }
        }

        /// <summary>CPatten28: numbered eagles; a wrong one warns, the others fly away and the stage fails.</summary>
        static void BuildPatten28(GameScene game)
        {
            GameObject patten = game.Patten(28);
            CPatten28 order = Add<CPatten28>(patten);
            // One end point at (-6, 5) is shared by all three eagles.
            Transform end = Obj("Patten28EndPos", patten.transform, -6, 5).transform;
            order._Patten28s = new GameObject[3];
            // These arrays are filled one slot per pass, but every effect receives the same two
            // array objects (see below). After the loop, each effect can reach all three warnings
            // and all three effects, including its siblings.
            var effects = new CPatten28Effect[3];
            var warnings = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                CTarget target = Mark(patten.transform, "Eagle" + _Places[i], _PlaceXs[i], 2.5f, 0, false, 0.5f);
                GameObject go = order._Patten28s[i] = target.gameObject;
                SpriteRenderer eagle = Sprite("EagleBody", go.transform);
                // Setting the default state makes the entry clip the first thing the eagle's
                // animator plays.
                Clip(target._TargetAni, "Patten28In", 0.3f, 0.3f, "SpriteRendererOver").defaultState = "Patten28In";
                GameObject canvas = Ui("CountCanvas", go.transform, false); // shown by the eagle's entry clip
                CPatten28ShowCount count = Add<CPatten28ShowCount>(go);
                count._CountText = Text(_Places[i] + "Number", canvas.transform);
                count._Patten28TargetSpriteRender = go.GetComponent<SpriteRenderer>();
                count._Target = target;
                count._Patten28TargetSpriteRender.color = count._CountText.color = _Grey;
                CPatten28Effect effect = effects[i] = Add<CPatten28Effect>(go);
                effect._Target = target;
                // The eagle body serves as both _SpriteRender and _eagle; the fly sprite below is
                // the one swapped onto it.
                effect._SpriteRender = effect._eagle = eagle;
                effect._Patten28 = order;
                effect._Patten28CountText = count._CountText;
                effect._WindCOntroller = game.WindController;
                effect._Warring = warnings[i] = Sprite("Warning", go.transform, 0, 1, false).gameObject;
                effect._MissionFailPanel = game.MissionFailPanel;
                effect._TargetAni = target._TargetAni;
                effect._CountCanvas = canvas;
                effect._eagleFlySprite = Art("EagleFly");
                effect._Patten28EndPos = end;
                effect._LImitController = game.LimitController;
                effect.Warinings = warnings;
                effect._Patten28Effect = effects;
                // The eagle's own object, unlike order._Patten28s, which holds all three.
                effect._Patten28s = go;
            }
        }

        /// <summary>CPatten35 (shown 0.5 s after the start): nutrias and one rabbit on the three places; a nutria
        /// scores and goes, the rabbit warns and fails the stage.</summary>
        static void BuildPatten35(GameScene game)
        {
            GameObject patten = game.Patten(35);
            CPatten35 order = Add<CPatten35>(patten);
            // The controller holds both sprites, and each place's renderer is passed to its effect
            // as _Rabbit.
            order._NuturiaSprite = Art("Nutria");
            order._RabbitSprite = Art("Rabbit");
            order._Patten35s = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                CTarget target = Mark(patten.transform, "Patten35" + _Places[i], _PlaceXs[i], 2.5f, 10, false, 0.5f);
                GameObject go = order._Patten35s[i] = target.gameObject;
                // As with the eagles, the entry clip is the default state, so each place plays
                // Patten35In when it appears.
                Clip(target._TargetAni, "Patten35In", 0.3f, 0.3f, "SpriteRendererOver").defaultState = "Patten35In";
                CPatten35Effect effect = Add<CPatten35Effect>(go);
                effect._Rabbit = go.GetComponent<SpriteRenderer>();
                effect._WindCOntroller = game.WindController;
                // Each place has its own warning sprite, one unit above it, created with the false
                // flag.
                effect._Warring = Sprite("Warning", go.transform, 0, 1, false).gameObject;
                effect._MissionFailPanel = game.MissionFailPanel;
                effect._TargetAni = target._TargetAni;
                effect._LimitController = game.LimitController;
            }
        }
    }
}
