/*
 * Builds every scene of the game in code and registers each builder with Engine under its scene
 * name. Register pairs names with builder methods. A builder runs Common first for the camera,
 * event system and canvas, then creates objects through small helpers and sets the fields and
 * button listeners of the scene's controller components. Assets are made from names alone: Sprite,
 * AudioClip and AnimationClip objects carry a name and, for clips, a length. Shared pieces such as
 * the clothed hippo, coins, passers and the car with Peppa are built by their own methods and
 * reused by the scene builders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Core;
using OBTAVEL;
using OBTAVEL.Audio;
using OBTAVEL.IAP;
using OBTAVEL.Localization;
using OBTAVEL.SceneManagement;
using PeppaCustom;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Makes each scene's objects and wires their fields and button events, as the scene files would.
    /// There is no art: sprites, clips and animation clips are blank placeholders with a name.
    /// </summary>
    public static class Builders
    {
        /// <summary>
        /// Registers one builder for each Scenes member except None, under the member's exact name,
        /// so every name in that enum has a builder.
        /// </summary>
        public static void Register()
        {
            Engine.AddScene("MainMenu", MainMenu);
            Engine.AddScene("LivingRoom", LivingRoom);
            Engine.AddScene("ride_from_shop", RideFromShop);
            Engine.AddScene("ride_to_shop", RideToShop);
            Engine.AddScene("shop_inside", ShopInside);
            Engine.AddScene("cashbox", CashBox);
            Engine.AddScene("LivingRoom2", LivingRoom2);
            Engine.AddScene("ride_from_home_H", RideFromHome);
            Engine.AddScene("Helloween_Runner", Runner);
            Engine.AddScene("FinalHelloween", FinalHelloween);
            // The three offer scenes share OfferScene; a foreach variable is fresh on each pass,
            // so each lambda keeps its own name.
            foreach (string offer in new[] { "PurchaseMeNew", "RateMeScene", "HomeADSBox" })
                Engine.AddScene(offer, () => OfferScene(offer));
        }

        // ---- helpers ----

        static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
        {
            // worldPositionStays is false, so x and y are local to the parent (or world
            // coordinates when there is none), and z is always 0.
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        static GameObject UI(string name, GameObject parent = null)
        {
            // The RectTransform is added at creation so UI components and anchoredPosition work on
            // the object; unlike Obj, no position is set.
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// <summary>
        /// Returns the same object, so creating and hiding fit in one expression.
        /// </summary>
        static GameObject Hidden(GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        static Button Btn(string name, GameObject parent, UnityAction onClick = null)
        {
            Button button = UI(name, parent).AddComponent<Button>();
            // Buttons made without a listener get their behaviour from components added later, as
            // with Restore and BooButton.
            if (onClick != null) button.onClick.AddListener(onClick);
            return button;
        }

        static Text Label(string name, GameObject parent, string text = "")
        {
            Text label = UI(name, parent).AddComponent<Text>();
            label.text = text;
            return label;
        }

        static List<Sprite> Sprites(string prefix, int count)
        {
            // Sprites("candy_", 3) gives candy_0, candy_1 and candy_2, so a list index equals the
            // suffix of its sprite's name.
            return Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToList();
        }

        static SpriteRenderer Renderer(GameObject go, string sprite = null)
        {
            var renderer = go.AddComponent<SpriteRenderer>();
            // Without a name the renderer keeps no sprite.
            if (sprite != null) renderer.sprite = new Sprite(sprite);
            return renderer;
        }

        /// <summary>
        /// 22050 mono samples at 44100 Hz make a clip half a second long.
        /// </summary>
        static AudioClip Clip(string name) { return AudioClip.Create(name, 22050, 1, 44100, false); }

        static Animator Anim(GameObject go, params AnimationClip[] clips)
        {
            var animator = go.AddComponent<Animator>();
            // With no clips given, the controller is built from an empty array.
            animator.runtimeAnimatorController = new RuntimeAnimatorController(clips);
            return animator;
        }

        static Animation Anim(GameObject go, string clipName, float length)
        {
            var animation = go.AddComponent<Animation>();
            // The clip is both the default clip and added under its own name, so it can be played
            // either way.
            animation.clip = new AnimationClip(clipName, length);
            animation.AddClip(animation.clip, clipName);
            return animation;
        }

        static ParticleSystem Particles(string name, GameObject parent = null, bool withChild = false)
        {
            GameObject go = Obj(name, parent);
            // The child, named with a "Child" suffix, gets its own ParticleSystem before the
            // returned one is added to the parent.
            if (withChild) Obj(name + "Child", go).AddComponent<ParticleSystem>();
            return go.AddComponent<ParticleSystem>();
        }

        /// <summary>A private serialized field, as the scene file sets it.</summary>
        static void Serialized(object target, string field, object value)
        {
            // Looks up a non-public instance field on the object's runtime type. A private field
            // must be declared on that class itself, and a name that is not found makes GetField
            // return null, so SetValue throws.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        static GameObject Common()
        {
            // Every builder starts here, so each scene has one camera tagged MainCamera, which
            // Camera.main and Host.TapAt rely on; at z -10 it sits in front of the objects placed
            // at z 0.
            GameObject camera = Obj("Main Camera");
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0, 0, -10);
            camera.AddComponent<Camera>();
            camera.AddComponent<ScreenShotTaker>();
            Obj("EventSystem").AddComponent<EventSystem>();
            // The canvas is returned for builders that add UI; the others ignore it.
            return UI("Canvas");
        }

        static Animator Family(string name, GameObject parent = null, float x = 0, float y = 0)
        {
            // A character here is only an object with an Animator holding a one-second idle clip.
            return Anim(Obj(name, parent, x, y), new AnimationClip("idle", 1));
        }

        /// <summary>
        /// Hippo is a root object at (3, -1) carrying C_ClosePattern; its part slots are children
        /// with SpriteRenderers, and each slot gets 48 sprites numbered 0 to 47.
        /// </summary>
        static C_ClosePattern Hippo()
        {
            GameObject hippo = Obj("Hippo", null, 3, -1);
            C_ClosePattern pattern = hippo.AddComponent<C_ClosePattern>();
            pattern.json_name = "HippoClothes";
            pattern.mv_head = Obj("Head", hippo);
            pattern.mv_body = Obj("Body", hippo);
            pattern.mv_thing = Obj("Thing", hippo);
            pattern.ml_leg = new List<GameObject> { Obj("LegLeft", hippo), Obj("LegRight", hippo) };
            // Concat joins the two legs to the three single parts, so all five get a renderer.
            foreach (GameObject part in new[] { pattern.mv_head, pattern.mv_body, pattern.mv_thing }.Concat(pattern.ml_leg)) Renderer(part);
            pattern.ml_HeadItems = Sprites("hippo_head_", 48);
            pattern.ml_BodyItems = Sprites("hippo_body_", 48);
            pattern.ml_ThingItems = Sprites("hippo_thing_", 48);
            pattern.ml_LegItems = Sprites("hippo_leg_", 48);
            return pattern;
        }

        // ---- scenes ----

        static void MainMenu()
        {
            GameObject canvas = Common();
            Obj("Sun", null, -6, 3).AddComponent<EndlessRotation>();
            MenuController menu = Obj("MenuController").AddComponent<MenuController>();
            menu.mv_peppa = Hippo();
            // The Animator goes on the same object as the C_ClosePattern that Hippo returned.
            menu.hippoAnim = Anim(menu.mv_peppa.gameObject, new AnimationClip("joy", 1));
            menu.georgeAnim = Family("George", null, 5, -1.5f);
            menu.logoTran = (RectTransform)UI("Logo", canvas).transform;
            menu.logoTran.anchoredPosition = new Vector2(0, 500);
            // The listeners are bound to this MenuController instance's methods as the buttons are
            // made.
            Btn("Play2plus", canvas, menu.Play2plus);
            Btn("Play5plus", canvas, menu.Play5plus);
            UI("PlayLabel", canvas).AddComponent<LanguageText>();

            SettingsPanel settings = UI("SettingsPanel", canvas).AddComponent<SettingsPanel>();
            // The Settings button lives on the canvas, outside the panel it opens, and calls the
            // panel component directly.
            Btn("Settings", canvas, settings.OpenSettingsPannel);
            // One child per kind, named by the enum value (Sounds, Vibro, Music), each with a
            // Toggle, an AudioToggle set to that kind and a ButtonClickSound.
            foreach (AudioToggle.Toggles kind in new[] { AudioToggle.Toggles.Sounds, AudioToggle.Toggles.Vibro, AudioToggle.Toggles.Music })
            {
                GameObject toggle = UI(kind.ToString(), settings.gameObject);
                toggle.AddComponent<Toggle>();
                toggle.AddComponent<AudioToggle>().ToggleType = kind;
                toggle.AddComponent<ButtonClickSound>();
            }
            UI("Info", settings.gameObject).AddComponent<HiddenInformation>();
            // MoreGames and Restore get no onClick listener; OpenURL and RestorePurchaseButton are
            // added to them instead.
            Btn("MoreGames", settings.gameObject).gameObject.AddComponent<OpenURL>();
            Btn("Restore", settings.gameObject).gameObject.AddComponent<RestorePurchaseButton>();

            Obj("QuitMenu").AddComponent<QuitMenu>();
            GameObject loading = UI("LoadingBar", canvas);
            // LoadingPercent and LoadingProgressRect are children of the bar object that holds the
            // LoadingIndicator.
            loading.AddComponent<LoadingIndicator>();
            UI("LoadingPercent", loading).AddComponent<LoadingPercent>();
            UI("LoadingProgress", loading).AddComponent<LoadingProgressRect>();
        }

        static void LivingRoom()
        {
            Common();
            C_Scene1Controll scene = Obj("Scene1").AddComponent<C_Scene1Controll>();
            scene.hippoClothes = Hippo();
            // This Animator has no clips; it shares the object with the clothes pattern.
            scene.hippoAnim = Anim(scene.hippoClothes.gameObject);
            scene.georgeAnim = Family("George", null, -1, -1);
            scene.mamaAnim = Family("Mama", null, -3, -1);
            scene.papaAnim = Family("Papa", null, -5, -1);
            // The cloud starts both inactive and at zero scale.
            scene.thinkCloud = Hidden(Obj("ThinkCloud", null, 3, 2)).transform;
            scene.thinkCloud.localScale = Vector3.zero;
        }

        static void RideFromShop()
        {
            Common();
            C_Scene4Controll scene = Obj("Scene4").AddComponent<C_Scene4Controll>();
            scene.ml_Background = Sprites("background_", 4);
            scene.backgroundRenderer = Renderer(Obj("Background"));
            scene.car = Obj("Car", null, 0, -2);
            scene._car = Anim(scene.car, new AnimationClip("car_startin", 1));
            // The car's Animator is created disabled.
            scene._car.enabled = false;
        }

        /// <summary>
        /// C_Person sits on the outer object at (x, -2), while the Animator with the car_idle clip
        /// is on a child named with a "Body" suffix.
        /// </summary>
        static C_Person Person(string name, float x)
        {
            GameObject person = Obj(name, null, x, -2);
            Anim(Obj(name + "Body", person), new AnimationClip("car_idle", 1));
            return person.AddComponent<C_Person>();
        }

        static void RideToShop()
        {
            Common();
            C_Scene2Controll scene = Obj("Scene2").AddComponent<C_Scene2Controll>();
            scene.ml_Background = Sprites("background_", 4);
            scene.backgroundRenderer = Renderer(Obj("Background"));
            scene.mv_peppa = Person("Peppa", 1);
            scene.mv_george = Person("George", 2);
            scene.smokeParticle = Particles("Smoke");
            // The smoke starts playing as soon as the scene is built.
            scene.smokeParticle.Play();
            c_anim children = Obj("Children").AddComponent<c_anim>();
            children.ml_players = new List<GameObject> { scene.mv_peppa.gameObject, scene.mv_george.gameObject };
            // One entry for each of the two players, in the same order as ml_players.
            children.ml_anim = new List<int> { 3, 3 };
        }

        static void ShopInside()
        {
            GameObject canvas = Common();
            C_Scene3Controll shop = Obj("Shop").AddComponent<C_Scene3Controll>();
            // Makes seven buttons, Suit41 to Suit47.
            for (int suit = 41; suit <= 47; suit++)
            {
                // The copy is needed because one for variable is shared by all the lambdas;
                // without it every button would pass 48, the value left when the loop ends.
                // f_ChooseSuit only wins when the number equals C_Scene3Controll.mv_need_suit.
                int number = suit;
                Btn("Suit" + suit, canvas, () => shop.f_ChooseSuit(number));
            }
        }

        /// <summary>
        /// Coin(5) gives an object named Coin5 with sprite coin_5, a BoxCollider2D, an InpImage
        /// worth 5 with three pickup clips, and scale 0.8.
        /// </summary>
        static GameObject Coin(int value, GameObject parent = null)
        {
            GameObject coin = Obj("Coin" + value, parent);
            Renderer(coin, "coin_" + value);
            coin.AddComponent<BoxCollider2D>();
            InpImage image = coin.AddComponent<InpImage>();
            image._ekvivalent = value;
            image.ml_clip = new List<AudioClip> { Clip("coin_take_1"), Clip("coin_take_2"), Clip("coin_take_3") };
            coin.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            return coin;
        }

        static void CashBox()
        {
            GameObject canvas = Common();
            C_CashBoxControll box = Obj("CashBox").AddComponent<C_CashBoxControll>();
            box.leftText = Label("Price", canvas);
            box.centerText = Label("Compare", canvas);
            box.rightText = Label("Paid", canvas, "0");
            box.pricePanelRenderer = UI("PricePanel", canvas).AddComponent<Image>();
            int[] values = { 1, 2, 5, 10 };
            // ml_money gets one unparented coin per value, in the order 1, 2, 5, 10, and each of
            // them is passed to Engine.Asset.
            box.ml_money = values.Select(value => Coin(value)).ToList();
            box.ml_money.ForEach(Engine.Asset);
            box.money = values.Select((value, i) =>
            {
                // Pile i sits at x = -6 + 4i, so the piles of 1, 2, 5 and 10 stand at x -6, -2, 2
                // and 6, y -3, each holding three coins of its value at its own origin.
                GameObject pile = Obj("Coins" + value, null, -6 + 4 * i, -3);
                for (int n = 0; n < 3; n++) Coin(value, pile);
                return pile.transform;
            }).ToArray();
            box.mv_CentrePanel = Obj("Tray", null, 0, 0.5f);
            box.mv_DeliverySpawn = Obj("DeliverySpawn", null, 7, 3);
            // Seven clips, cashbox_0 to cashbox_6.
            box.ml_clip = Enumerable.Range(0, 7).Select(i => Clip("cashbox_" + i)).ToList();
            // The Text and the CanvasGroup share the WellDone object, which starts inactive and
            // fully transparent.
            GameObject wellDone = Hidden(UI("WellDone", canvas));
            box.wellDoneText = wellDone.AddComponent<Text>();
            box.wellDoneGroup = wellDone.AddComponent<CanvasGroup>();
            box.wellDoneGroup.alpha = 0;
            box.period = 3;
            Btn("Skip", canvas, box.SkipScene);
        }

        static void OfferScene(string name)
        {
            GameObject canvas = Common();
            Label("Title", canvas, name);
            // Only PurchaseMeNew gets Buy and Restore buttons; RateMeScene and HomeADSBox show
            // just the title, Close and Back.
            if (name == "PurchaseMeNew")
            {
                Btn("Buy", canvas).gameObject.AddComponent<PurchaseButton>();
                Btn("Restore", canvas).gameObject.AddComponent<RestorePurchaseButton>();
            }
            // Both targets are read from SceneLoader when the offer scene is built, so Close and
            // Back lead to the same scene.
            UI("Close", canvas).AddComponent<GoToSceneButton>().target = SceneLoader.GetTargetScene();
            Obj("Back").AddComponent<SwitchBackToScene>().target_scene = SceneLoader.GetTargetScene();
        }

        static void LivingRoom2()
        {
            Common();
            C_Scene5Controll scene = Obj("Scene5").AddComponent<C_Scene5Controll>();
            // Here the hippo is a plain Family character, without the clothes pattern used in
            // LivingRoom.
            scene.hippoAnim = Family("Hippo", null, -8, -1);
            scene.georgeAnim = Family("George", null, -9, -1.5f);
            scene.mamaAnim = Family("Mama", null, 3, -1);
            scene.papaAnim = Family("Papa", null, -10, -1);
        }

        static void RideFromHome()
        {
            Common();
            HelloweenRideFromHome ride = Obj("Ride").AddComponent<HelloweenRideFromHome>();
            GameObject car = Obj("Car", null, -2, -1.5f);
            car.tag = "Car";
            // The car sprite is on the Body child, while the Car tag and CarControll are on the
            // parent.
            Renderer(Obj("Body", car), "car");
            CarControll carControll = car.AddComponent<CarControll>();
            carControll.animatorCar = Anim(car);
            carControll.smoke = Obj("Smoke", car);
            // Peppa is built as a child of the car, so its position is relative to the car and it
            // moves with it.
            carControll.peppaControll = Peppa(car);
            ride.carControll = carControll;
        }

        static PeppaControll Peppa(GameObject car)
        {
            GameObject peppa = Obj("Peppa", car, 0.5f, 0.3f);
            // Tagged Player and scaled to 0.2; the trigger circle below has radius 6 and starts
            // disabled.
            peppa.tag = "Player";
            peppa.transform.localScale = new Vector3(0.2f, 0.2f, 1);
            Anim(peppa, new AnimationClip("startle", 1), new AnimationClip("Startle_Tresh", 1.2f));
            peppa.AddComponent<AnimatorControll>();
            PeppaControll peppaControll = peppa.AddComponent<PeppaControll>();
            CircleCollider2D range = peppa.AddComponent<CircleCollider2D>();
            range.isTrigger = true;
            range.radius = 6;
            range.enabled = false;
            peppa.AddComponent<BooParticlesControll>().circleParticle = Particles("BooCircle", peppa, true);
            SuitDatabase suits = peppa.AddComponent<SuitDatabase>();
            // Each call makes a named child of Peppa and returns its new SpriteRenderer.
            Func<string, SpriteRenderer> part = name => Renderer(Obj(name, peppa));
            suits.itemsPeppa = new PeppaBodyParts
            {
                head = part("Head"), body = part("Body"), hendRight = part("HandRight"), hendLef = part("HandLeft"),
                itemInHend = part("ItemInHand"), legRight = part("LegRight"), legLeft = part("LegLeft"),
            };
            // One Suit per C_Enums.Suits value; each item a new Suit already holds gets a sprite
            // named from the suit and the item type joined by an underscore, with unit scale.
            foreach (C_Enums.Suits name in Enum.GetValues(typeof(C_Enums.Suits)))
            {
                var suit = new Suit { suitName = name };
                foreach (SuitItem item in suit.items)
                {
                    item.sprite = new Sprite(name + "_" + item.type);
                    item.scale = Vector2.one;
                }
                suits.allSuits.Add(suit);
            }
            // Set after the loop, so the count matches allSuits.
            suits.allSuitsCount = suits.allSuits.Count;
            peppa.AddComponent<PlayBooSound>();
            return peppaControll;
        }

        static CharacterControll Member(string name, GameObject parent, float range, float finish, bool turn)
        {
            // Every member starts at (-7, -1.9) in its parent; members differ only in the range,
            // finish offset and finish direction passed in.
            GameObject member = Obj(name, parent, -7, -1.9f);
            Anim(member, new AnimationClip("startle", 1));
            member.AddComponent<AnimatorControll>();
            CharacterControll character = member.AddComponent<CharacterControll>();
            character.rangeChangePosition = range;
            character.finishOffsetX = finish;
            character.directionOnFinishLef = turn;
            return character;
        }

        static GameObject CandyPrefab()
        {
            GameObject candy = Obj("Candy");
            GameObject body = Obj("CandyBody", candy);
            body.tag = "Candy";
            // Layer 9 for the candy body, one of the two bits of touchLayers in Runner.
            body.layer = 9;
            Obj("Skull", body).AddComponent<ParticleSystem>();
            Anim(body, "PickUpCandy", 0.3f);
            body.AddComponent<BoxCollider2D>();
            Renderer(body);
            // The Candy tag, collider and DropedCandy sit on the child body; the root Candy object
            // is what goes to Engine.Asset and into drop.candyPrefab.
            body.AddComponent<DropedCandy>().speed = 1.5f;
            Engine.Asset(candy);
            return candy;
        }

        static PassersControll Passer(int number)
        {
            GameObject passer = Obj("Passer" + number, null, 20, -1.8f);
            passer.tag = "Passers";
            // Layer 8 for passers, the other touchLayers bit in Runner.
            passer.layer = 8;
            passer.AddComponent<Rigidbody2D>();
            passer.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
            Anim(passer, new AnimationClip("Startle_Tresh", 1.2f));
            passer.AddComponent<AnimatorControll>();
            OutlineSprites outline = passer.AddComponent<OutlineSprites>();
            outline.outlineSprites = new List<SpriteRenderer> { Renderer(Obj("OutlineBody", passer)), Renderer(Obj("OutlineHead", passer)) };
            outline.candyRenderer = Renderer(Obj("OutlineCandy", passer, 0, 1.5f), "candy_icon");
            outline.outlineColor = Color.yellow;
            PassersControll controll = passer.AddComponent<PassersControll>();
            controll.leftVelocity = 2;
            controll.rightVelocity = 1;
            // Odd numbers set isMale to true: Passer1 and Passer3 are male, Passer2 and Passer4
            // not. The field is private, so it is set through Serialized.
            Serialized(controll, "isMale", number % 2 == 1);
            return controll;
        }

        static void Runner()
        {
            GameObject canvas = Common();
            GameObject levelObject = Obj("Level");
            HelloweenRunLevel level = levelObject.AddComponent<HelloweenRunLevel>();
            PassersSpawn spawn = levelObject.AddComponent<PassersSpawn>();
            // Bits 8 and 9 give 256 + 512 = 768, the layers of passers and candy bodies.
            level.touchLayers = (1 << 8) | (1 << 9);
            GameObject family = Obj("Family");
            level.familyParent = family.transform;
            level.familyControlls = new List<CharacterControll>
            {
                null, Member("George", family, 1, 2, true), Member("Mama", family, 1, 3, true), Member("Papa", family, 1, 4, false),
            };

            DropCandys drop = Obj("RoadCandys", null, 0, -2.2f).AddComponent<DropCandys>();
            drop.helloweenRunLevel = level;
            drop.candyPrefab = CandyPrefab();
            drop.candySprites = Sprites("candy_", 8).ToArray();
            level.dropCandys = drop;

            // Range(1, 4) passes 1 to 4, so the pool holds Passer1 to Passer4.
            spawn.pullSpawned = Enumerable.Range(1, 4).Select(Passer).ToList();
            // The chained assignment sets both delays to 3.
            spawn.rightDelaySpawn = spawn.leftDelaySpawn = 3;

            GameObject booText = Obj("BooText", null, 0, 1);
            Particles("Light", booText);
            // BooText carries a ParticleSystem itself, besides the one on its Light child.
            booText.AddComponent<ParticleSystem>();
            level.booTextControll = booText.AddComponent<BooTextControll>();

            // Btn gets no listener here because ClickButton belongs to the BooButton component,
            // which exists only after the next line; the listener is added once it does.
            Button booButtonObject = Btn("BooButton", canvas);
            BooButton booButton = booButtonObject.gameObject.AddComponent<BooButton>();
            booButtonObject.onClick.AddListener(booButton.ClickButton);
            // An Animator with no clips, disabled at once.
            Anim(booButtonObject.gameObject).enabled = false;
            // Four child Images in this order: Smoke, Light1, Light2, BooLabel.
            booButton.buttonParts = new[] { "Smoke", "Light1", "Light2", "BooLabel" }.Select(n => UI(n, booButtonObject.gameObject).AddComponent<Image>()).ToList();
            booButton.pumpObj = Hidden(UI("Pump", booButtonObject.gameObject));
            UI("PumpBack", booButton.pumpObj).AddComponent<Image>();
            UI("PumpFace", booButton.pumpObj).AddComponent<Image>();
            booButton.cooldownImage = UI("Cooldown", booButtonObject.gameObject).AddComponent<Image>();
            booButton.cooldownImage.enabled = false;
            booButton.cooldownTime = 2;
            booButton.helloweenRunLevel = level;
            booButton.EmersionSystem = Particles("Emersion");
            booButton.StartleSystem = Particles("Startle");
            booButton.activeParticleSystem = Particles("Active");
            level.booButton = booButton;

            CandySlots slots = UI("CandySlots", canvas).AddComponent<CandySlots>();
            GameObject row = UI("Row", slots.gameObject);
            // Slot1 to Slot3, each with a disabled Image showing slot_empty and a 0.2 s SlotPop
            // clip.
            for (int i = 1; i <= 3; i++)
            {
                GameObject slot = UI("Slot" + i, row);
                Image image = slot.AddComponent<Image>();
                image.sprite = new Sprite("slot_empty");
                image.enabled = false;
                Anim(slot, "SlotPop", 0.2f);
            }
            GameObject icon = Hidden(UI("FamilyIcon", slots.gameObject));
            Anim(icon, "IconSlide", 0.3f);
            // Inside the hidden FamilyIcon only GeorgeHead is active; MamaHead and PapaHead are
            // hidden as well.
            slots.georgeHead = UI("GeorgeHead", icon);
            slots.mamaHead = Hidden(UI("MamaHead", icon));
            slots.papaHead = Hidden(UI("PapaHead", icon));
            slots.pepeIconAnimation = Anim(UI("PeppaIcon", slots.gameObject), "IconPulse", 0.3f);
            slots.finalPump = Hidden(UI("FinalPumpIcon", slots.gameObject));
            slots.helloweenRunLevel = level;

            MenuButton menu = UI("Menu", canvas).AddComponent<MenuButton>();
            menu.helloweenRunLevel = level;
            menu.conteiner = (RectTransform)UI("MenuContainer", menu.gameObject).transform;
            menu.conteiner.anchoredPosition = new Vector2(0, 500);
            level.menuButton = menu;
            GameObject pausePanel = Hidden(UI("PausePanel", canvas));
            pausePanel.AddComponent<OBTAVEL.Linker.PausePanel>();
            // The lambda keeps pausePanel, so Pause shows the panel and Resume on the panel hides
            // it; their PauseButton components carry true and false.
            Button pause = Btn("Pause", menu.conteiner.gameObject, () => pausePanel.SetActive(true));
            pause.gameObject.AddComponent<PauseButton>().pause = true;
            menu.pauseButton = pause.gameObject;
            menu.pauseText = Label("PauseText", menu.conteiner.gameObject, "Pause").gameObject;
            Btn("PauseToggle", menu.conteiner.gameObject).gameObject.AddComponent<PauseToggleButton>();
            Btn("Resume", pausePanel, () => pausePanel.SetActive(false)).gameObject.AddComponent<PauseButton>().pause = false;
            // Home leads to MainMenu, a fixed target unlike the offer scenes.
            UI("Home", pausePanel).AddComponent<GoToSceneButton>().target = Scenes.MainMenu;

            // Two layers named as their sprites; FarStreet scrolls at 0.5 and NearStreet at 1.5,
            // both with tileSizeX 20.
            foreach ((string name, float speed) in new[] { ("FarStreet", 0.5f), ("NearStreet", 1.5f) })
            {
                GameObject street = Obj(name);
                Renderer(street, name);
                ScrollingBackground scrolling = street.AddComponent<ScrollingBackground>();
                scrolling.scrollSpeed = speed;
                scrolling.tileSizeX = 20;
            }
            Obj("BorderLeft").AddComponent<Autoborder>().me_autoborder = Autoborder.Autoborber.Left;
            Obj("BorderRight").AddComponent<Autoborder>().me_autoborder = Autoborder.Autoborber.Right;
            // FinalPump starts inactive at (0, 1).
            level.FinalPump = Hidden(Obj("FinalPump", null, 0, 1));
            level.candyFireworks = Particles("CandyFireworks");
        }

        static void FinalHelloween()
        {
            Common();
            HelloweenFinalLevel final = Obj("Final").AddComponent<HelloweenFinalLevel>();
            GameObject parents = Obj("Parents");
            // Mama and Papa are children of Parents at x -3 and -5, so parentsTran moves them
            // together.
            Family("Mama", parents, -3, -1);
            Family("Papa", parents, -5, -1);
            final.parentsTran = parents.transform;
            // Fireworks with a child system, started at build time.
            Particles("Fireworks", null, true).Play();
        }
    }
}
