/*
 * Checks saving and loading players: two records in one save file, resuming a saved player from
 * the name screen, saving on exit, and listing the files in folders. Every test except the last
 * runs in a child whose working folder is a fresh temporary one, so no earlier save is present.
 */
using System.IO;
using TestGame01.identification_screen;
using TestGame01.io;
using TestGame01.kitchen;
using TestGame01.objects;
using Xunit;

namespace HauteCuisineTests
{
    public class UserRecordTests
    {
        static User Player(string name, int seed)
        {
            // Uses twelve consecutive values starting at seed, so a field saved or loaded in the
            // wrong place shows up: seed 1 gives 1 to 12.
            return new User(name, seed, seed + 1, seed + 2, seed + 3, seed + 4, seed + 5, seed + 6, seed + 7, seed + 8, seed + 9, seed + 10, seed + 11);
        }

        static void AssertSame(User expected, User actual)
        {
            // Comparing the thirteen fields as two arrays reports every value at once when they
            // differ.
            Assert.Equal(
                new object[] { expected.Name, expected.Game1, expected.Game2, expected.Game3, expected.Game1_wert1, expected.Game1_wert2, expected.Game1_wert3, expected.Game2_wert1, expected.Game2_wert2, expected.Game2_wert3, expected.Game3_wert1, expected.Game3_wert2, expected.Game3_wert3 },
                new object[] { actual.Name, actual.Game1, actual.Game2, actual.Game3, actual.Game1_wert1, actual.Game1_wert2, actual.Game1_wert3, actual.Game2_wert1, actual.Game2_wert2, actual.Game2_wert3, actual.Game3_wert1, actual.Game3_wert2, actual.Game3_wert3 });
        }

        [Fact]
        public void Two_players_are_saved_in_the_working_folder_and_come_back_field_for_field()
        {
            if (Harness.InChild()) return;
            User anna = Player("anna", 1), bert = Player("bert", 20);
            new User_Management().userSave(anna);
            new User_Management().userSave(bert);
            // Saving the first player again after a change must update that record rather than add
            // another. The load then returns Game1 3, and the list still holds two names in the
            // order of their first save.
            anna.Game1 = 3;
            new User_Management().userSave(anna);

            Assert.True(File.Exists(Path.Combine("savegames", "save.dat")));
            AssertSame(anna, new User_Management().userLoad("anna"));
            AssertSame(bert, new User_Management().userLoad("bert"));
            Assert.Equal(new[] { "anna", "bert" }, new User_Management().userLoadAll());
        }

        [Fact]
        public void A_saved_name_on_the_id_screen_resumes_that_players_progress()
        {
            if (Harness.InChild()) return;
            new User_Management().userSave(Player("bert", 2));
            var game = Harness.NewGame();
            game.startID_Screen();
            var screen = (ID_Screen)game.StageLayer[1];
            // The name is set on the field directly instead of being typed, and the add-user
            // button then loads the saved record rather than making a new one.
            screen.NameInput.Text = "bert";
            Harness.Find<StartButtonNewUser>(screen).handleLeftClick();
            game.RunOneFrame();
            Assert.IsType<Kitchen>(game.StageLayer[1]);
            AssertSame(Player("bert", 2), game.CurrentUser);
        }

        [Fact]
        public void The_exit_button_saves_the_current_player_and_ends_the_game()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(2, 1, 0);
            // The done check clicks the end button and returns false, so only the game's own exit
            // can end the loop. ended is then true, and the saved Tester record holds Game1 2.
            bool ended = Harness.RunWithInput(game, () => { }, () =>
            {
                Harness.Find<EndButton>(game.StageLayer[2]).handleLeftClick();
                return false;
            });
            Assert.True(ended);
            Assert.Equal(2, new User_Management().userLoad("Tester").Game1);
        }

        [Fact]
        public void GetFileList_lists_a_folder_and_with_sub_folders_theirs_too()
        {
            // Runs in the test process itself. The temporary folder holds a.txt and sub/b.txt,
            // which are listed without and with sub folders.
            string root = Directory.CreateTempSubdirectory("files").FullName;
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            File.WriteAllText(Path.Combine(root, "a.txt"), "");
            File.WriteAllText(Path.Combine(root, "sub", "b.txt"), "");

            Assert.Equal(new[] { Path.Combine(root, "a.txt") }, new ListFiles().GetFileList(root, false));
            Assert.Equal(new[] { Path.Combine(root, "a.txt"), Path.Combine(root, "sub", "b.txt") }, new ListFiles().GetFileList(root, true));
        }
    }
}
