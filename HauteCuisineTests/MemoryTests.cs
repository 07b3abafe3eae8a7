/*
 * Plays the memory minigame by calling card click handlers and running frames. It checks turning
 * pairs, counting moves, ending a level with its progress, the level stars and the first-play
 * tutorial. Turn is the only way the tests flip cards, and its frame counts give each flip time to
 * play out before the next check.
 */
using System.Linq;
using TestGame01;
using TestGame01.kitchen;
using TestGame01.memory;
using TestGame01.objects;
using Xunit;

namespace HauteCuisineTests
{
    public class MemoryTests
    {
        static Memory Start(Game1 game, int level)
        {
            game.startMemory(level);
            game.RunOneFrame();
            return Assert.IsType<Memory>(game.StageLayer[1]);
        }

        /// <summary>Turns two cards as a player does, one after the other.</summary>
        static void Turn(Game1 game, MemoryCard first, MemoryCard second)
        {
            first.handleLeftClick();
            // Runs 110 frames after each click; the checks made after Turn expect both cards to
            // have settled by then.
            Harness.Frames(game, 110);
            second.handleLeftClick();
            Harness.Frames(game, 110);
        }

        [Fact]
        public void Cards_turn_pairs_are_found_wrong_pairs_turn_back_and_moves_count()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(2, 0, 0);
            var memory = Start(game, 3);
            var cards = memory.AllCards.Cast<MemoryCard>().ToList();
            Assert.Equal(20, cards.Count);

            var card = cards.First(c => c.IsPicture);
            // Any card that is neither the picture nor its Associate gives a wrong pair.
            var other = cards.First(c => c != card && c != card.Associate);
            Turn(game, card, other);
            Assert.False(card.Found || other.Found);
            Assert.True(card.Clickable && other.Clickable);
            // The wrong pair stays unfound and clickable, and the card's width is back to its
            // height within 1.
            Assert.Equal(card.Width, card.Height, 1f);
            Assert.Contains(memory.Texts2D, t => t.Text == "Züge: 1");

            // The card and its Associate make the right pair: both are found, neither can be
            // clicked, the success animation runs and the move count reaches 2.
            Turn(game, card, card.Associate);
            Assert.True(card.Found && card.Associate.Found);
            Assert.True(card.SuccessAnimation.Active);
            Assert.False(card.Clickable);
            Assert.Contains(memory.Texts2D, t => t.Text == "Züge: 2");
        }

        /// <summary>
        /// Progress 0 rises to 1 after level 1, stays at 1 when level 1 is played again, and stays
        /// at 3 after level 3 is played at 3.
        /// </summary>
        [Theory]
        [InlineData(1, 0, 1)]
        [InlineData(1, 1, 1)]
        [InlineData(3, 3, 3)]
        public void All_pairs_found_raise_progress_once_within_the_level_and_the_kitchen_follows(int level, int before, int after)
        {
            if (Harness.InChild(new object[] { level, before, after })) return;
            var game = Harness.Kitchen(before, 0, 0);
            // Marks the memory tutorial done; FirstPlay below leaves this flag unset so that the
            // tutorial appears.
            game.MemoryTutorialDone = true;
            var memory = Start(game, level);
            // A level holds (level + 1) * (level + 2) cards: 6 at level 1 and 20 at level 3.
            Assert.Equal((level + 1) * (level + 2), memory.AllCards.Length);
            foreach (var card in memory.AllCards.Cast<MemoryCard>().Where(c => c.IsPicture).ToList())
                Turn(game, card, card.Associate);
            // The stage stays for 200 frames and gives way to the kitchen within 120 more.
            Harness.Frames(game, 200);
            Assert.Same(memory, game.StageLayer[1]);
            Harness.Frames(game, 120);
            Assert.IsType<Kitchen>(game.StageLayer[1]);
            Assert.Equal(after, game.CurrentUser.Game1);
        }

        [Fact]
        public void Level_stars_are_locked_by_progress()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(1, 0, 0);
            var stars = Start(game, 1).Drawable2Ds.OfType<MemoryStartButton>().ToArray();
            // With progress 1 the stars of levels 1 and 2 can be clicked and the star of level 3
            // cannot; the second star starts level 2.
            Assert.Equal(new[] { true, true, false }, stars.Select(s => s.Clickable));
            stars[1].handleLeftClick();
            Assert.Equal(2, Assert.IsType<Memory>(game.StageLayer[1]).Difficulty);
        }

        static Memory FirstPlay(Game1 game)
        {
            var memory = Start(game, 1);
            // At progress 0 the first start brings the tutorial to layer 4, and a frame later the
            // game is paused.
            Assert.IsType<MemoryTutorial>(game.StageLayer[4]);
            game.RunOneFrame();
            Assert.True(memory.Paused);
            return memory;
        }

        static void AssertFreshLevelOne(Game1 game, Memory tutorialGame)
        {
            // After the tutorial ends, one frame brings a new level-one game that is unpaused,
            // with the book usable again.
            game.RunOneFrame();
            Assert.Null(game.StageLayer[4]);
            var memory = Assert.IsType<Memory>(game.StageLayer[1]);
            Assert.NotSame(tutorialGame, memory);
            Assert.Equal(1, memory.Difficulty);
            Assert.False(memory.Paused);
            Assert.True(game.Menu.Book.Clickable);
        }

        [Fact]
        public void Memory_tutorial_weiter_steps_end_in_a_fresh_level_one_game()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(0, 0, 0);
            var memory = FirstPlay(game);
            var weiter = Harness.Find<MemoryTutorialButton>(game.StageLayer[4]);
            Harness.StepThrough(game, weiter, 4);
            AssertFreshLevelOne(game, memory);
        }

        [Fact]
        public void Memory_tutorial_skip_ends_in_a_fresh_level_one_game()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(0, 0, 0);
            var memory = FirstPlay(game);
            Harness.Find<TutorialSkipButton>(game.StageLayer[4]).handleLeftClick();
            AssertFreshLevelOne(game, memory);
        }
    }
}
