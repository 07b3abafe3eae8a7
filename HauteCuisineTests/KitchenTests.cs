/*
 * Checks the kitchen hub: which minigame buttons progress unlocks, the level each button starts,
 * the stars, hat and credits, the kitchen tutorial, the lexicon book, the sound button and the
 * ways back from a minigame. Most tests build a game already on the kitchen through
 * Harness.Kitchen and call click handlers directly; only the Escape test drives real keyboard
 * input. As the assertions expect, layer 1 holds the current stage, layer 2 the menu or lexicon
 * overlay, layer 3 the lexicon, layer 4 a tutorial and layer 5 the credits.
 */
using System.Linq;
using Microsoft.Xna.Framework.Media;
using TestGame01;
using TestGame01.fridgegame;
using TestGame01.kitchen;
using TestGame01.lexicon;
using TestGame01.memory;
using TestGame01.objects;
using TestGame01.wimmelbild;
using Xunit;

namespace HauteCuisineTests
{
    public class KitchenTests
    {
        [Fact]
        public void Kitchen_shows_the_player_and_locks_basket_and_fridge_by_progress()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(0, 0, 0);
            var kitchen = (Kitchen)game.StageLayer[1];
            Assert.Contains(kitchen.Texts2D, t => t.Text == "Tester");
            // With progress 0, 0, 0 both the Wimmelbild and the fridge buttons are locked, and the
            // chains decoration is shown.
            Assert.False(Harness.Find<WimmelbildStartButton>(kitchen).Clickable);
            Assert.False(Harness.Find<FridgeStartButton>(kitchen).Clickable);
            Assert.NotNull(Harness.Textured(kitchen, "decoration/main menu/chains"));

            game.CurrentUser.Game1 = 1;
            // startKitchen builds a new kitchen on layer 1, so the stage has to be fetched again
            // after each change of progress.
            game.startKitchen(false);
            kitchen = (Kitchen)game.StageLayer[1];
            Assert.True(Harness.Find<WimmelbildStartButton>(kitchen).Clickable);
            Assert.False(Harness.Find<FridgeStartButton>(kitchen).Clickable);

            // Setting Game2 to 1 unlocks the fridge as well, and the chains are gone.
            game.CurrentUser.Game2 = 1;
            game.startKitchen(false);
            kitchen = (Kitchen)game.StageLayer[1];
            Assert.True(Harness.Find<FridgeStartButton>(kitchen).Clickable);
            Assert.Null(Harness.Textured(kitchen, "decoration/main menu/chains"));
        }

        [Fact]
        public void Each_start_button_starts_its_game_at_the_level_progress_unlocks()
        {
            if (Harness.InChild()) return;
            // Progress 1, 2, 3 must start levels 2, 3 and 3: one above the progress, but no higher
            // than three.
            var game = Harness.Kitchen(1, 2, 3);
            Harness.Find<MemoryStartButton>(game.StageLayer[1]).handleLeftClick();
            Assert.Equal(2, Assert.IsType<Memory>(game.StageLayer[1]).Difficulty);

            game.startKitchen(false);
            Harness.Find<WimmelbildStartButton>(game.StageLayer[1]).handleLeftClick();
            Assert.Equal(3, Assert.IsType<Wimmelbild>(game.StageLayer[1]).Difficulty);

            game.startKitchen(false);
            Harness.Find<FridgeStartButton>(game.StageLayer[1]).handleLeftClick();
            Assert.Equal(3, Assert.IsType<Fridgegame>(game.StageLayer[1]).Difficulty);
        }

        [Fact]
        public void Stars_and_hat_follow_progress_and_full_progress_brings_the_credits()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(3, 3, 1);
            var kitchen = game.StageLayer[1];
            // With progress 3, 3, 1 two stars are visible; raising Game3 to 3 below makes three.
            Assert.Equal(2, kitchen.Drawable2Ds.Count(o => o.FrontTexture.Name == "decoration/star" && o.Visible));
            var plait = kitchen.Drawable2Ds.Where(o => o.FrontTexture.Name == "decoration/main menu/hat schaft").Last();
            Assert.Equal(8 * 30, plait.Height, 2);
            // There are no credits at progress 3, 3, 1; they appear on layer 5 once all three
            // values reach 3.
            Assert.Null(game.StageLayer[5]);

