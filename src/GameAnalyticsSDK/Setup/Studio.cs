/*
 * Stores a studio's name, ID and games, and builds label arrays from studio or game names. Each
 * name gets one more trailing space than the one before it, so identical names still give distinct
 * strings. A leading "-" entry is included, and for studios it can be turned off.
 */
using System.Collections.Generic;

namespace GameAnalyticsSDK.Setup
{
    public class Studio
    {
        // constructor
		public Studio(string name, string id, List<Game> games)
        {
			Name = name;
			ID = id;
			Games = games;
        }

        // properties
        public string Name { get; private set; }
        public string ID { get; private set; }
        public List<Game> Games{ get; private set; }
        
        // methods
        public static string[] GetStudioNames(List<Studio> studios, bool addFirstEmpty = true)
        {
            // A null list gives only the "-" entry, whatever addFirstEmpty is.
            if (studios == null)
            {
                return new string[] { "-" };
            }

            if (addFirstEmpty)
            {
                string[] studioNames = new string[studios.Count + 1];
                studioNames[0] = "-";

                string space = string.Empty;
                // Example: names A, B, A give "-", "A", "B ", "A  ", so the two A entries differ.
                for (int i = 0; i < studios.Count; i++)
                {
                    studioNames[i + 1] = studios[i].Name + space;
                    space += " ";
                }
                return studioNames;
            }
            else
            {
                string[] studioNames = new string[studios.Count];

                string space = string.Empty;
                // This branch is the same as the one above, without the "-" slot, so the indexes
                // are not shifted.
                for (int i = 0; i < studios.Count; i++)
                {
                    studioNames[i] = studios[i].Name + space;
                    space += " ";
                }
                return studioNames;
            }
        }

        public static string[] GetGameNames(int index, List<Studio> studios)
        {
            // index must be in range for a non-null list; studios[index] throws before the Games
            // null check is reached.
            if (studios == null || studios[index].Games == null)
            {
                return new string[] { "-" };
            }
            else
            {
			// The result always has Games.Count + 1 entries with "-" at index 0, so label i+1 is
			// game i.
			string[] gameNames = new string[studios[index].Games.Count + 1];
                gameNames[0] = "-";

                string space = string.Empty;
                for (int i = 0; i < studios[index].Games.Count; i++)
                {
                    gameNames[i + 1] = studios[index].Games[i].Name + space;
                    space += " ";
                }
                return gameNames;
            }
        }
    }
}
