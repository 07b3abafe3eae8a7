using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TestGame01.objects;
using TestGame01.identification_screen;

namespace TestGame01.io
{
    /// <summary>
    /// Reads and writes player records in savegames/save.dat under the current working directory.
    /// Each record is 13 lines of name and values plus a "---" separator, 14 lines in all.
    /// </summary>
    class User_Management
    {
        User loadUser;
        private string path = Directory.GetCurrentDirectory();
        private string[] dats;
        private string[] datsAll;
        private string[] allUser;

        /// <summary>
        /// Class Constructor
        /// </summary>
        public User_Management()
        {
        }

        /// <summary>
        /// This methode saves the new user into a dat file
        /// </summary>
        /// <param name="newUser"> User to save</param>

        public void userSave(User newUser)
        {
            int i = 0;
            int y = 0;
            dats = new string[14];

            dats[0] = newUser.Name;
            dats[1] = System.Convert.ToString(newUser.Game1);
            dats[2] = System.Convert.ToString(newUser.Game2);
            dats[3] = System.Convert.ToString(newUser.Game3);
            dats[4] = System.Convert.ToString(newUser.Game1_wert1);
            dats[5] = System.Convert.ToString(newUser.Game1_wert2);
            dats[6] = System.Convert.ToString(newUser.Game1_wert3);
            dats[7] = System.Convert.ToString(newUser.Game2_wert1);
            dats[8] = System.Convert.ToString(newUser.Game2_wert2);
            dats[9] = System.Convert.ToString(newUser.Game2_wert3);
            dats[10] = System.Convert.ToString(newUser.Game3_wert1);
            dats[11] = System.Convert.ToString(newUser.Game3_wert2);
            dats[12] = System.Convert.ToString(newUser.Game3_wert3);
            // Separator line that ends each 14-line record.
            dats[13] = "---";

            // The savegames folder is created on first save.
            if (!Directory.Exists(Path.Combine(path, "savegames")))
            {
                System.IO.Directory.CreateDirectory(Path.Combine(path, "savegames"));
            }

            if (File.Exists(Path.Combine(path, "savegames", "save.dat")))
            {
                datsAll = System.IO.File.ReadAllLines(Path.Combine(path, "savegames", "save.dat"));

                if (dats.Length != 0)
                {
                    // Only the first line of each 14-line record holds a name, so only those are
                    // compared; a name equal to a stored number is not found at a value line.
                    if (datsAll.Where((line, n) => n % 14 == 0).Contains(newUser.Name))
                    {
                        for (int u = 0; u < datsAll.Length; u += 14) 
                        {
                            if (datsAll[u] == newUser.Name)
                            {
                                i = u;
                                break;
                            }   
                        }
                        
                        // Overwrites the 14 lines starting at the name line in place.
                        for (int z = i; z <= (i+13); z++)
                        {

                            datsAll[z] = dats[y];
                            y++;
                        }
                    }
                    else
                    {
                        // A new name's record is added at the end.
                        datsAll = datsAll.Concat(dats).ToArray();
                    }
                }
                System.IO.File.WriteAllLines(Path.Combine(path, "savegames", "save.dat"), datsAll); //overwrite
            }
            else
            {
                // This branch runs only when no save file exists yet.
                System.IO.File.AppendAllLines(Path.Combine(path, "savegames", "save.dat"), dats);
            }
        }

        /// <summary>
        /// This methode is for load the statuses for the user
        /// </summary>
        /// <param name="name">Username</param>
        /// <returns>User with the saved stauses from the gamees</returns>

        public User userLoad(string name)
        {
            // Holds the 13 record lines: name, three game values, then three values for each game.
            string[] statuses = new string[13]; //0-12
            int count = 0;
            int i = 0;

            if (File.Exists(Path.Combine(path, "savegames", "save.dat")))
            {
                dats = System.IO.File.ReadAllLines(Path.Combine(path, "savegames", "save.dat"));

                if (dats.Length != 0)
                {
                    if (dats.Where((line, n) => n % 14 == 0).Contains(name))
                    {
                        for (int c = 0; c < dats.Length; c += 14)
                        {
                            if (dats[c] == name)
                            {
                                count = c;
                                break;
                            }
                        }

                        // Copies the name line and the 12 lines after it.
                        for (int ji = (count); ji <= (count + 12); ji++)
                        {
                            statuses[i] = dats[ji];
                            i++;
                        }
                    }
                }
                // Always true since the array has fixed length 13; if the name was not found every
                // entry is null and Convert.ToInt16 returns 0 for null.
                if (statuses.Length != 0)
                {
                    // Read the User from a file and submit this to 
                    loadUser = new User(statuses[0], System.Convert.ToInt16(statuses[1]), System.Convert.ToInt16(statuses[2]), System.Convert.ToInt16(statuses[3]), System.Convert.ToInt16(statuses[4]), System.Convert.ToInt16(statuses[5]), System.Convert.ToInt16(statuses[6]), System.Convert.ToInt16(statuses[7]), System.Convert.ToInt16(statuses[8]), System.Convert.ToInt16(statuses[9]), System.Convert.ToInt16(statuses[10]), System.Convert.ToInt16(statuses[11]), System.Convert.ToInt16(statuses[12]));
                }
            }

            // Returns the previously loaded user when there is no save file.
            return loadUser;
        }

        /// <summary>
        /// This methode reded all Users back in an String Array
        /// </summary>
        /// <returns>String Array that contained all Users</returns>

        public string[] userLoadAll()
        {
            int a = 0;
            int i = 0;

            // Throws if save.dat does not exist.
            datsAll = System.IO.File.ReadAllLines(Path.Combine(path, "savegames", "save.dat"));
            // Number of users, rounding up: 28 lines give 2 records of 14 lines.
            allUser = new string[(datsAll.Length + 13) / 14];

            if (datsAll.Length != 0)
            {
                for (i = 0; i < datsAll.Length; i++) {
                    allUser[a] = datsAll[i];
                    a++;
                    // Together with the loop increment this steps one 14-line record.
                    i = i + 13;
                }
            }

            // Also writes the name list to allUser.dat as a side effect.
            System.IO.File.WriteAllLines(Path.Combine(path, "savegames", "allUser.dat"), allUser);

            return allUser;
        }

    }
}
