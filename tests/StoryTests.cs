/*
 * Plays the story through the host one scene at a time: the menu and age choice, the living room's
 * costume request, the car rides to and from the shop, the shop and its coin-counting cashbox, the
 * return home, the Halloween ride, the runner with its passers, sweets and waves, and the final
 * scene. Static game fields such as the wanted suit, the win flag and the shop number are set
 * directly to start a scene in a chosen state, and the base constructor resets some of them. Two
 * helpers read the active sweets on the road and make one move as a player would.
 */
using System.Collections.Generic;
using System.Linq;
using OBTAVEL;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The story, scene by scene, from the menu to the final scene.</summary>
    public class StoryTests : GameTest
    {
        /// <summary>
        /// Distance from a UI object's anchored position to a target, used to see that a sliding
        /// element has arrived; the object must exist and have a RectTransform or the cast throws.
        /// </summary>
        static float AnchoredDistance(string name, Vector2 to)
        {
            return Vector3.Distance(((RectTransform)Obj(name).transform).anchoredPosition, to);
        }

        [Fact]
        public void MainMenuDressesHippoSlidesTheLogoInAndPlaysAtTheChosenAge()
        {
            // The menu is run once per age button, each paired with the level and game mode it
            // must set.
            foreach ((string button, C_Enums.Level level, int mode) in new[] { ("Play2plus", C_Enums.Level.Easy, 2), ("Play5plus", C_Enums.Level.Hard, 5) })
            {
                Start("MainMenu");
                Assert.Contains("Ads: small banner hidden", Log);
                Wait(3);
                Assert.Contains("no sound 'GameBackgroundNew'", Log);
                // The head sprite name ends in the suit number, e.g. hippo_head_44 gives 44, which
                // must lie in 41..47.
                int suit = int.Parse(Get<SpriteRenderer>("Head").sprite.name.Substring("hippo_head_".Length));
                Assert.InRange(suit, 41, 47);
                Assert.True(AnchoredDistance("Logo", Vector2.zero) < 0.01f);
                Assert.True(Get<Animator>("George").GetBool("JoyTrigg"));
                // The age button leads to LivingRoom and logs an analytics click named after the
                // mode, e.g. Choice2plusYears.
                Run("press " + button);
                Assert.Equal("LivingRoom", Scene);
                Assert.Equal(level, C_Scene3Controll.level);
                Assert.Equal(mode, MenuController.currentGameMode);
                Assert.Contains("Analytics: ui_click Choice" + mode + "plusYears", Log);
            }
        }

        [Fact]
        public void LivingRoomAsksForANewCostumeEachTimeAndTalksItThrough()
        {
            int last = 0;
            // Twelve starts each draw a suit in 41..47 unlike the previous draw (last starts at
            // 0), shown on the head sprite; the log is cleared each time so it holds only the last
            // start.
            for (int i = 0; i < 12; i++)
            {
                ClearLog();
                Start("LivingRoom");
                Frames(1);
                int suit = C_Scene3Controll.mv_need_suit;
                Assert.InRange(suit, 41, 47);
                Assert.NotEqual(last, suit);
                Assert.Equal("hippo_head_" + suit, Get<SpriteRenderer>("Head").sprite.name);
                last = suit;
            }
            Wait(1);
            // The fourth voice names the last suit drawn, e.g. 'pp - 45'. IndexOf gives -1 for a
            // missing voice, so all >= 0 checks that each played and equality with the sorted list
            // checks their order; the log is the failure message.
            string[] voices = { "dp - Helloween is tomorrow", "pp - We are going to Halloween Party tomorrow", "pp - I will be", "pp - " + last, "mp - Okay, Hippy", "pp - go for the costumes now" };
            int[] at = voices.Select(v => Log.IndexOf("'" + v + "'")).ToArray();
            Assert.True(at.All(i => i >= 0) && at.SequenceEqual(at.OrderBy(i => i)), Log);
            // The room then moves on to ride_from_shop with no win yet, and Escape goes there at
            // once.
            Assert.False(C_Scene3Controll._win);
            Assert.Equal("ride_from_shop", Scene);

            Start("LivingRoom");
            Run("key Escape");
            Assert.Equal("ride_from_shop", Scene);
        }

        [Fact]
        public void CarLeavesHomeWithNarrationAndTheShopWithout()
        {
            // With LastScene Scene1 the background is background_3, the buying narration plays,
            // the car runs car_startin and the scene switches to ride_to_shop between 2.5 and 3 s.
            PlayerPrefs.SetString("LastScene", "Scene1");
            Start("ride_from_shop");
            Assert.Equal("background_3", Get<SpriteRenderer>("Background").sprite.name);
            Frames(1);
            Assert.Contains("'dp - Father, Hippy and Gi go to buy holiday clothes'", Log);
            Assert.True(Get<Animator>("Car").GetCurrentAnimatorStateInfo(0).IsName("car_startin"));
            Wait(2.5f);
            Assert.True(Get<Animator>("Car").enabled);
            Assert.Equal("ride_from_shop", Scene);
            Wait(0.5f);
            Assert.Equal("ride_to_shop", Scene);

            // From Scene3 with shop 1 the background is background_1, no narration plays, and
            // Escape leads to ride_to_shop within 0.6 s.
            PlayerPrefs.SetString("LastScene", "Scene3");
            C_Scene2Controll._numShop = 1;
            ClearLog();
            Start("ride_from_shop");
            Frames(1);
            Assert.Equal("background_1", Get<SpriteRenderer>("Background").sprite.name);
            Assert.DoesNotContain("dp - Father", Log);
            Run("key Escape");
            Assert.Equal("ride_from_shop", Scene);
            Wait(0.6f);
            Assert.Equal("ride_to_shop", Scene);
        }

        [Fact]
        public void CarArrivesAtAShopBeforeTheWinAndHomeAfterIt()
        {
            Start("ride_to_shop");
            // _numShop, in 0..2, picks the background; once _win is set background_3 is used and
            // Escape goes to LivingRoom2.
            Assert.InRange(C_Scene2Controll._numShop, 0, 2);
            Assert.Equal("background_" + C_Scene2Controll._numShop, Get<SpriteRenderer>("Background").sprite.name);
            Frames(1);
            Assert.True(Get<Animator>("PeppaBody").GetBool("car_idle"));
            Assert.False(Get<Animator>("GeorgeBody").GetBool("car_out"));
            // George's car_out comes on within a second, the smoke has stopped by six and the shop
            // interior loads by seven.
            Wait(1);
            Assert.True(Get<Animator>("GeorgeBody").GetBool("car_out"));
            Wait(5);
            Assert.False(Get<ParticleSystem>("Smoke").isPlaying);
            Wait(1);
            Assert.Equal("shop_inside", Scene);

            C_Scene3Controll._win = true;
            Start("ride_to_shop");
            Assert.Equal("background_3", Get<SpriteRenderer>("Background").sprite.name);
            Run("key Escape");
            Assert.Equal("LivingRoom2", Scene);
        }

        [Fact]
        public void ShopOpensTheCashBoxOnlyForTheCostumeAskedFor()
        {
            // Entering the shop stores Scene3 as LastScene; only the suit equal to mv_need_suit,
            // 45 here, opens the cashbox and sets _win, while Suit44 leaves both as they were.
            C_Scene3Controll.mv_need_suit = 45;
            Start("shop_inside");
            Frames(1);
            Assert.Equal("Scene3", PlayerPrefs.GetString("LastScene"));
            Run("press Suit44");
            Assert.Equal("shop_inside", Scene);
            Assert.False(C_Scene3Controll._win);
            Run("press Suit45");
            Assert.Equal("cashbox", Scene);
            Assert.True(C_Scene3Controll._win);
        }

        [Fact]
        public void CashBoxComparesThePaymentPraisesItAndOffersThePurchase()
        {
            Start("cashbox");
            Frames(1);
            // Price 15: paying 10 shows '<' on yellow, 10 + 5 shows '=' on green with two coins on
            // the tray, praise follows after a second and PurchaseMeNew after two, whose Close
            // goes on to ride_from_shop.
            Assert.Equal("15", Get<Text>("Price").text);
            Run("tap Coins10");
            Assert.Equal("<", Get<Text>("Compare").text);
            Assert.Equal(Color.yellow, Get<Image>("PricePanel").color);
            Assert.Equal("10", Get<Text>("Paid").text);
            Run("tap Coins5");
            Assert.Equal("=", Get<Text>("Compare").text);
            Assert.Equal(Color.green, Get<Image>("PricePanel").color);
            Assert.Equal(2, Obj("Tray").transform.childCount);
            Wait(1);
            Assert.Equal("Well Done!", Get<Text>("WellDone").text);
            Wait(1);
            Assert.Equal("PurchaseMeNew", Scene);
            Run("press Close");
            Assert.Equal("ride_from_shop", Scene);

            // Under ru_RU the praise reads in Russian within 0.2 s.
            System.Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
            Start("cashbox");
            Run("tap Coins10", "tap Coins5", "wait 0.2");
            Assert.Equal("Отлично!", Get<Text>("WellDone").text);
        }

        [Fact]
        public void CashBoxPaysAnOverpaymentBackCoinByCoin()
        {
            Start("cashbox");
            // 5 + 5 + 2 + 1 = 13, then 10 makes 23 > 15, shown red. Change comes back coin by
            // coin: 1.1 s later 18 remains after a 5 returns, and 2 s after that 15 after a 2 and
            // a 1 return, so the 8 over goes back as 5 + 2 + 1.
            Run("tap Coins5", "tap Coins5", "tap Coins2", "tap Coins1");
            Assert.Equal("13", Get<Text>("Paid").text);
            Run("tap Coins10");
            Assert.Equal(">", Get<Text>("Compare").text);
            Assert.Equal(Color.red, Get<Image>("PricePanel").color);
            Wait(1.1f);
            Assert.Equal("18", Get<Text>("Paid").text);
            Assert.Equal(2, Obj("Coins5").transform.childCount);
            Wait(2);
            Assert.Equal("15", Get<Text>("Paid").text);
            Assert.Equal(3, Obj("Coins2").transform.childCount);
            Assert.Equal(3, Obj("Coins1").transform.childCount);
            Assert.Equal("=", Get<Text>("Compare").text);
            Assert.Contains("Audio: cashbox_0", Log);
        }

        [Fact]
        public void CashBoxHintPulsesTheLargestCoinThatFits()
        {
            // After 4.3 s idle the hint shrinks Coins10 to 0.8 while Coins5 stays at 1, since 10
            // is the largest coin not above the 15 owed; once 10 is paid, 5 is owed and Coins5
            // pulses instead.
            Start("cashbox");
            Wait(4.3f);
            Assert.Equal(0.8f, Obj("Coins10").transform.localScale.x, 3);
            Assert.Equal(1f, Obj("Coins5").transform.localScale.x, 3);
            Run("tap Coins10", "wait 3");
            Assert.Equal(0.8f, Obj("Coins5").transform.localScale.x, 3);
            Assert.Equal(1f, Obj("Coins2").transform.localScale.x, 3);
            Assert.Equal(1f, Obj("Coins1").transform.localScale.x, 3);
        }

        [Fact]
        public void BackHomeTheFamilyWalksInTalksAndLeavesForTheParty()
        {
            Start("LivingRoom2");
            // By 5.8 s Hippo stands at x 7.22 mirrored (x scale -1), George at -0.5 and Papa at
            // -6.5 with walk off; the two lines play in order and ride_from_home_H loads by 6.3 s.
            Wait(5.8f);
            Assert.Equal(7.22f, Obj("Hippo").transform.position.x, 2);
            Assert.Equal(-1f, Obj("Hippo").transform.localScale.x);
            Assert.Equal(-0.5f, Obj("George").transform.position.x, 2);
            Assert.Equal(-6.5f, Obj("Papa").transform.position.x, 2);
            Assert.False(Get<Animator>("Papa").GetBool("walk"));
            Assert.True(Log.IndexOf("'pp - Mom, look what we have bought'") < Log.IndexOf("'mp - Excellent'"));
            Wait(0.5f);
            Assert.Equal("ride_from_home_H", Scene);
        }

        [Fact]
        public void HalloweenRideTakesTheCarAndPeppaToTheStreet()
        {
            Start("ride_from_home_H");
            Frames(1);
            // The car starts and the line plays within the first frame; the runner loads between
            // 3.8 and 4.2 s, where the tagged car has car_stop set at y -2.4 and a Player exists.
            // Escape goes there at once.
            Assert.True(Get<Animator>("Car").GetBool("car_start"));
            Assert.Contains("'pp - Lets go frighten strangers, and collect sweets'", Log);
            Wait(3.8f);
            Assert.Equal("ride_from_home_H", Scene);
            Wait(0.4f);
            Assert.Equal("Helloween_Runner", Scene);
            GameObject car = GameObject.FindWithTag("Car");
            Assert.Equal(-2.4f, car.transform.position.y, 3);
            Assert.True(car.GetComponent<Animator>().GetBool("car_stop"));
            Assert.NotNull(GameObject.FindWithTag("Player"));

            Start("ride_from_home_H");
            Run("key Escape");
            Assert.Equal("Helloween_Runner", Scene);
        }

        static List<DropedCandy> Candies(Transform road)
        {
            // For each road child, the DropedCandy on its first child, kept only while isActive.
            return Enumerable.Range(0, road.childCount).Select(i => road.GetChild(i).GetChild(0).GetComponent<DropedCandy>()).Where(c => c.isActive).ToList();
        }

        /// <summary>
        /// One move of a runner player: tap a sweet that can be picked up, else scare the passers near Peppa, else wait a frame.
        /// The Boo button must not light up at the end of its cooldown with nobody near Peppa.
        /// </summary>
        static void PlayRunner(HelloweenRunLevel level, List<DropedCandy> candies)
        {
            Animator boo = level.booButton.GetComponent<Animator>();
            Image cooldown = level.booButton.cooldownImage;
            // shown is read before the move so the check after it sees only a change made in this
            // move; a sweet can be tapped only while its BoxCollider2D is enabled, and Boo is
            // pressed only with passers near and the button present.
            bool shown = boo.GetBool("IsActive");
            DropedCandy target = candies.FirstOrDefault(c => c.GetComponent<BoxCollider2D>().enabled);
            if (target != null) TapAt(target.transform.position);
            else if (level.GetCountEnteredPassers > 0 && Obj("BooButton") != null) Run("press BooButton");
            else Frames(1);
            // A cooldown fillAmount of 1 marks the end of the cooldown.
            Assert.False(!shown && boo.GetBool("IsActive") && level.GetCountEnteredPassers == 0 && cooldown.fillAmount == 1);
        }

        [Fact]
        public void RunnerScaresPassersCollectsSweetsAndBringsTheWholeFamily()
        {
            Start("ride_from_home_H");
            Run("key Escape");
            HelloweenRunLevel level = Get<HelloweenRunLevel>("Level");
            GameObject peppa = GameObject.FindWithTag("Player");
            // Peppa wears the skeleton head; her collider turns on within 30 s, 3.5 units from the
            // left screen edge, and 15 frames later the menu container sits at (0, 359).
            Assert.Equal("Skeleton__H_Head", peppa.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name);
            Assert.True(WaitFor(() => peppa.GetComponent<CircleCollider2D>().enabled, 30));
            Assert.Equal(GetScreen.left + 3.5f, peppa.transform.position.x, 1);
            Frames(15);
            Assert.True(AnchoredDistance("MenuContainer", new Vector2(0, 359)) < 0.01f);

            Assert.True(WaitFor(() => level.GetCountEnteredPassers > 0, 30));
            // A passer with its candy renderer on holds candy. One Boo clears all near passers,
            // hides that candy, empties the cooldown and within four frames drops 2 to 3 sweets
            // per scared passer, e.g. 2 passers give 4 to 6.
            PassersControll passer = Get<PassersSpawn>("Level").pullSpawned.First(p => p.GetComponent<OutlineSprites>().candyRenderer.enabled);
            Frames(1);
            Assert.True(Get<Animator>("BooButton").GetBool("IsActive"));
            int entered = level.GetCountEnteredPassers;
            Run("press BooButton");
            Assert.Equal(0, level.GetCountEnteredPassers);
            Assert.False(passer.GetComponent<OutlineSprites>().candyRenderer.enabled);
            Assert.Equal(0f, Get<Image>("Cooldown").fillAmount);
            Frames(4);
            Transform road = Obj("RoadCandys").transform;
            Assert.InRange(Candies(road).Count, 2 * entered, 3 * entered);

            var active = new List<DropedCandy>();
            var waves = new List<string>();
            // Up to 9000 moves while still in the runner; each sweet that newly becomes active
            // must lie within 0.3 of its parent's origin on both axes.
            for (int i = 0; i < 9000 && Scene == "Helloween_Runner"; i++)
            {
                List<DropedCandy> now = Candies(road);
                foreach (DropedCandy candy in now.Except(active))
                    Assert.True(System.Math.Abs(candy.transform.localPosition.y) < 0.3f && System.Math.Abs(candy.transform.localPosition.x) < 0.3f);
                active = now;
                PlayRunner(level, now);
                // Notes each new pair of wave number and which family members after the first are
                // active; waves 0 to 4 must come in order, waves 1 to 3 each adding one member.
                string wave = level.numberWave + ":" + string.Join(",", level.familyControlls.Skip(1).Select(c => c.gameObject.activeSelf));
                if (!waves.Contains(wave)) waves.Add(wave);
            }
            Assert.Equal("FinalHelloween", Scene);
            Assert.Equal(new[] { "0:False,False,False", "1:True,False,False", "2:True,True,False", "3:True,True,True", "4:True,True,True" }, waves);
            // The run ends in FinalHelloween with the candy fireworks playing and 'boom2' logged.
            Assert.True(level.candyFireworks.isPlaying);
            Assert.Contains("'boom2'", Log);
        }

        [Fact]
        public void RunnerLeftThroughHomeAndPlayedAgainFillsOnlyTheNewRow()
        {
            Start("ride_from_home_H");
            Run("key Escape");
            // The first runner is left through Pause and Home while its Level is kept; a second
            // runner is then reached again through ride_from_home_H.
            HelloweenRunLevel left = Get<HelloweenRunLevel>("Level");
            Assert.True(WaitFor(() => Obj("FamilyIcon") != null, 30));
            Run("press Pause", "press Home");
            Assert.Equal("MainMenu", Scene);
            Frames(1);
            SceneLoader.SwitchToScene(Scenes.ride_from_home_H);
            Frames(2);
            Run("key Escape");
            Assert.Equal("Helloween_Runner", Scene);
            HelloweenRunLevel level = Get<HelloweenRunLevel>("Level");
            Assert.True(WaitFor(() => Obj("FamilyIcon") != null, 30));
            Image first = Get<Image>("Slot1");
            Transform road = Obj("RoadCandys").transform;
            bool filled = false;
            // Plays until the new level reaches wave 1 or 3000 moves pass; filled records whether
            // Slot1 ever showed a sprite other than slot_empty.
            for (int i = 0; i < 3000 && level.numberWave == 0; i++)
            {
                PlayRunner(level, Candies(road));
                filled |= first.sprite.name != "slot_empty";
            }
            Assert.True(filled);
            Assert.Equal(1, level.numberWave);
            // The kept level stays at wave 0, and no warning about inactive CandySlots or Level is
            // logged during the new run.
            Assert.Equal(0, left.numberWave);
            Assert.DoesNotContain("'CandySlots' is inactive", Log);
            Assert.DoesNotContain("'Level' is inactive", Log);
        }

        [Fact]
        public void FinalSceneStartlesTheParentsAndGoesHomeWithoutPeppa()
        {
            Start("ride_from_home_H");
            // Peppa is taken from ride_from_home_H before switching straight to FinalHelloween;
            // three frames in, both parents' StartleBool is set and the laugh plays.
            GameObject peppa = GameObject.FindWithTag("Player");
            SceneLoader.SwitchToScene(Scenes.FinalHelloween);
            Frames(3);
            Assert.Equal("FinalHelloween", Scene);
            Assert.True(Get<Animator>("Mama").GetBool("StartleBool") && Get<Animator>("Papa").GetBool("StartleBool"));
            Assert.Contains("'kidsShortLaughter'", Log);
            Wait(6.5f);
            // Splitting on the quoted name gives one more piece than occurrences, so 4 pieces mean
            // 3 fireworks by 6.5 s; LivingRoom loads by 7.2 s.
            Assert.Equal(3, Log.Split("'fireworks'").Length - 1);
            Assert.Equal("FinalHelloween", Scene);
            Wait(0.7f);
            Assert.Equal("LivingRoom", Scene);
            // The old Player has been destroyed, and a destroyed Unity object converts to false.
            Assert.False(peppa);
        }
    }
}
