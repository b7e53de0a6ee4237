/*
 * Numbers UI kinds as DUMMY=0, EDITOR=1 and GAME=2. Deposit.setDepositType compares against GAME.
 */
namespace com.alvoria.anno.enums
{
    using System.Runtime.CompilerServices;

    public sealed class UITYPE
    {
        private static int nr;
        public static readonly int DUMMY;
        public static readonly int EDITOR;
        public static readonly int GAME;

        static UITYPE()
        {
            DUMMY = nr++;
            EDITOR = nr++;
            GAME = nr++;
        }
    }
}
