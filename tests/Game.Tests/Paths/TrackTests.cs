/*
 * Tests for how the running track is built. The path controller and part provider create parts
 * ahead of the player and join them end to start. The parts are filled with pooled segments,
 * activators, coins, letters and triggers, and the pooled items are given back behind the player.
 * Where the layout depends on random picks, Random.InitState is called before GameScene.Run so
 * every run of the test sees the same parts. Private fields of the scene objects are reached
 * through Field, and AssertJoined is the shared check that neighbouring parts meet.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation;
using CalsaLio.LetterCollection.Implementation.View;
using Game.Tests.GameCore;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Groups;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Gameplay.Currencies;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Maths;
using H.Games.Rollercoaster.Paths;
using H.Games.Rollercoaster.Paths.Activators;
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Parts;
using H.Games.Rollercoaster.Paths.Points;
using H.Games.Rollercoaster.Paths.Triggers;
using UnityEngine;
using Xunit;
using static Game.Tests.GameCore.GameScene;

namespace Game.Tests.Paths
{
    public class TrackTests : AppTests
    {
        private static void AssertJoined(List<Part> parts)
        {
            // Compares each part's Start with the previous part's End and fails, naming the index,
            // when they lie 0.001 or more apart; lists with zero or one part pass without a check.
            for (int i = 1; i < parts.Count; i++)
            {
                Assert.True((parts[i].Start - parts[i - 1].End).magnitude < 0.001f, "part " + i + " does not start where the one before ends");
            }
        }

        [Fact]
        public void The_track_puts_the_designer_parts_ahead_of_the_player_joined_end_to_start_and_recycles_every_pooled_item_behind()
        {
            // A fixed seed keeps the random picks the same on every run.
            Random.InitState(7);
            var context = GameScene.Run();
            var path = Object.FindObjectOfType<PathController>();
            // Setting TestParts on the provider's config makes the track use these two designer
            // parts, a loop and a hill.
            Field<PartProviderConfig>(context, "partProviderConfig").TestParts = new[]
            {
                new StoredPartData { PartType = StoredPartData.PartTypeEnum.Loop },
                new StoredPartData { PartType = StoredPartData.PartTypeEnum.Hill }
            };
            var player = Field<Transform>(path, "playerTransform");

            // The player moves from x 0 to 400 in steps of 10, 41 positions in all. Each position
            // gets one unit of run time, so the controller can add parts ahead and drop those
            // behind.
            for (int x = 0; x <= 400; x += 10)
            {
                player.position = new Vector3(x, 0, 0);
                Engine.Run(1);
            }

            var parts = Field<List<Part>>(path, "parts");
            AssertJoined(parts);
            // The first kept part must end past 400 - 40 - 10 = 350, which shows that parts far
            // behind were removed, and the last part must end beyond the player.
            Assert.True(parts[0].End.x > 400 - 40 - 10);
            Assert.True(parts.Last().End.x > 400);
            // Six segments is the loop's count, which the challenge test also expects.
            Assert.Contains(parts, part => part.Segments.Length == 6);
            // The pools' Spawned counts must equal the item totals of the kept parts, so no
            // removed part still holds a segment, circle activator or deactivator.
            Assert.Equal(parts.Sum(part => part.Segments.Length), context.SegmentPool.Spawned.Count);
            Assert.Equal(parts.Sum(part => part.CircleActivators.Length), context.ActivatorPool.Spawned.Count);
            Assert.Equal(parts.Sum(part => part.Deactivators.Length), context.DeactivatorPool.Spawned.Count);
            // Items covers every activator the pool holds, spawned or not, and all of them must be
            // inactive here.
            Assert.All(context.ActivatorPool.Items, activator => Assert.False(activator.gameObject.activeSelf));
        }

        [Fact]
        public void Coins_and_the_next_letter_of_the_word_are_placed_over_the_parts_as_the_track_is_built()
        {
            Random.InitState(1);
            var context = GameScene.Run();
            var quest = Get<ILetterQuestModel>();
            ((WordData)quest.WordData).TimeUntil = 0;
            // With TimeUntil at 0 the word is not waiting on a timer, and the 1.1 units of run
            // time give the quest time to act on it.
            Engine.Run(1.1f);
            var path = Object.FindObjectOfType<PathController>();
            var parts = Field<List<Part>>(path, "parts");

            // Placing the player at the last part's start makes the track build on, and the new
            // parts get coins and a letter.
            Field<Transform>(path, "playerTransform").position = parts.Last().Start;
            Engine.Run(1);

            var letter = Object.FindObjectOfType<LetterPickup>();
            // The pickup must carry letter 0 of the current word.
            Assert.Equal(quest.WordData.CurrentWord[0], letter.Letter);
            var items = context.CurrencyPool.Spawned.Select(coin => coin.transform).Append(letter.transform).ToList();
            Assert.True(items.Count > 1);
            // Every coin and the letter must lie strictly between some part's Start.x and End.x.
            Assert.All(items, item => Assert.Contains(parts, part => part.Start.x < item.position.x && item.position.x < part.End.x));
        }

        [Fact]
        public void Random_parts_are_picked_by_weight_from_every_group()
        {
            Random.InitState(3);
            var context = GameScene.Run();
            var spawns = Field<PartSpawnController>(context, "partSpawnController");

            for (int i = 0; i < 9; i++)
            {
                // Nine random parts are placed at x 0, 100, …, 800, and with seed 3 their groups
                // must be exactly 0, 1 and 2, each used at least once.
                context.PartProvider.CreateRandomPart(Vector3.right * i * 100);
            }

            // spawnedItems is the history the spacing rules read, and its Group values show which
            // groups were used.
            var groups = Field<List<PartSpawnInfo>>(spawns, "spawnedItems").Select(info => info.Group).ToArray();
            Assert.Equal(new[] { 0, 1, 2 }, groups.Distinct().OrderBy(g => g));
        }

        [Fact]
        public void The_spacing_rules_cap_a_group_run_keep_its_interval_and_bar_listed_predecessors()
        {
            // The rules are checked on the controller asset loaded from Resources, with no scene
            // started.
            var spawns = Resources.Load<PartSpawnController>("Game/Paths/PartSpawnController");
            var hills = Resources.Load<GroupConfig>("Game/Paths/Groups/Hills");
            var loops = Resources.Load<GroupConfig>("Game/Paths/Groups/Loops");
            var ramps = Resources.Load<GroupConfig>("Game/Paths/Groups/Ramps");
            // With an empty history a loop may come. After one loop, neither another loop nor a
            // ramp is allowed, but a hill is. After one hill a ramp is allowed again while a loop
            // is still not. After a second hill a loop is allowed.
            Assert.True(spawns.CanSpawn(loops));

            spawns.AddSpawnInfo(new PartSpawnInfo { Group = loops.Group, Index = 0 });
            Assert.False(spawns.CanSpawn(loops));
            Assert.False(spawns.CanSpawn(ramps));
            Assert.True(spawns.CanSpawn(hills));

            spawns.AddSpawnInfo(new PartSpawnInfo { Group = hills.Group });
            Assert.False(spawns.CanSpawn(loops));
            Assert.True(spawns.CanSpawn(ramps));

            spawns.AddSpawnInfo(new PartSpawnInfo { Group = hills.Group });
            Assert.True(spawns.CanSpawn(loops));
        }

        [Fact]
        public void A_challenge_track_runs_its_parts_then_ends_with_the_finish_line_and_flat_joins()
        {
            var context = GameScene.Run();
            var provider = context.PartProvider;
            // The part count runs on from the random parts the track has made so far.
            int made = Field<int>(provider, "spawnIndex") + 1;
            // NumOfParts is made + 2, so the challenge supplies two loops and the next two parts
            // are the flat joins, which gives the segment counts 6, 6, 1, 1.
            GameScene.StartChallenge(context, new ChallengeData
            {
                PartData = new ChallengePartData { NumOfParts = made + 2, Parts = new[] { new StoredPartData { PartType = StoredPartData.PartTypeEnum.Loop } } }
            });
            // The starting ramp is parts[0], and the four random parts follow on from its end.
            var parts = new List<Part> { provider.CreateStartingRamp(Vector3.zero) };

            for (int i = 0; i < 4; i++)
            {
                parts.Add(provider.CreateRandomPart(parts.Last().End));
            }

            AssertJoined(parts);
            Assert.Equal(new[] { 6, 6, 1, 1 }, parts.Skip(1).Select(part => part.Segments.Length));
            var finish = Field<BoxActivator>(Object.FindObjectOfType<BoxActivatorsMediator>(), "finishActivator");
            // The finish line stands where parts[3], the first flat join, begins, and that part
            // must span 20 in x to three decimals.
            Assert.Equal(parts[3].Start.x, finish.transform.position.x);
            Assert.Equal(20, parts[3].End.x - parts[3].Start.x, 3);
        }

        [Fact]
        public void Fast_start_and_continue_rebuild_the_track_from_a_fresh_ramp()
        {
            var context = GameScene.Run();
            var path = Object.FindObjectOfType<PathController>();
            var parts = Field<List<Part>>(path, "parts");

            // A fast start keeps the ramp and one six-segment part, and the line of that part's
            // first segment is not drawn.
            path.RebuildForFastStart();
            Assert.Equal(2, parts.Count);
            Assert.Equal(6, parts[1].Segments.Length);
            Assert.False(parts[1].Segments[0].GetComponent<LineRenderer>().enabled);

            // Continuing from one unit before that part's end must rebuild two joined parts, and
            // every spawned segment must belong to them.
            path.RebuildForContinue(parts[1].End.x - 1);
            Assert.Equal(2, parts.Count);
            AssertJoined(parts);
            Assert.Equal(parts.Sum(part => part.Segments.Length), context.SegmentPool.Spawned.Count);
        }

        [Fact]
        public void A_segment_is_sampled_from_its_curve_and_a_border_hill_comes_from_the_border_pool()
        {
            var context = GameScene.Run();
            // One slope 10 long and 4 high, started at (100, 0, 0), must give a single segment
            // that ends at (110, 4, 0).
            var slope = new SlopeData { Length = 10, Height = 4, Stiffness = 0.5f };

            var hill = context.HillInitializer.Create(new Vector3(100, 0, 0), new HillData { Border = true, Slopes = new[] { slope }, CurrencyData = new ItemGroupSpawnData() });

            var segment = hill.Segments.Single();
            // A Border hill's segment must be marked Border and taken from BorderPool.
            Assert.True(segment.Border);
            Assert.Contains(segment, context.BorderPool.Spawned);
            Assert.Equal(new Vector3(100, 0, 0), segment.Start);
            Assert.Equal(new Vector3(110, 4, 0), segment.End);
            // The line renderer must get more points than the edge collider for the same segment.
            Assert.True(segment.GetComponent<LineRenderer>().positionCount > segment.GetComponent<EdgeCollider2D>().pointCount);
        }

        [Fact]
        public void A_two_point_line_with_joins_at_one_end_only_keeps_both_of_its_end_points()
        {
            var ends = new[] { Vector3.zero, new Vector3(10, 4, 0) };
            var startOnly = ScriptableObject.CreateInstance<LinePointsProviderConfig>();
            startOnly.NumOfStartJoinPoints = 1;
            var endOnly = ScriptableObject.CreateInstance<LinePointsProviderConfig>();
            endOnly.NumOfEndJoinPoints = 1;

            foreach (var config in new[] { startOnly, endOnly })
            {
                // With one join point at either end the result has three points, so the ends must
                // sit at index 0 and index 2 in both configurations.
                var points = new LinePointsProvider(config, new CounterJoinPointsProvider(), new CounterJoinPointsProvider()).GetPoints(ends);
                Assert.Equal(ends[0], points[0]);
                Assert.Equal(ends[1], points[2]);
            }
        }

        [Fact]
        public void Bat_triggers_on_a_multi_hill_fire_once_and_go_back_to_their_pool_after_it_was_disabled()
        {
            var context = GameScene.Run();
            var bats = new ItemGroupSpawnData { Positions = new[] { Vector3.up * 3 } };
            // Min and max of 1 pin the probability at 1, so the bat trigger is placed.
            bats.Probability.Output = new FloatRange { Min = 1, Max = 1 };
            var hill = new HillData { Slopes = new[] { new SlopeData { Length = 10, Height = 2 } }, CurrencyData = new ItemGroupSpawnData() };
            context.MultiHillInitializer.Create(new Vector3(100, 0, 0), new MultiHillData { Hills = new[] { hill }, BatsOnTriggerData = bats, BatsOffTriggerData = new ItemGroupSpawnData(), CurrencyData = new ItemGroupSpawnData() });
            var trigger = context.BatsOnTriggerPool.Spawned.Last();
            // (105, 4, 0) is where the trigger is expected for this hill and this offset.
            Assert.Equal(new Vector3(105, 4, 0), trigger.transform.position);
            var factory = Object.FindObjectOfType<BatsOnTriggerFactory>();
            // Turning the factory off and on again sets up the "after it was disabled" case.
            factory.enabled = false;
            factory.enabled = true;

            // When the player's ground collider enters the trigger, the trigger must leave Spawned
            // and its object must turn off.
            Send(trigger, "OnTriggerEnter2D", Object.FindObjectOfType<PlayerGroundControllerMediator>().GetComponent<Collider2D>());

            Assert.DoesNotContain(trigger, context.BatsOnTriggerPool.Spawned);
            Assert.False(trigger.gameObject.activeSelf);
        }
    }
}
