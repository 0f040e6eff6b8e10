namespace Actions
{
    public static class PlayerHands
    {
        /// <summary>
        /// The item in the player's hands, or null.
        /// </summary>
        public static ItemController Item;

        public static void DropItem()
        {
            Item = null;
        }
    }
}