            game.CurrentUser.Game3 = 3;
            game.startKitchen(false);
            Assert.Equal(3, game.StageLayer[1].Drawable2Ds.Count(o => o.FrontTexture.Name == "decoration/star" && o.Visible));
            var credits = Assert.IsType<Credits>(game.StageLayer[5]);
            // A few frames pass before the skip button is clicked, and that click alone clears
            // layer 5.
            Harness.Frames(game, 5);
            Harness.Find<TutorialSkipButton>(credits).handleLeftClick();
            Assert.Null(game.StageLayer[5]);
        }

        static Game1 FirstVisit()
        {
            var game = Harness.NewGame();
            game.startID_Screen();
            // The one-argument User and the unset KitchenTutorialDone flag make this a first
            // visit. The tutorial therefore covers the kitchen, the book cannot be clicked and the
            // kitchen is paused.
            game.CurrentUser = new TestGame01.identification_screen.User("Neu");
            game.startKitchen(false);
            Harness.Frames(game, 2);
            Assert.IsType<KitchenTutorial>(game.StageLayer[4]);
            Assert.False(game.Menu.Book.Clickable);
            Assert.True(game.StageLayer[1].Paused);
            return game;
        }

        static void AssertTutorialEnded(Game1 game)
        {
            // Two frames after the last click the tutorial layer is empty, the book can be clicked
            // and the kitchen runs again.
            Harness.Frames(game, 2);
            Assert.Null(game.StageLayer[4]);
            Assert.True(game.Menu.Book.Clickable);
            Assert.False(game.StageLayer[1].Paused);
        }

        [Fact]
        public void Kitchen_tutorial_steps_through_with_weiter_and_ends()
        {
            if (Harness.InChild()) return;
            var game = FirstVisit();
            var weiter = Harness.Find<KitchenTutorialButton>(game.StageLayer[4]);
            // Takes eight steps: seven clicks, each followed by 70 frames with the tutorial still
            // up, then the click that ends it.
            Harness.StepThrough(game, weiter, 8);
            AssertTutorialEnded(game);
        }

        [Fact]
        public void Kitchen_tutorial_skip_ends_it_at_once()
        {
            if (Harness.InChild()) return;
            var game = FirstVisit();
            Harness.Find<TutorialSkipButton>(game.StageLayer[4]).handleLeftClick();
            AssertTutorialEnded(game);
        }

        static Lexicon OpenLexicon(Game1 game)
        {
            // Clicking the book opens the overlay on layer 2 and the lexicon on layer 3 within one
            // frame, and it pauses the kitchen.
            game.Menu.Book.handleLeftClick();
            game.RunOneFrame();
            Assert.IsType<LexiconOverlay>(game.StageLayer[2]);
            Assert.True(game.StageLayer[1].Paused);
            return Assert.IsType<Lexicon>(game.StageLayer[3]);
        }

        static string Page(Lexicon lexicon)
        {
            // CurrentPageIndex indexes IngredientCollection's list directly, so the page's name is
            // that ingredient's name.
            return IngredientCollection.Instance.AllIngredients[lexicon.CurrentPageIndex].Name;
        }

        [Fact]
        public void Lexicon_turns_pages_past_hidden_ingredients_and_around_both_ends()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(1, 1, 1);
            var lexicon = OpenLexicon(game);
            // buttons[0] turns back and buttons[1] turns forward, as the page names checked below
            // show.
            var buttons = lexicon.Drawable2Ds.OfType<TurnPageButton>().ToArray();
            var all = IngredientCollection.Instance.AllIngredients;

            // From Kopfsalat two forward turns reach Kürbis and then Limette, and one back turn
            // returns to Kürbis; any hidden entries between them are passed over.
            lexicon.CurrentPageIndex = all.FindIndex(i => i.Name == "Kopfsalat");
            buttons[1].handleLeftClick();
            Assert.Equal("Kürbis", Page(lexicon));
            buttons[1].handleLeftClick();
            Assert.Equal("Limette", Page(lexicon));
            buttons[0].handleLeftClick();
            Assert.Equal("Kürbis", Page(lexicon));

            // A forward turn from the last index wraps to 0, and a back turn from 0 wraps to the
            // last index.
            lexicon.CurrentPageIndex = all.Count - 1;
            buttons[1].handleLeftClick();
            Assert.Equal(0, lexicon.CurrentPageIndex);
            buttons[0].handleLeftClick();
            Assert.Equal(all.Count - 1, lexicon.CurrentPageIndex);
        }

        [Fact]
        public void Lexicon_fields_open_with_progress_and_the_close_button_resumes_the_kitchen()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(1, 0, 0);
            var lexicon = OpenLexicon(game);
            var buttons = lexicon.Drawable2Ds.OfType<TurnPageButton>().ToArray();
            lexicon.CurrentPageIndex = 0;
            // The back turn wraps to the last page and the forward turn returns to 0, so page 0 is
            // built again with the current progress.
            buttons[0].handleLeftClick();
            buttons[1].handleLeftClick();
            Assert.Equal("Ananas", Page(lexicon));
            // While progress is 1, 0, 0, every text after the name ends in ???.
            Assert.All(lexicon.Texts2D.Skip(1), t => Assert.EndsWith("???", t.Text));

            // With all progress at 3, the same pair of turns rebuilds the page and every field
            // must show in full.
            game.CurrentUser.Game1 = game.CurrentUser.Game2 = game.CurrentUser.Game3 = 3;
            buttons[0].handleLeftClick();
            buttons[1].handleLeftClick();
            var texts = lexicon.Texts2D.Select(t => t.Text).ToArray();
            Assert.Equal(new[] { "Ananas", "Herkunft: Südamerika", "Geschmack: süß und saftig" }, texts.Take(3));
            Assert.EndsWith("Vorbereitung: schälen, Strunk entfernen, in Stücke schneiden", texts[3]);
            Assert.EndsWith("Bekannte Rezepte: Obstsalat", texts[4]);
            Assert.EndsWith("Lagerung: bei Zimmertemperatur", texts[5]);
            Assert.EndsWith("Ungefähre Größe: ca. 30 cm hoch", texts[6]);

            // Closing clears layer 3, puts the menu with its end button back on layer 2 and
            // resumes the kitchen.
            Harness.Find<CloseLexiconButton>(game.StageLayer[2]).handleLeftClick();
            game.RunOneFrame();
            Assert.Null(game.StageLayer[3]);
            Assert.Same(game.Menu, game.StageLayer[2]);
            Assert.NotNull(Harness.Find<EndButton>(game.Menu));
            Assert.False(game.StageLayer[1].Paused);
        }

        [Fact]
        public void Sound_button_mutes_and_unmutes()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(1, 1, 1);
            var sound = Harness.Find<SoundButton>(game.Menu);
            // Each click takes effect by the next frame: first the mute texture with volume 0,
            // then the sound texture with volume 1.
            sound.handleLeftClick();
            game.RunOneFrame();
            Assert.Equal("decoration/menu/mute", sound.FrontTexture.Name);
            Assert.Equal(0f, MediaPlayer.Volume);
            sound.handleLeftClick();
            game.RunOneFrame();
            Assert.Equal("decoration/menu/sound", sound.FrontTexture.Name);
            Assert.Equal(1f, MediaPlayer.Volume);
        }

        [Fact]
        public void In_a_minigame_the_menus_exit_button_leads_back_to_the_kitchen()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(1, 1, 1);
            game.startMemory(1);
            game.RunOneFrame();
            // Opening and closing the lexicon puts the menu on layer 2, and its kitchen button
            // then replaces the minigame.
            OpenLexicon(game);
            Harness.Find<CloseLexiconButton>(game.StageLayer[2]).handleLeftClick();
            game.RunOneFrame();
            Harness.Find<KitchenStartButton>(game.StageLayer[2]).handleLeftClick();
            Assert.IsType<Kitchen>(game.StageLayer[1]);
        }

        [Fact]
        public void In_a_minigame_the_escape_key_leads_back_to_the_kitchen()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(1, 1, 1);
            game.startFridge(1);
            // Escape goes through the real keyboard, so the game loop runs until layer 1 holds a
            // kitchen.
            Harness.RunWithInput(game, () => Harness.Key("Escape"), () => game.StageLayer[1] is Kitchen);
            Assert.IsType<Kitchen>(game.StageLayer[1]);
        }
    }
}
