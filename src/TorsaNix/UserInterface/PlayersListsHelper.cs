/*
 * Converts between a karma score and one of five display dots in bands of 20. For example, karma
 * 45 maps to dot 3, and dot 3 maps back to 40, the lower bound of that band.
 */
namespace TorsaNix.UserInterface
{
    public class PlayersListsHelper
    {
        public const int karmaDotsCount = 5;

        /// <summary>
        /// Scores below 20, negatives included, give dot 1; scores of 80 and above give dot 5.
        /// </summary>
        public static int DotIndexFromKarma(int karma)
        {
            if (karma < 20)
            {
                return 1;
            }
            else if (karma < 40)
            {
                return 2;
            }
            else if (karma < 60)
            {
                return 3;
            }
            else if (karma < 80)
            {
                return 4;
            }
            else
            {
                return 5;
            }
        }

        /// <summary>
        /// Indexes at or below 1 give 0, and indexes above 5 give 80.
        /// </summary>
        public static int KarmaFromDotIndex(int idx)
        {
            if (idx <= 1)
            {
                return 0;
            }

            switch (idx)
            {
                case 2:
                    return 20;
                case 3:
                    return 40;
                case 4:
                    return 60;
                default:
                    return 80;
            }
        }
    }
}
