using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Fishing.Tests
{
    using Assets = FishingPlayer.Assets;

    /// <summary>Fishing on Sunny Isle's Harbour Pier (fights of 8-11
    /// whole seconds, holds of 2-3.5 s, releases of 1-1.8 s, 15-20 health a second lost to wrong
    /// input), played from the main menu.</summary>
    public class FishingTests
    {
        static FishFightController Fight { get { return Session.Find<FishFightController>("GameController"); } }
        static bool Shown(string path) { return Session.Pick(path) != null; }
        static Slider Health { get { return Fight.healthController.healthSlider; } }

        /// <summary>Seconds of fight seen (HOLD or RELEASE up, no tutorial, pause or countdown); the hold button held.</summary>
        float clock;
        bool holding;

        string Run(Session s, string line)
        {
            float before = Time.time;
            string said = s.Run(line);
            if ((Shown("HoldText") || Shown("ReleaseText")) && !Shown("FirstBiteTutorial") && !Shown("PausePanel") && !Shown("ResumeTimeRemaining"))
                clock += Time.time - before;
            return said;
        }

        /// <summary>Main menu, map, Sunny Isle (its tutorial closed), Harbour Pier.</summary>
        static void EnterSpot(Session s)
        {
            s.Run("tap PlayButton", "tap Sunny Isle");
            if (Shown("IslandTutorial")) s.Run("tap IslandTutorial/CloseButton");
            s.Run("tap Harbour Pier", "wait 0.5");
        }

        /// <summary>Taps start (if given) and the meter, waits for the cast's end; where the meter stopped.</summary>
        static float Cast(Session s, string start = "StartButton")
        {
            if (start != null) s.Run("tap " + start);
            s.Run("wait 0.4", "tap CastButton");
            float stopped = Session.Find<Slider>("CastSlider").value;
            s.Run("wait 1.6");
            return stopped;
        }

        /// <summary>Waits, frame by frame, for the bite (the HOLD label) and the 0.1 s it takes to set in.</summary>
        void Bite(Session s)
        {
            for (int frame = 0; frame < 300 && !Shown("HoldText"); frame++) Run(s, "wait 0.03");
            Assert.True(Shown("HoldText"), "no bite");
            Run(s, "wait 0.1");
        }

        /// <summary>Frame by frame: holds while HOLD shows, else lets go (or wrongly the other way),
        /// OK on the tutorial, till the result or the seconds are up; what was printed.</summary>
        string Play(Session s, bool right, float seconds = 60f, List<string> labels = null)
        {
            StringBuilder said = new StringBuilder();
            for (float end = Time.time + seconds; Time.time < end && !Shown("FishFightResult");)
            {
                if (Shown("TutorialOKButton")) said.AppendLine(Run(s, "tap TutorialOKButton"));
                string label = Shown("HoldText") ? "HOLD" : Shown("ReleaseText") ? "RELEASE" : null;
                if (labels != null && label != null && labels.LastOrDefault() != label) labels.Add(label);
                bool hold = (label == "HOLD") == right;
                if (hold != holding) said.AppendLine(Run(s, (hold ? "hold" : "release") + " HoldButton"));
                holding = hold;
                said.AppendLine(Run(s, "wait 0.03"));
            }
            return said.ToString();
        }

        [Fact]
        public void ASpotOpensOnItsIslandsWaterWithTheEquippedGearAndTheirHealth()
        {
            // Misty Isle (Sunny Isle's licence) and the second gear of each kind, equipped as the inventory does it.
            using Session s = new Session(Session.Saves(0, "licence 0 0", "rod 0 1", "line 0 1", "reel 0 1", "bobber 0 2", "bait 0 2"));
            Inventory gear = Session.Find<Inventory>("Inventory");
            gear.EquipRod(1); gear.EquipFishingLine(1); gear.EquipReel(1); gear.EquipBobber(1); gear.EquipBait(1);
            gear.Save();
            s.Run("tap PlayButton", "tap Misty Isle", "tap IslandTutorial/CloseButton", "tap Foggy Beach", "wait 0.5");

            string level = s.Show();
            Assert.StartsWith("scenes: Level_0_Base, Level_0_1_0\n", level);
            foreach (string seen in new[] { "Water [texture Misty Isle waterTexture]", "FishingRod [animation Idle] [texture Fiberglass Rod]",
                "Reel(Clone) [texture Spinning Reel]", "Bobber(Clone) [texture Glow Bobber]", "Bait(Clone) [texture Shrimp]" })
                Assert.Contains(seen, level);
            Cast(s);
            Bite(s);
            // 100, rod +20, line +10, reel +15, bobber +10.
            Assert.Contains("HealthSlider [slider 155 of 0..155]", s.Show());
        }

        /// <summary>The score the stop gives shows in the catch's size.</summary>
        [Fact]
        public void TheTapStopsTheBouncingMeterAndTheCastsEndStartsTheWait()
        {
            using Session s = new Session();
            EnterSpot(s);
            s.Run("tap StartButton");
            Slider meter = Session.Find<Slider>("CastSlider");
            List<float> seen = new List<float>();
            for (int frame = 0; frame < 120; frame++) { s.Run("wait 0.03"); seen.Add(meter.value); }
            Assert.Contains(0f, seen.Skip(seen.IndexOf(1f)));

            s.Run("tap CastButton");
            float stopped = meter.value;
            Assert.False(Shown("CastButton"));
            s.Run("wait 0.2");
            Assert.Equal(stopped, meter.value);
            s.Run("wait 0.2");
            Assert.Contains("FishingRod [animation Cast]", s.Show());
            Assert.False(Shown("CastSlider") || Shown("PauseButton"));
            s.Run("wait 1");
            Assert.True(Shown("PauseButton"));
            Assert.False(Shown("Bait(Clone)"));
            Assert.Equal(-3, Fight.GetFishFightPhase());
        }

        /// <summary>The bite, the fight music, the tutorial pausing the first fight only; the
        /// phases take turns and only the wrong input costs health, at the spot's rate.</summary>
        [Fact]
        public void TheBiteStartsTheFightWhereOnlyTheWrongInputCostsHealth()
        {
            using Session s = new Session();
            EnterSpot(s);
            Cast(s);
            AudioSource waiting = Session.Find<AudioSource>("WaitingForFishMusic"), onHook = Session.Find<AudioSource>("FishOnHookMusic");
            Assert.True(waiting.isPlaying && waiting.volume == 1f && !onHook.isPlaying);
            Bite(s);
            s.Run("wait 4");
            Assert.True(onHook.isPlaying && onHook.volume == 1f && !waiting.isPlaying);
            // Paused: HOLD is not held, yet no health goes and the phase does not turn (a hold lasts at most 3.5 s).
            Assert.True(Shown("FirstBiteTutorial") && Shown("HoldText"));
            Assert.Equal(Health.maxValue, Health.value);

            List<string> labels = new List<string>();
            List<float> turns = new List<float>();
            for (int frame = 0; frame < 400 && labels.Count < 3; frame++)
            {
                int seen = labels.Count;
                Play(s, true, 0.03f, labels);
                if (labels.Count > seen) turns.Add(Time.time);
            }
            Assert.Equal(new[] { "HOLD", "RELEASE", "HOLD" }, labels);
            // The release lasts a draw from the release range, not the hold range.
            Assert.InRange(turns[2] - turns[1], 0.95f, 1.85f);
            Assert.Equal(Health.maxValue, Health.value);
            float from = Time.time;
            Play(s, false, 1f);
            // At most one 0.1 s turn (free) in the second.
            Assert.InRange((Health.maxValue - Health.value) / (Time.time - from), 15f * 0.9f, 20f);

            s.Restart();
            EnterSpot(s);
            Cast(s);
            Bite(s);
            s.Run("wait 0.5");
            Assert.False(Shown("FirstBiteTutorial") || Fight.GetIsPaused());
        }

        [Fact]
        public void ACatchShowsAFishOfTheSpotSizedByTheScoreThatIsInTheInventoryBackOnTheIsland()
        {
            using Session s = new Session();
            EnterSpot(s);
            float stopped = Cast(s);
            Play(s, true);
            string name = Session.Text("FishFightResult/Name");
            FishPerLocalMap island = Assets.Get<FishDatabaseSO>().fishPerLocalMap[0];
            List<Fish>[] byRarity = { island.common, island.uncommon, island.rare, island.epic, island.legendary };
            int rarity = System.Array.FindIndex(byRarity, list => list.Any(f => f.fishName == name));
            Fish fish = byRarity[rarity].Single(f => f.fishName == name);
            Assert.True(fish.chancePerLocalMap[0] > 0f);
            Assert.Equal(((FishType)rarity).ToString(), Session.Text("FishFightResult/Rarity"));
            Assert.Contains("Picture [picture " + name + " fishImage]", s.Show());

            // The score: the meter's stop (100 in its middle, 0 at its ends) and the health left, averaged.
            float cast = stopped <= 0.5f ? (stopped * 100) / 0.5f : ((1f - stopped) * 100) / 0.5f;
            float score = (cast + (Health.value * 100) / Health.maxValue) / 2;
            Assert.Equal(((score / 100f) * (fish.sizeMax - fish.sizeMin) + fish.sizeMin).ToString("F1") + " CM", Session.Text("FishFightResult/Size"));
            string weight = ((score / 100f) * (fish.weightMax - fish.weightMin) + fish.weightMin).ToString("F1");
            Assert.Equal(weight + " KG", Session.Text("FishFightResult/Weight"));
            Assert.True(Session.Find<AudioSource>("CatchSound").isPlaying);

            s.Run("tap BackButton", "tap IslandButton", "wait 0.5", "tap InventoryButton", "tap FishInventoryTab");
            Assert.Equal(name, Session.Text("FishName(Text)"));
            Assert.Equal(weight + "Kg", Session.Text("FishOwnedAmount(Text)"));
        }

        [Fact]
        public void HealthRunningOutBreaksTheLineAndShowsTheBoot()
        {
            using Session s = new Session();
            EnterSpot(s);
            Cast(s);
            Play(s, false);
            Assert.Equal(0f, Health.value);
            Assert.Equal("Genuine Leather Boot", Session.Text("FishFightResult/Name"));
            Assert.Contains("Picture [picture Genuine Leather Boot]", s.Show());
            Assert.False(Shown("FishFightResult/Rarity") || Shown("HealthSlider"));
            Assert.True(Session.Find<AudioSource>("BreakSound").isPlaying);
            Assert.Empty(Session.Find<Inventory>("Inventory").fishInInventory);
        }

        /// <summary>Nothing moves while paused; after the countdown the same phase goes on
        /// and the catch comes when the fight's drawn time of seen fight is up; no pause on a result.</summary>
        [Fact]
        public void PauseHoldsTheFightAndResumeCountsDownThenGoesOnWhereItWas()
        {
            using Session s = new Session();
            EnterSpot(s);
            Cast(s);
            Bite(s);
            // Early in the fight's second phase, so it does not end about the resume.
            List<string> labels = new List<string>();
            for (int frame = 0; frame < 300 && (labels.Count < 2 || Fight.GetFishFightPhase() < 0); frame++) Play(s, true, 0.03f, labels);
            int phase = Fight.GetFishFightPhase();

            Run(s, "tap PauseButton");
            Assert.True(Shown("PausePanel") && !Shown("PauseButton"));
            Run(s, (holding ? "release" : "hold") + " HoldButton");
            Run(s, "wait 5");
            Run(s, (holding ? "hold" : "release") + " HoldButton");
            Assert.Equal((4, Health.maxValue), (Fight.GetFishFightPhase(), Health.value));

            Run(s, "tap ResumeButton");
            List<string> countdown = new List<string>();
            for (int frame = 0; frame < 120 && Shown("ResumeTimeRemaining"); frame++) { countdown.Add(Session.Text("ResumeTimeRemaining")); Run(s, "wait 0.03"); }
            Assert.Equal(new[] { "3", "2", "1" }, countdown.Distinct());
            Assert.Equal(phase == 0, Shown("HoldText"));
            Run(s, "wait 0.2");
            Assert.Equal(phase, Fight.GetFishFightPhase());
            Assert.True(Shown("PauseButton"));

            Play(s, true);
            Assert.Equal("Rarity", Session.Pick("FishFightResult/Rarity").name);
            Assert.InRange(clock, Fight.fightDuration - 0.15f, Fight.fightDuration + 0.05f);

            // The result screens (catch, then break) have no pause button, so a pause there runs no result again.
            s.Run("tap PauseButton", "tap ResumeButton", "wait 3");
            Assert.False(Shown("PauseButton"));
            Assert.Equal(Session.Text("FishFightResult/Weight"), Session.Find<Inventory>("Inventory").fishInInventory.Single().amountOwned.ToString("F1") + " KG");
            s.Run("tap RetryButton");
            Cast(s, null);
            Assert.True(Shown("PauseButton"));

            // A pause during a turn's 0.1 s holds the fight too; the resume goes on in the phase it turned to.
            Bite(s);
            labels.Clear();
            for (int frame = 0; frame < 300 && (labels.Count < 2 || Fight.GetFishFightPhase() != -2); frame++) Play(s, true, 0.03f, labels);
            int turningTo = Shown("HoldText") ? 0 : 1;
            Run(s, "tap PauseButton");
            Run(s, "wait 1");
            Assert.Equal(4, Fight.GetFishFightPhase());
            Run(s, "tap ResumeButton");
            Run(s, "wait 3.2");
            Assert.Equal(turningTo, Fight.GetFishFightPhase());
            Play(s, false);
            Assert.False(Shown("PauseButton"));
        }

        [Fact]
        public void RetryCastsAgainAndBackReturnsToTheLevelMenu()
        {
            using Session s = new Session();
            EnterSpot(s);
            Cast(s);
            Play(s, false);
            s.Run("tap RetryButton");
            Assert.False(Shown("FishFightResult") || Shown("HealthSlider"));
            Assert.True(Shown("CastSlider") && Shown("CastButton"));
            Cast(s, null);
            Bite(s);
            Assert.False(Shown("FirstBiteTutorial"));
            Assert.Equal(Health.maxValue, Health.value);

            Play(s, false);
            s.Run("tap BackButton");
            Assert.True(Shown("StartButton") && Shown("WorldMapButton") && Shown("IslandButton"));
            Assert.False(Shown("Gameplay"));
            Cast(s);
            Play(s, false);
            Assert.True(Shown("RetryButton") && Shown("BackButton"));
        }

        /// <summary>A break counts 1, a catch 2; the ad shows at 3. The catch after the
        /// boot shows its rarity again.</summary>
        [Fact]
        public void AnAdShowsOnceABreakAndACatchMakeThreePoints()
        {
            using Session s = new Session();
            EnterSpot(s);
            Cast(s);
            Assert.DoesNotContain("(an ad is shown", Play(s, false));
            string said = s.Run("tap RetryButton");
            Cast(s, null);
            said += Play(s, true);
            Assert.Single(Regex.Matches(said, Regex.Escape("(an ad is shown: video)")));
            Assert.True(Shown("FishFightResult/Rarity"));
        }

        [Fact]
        public void TheLevelShowsTheFrameRateAndScrollsItsBackground()
        {
            using Session s = new Session();
            EnterSpot(s);
            System.Func<string, float> offset = shown => float.Parse(Regex.Match(shown, @"Background \[texture Sky, offset \(([0-9.]+), 0\)\]").Groups[1].Value,
                System.Globalization.CultureInfo.InvariantCulture);
            float before = offset(s.Show());
            s.Run("wait 3");
            string shown = s.Show();
            Assert.InRange(Mathf.Repeat(offset(shown) - before, 1f), 0.14f, 0.16f);
            Assert.Contains(string.Format("label: {0:0.0} ms ({1:0.} fps)", Engine.FixedStep * 1000f, 1f / Engine.FixedStep), shown);
        }

        /// <summary>The draw in a level: the bait's boost raises its rarity's share (Golden Lure,
        /// legendary +4: 0.5 of 100 becomes 4.5 of 104), every roll lands on a fish, and a score of 0
        /// or 100 sizes the fish at its smallest or largest.</summary>
        [Fact]
        public void TheBaitsBoostRaisesItsRaritysShareAndTheScoresEndsGiveTheSmallestAndLargestFish()
        {
            using Session s = new Session();
            EnterSpot(s);
            FishFightResult result = Session.Find<FishFightResult>("GameController");
            ScoreController score = Session.Find<ScoreController>("GameController");
            Inventory inventory = Session.Find<Inventory>("Inventory");
            inventory.AddBait(0, 3);
            FishPerLocalMap island = Assets.Get<FishDatabaseSO>().fishPerLocalMap[0];
            Random.InitState(7);
            int[] legendary = new int[2];
            for (int draw = 0; draw < 4000; draw++)
            {
                inventory.EquipBait(draw % 2);
                float end = draw % 4 < 2 ? 0f : 100f;
                score.SetScoreFromCast(end);
                score.SetScoreFromFight(end);
                score.CalculateFinalScore();
                result.fishFightResultName.text = null;
                result.ShowResultSuccessful(score.GetScoreFinal());
                Fish fish = new[] { island.common, island.uncommon, island.rare, island.epic, island.legendary }.SelectMany(l => l)
                    .Single(f => f.fishName == result.fishFightResultName.text);
                Assert.Equal((end == 0f ? fish.sizeMin : fish.sizeMax).ToString("F1") + " CM", result.fishFightResultSize.text);
                Assert.Equal((end == 0f ? fish.weightMin : fish.weightMax).ToString("F1") + " KG", result.fishFightResultWeight.text);
                if (fish == island.legendary[0]) legendary[draw % 2]++;
            }
            Assert.InRange(legendary[0], 0, 25);
            Assert.InRange(legendary[1], 60, 115);
        }
    }
}
